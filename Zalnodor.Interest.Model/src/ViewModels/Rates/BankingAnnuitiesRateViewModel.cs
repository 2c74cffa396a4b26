using System;

namespace Zalnodor.Interest.Model.ViewModels.Rates
{
    /// <summary>
    /// One row of an interbank rate table (Euribor, Libor CHF) with its three tenors.
    /// </summary>
    public class BankingAnnuitiesRateViewModel
    {
        public bool Delete { get; set; }
        public int Id { get; set; }
        public DateTime? Date { get; set; }
        public decimal OneMonthRate { get; set; }
        public decimal ThreeMonthsRate { get; set; }
        public decimal SixMonthsRate { get; set; }

        public BankingAnnuitiesRateViewModel()
        {
        }

        public BankingAnnuitiesRateViewModel(DateTime date)
        {
            Date = date;
        }
    }
}
