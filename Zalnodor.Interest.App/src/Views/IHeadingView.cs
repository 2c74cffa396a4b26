/*
 * Heading view bound to HeadingViewModel, raising an event when save is clicked.
 */
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.Views
{
    public interface IHeadingView : IView<HeadingViewModel>
    {
        event ViewEventHandler OnButtonSaveClicked;
    }
}
