/*
 * Empty subclass that gives the discount rate calculation its own CalculationViewModel type.
 */
namespace Zalnodor.Interest.Model.ViewModels.Calculation.DiscountRate
{
    public class DiscountRateCalculationViewModel : CalculationViewModel
    {
    }
}
