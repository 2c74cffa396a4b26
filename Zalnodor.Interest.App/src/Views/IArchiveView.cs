using System.Windows.Forms;
using Zalnodor.Interest.App.ViewControllers;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.Views
{
    /// <summary>
    /// IArchiveView interface
    /// </summary>
    public interface IArchiveView : IView<ArchiveViewModel>
    {
        /// <summary>
        /// Event fired when the letter print button is clicked
        /// </summary>
        event ViewEventHandler OnButtonLetterPrintClicked;
        
        /// <summary>
        /// Event fired when the debitors list print button is clicked
        /// </summary>
        event ViewEventHandler OnButtonDebitorsListPrintClicked;

        /// <summary>
        /// Event fired when the calculation print button is clicked
        /// </summary>
        event ViewEventHandler OnButtonCalculationPrintClicked;

        /// <summary>
        /// Event fired when the ok button is clicked
        /// </summary>
        event ViewEventHandler OnButtonSearchClicked;

        /// <summary>
        /// Event fired when the cancel button is clicked
        /// </summary>
        event ViewEventHandler OnButtonCancelClicked;

        /// <summary>
        /// Event fired when the delete button is clicked
        /// </summary>
        event ViewEventHandler OnButtonDeleteClicked;

        /// <summary>
        /// Event fired when the row is selected or double-clicked on
        /// </summary>
        event ViewEventHandler OnDataGridViewCellDoubleClick;
        
        /// <summary>
        /// Method for dismissing date fields when calculation type changes
        /// </summary>
        void DismissDateFields();
    }
}
