/*
 * Tab page content for one predefined rate table: a bold title, a text line, a rate grid and four
 * command buttons. All are public and have no click handlers, so the owning view can bind and wire
 * them.
 */
using System.Windows.Forms;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views.Rates
{
    /// <summary>
    /// Content of one predefined rate tab. RatesView binds the grid, fills the labels and handles
    /// the buttons.
    /// </summary>
    public class RatesTabPageView : UserControl
    {
        public RateDataGridView RateDataGridView = new RateDataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
        public Label LabelTitle = new Label { Dock = DockStyle.Top, Height = 24, Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold) };
        public Label LabelText = new Label { Dock = DockStyle.Top, Height = 40 };
        public Button ButtonManuallyEditRates = ViewLayout.CommandButton("Ručno unesi stope", Icons.ADD_RATES_MANUALY, null);
        public Button ButtonSave = ViewLayout.CommandButton("Sačuvaj", Icons.SAVE, null);
        public Button ButtonAddRow = ViewLayout.CommandButton("Dodaj red", Icons.ADD_ROW, null);
        public Button ButtonDeleteDataGridViewItem = ViewLayout.CommandButton("Obriši označene", Icons.DELETE_ROW, null);

        public RatesTabPageView()
        {
            RateDataGridView.CaptionColumns();
            // Both labels dock Top, and the one added later is docked first and sits higher, so
            // LabelTitle ends up above LabelText while the grid added first fills what remains.
            Controls.Add(RateDataGridView);
            Controls.Add(LabelText);
            Controls.Add(LabelTitle);
            Controls.Add(ViewLayout.Buttons(ButtonManuallyEditRates, ButtonAddRow, ButtonDeleteDataGridViewItem, ButtonSave));
        }
    }
}
