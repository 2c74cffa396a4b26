/*
 * Settings page with three buttons, for export, import and a new registration, and a label that
 * shows when the rates database was last updated. Export and import first ask for a folder or a
 * file in a standard dialog and raise their event only if the user confirms and someone
 * subscribed. The chosen path goes along as the event argument. The view itself never touches the
 * database.
 */
using System;
using System.Windows.Forms;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Base.Extensions;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views.Settings
{
    /// <summary>
    /// Database backup and restore, the date of the last rates update, and a new registration of
    /// the licence. The chosen file or folder travels as the first event argument.
    /// </summary>
    public class ArchivingAndPromptnessView : ArchivingAndPromptnessViewUC, IArchivingAndPromptnessView
    {
        public event ViewEventHandler OnImportDatabase;
        public event ViewEventHandler OnExportDatabase;
        public event ViewEventHandler OnAcceptReregistrationSelected;

        /// <summary>
        /// The 10-pixel left padding lines the date text up with the page content.
        /// </summary>
        private Label labelRatesDatabaseUpdatedAt = new Label { Dock = DockStyle.Top, Height = 30, Padding = new Padding(10, 0, 0, 0), TextAlign = System.Drawing.ContentAlignment.MiddleLeft };

        public ArchivingAndPromptnessView()
        {
            BackColor = Colors.MAIN_COLOR_V6.ToColor();
            ForeColor = Colors.HEADER_TEXT.ToColor();

            var buttons = ViewLayout.Buttons(
                ViewLayout.CommandButton("Izvezi bazu podataka", Icons.EXPORT_DATABASE, buttonExport_Click),
                ViewLayout.CommandButton("Uvezi bazu podataka", Icons.IMPORT_DATABASE, buttonImport_Click),
                ViewLayout.CommandButton("Ponovna registracija", Icons.LOGIN_ICON, buttonReregistration_Click));
            // The buttons dock Top and are added before the label, so the label is docked first
            // and sits above them.
            buttons.Dock = DockStyle.Top;

            Controls.Add(buttons);
            Controls.Add(labelRatesDatabaseUpdatedAt);
            Controls.Add(ViewLayout.Title(Strings.MAIN_MENU_ITEM_SETTINGS_ARCHIVING_AND_UPDATING));
        }

        public override void RefreshUI()
        {
            // ToString() with no format writes the date in the current culture's default
            // date-and-time pattern.
            labelRatesDatabaseUpdatedAt.Text = Strings.DATABASE_UPDATED_AT + " " + Model.RatesDatabaseUpdatedAt.ToString();
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            // The dialog is disposed when the using block ends; cancelling it, or having no
            // subscriber, raises nothing.
            using (var dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK && OnExportDatabase != null)
                    OnExportDatabase(this, new ViewEventArgs(dialog.SelectedPath));
            }
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            // No filter is set, so any file can be picked, and its full path is what the
            // subscriber receives.
            using (var dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK && OnImportDatabase != null)
                    OnImportDatabase(this, new ViewEventArgs(dialog.FileName));
            }
        }

        private void buttonReregistration_Click(object sender, EventArgs e)
        {
            // No path goes with this event; the subscriber gets an empty ViewEventArgs.
            if (OnAcceptReregistrationSelected != null) OnAcceptReregistrationSelected(this, new ViewEventArgs());
        }
    }
}
