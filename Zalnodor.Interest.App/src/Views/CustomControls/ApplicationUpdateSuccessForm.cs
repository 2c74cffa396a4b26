using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views.CustomControls
{
    /// <summary>
    /// Shown once after the updater has installed a new version (update.psc).
    /// </summary>
    public class ApplicationUpdateSuccessForm : InformationMessageForm
    {
        public ApplicationUpdateSuccessForm()
            : base(Strings.APPLICATION_IS_SUCCESSFULLY_UPDATED, Strings.APPLICATION_NAME) { }
    }
}
