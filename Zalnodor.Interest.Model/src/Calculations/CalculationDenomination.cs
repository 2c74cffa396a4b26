using System;

namespace Zalnodor.Interest.Model.Calculations
{
    /// <summary>
    /// A change of the currency unit: from Date on, amounts are divided by Value.
    /// </summary>
    public class CalculationDenomination
    {
        public DateTime Date { get; set; }

        public decimal Value { get; set; }
    }
}
