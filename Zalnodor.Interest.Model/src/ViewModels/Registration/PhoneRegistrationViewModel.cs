/*
 * Form data for phone registration: the control key, the registration key and the full name.
 */
namespace Zalnodor.Interest.Model.ViewModels.Registration
{
    public class PhoneRegistrationViewModel : IViewModel
    {
        public string ControlKey { get; set; }
        public string RegistrationKey { get; set; }
        public string FirstNameAndLastName { get; set; }
    }
}
