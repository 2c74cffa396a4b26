namespace Zalnodor.Interest.Model.Calculations
{
    /// <summary>
    /// Whether the interest run up until the method changes is posted to the principal. Each
    /// calculator spells the two values in its own way.
    /// </summary>
    public enum TransferOfEquityAtCombinedMethod
    {
        WithoutPostingOfInterest = 0,
        LEAVE_AS_DEBIT = 0,
        ZeroOut = 0,
        Principal = 0,
        Glavnica = 0,
        AdditionOfPrincipalAndInterest = 0,
        WithPostingOfInterest = 1,
        WithPostingInterest = 1,
        Interest = 1,
        PrincipalAndTotalInterest = 1,
        Glavnica_Kamata = 1,
        PrincipleInCalculation = 1
    }
}
