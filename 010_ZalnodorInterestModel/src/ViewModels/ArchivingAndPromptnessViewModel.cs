namespace Zalnodor.Interest.Model.ViewModels
{
    public class ArchivingAndPromptnessViewModel : IViewModel
    {
    }
}
