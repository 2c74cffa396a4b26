/*
 * Lists the orders in which a payment settles interest and principal, where several names share
 * one numeric value.
 */
namespace Zalnodor.Interest.Model.Calculations
{
    /// <summary>
    /// The order in which a payment settles interest and principal.
    /// </summary>
    public enum CalculationPaymentMethod
    {
        /// <summary>
        /// All names set to the same number are one value to the runtime, so comparisons treat them
        /// as equal and ToString may return any of them.
        /// </summary>
        I_P_J_O = 0,
        InterestAndPrincipal = 0,
        InterestThenPrincipal = 0,
        FirstDebtFirstInterest = 0,
        DEBIT_CURRENT_CAPITAL = 0,
        Sum = 0,
        SharedProportionalCapital = 0,
        NotApplicable = 0,
        Old = 0,
        I_J_P_O = 1,
        PrincipalAndInterest = 1,
        PrincipalThenInterest = 1,
        Simple = 1,
        P_J_I_O = 2,
        OnlyPrincipal = 2,
        PrincipalOnly = 2,
        Suplimentar = 3,
        Combined = 4,
        Paushal = 5,
        PoRateuPoMesecima = 5,
        SelectedPayment = 5,
        Method3 = 5
    }
}
