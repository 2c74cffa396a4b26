/*
 * Internal view where a registration method is chosen, bound to SelectRegistrationMethodViewModel;
 * it raises one event for internet and one for phone.
 */
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels.Registration;

namespace Zalnodor.Interest.App.Interfaces.Views.Registration
{
    internal interface ISelectRegistrationMethodView : IView<SelectRegistrationMethodViewModel>
    {
        event ViewEventHandler OnInternetRegistrationSelected;
        event ViewEventHandler OnPhoneRegistrationSelected;
    }
}
