/*
 * Empty subclass that gives the foreign currency calculation its own CalculationViewModel type.
 */
namespace Zalnodor.Interest.Model.ViewModels.Calculation.ForeignCurrency
{
    public class ForeignCurrencyCalculationViewModel : CalculationViewModel
    {
    }
}
