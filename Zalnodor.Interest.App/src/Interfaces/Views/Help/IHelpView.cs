/*
 * Help view bound to a HelpViewModel that raises OnTextOpening through the shared ViewEventHandler
 * delegate.
 */
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels.Help;

namespace Zalnodor.Interest.App.Interfaces.Views.Help
{
    public interface IHelpView : IView<HelpViewModel>
    {
        event ViewEventHandler OnTextOpening;
    }
}
