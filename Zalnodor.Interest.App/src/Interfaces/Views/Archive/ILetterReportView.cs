/*
 * Marks the letter report view as an IView over its view model.
 */
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.Model.ViewModels.Archive;

namespace Zalnodor.Interest.App.Interfaces.Views.Archive
{
    public interface ILetterReportView : IView<LetterReportViewModel>
    {
    }
}
