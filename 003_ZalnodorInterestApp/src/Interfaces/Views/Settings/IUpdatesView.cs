using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels.Settings;

namespace Zalnodor.Interest.App.Interfaces.Views.Settings
{
    public interface IUpdatesView : IView<UpdatesViewModel>
    {
        /// <summary>
        /// Both event names begin with a Cyrillic capital O, so a subscriber typing a Latin O will
        /// not match them.
        /// </summary>
        event ViewEventHandler ОnAutomaticUpdatesEnabled;
        event ViewEventHandler ОnAutomaticUpdatesDisabled;
    }
}
