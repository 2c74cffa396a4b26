/*
 * Calculation view model for agreed variable rates, adding nothing to CalculationViewModel.
 */
namespace Zalnodor.Interest.Model.ViewModels.Calculation.AgreedRate.Variable
{
    public class AgreedRateVariableCalculationViewModel : CalculationViewModel
    {
    }
}
