namespace Zalnodor.Interest.Model.Calculations
{
    /// <summary>
    /// Whether an overpayment is kept aside (positive) or makes the principal negative. Saved
    /// calculations of earlier versions hold 0.
    /// </summary>
    public enum MethodOfCalculatingInterest
    {
        Cu_mentinerea_pozitiva_a_dobanzii_calculate = 0,
        WithoutNegative = 0,
        WithoutNegativeInterest = 0,
        FROM_TO = 0,
        Cu_mentinerea_negativa_a_dobanzii_calculate = 1,
        WithNegative = 1,
        WithNegativeInterest = 1,
        NormalWithoutTransfer = 2,
        TransferOfEquityAtEndOfYear = 2,
        DirectlyToPrincipal = 2,
        Balance = 2
    }
}
