/*
 * Main window that binds the shared form container to MainViewModel and adds no behavior of its
 * own.
 */
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App
{
    public class MainViewContainer : ViewContainer<MainViewModel>
    {
        public MainViewContainer() : base() { }
    }
}
