using System.Windows.Forms;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.Views
{
    /// <summary>
    /// IContactView interface
    /// </summary>
    public interface IContactView : IView<ContactViewModel>
    {
        /// <summary>
        /// Event fired when the user 
        /// clicks on links on the page
        /// </summary>
        event ViewEventHandler OnLinkClicked;
    }
}
