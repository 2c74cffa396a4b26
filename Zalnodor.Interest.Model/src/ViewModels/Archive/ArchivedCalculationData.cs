using System;
using Zalnodor.Interest.Model.Calculations;

namespace Zalnodor.Interest.Model.ViewModels.Archive
{
    /// <summary>
    /// One stored calculation as the archive lists it. Delete is the user's mark on the row.
    /// </summary>
    public class ArchivedCalculationData
    {
        public CalculationType CalculationType { get; set; }
        public CalculationMethod CalculationMethod { get; set; }
        public string DebitorName { get; set; }
        public string CreditorName { get; set; }
        public string InternalMark { get; set; }
        public DateTime Date { get; set; }
        public decimal RemaingInterest { get; set; }
        public decimal RemaingPrincipal { get; set; }
        public decimal TotalDebt { get; set; }
        public decimal TotalDebit { get; set; }
        public decimal TotalPayment { get; set; }
        public decimal TotalInterest { get; set; }
        public bool Delete { get; set; }
    }
}
