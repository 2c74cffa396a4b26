namespace Zalnodor.Interest.Model.Calculations
{
    /// <summary>
    /// How interest is worked out. Every calculator spells its three cases in its own way, in
    /// the same order: compound (conformal), none, simple (proportional); those names share
    /// values. Combined and the default interest periods are split into these by the
    /// sub-configurations.
    /// </summary>
    public enum CalculationMethod
    {
        Compound = 0,
        Comfortable = 0,
        COMBINED = 0,
        LinearAccruedInterest = 0,
        ComoundInterest = 0,
        CounjunctiveCalculation = 0,
        Bractaru = 0,
        MaximumDailyBalance = 0,
        NotApplicable = 0,
        Advance = 1,
        CompoundInterest = 1,
        SimpleInterest = 1,
        CotinuousCalculation = 1,
        Daily = 1,
        Simple = 2,
        OverdraftInterestRates = 2,
        YearlyComoundInterest = 2,
        TrioDecimalCalculation = 2,
        OnPrincipal = 2,
        SimpleRepeating = 3,
        Proportional = 3,
        Combined = 4,
        Linear = 5,
        Undefined = 6,
        UntilTwoThousandAndOne = 7,
        BetweenTwoThousandAndOneAndBeforeTwoThousandAndEleven = 8,
        TwoThousandAndTwelve = 9
    }
}
