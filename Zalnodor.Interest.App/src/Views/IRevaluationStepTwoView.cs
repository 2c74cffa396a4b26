using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.Views
{
    /// <summary>
    /// Second step of the revaluation calculation.
    /// </summary>
    public interface IRevaluationStepTwoView : IView<RevaluationStepTwoViewModel>
    {
    }
}
