/*
 * Typed View over RevaluationStepTwoViewModel that adds no members of its own.
 */
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.Views.Calculation.Revaluation
{
    public class RevaluationStepTwoViewUC : View<RevaluationStepTwoViewModel>
    {
    }
}
