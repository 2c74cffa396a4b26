namespace Zalnodor.Interest.Model.Calculations
{
    /// <summary>
    /// The kind of a saved calculation. The values follow the calculation items of the main menu.
    /// </summary>
    public enum CalculationType
    {
        DefaultInterest = 1,
        Revaluation = 2,
        ForeignCurrency = 3,
        AgreedRateForeignCurrencyDepreciation = 3,
        DiscountRate = 4,
        DiscountRateInterest = 4,
        AgreedRateDiscountRate = 4,
        PublicRevenues = 5,
        AgreedRatePublicFinanceRevenues = 5,
        AgreedRateFixed = 6,
        AgreedDebitInterest = 6,
        AgreedRateVariable = 7,
        AgreedDebitInterestCalculatedDaily = 7
    }
}
