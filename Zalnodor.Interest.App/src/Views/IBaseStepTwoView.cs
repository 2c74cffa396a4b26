using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.Views
{
    /// <summary>
    /// Second step of the calculations that take only the common step-two choices.
    /// </summary>
    public interface IBaseStepTwoView : IView<BaseStepTwoViewModel>
    {
    }
}
