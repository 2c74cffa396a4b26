/*
 * Tab page content for one user-defined rate table, built in code from public controls that its
 * owner reads and wires up directly. The five command buttons are created with no click handler of
 * their own.
 */
using System.Windows.Forms;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views.Rates
{
    /// <summary>
    /// Content of one of the user's rate tables. MyRatesView binds the grid and the type list and
    /// handles the buttons.
    /// </summary>
    public class MyRatesTabPageView : UserControl
    {
        /// <summary>
        /// AllowUserToAddRows is off, so the grid shows no blank entry row and rows are added only
        /// by code.
        /// </summary>
        public RateDataGridView DataGridView = new RateDataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
        public TextBox TextBoxMyRateName = new TextBox();
        public ComboBox ComboBoxRateTypes = new ComboBox();
        public Label labelUsedInArchive = new Label { Dock = DockStyle.Top, Height = 30, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
        public Button ButtonChange = ViewLayout.CommandButton("Izmeni", Icons.ADD_RATES_MANUALY, null);
        public Button ButtonSave = ViewLayout.CommandButton("Sačuvaj", Icons.SAVE, null);
        public Button ButtonAddRow = ViewLayout.CommandButton("Dodaj red", Icons.ADD_ROW, null);
        public Button ButtonDeleteDataGridViewItem = ViewLayout.CommandButton("Obriši označene", Icons.DELETE_ROW, null);
        public Button ButtonDeleteAll = ViewLayout.CommandButton("Obriši tabelu", Icons.DELETE, null);

        public MyRatesTabPageView()
        {
            // Docked controls are laid out from the last added to the first, so the grid, added
            // first with Dock Fill, takes only the space the label and the later panels leave
            // over.
            DataGridView.CaptionColumns();
            Controls.Add(DataGridView);
            Controls.Add(labelUsedInArchive);
            Controls.Add(ViewLayout.Fields("Naziv tabele", TextBoxMyRateName, "Vrsta stope", ComboBoxRateTypes));
            Controls.Add(ViewLayout.Buttons(ButtonChange, ButtonAddRow, ButtonDeleteDataGridViewItem, ButtonSave, ButtonDeleteAll));
        }
    }
}
