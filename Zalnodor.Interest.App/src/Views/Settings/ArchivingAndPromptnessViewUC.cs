using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.Views.Settings
{
    /// <summary>
    /// Base type for the archiving and promptness settings view.
    /// </summary>
    public class ArchivingAndPromptnessViewUC : View<ArchivingAndPromptnessViewModel>
    {
    }
}
