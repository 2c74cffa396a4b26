/*
 * Settings flag that says whether automatic updates are enabled; it is false by default.
 */
namespace Zalnodor.Interest.Model.ViewModels.Settings
{
    public class UpdatesViewModel : IViewModel
    {
        public bool IsAutomaticUpdatesEnabled { get; set; }
    }
}
