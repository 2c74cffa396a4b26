using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.Model.ViewModels.Archive;

namespace Zalnodor.Interest.App.ViewControllers.Archive
{
    /// <summary>
    /// A window that contains the letter report.
    /// </summary>
    public class LetterReportViewReportContainer : ViewContainer<LetterReportViewModel>
    {
    }
}
