/*
 * Binds the generic View user control to UpdatesViewModel, adding no behaviour.
 */
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels.Settings;

namespace Zalnodor.Interest.App.Views.Settings
{
    public class UpdatesViewUC : View<UpdatesViewModel>
    {
        public UpdatesViewUC() : base() { }
    }
}
