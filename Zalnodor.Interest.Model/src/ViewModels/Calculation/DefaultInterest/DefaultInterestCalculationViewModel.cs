/*
 * Empty subclass that gives the default interest calculation its own CalculationViewModel type.
 */
namespace Zalnodor.Interest.Model.ViewModels.Calculation.DefaultInterest
{
    public class DefaultInterestCalculationViewModel : CalculationViewModel
    {
    }
}
