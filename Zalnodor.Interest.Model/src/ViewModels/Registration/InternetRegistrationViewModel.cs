/*
 * Form data for registering online: full name and a Gid value.
 */
namespace Zalnodor.Interest.Model.ViewModels.Registration
{
    public class InternetRegistrationViewModel : IViewModel
    {
        public string FirstNameAndLastName { get; set; }
        public string Gid { get; set; }
    }
}
