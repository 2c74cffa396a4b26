/*
 * Predefined rates view raising save and update-all events, with ReportProgress receiving an
 * integer progress value.
 */
using System.Windows.Forms;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels.Rates;

namespace Zalnodor.Interest.App.Views
{
    public interface IRatesView : IView<PredefinedRatesViewModel>
    {
        event ViewEventHandler SaveClicked;
        event ViewEventHandler UpdateAllRatesClicked;
        void ReportProgress(int value);
    }
}
