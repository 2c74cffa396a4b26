/*
 * Keeps the automatic updates flag in SettingsHelper and the view's model in step. initModel
 * copies the stored value into the model, so the view opens showing the current setting. Each of
 * the two view events writes the new value to SettingsHelper first and then mirrors it in the
 * model.
 */
using Zalnodor.Interest.App.Helpers;
using Zalnodor.Interest.App.Interfaces.Views.Settings;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels.Settings;

namespace Zalnodor.Interest.App.ViewControllers.Settings
{
    /// <summary>
    /// Keeps the automatic updates setting, which StartProgram reads at the next start.
    /// </summary>
    public class UpdatesViewController : ViewController<IUpdatesView, UpdatesViewModel>, IViewController
    {
        public UpdatesViewController(IUpdatesView view) : base(view) { }

        public UpdatesViewController(IUpdatesView view, UpdatesViewModel model) : base(view, model) { }

        protected override void initModel()
        {
            base.initModel();

            // The model starts from the stored value, not from a default.
            Model.IsAutomaticUpdatesEnabled = SettingsHelper.Instance.IsAutomaticUpdatesEnabled;
        }

        protected override void initHandlers()
        {
            base.initHandlers();

            // Enabling and disabling arrive as two separate events, not as one event carrying a
            // bool.
            View.OnAutomaticUpdatesEnabled += View_OnAutomaticUpdatesEnabled;
            View.OnAutomaticUpdatesDisabled += View_OnAutomaticUpdatesDisabled;
        }

        private void View_OnAutomaticUpdatesEnabled(object sender, ViewEventArgs e)
        {
            // The setter writes the value to the database at once.
            SettingsHelper.Instance.IsAutomaticUpdatesEnabled = true;
            // The model copy is set after the store, so both hold the same value.
            Model.IsAutomaticUpdatesEnabled = true;
        }

        private void View_OnAutomaticUpdatesDisabled(object sender, ViewEventArgs e)
        {
            SettingsHelper.Instance.IsAutomaticUpdatesEnabled = false;
            Model.IsAutomaticUpdatesEnabled = false;
        }
    }
}
