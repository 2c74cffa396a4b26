using System;

namespace Zalnodor.Interest.Model.ViewModels.Calculation
{
    /// <summary>
    /// One debit row of step one.
    /// </summary>
    public class DebitViewModel
    {
        public bool Delete { get; set; }
        public DateTime? Date { get; set; }
        public decimal Amount { get; set; }
        public DateTime? AccountDate { get; set; }
        public string AccountNumber { get; set; }
    }
}
