/*
 * Settings page with one checkbox that switches automatic downloads at start-up on or off.
 * RefreshUI sets the box from the model, and a user click raises one of two events for the new
 * state. The model itself is not written here, so the subscriber must store the change.
 */
using System;
using System.Windows.Forms;
using Zalnodor.Interest.App.Interfaces.Views.Settings;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Base.Extensions;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views.Settings
{
    /// <summary>
    /// Turns the download of rates and documents at start-up on or off.
    /// </summary>
    public class UpdatesView : UpdatesViewUC, IUpdatesView
    {
        public event ViewEventHandler OnAutomaticUpdatesEnabled;
        public event ViewEventHandler OnAutomaticUpdatesDisabled;

        private CheckBox checkBoxAutomaticUpdates = new CheckBox
        {
            Text = "Automatski preuzmi stope i korisna dokumenta pri pokretanju programa",
            Dock = DockStyle.Top,
            Height = 40,
            Padding = new Padding(10, 0, 0, 0)
        };

        public UpdatesView()
        {
            BackColor = Colors.MAIN_COLOR_V6.ToColor();
            ForeColor = Colors.HEADER_TEXT.ToColor();

            // Click, unlike CheckedChanged, is raised only by the user, not by RefreshUI.
            checkBoxAutomaticUpdates.Click += checkBoxAutomaticUpdates_Click;

            Controls.Add(checkBoxAutomaticUpdates);
            Controls.Add(ViewLayout.Title(Strings.MAIN_MENU_ITEM_SETTINGS_UPDATES));
        }

        public override void RefreshUI()
        {
            checkBoxAutomaticUpdates.Checked = Model.IsAutomaticUpdatesEnabled;
        }

        private void checkBoxAutomaticUpdates_Click(object sender, EventArgs e)
        {
            // By the time Click fires, the checkbox has already toggled itself, so Checked holds
            // the new state. A click on an unticked box gives true and raises
            // OnAutomaticUpdatesEnabled.
            var handler = checkBoxAutomaticUpdates.Checked ? OnAutomaticUpdatesEnabled : OnAutomaticUpdatesDisabled;
            if (handler != null) handler(this, new ViewEventArgs());
        }
    }
}
