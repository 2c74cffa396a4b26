namespace Zalnodor.Interest.Model.Calculations
{
    /// <summary>
    /// Whether the default interest rate between 3 March 2001 and 24 December 2012 is taken from
    /// the Article 4 table (for the debitor) or from the plain default interest table.
    /// </summary>
    public enum ApplicationOfPenaltyInterestRate
    {
        PursuantToArticleFour = 0,
        DetermineTheRateThroughTheMechanismOfArticleFourAndSwitchFromPenaltyAnnualRateToPenaltyInterestRate = 0,
        DEBITOR = 0,
        WitoutApplicationOfArticleFour = 1
    }
}
