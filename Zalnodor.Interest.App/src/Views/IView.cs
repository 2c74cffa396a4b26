/*
 * Base view contract pairing a model of type M with refresh methods for the UI and the model, plus
 * a load event.
 */
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.Views
{
    public interface IView<M> where M : IViewModel
    {
        M Model { get; set; }
        void RefreshUI();
        void RefreshModel();

        event ViewEventHandler OnViewLoaded;
    }
}
