/*
 * Empty subclass that gives the public revenues calculation its own CalculationViewModel type.
 */
namespace Zalnodor.Interest.Model.ViewModels.Calculation.PublicRevenues
{
    public class PublicRevenuesCalculationViewModel : CalculationViewModel
    {
    }
}
