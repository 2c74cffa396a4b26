using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views.CustomControls
{
    /// <summary>
    /// Shown once after the updater has installed a new version (update.psc).
    /// </summary>
    public class ApplicationUpdateSuccessForm : InformationMessageForm
    {
        public ApplicationUpdateSuccessForm()
            : base("Program je uspešno ažuriran na novu verziju.", Strings.APPLICATION_NAME) { }
    }
}
