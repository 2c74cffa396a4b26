/*
 * Empty view model for the main view that implements only IViewModel.
 */
namespace Zalnodor.Interest.Model.ViewModels
{
    public class MainViewModel : IViewModel
    {
    }
}
