using System.Windows.Forms;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Base.Extensions;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views.CourtFeesCalculator
{
    /// <summary>
    /// Court fees calculator screen. It has no model or controller; the main menu lets it open
    /// only online and with download rights.
    /// </summary>
    public class CourtFeesCalculatorView : UserControl
    {
        public CourtFeesCalculatorView()
        {
            BackColor = Colors.MAIN_COLOR_V6.ToColor();
            ForeColor = Colors.HEADER_TEXT.ToColor();

            Controls.Add(ViewLayout.Title(Strings.COURT_FEES_CALCULATOR));
        }
    }
}
