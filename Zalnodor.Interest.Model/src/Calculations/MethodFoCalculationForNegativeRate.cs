namespace Zalnodor.Interest.Model.Calculations
{
    /// <summary>
    /// A negative revaluation rate gives no (negative) interest, unless WithNegativeInterest
    /// (offered by RevaluationStepTwoView) lets it count.
    /// </summary>
    public enum MethodFoCalculationForNegativeRate
    {
        WithoutNegativeInterest = 0,
        Ignores = 0,
        Zero = 0,
        WithNegativeInterest = 1
    }
}
