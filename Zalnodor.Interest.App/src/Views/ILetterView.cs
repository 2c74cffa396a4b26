/*
 * Letter view bound to LetterViewModel, raising events for save, cancel and restoring defaults.
 */
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.Views
{
    public interface ILetterView : IView<LetterViewModel>
    {
        event ViewEventHandler OnButtonSaveClicked;
        event ViewEventHandler OnButtonCancelClicked;
        event ViewEventHandler OnButtonRestoreToDefaultsClicked;
    }
}
