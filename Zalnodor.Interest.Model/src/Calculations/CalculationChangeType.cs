/*
 * Marks a calculation change as a debit (0) or a payment (1).
 */
namespace Zalnodor.Interest.Model.Calculations
{
    public enum CalculationChangeType
    {
        Debit = 0,
        Payment = 1
    }
}
