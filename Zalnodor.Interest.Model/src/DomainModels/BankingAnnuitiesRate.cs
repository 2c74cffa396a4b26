using System;

namespace Zalnodor.Interest.Model.DomainModels
{
    /// <summary>
    /// Interbank rate row with its one, three and six month values. Not a table itself: Euribor
    /// and Libor CHF rows each have a table of their own.
    /// </summary>
    public abstract class BankingAnnuitiesRate
    {
        public int Id { get; set; }

        public DateTime FromDate { get; set; }

        public decimal OneMonthRate { get; set; }

        public decimal ThreeMonthsRate { get; set; }

        public decimal SixMonthsRate { get; set; }
    }
}
