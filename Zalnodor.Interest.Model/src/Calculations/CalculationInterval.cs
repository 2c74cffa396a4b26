using System;
using System.Collections.Generic;
using System.Linq;

namespace Zalnodor.Interest.Model.Calculations
{
    /// <summary>
    /// A run of days, From to To with both ends counted, over which one rate applies. A debit or
    /// a payment is an interval of its own on its date with no To, placed before the days that
    /// start on that date, so a debit earns interest from its date on.
    /// </summary>
    public class CalculationInterval
    {
        public DateTime From { get; set; }

        public DateTime? To { get; set; }

        /// <summary>
        /// The end of the whole calculation; the interval that ends there loses its last day when
        /// IsInterestCalculatedOnLastDay is off.
        /// </summary>
        public DateTime ConfigurationTo { get; set; }

        public DateTime? RateFrom { get; set; }

        public decimal Rate { get; set; }

        public decimal? Debit { get; set; }

        public decimal? Payment { get; set; }

        public decimal? Denomination { get; set; }

        public bool IsInterestCalculatedOnLastDay { get; set; }

        public bool CanHaveDenomnation { get; set; }

        public bool IsCalculationChange => Debit.HasValue || Payment.HasValue;

        /// <summary>
        /// The days the dinar was redenominated. An interval that can have a denomination is also cut
        /// before each of them, so that the calculation divides the balances there.
        /// </summary>
        private static readonly DateTime[] DenominationDates = { new DateTime(1965, 8, 1), new DateTime(1990, 1, 1),
            new DateTime(1992, 7, 1), new DateTime(1993, 10, 1), new DateTime(1994, 1, 1), new DateTime(1994, 1, 24) };

        public List<CalculationInterval> SplitByChanges(List<CalculationChange> changes)
        {
            return Split(changes, x => DateTime.MaxValue);
        }

        public List<CalculationInterval> SplitByDay(List<CalculationChange> changes)
        {
            return Split(changes, x => x.AddDays(1));
        }

        public List<CalculationInterval> SplitByMonth(List<CalculationChange> changes)
        {
            return Split(changes, x => new DateTime(x.Year, x.Month, 1).AddMonths(1));
        }

        public List<CalculationInterval> SplitByYear(List<CalculationChange> changes)
        {
            return Split(changes, x => new DateTime(x.Year + 1, 1, 1));
        }

        /// <summary>
        /// Cuts the interval at the dates of the changes that fall in it, in the order of the
        /// list, and each run between them at the next boundary (next day, month or year).
        /// Example: 1 Jan to 31 Mar with a debit on 1 Jan and a payment on 15 Feb, by month,
        /// gives the debit, 1-31 Jan, 1-14 Feb, the payment, 15-28 Feb and 1-31 Mar.
        /// </summary>
        private List<CalculationInterval> Split(List<CalculationChange> changes, Func<DateTime, DateTime> nextBoundary)
        {
            var intervals = new List<CalculationInterval>();
            var end = To.Value;
            if (!IsInterestCalculatedOnLastDay && end == ConfigurationTo)
                end = end.AddDays(-1);

            var from = From;
            foreach (var change in changes.Where(x => x.Date >= From && x.Date <= To).OrderBy(x => x.Date))
            {
                AddDays(intervals, from, change.Date.AddDays(-1) < end ? change.Date.AddDays(-1) : end, nextBoundary);
                var changeInterval = Copy(change.Date, null);
                changeInterval.Debit = change.Debit;
                changeInterval.Payment = change.Debit.HasValue ? (decimal?)null : change.Amount;
                intervals.Add(changeInterval);
                from = change.Date;
            }
            AddDays(intervals, from, end, nextBoundary);

            return intervals;
        }

        private void AddDays(List<CalculationInterval> intervals, DateTime from, DateTime to, Func<DateTime, DateTime> nextBoundary)
        {
            while (from <= to)
            {
                var pieceTo = nextBoundary(from).AddDays(-1) < to ? nextBoundary(from).AddDays(-1) : to;
                if (CanHaveDenomnation && DenominationDates.Any(x => x > from && x <= pieceTo))
                    pieceTo = DenominationDates.First(x => x > from && x <= pieceTo).AddDays(-1);
                intervals.Add(Copy(from, pieceTo));
                from = pieceTo.AddDays(1);
            }
        }

        private CalculationInterval Copy(DateTime from, DateTime? to)
        {
            var interval = (CalculationInterval)MemberwiseClone();
            interval.From = from;
            interval.To = to;
            return interval;
        }
    }
}
