using System.Windows.Forms;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.Views
{
    /// <summary>
    /// IUsefulDocumentsView interface
    /// </summary>
    public interface IUsefulDocumentsView : IView<UsefulDocumentsViewModel>
    {
        /// <summary>
        /// Event fired when the user selects some of the documents
        /// </summary>
        event ViewEventHandler OnDocumentSelected;

        /// <summary>
        /// Event fired when the user types into the search box 
        /// </summary>
        event ViewEventHandler OnDocumentSearch;

        /// <summary>
        /// Event fired when the user clicks on the update all useful documents button 
        /// </summary>
        event ViewEventHandler UpdateAllUsefulDocumentsClicked;

        /// <summary>
        /// Method for reporting useful documents update progress
        /// </summary>
        void ReportProgress(int value);
    }
}
