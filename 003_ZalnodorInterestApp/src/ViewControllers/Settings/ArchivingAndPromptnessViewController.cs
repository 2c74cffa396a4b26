using Zalnodor.Interest.App.Helpers;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.CustomControls;
using Zalnodor.Interest.App.Views.Registration;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.ViewControllers.Settings
{
    /// <summary>
    /// Copies the local database to a chosen folder and back from a chosen file, and opens the
    /// registration form for a new licence.
    /// </summary>
    public class ArchivingAndPromptnessViewController : ViewController<IArchivingAndPromptnessView, ArchivingAndPromptnessViewModel>, IViewController
    {
        public ArchivingAndPromptnessViewController(IArchivingAndPromptnessView view) : base(view) { }

        public ArchivingAndPromptnessViewController(IArchivingAndPromptnessView view, ArchivingAndPromptnessViewModel model) : base(view, model) { }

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
            new InformationMessageForm(exported ? "Baza podataka je uspešno izvezena." : "Baza podataka nije izvezena.", Strings.DEFAULT_INFO_CAPTION).ShowDialog();
        }

        private void View_OnImportDatabase(object sender, ViewEventArgs e)
        {
            var imported = FileSystemHelper.Instance.ImportDatabase((string)e.Arguments[0]);
            new InformationMessageForm(imported ? "Baza podataka je uspešno uvezena." : "Baza podataka nije uvezena.", Strings.DEFAULT_INFO_CAPTION).ShowDialog();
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
