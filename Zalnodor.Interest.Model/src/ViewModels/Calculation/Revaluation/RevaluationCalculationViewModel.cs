/*
 * Empty subclass that gives the revaluation calculation its own CalculationViewModel type.
 */
namespace Zalnodor.Interest.Model.ViewModels.Calculation.Revaluation
{
    public class RevaluationCalculationViewModel : CalculationViewModel
    {
    }
}
