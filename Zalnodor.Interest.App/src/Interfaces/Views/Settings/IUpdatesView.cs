/*
 * A view bound to UpdatesViewModel that adds two separate events for enabling and disabling
 * automatic updates.
 */
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels.Settings;

namespace Zalnodor.Interest.App.Interfaces.Views.Settings
{
    public interface IUpdatesView : IView<UpdatesViewModel>
    {
        event ViewEventHandler OnAutomaticUpdatesEnabled;
        event ViewEventHandler OnAutomaticUpdatesDisabled;
    }
}
