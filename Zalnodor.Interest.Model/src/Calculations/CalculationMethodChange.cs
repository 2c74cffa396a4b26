/*
 * Declares a class that holds no data and defines no behaviour.
 */
namespace Zalnodor.Interest.Model.Calculations
{
    public class CalculationMethodChange
    {
    }
}
