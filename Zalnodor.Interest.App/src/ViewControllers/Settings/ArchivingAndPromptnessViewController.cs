using System.Linq;
using Zalnodor.Interest.App.Helpers;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.CustomControls;
using Zalnodor.Interest.App.Views.Registration;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.ViewControllers.Settings
{
    /// <summary>
    /// Copies the local database to a chosen folder and back from a chosen file, shows when its
    /// rates were last updated, and opens the registration form for a new licence.
    /// </summary>
    public class ArchivingAndPromptnessViewController : ViewController<IArchivingAndPromptnessView, ArchivingAndPromptnessViewModel>, IViewController
    {
        public ArchivingAndPromptnessViewController(IArchivingAndPromptnessView view) : base(view) { }

        public ArchivingAndPromptnessViewController(IArchivingAndPromptnessView view, ArchivingAndPromptnessViewModel model) : base(view, model) { }

        /// <summary>
        /// A new context each time, as the header reads the date: after an import it is the
        /// imported database's.
        /// </summary>
        protected override void initModel()
        {
            base.initModel();

            var information = new RatesDbContext().PromptnessInformations.FirstOrDefault();
            Model.RatesDatabaseUpdatedAt = information != null ? information.RatesDatabaseUpdatedAt : (System.DateTime?)null;
        }

        protected override void initHandlers()
        {
            base.initHandlers();

            View.OnExportDatabase += View_OnExportDatabase;
            View.OnImportDatabase += View_OnImportDatabase;
            View.OnAcceptReregistrationSelected += View_OnAcceptReregistrationSelected;
        }

        private void View_OnExportDatabase(object sender, ViewEventArgs e)
        {
            var exported = FileSystemHelper.Instance.ExportDatabase((string)e.Arguments[0]);
            new InformationMessageForm(exported ? Strings.DATABASE_IS_SUCCESSFULLY_EXPORTED : Strings.DATABASE_IS_NOT_EXPORTED, Strings.DEFAULT_INFO_CAPTION).ShowDialog();
        }

        private void View_OnImportDatabase(object sender, ViewEventArgs e)
        {
            var imported = FileSystemHelper.Instance.ImportDatabase((string)e.Arguments[0]);
            initModel();
            View.RefreshUI();
            HeaderViewController.Instance.Refresh();
            new InformationMessageForm(imported ? Strings.DATABASE_IS_SUCCESSFULLY_IMPORTED : Strings.DATABASE_IS_NOT_IMPORTED, Strings.DEFAULT_INFO_CAPTION).ShowDialog();
        }

        /// <summary>
        /// The form stores the new keys itself when the licence check accepts them.
        /// </summary>
        private void View_OnAcceptReregistrationSelected(object sender, ViewEventArgs e)
        {
            new RegistrationForm().ShowDialog();
        }
    }
}
