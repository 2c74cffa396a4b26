using System.Collections.Generic;
using System.Linq;

namespace Zalnodor.Interest.Model.Calculations
{
    /// <summary>
    /// Totals of a calculation, saved with its configuration.
    /// </summary>
    public class CalculationSums
    {
        public decimal TotalDebit { get; set; }

        public decimal TotalPayment { get; set; }

        public decimal TotalInterest { get; set; }

        public decimal RemaingInterest { get; set; }

        public decimal RemaingPrincipal { get; set; }

        public decimal TotalDebt { get; set; }

        public CalculationSums()
        {
        }

        /// <summary>
        /// Debits, payments and accrued interest are added up over all items; what remains is
        /// read from the last item.
        /// </summary>
        public CalculationSums(List<CalculationItem> items)
        {
            TotalDebit = items.Sum(x => x.Debit ?? 0);
            TotalPayment = items.Sum(x => x.Payment ?? 0);
            TotalInterest = items.Sum(x => x.AccruedInterest);
            var lastItem = items.LastOrDefault();
            if (lastItem != null)
            {
                RemaingInterest = lastItem.TotalInterest;
                RemaingPrincipal = lastItem.Principal;
                TotalDebt = lastItem.Debt;
            }
        }
    }
}
