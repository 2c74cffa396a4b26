using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.Views
{
    /// <summary>
    /// Second step of the default interest calculation.
    /// </summary>
    public interface IDefaultInterestStepTwoView : IView<DefaultInterestStepTwoViewModel>
    {
    }
}
