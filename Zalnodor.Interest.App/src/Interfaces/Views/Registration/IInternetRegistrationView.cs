/*
 * Internal view for internet registration, bound to InternetRegistrationViewModel and raising
 * separate accept and cancel events for a subscriber to handle.
 */
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels.Registration;

namespace Zalnodor.Interest.App.Interfaces.Views.Registration
{
    internal interface IInternetRegistrationView : IView<InternetRegistrationViewModel>
    {
        event ViewEventHandler OnAcceptSelected;
        event ViewEventHandler OnCancelSelected;
    }
}
