using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.App.Views.Shared;

namespace Zalnodor.Interest.App.Views
{
    /// <summary>
    /// Header view interface
    /// </summary>
    public interface IHeaderView : IView<HeaderViewModel>
    {
        /// <summary>
        /// Event fired when the user item
        /// from a help list has been selected
        /// </summary>
        event ViewEventHandler OnHelpItemSelected;
    }
}
