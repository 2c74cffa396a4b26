/*
 * Calculation view model for agreed fixed rates, adding nothing to CalculationViewModel.
 */
namespace Zalnodor.Interest.Model.ViewModels.Calculation.AgreedRate.Fixed
{
    public class AgreedRateFixedCalculationViewModel : CalculationViewModel
    {
    }
}
