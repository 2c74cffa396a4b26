/*
 * Empty view model for the screen where a registration method is chosen.
 */
namespace Zalnodor.Interest.Model.ViewModels.Registration
{
    public class SelectRegistrationMethodViewModel : IViewModel
    {
    }
}
