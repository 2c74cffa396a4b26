using System;

namespace Zalnodor.Interest.Model.Calculations.Configurations
{
    /// <summary>
    /// Input for the intercalar interest of one period before repayment starts.
    /// </summary>
    public class IntercalarCalculationItem
    {
        public CalculationMethod CalculationMethod { get; set; }

        public CalculationMode CalculationMode { get; set; }

        public decimal CreditAmount { get; set; }

        public DateTime CreditStartDate { get; set; }

        public int DaysInPeriod { get; set; }

        public decimal Rate { get; set; }
    }
}
