using System;

namespace Zalnodor.Interest.Model.ViewModels.Calculation
{
    /// <summary>
    /// One payment row of step one.
    /// </summary>
    public class PaymentViewModel
    {
        public bool Delete { get; set; }
        public DateTime? Date { get; set; }
        public decimal Amount { get; set; }
    }
}
