/*
 * Builds a repayment plan for an annuity credit from the settings in Configuration, which must be
 * set before Calculate is called. Calculate first fills Intervals with dated periods. Each period
 * carries its day count, its annual rate and flags for recalculation, grace and interim
 * (intercalar) interest. Calculate then walks the periods in order and turns each into an item
 * whose opening balance is the previous item's closing balance. Rates come either from a
 * configured list of dated rates or, in dependent mode, from reference rate tables read through a
 * database context plus a fixed part. Day counts, year lengths and the interest formula follow the
 * configured calendar and method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Data;

using System.Data.Entity;

namespace Zalnodor.Interest.Calculations
{
    /// <summary>
    /// Holds both the input of one plan (Configuration) and its results (Intervals, Items); the
    /// results stay readable after Calculate returns and are only replaced by the next Calculate
    /// call.
    /// </summary>
    public class BankingAnnuitiesCalculation
    {
        #region Constants

        /// <summary>
        /// Every amount stored on an item (annuity, interest, principal, both balances) is rounded
        /// to this many places.
        /// </summary>
        private const int NumberOfDecimals = 2;
        /// <summary>
        /// Passed as the payments per year wherever an annuity or interest is computed, so the
        /// per-period rate in CalculateAnnuity is the annual rate spread over 12 months.
        /// </summary>
        private const int DefaultNumberOfAnnuitiesPerYear = 12;

        #endregion

        /// <summary>
        /// Read only by GetRates and GetRatesForIntercalar, which query the reference rate tables
        /// when rates follow a reference.
        /// </summary>
        private readonly RatesDbContext _dbContextLocal = new RatesDbContext();
        public BankingAnnuitiesCalculationConfiguration Configuration { get; set; }

        /// <summary>
        /// Filled by Calculate with one item per entry of Intervals, in the same order.
        /// </summary>
        public List<BankingAnnuitiesCalculationItem> Items { get; protected set; }
        /// <summary>
        /// Filled by CalculateIntervals; list order is the time order in which Calculate chains the
        /// balances.
        /// </summary>
        public List<BankingAnnuitiesCalculationInterval> Intervals { get; protected set; }

        /// <summary>
        /// The last item added so far. During Calculate it is the item of the preceding interval,
        /// and it is null while the first interval is handled, which is how the first item gets the
        /// full credit amount.
        /// </summary>
        public BankingAnnuitiesCalculationItem PreviousCalculationItem
        {
            get
            {
                return Items.LastOrDefault();
            }
        }

        public BankingAnnuitiesCalculation()
        {
            Items = new List<BankingAnnuitiesCalculationItem>();
            Intervals = new List<BankingAnnuitiesCalculationInterval>();
        }

        #region Interval calculation

        /// <summary>
        /// Builds the interval list in two parts: first the opening intervals up to the start of
        /// repayment, then one interval per repayment date from FirstAnuityRepaymentDate up to and
        /// including EndDateOfCreditRepayment. Period numbers are 0 for the opening intervals and
        /// start at 1 for the first repayment interval; CalculateAnnuity uses them to count the
        /// months left.
        /// </summary>
        protected virtual void CalculateIntervals()
        {
            int period = 0;
            // Interim interest is charged only when payout comes before repayment start and the
            // setting asks for it; otherwise the opening intervals carry a zero rate.
            if (Configuration.CreditStartDate < Configuration.StartDateOfCreditRepayment && Configuration.UseIntercalarInterest)
            {
                CalculateIntercalarIntervals();
            }
            else
            {
                Intervals.Add(new BankingAnnuitiesCalculationInterval { DeliveryDate = Configuration.CreditStartDate, IntervalStartDate = Configuration.CreditStartDate, Rate = 0.0m, Period = period });
                // When payout and repayment start fall on the same day, a single opening interval
                // is enough.
                if (Configuration.CreditStartDate != Configuration.StartDateOfCreditRepayment)
                    Intervals.Add(new BankingAnnuitiesCalculationInterval
                    {
                        DeliveryDate = Configuration.StartDateOfCreditRepayment,
                        IntervalStartDate = Configuration.StartDateOfCreditRepayment,
                        Rate = 0.0m,
                        Period = period
                    });
            }
            DateTime intervalStartDate, deliveryDate, date;
            BankingAnnuitiesCalculationInterval interval;

            decimal rate;
            bool isRecalculation;
            bool isGracePeriod;
            DateTime? previousRateFromDate;
            switch (Configuration.RateMode)
            {
                case RateMode.Independet:
                    // Intervals are contiguous: each starts at the previous delivery date, and the
                    // first starts at the repayment start date.
                    intervalStartDate = Configuration.StartDateOfCreditRepayment;
                    var endDate1 = Configuration.EndDateOfCreditRepayment;
                    date = Configuration.FirstAnuityRepaymentDate;

                    rate = 0.0m;
                    previousRateFromDate = null;
                    isGracePeriod = false;
                    isRecalculation = false;
                    // The step from one delivery date to the next depends on the day of
                    // FirstAnuityRepaymentDate (see AddMonthsToInterval). If the first repayment
                    // date is after the end date, no repayment intervals are created.
                    for (; date <= Configuration.EndDateOfCreditRepayment; date = AddMonthsToInterval(date))
                    {
                        // The rate is looked up by the interval's start, not its delivery date, so
                        // a rate taking effect mid-interval applies from the next interval.
                        // Example: a rate valid from 15 March is not used for the interval 1 March
                        // to 1 April, but the interval starting 1 April picks it up.
                        if (Configuration.AnnualInterestRatesIndependent.Any(x => x.FromDate <= intervalStartDate))
                        {
                            var maxDate =
                                Configuration.AnnualInterestRatesIndependent.Where(x => x.FromDate <= intervalStartDate)
                                    .Max(x => x.FromDate);
                            // Takes the newest entry not later than the interval start; if several
                            // entries share that date, the first in list order wins.
                            rate = Configuration.AnnualInterestRatesIndependent.First(x => x.FromDate == maxDate).Value;
                            // A recalculation is flagged whenever the rate in force comes from a
                            // different entry than for the previous interval. This includes the
                            // first interval to which any entry applies, so the annuity is rebuilt
                            // on each rate change.
                            if (previousRateFromDate == null || previousRateFromDate != maxDate)
                            {
                                isRecalculation = true;
                                previousRateFromDate = maxDate;
                            }
                        }
                        else
                        {
                            // Before the first entry's date the interval carries no interest.
                            // previousRateFromDate keeps its value here.
                            rate = 0.0m;
                            isRecalculation = false;
                        }

                        if (Configuration.UseGracePeriod && Configuration.StartDateOfGracePeriod != null &&
                            Configuration.EndDateOfGracePeriod != null)
                        {
                            // The first interval after a grace period ends is flagged for
                            // recalculation. The annuity is then recomputed over the months left,
                            // on a balance that did not fall during grace.
                            if (isGracePeriod && (Configuration.StartDateOfGracePeriod > date ||
                                                  date > Configuration.EndDateOfGracePeriod))
                            {
                                isRecalculation = true;
                            }

                            // Here the grace start date itself is included, as in the dependent
                            // branch below.
                            isGracePeriod = Configuration.StartDateOfGracePeriod.Value.Date <= date &&
                                            date <= Configuration.EndDateOfGracePeriod.Value.Date;
                        }
                        else
                        {
                            isGracePeriod = false;
                        }
                        // Incremented before the interval is built, so the first repayment
                        // interval is period 1.
                        period++;


                        interval = new BankingAnnuitiesCalculationInterval
                        {
                            Rate = rate,
                            Period = period,
                            DeliveryDate = date,
                            IntervalStartDate = intervalStartDate,
                            DaysInInterval = CalculateDaysInInterval(intervalStartDate, date),
                            IsRecalculation = isRecalculation,
                            IsGracePeriod = isGracePeriod
                        };
                        Intervals.Add(interval);
                        // Needed because isRecalculation is only reassigned when the rate entry
                        // changes; without this reset one flag would carry into every following
                        // interval.
                        isRecalculation = false;
                        intervalStartDate = date;
                    }
                    break;
                case RateMode.Dependet:
                    intervalStartDate = Configuration.StartDateOfCreditRepayment;
                    endDate1 = Configuration.EndDateOfCreditRepayment;
                    // Date from which the reference rate is sampled; it moves ahead one
                    // convergement period at each recalculation.
                    var rateDate = Configuration.ConvergementStartDate;
                    date = Configuration.FirstAnuityRepaymentDate;
                    deliveryDate = intervalStartDate;
                    // Loads the reference rates once, from the application lead days before the
                    // convergement start up to the end of repayment. GetRates moves the lower
                    // bound back to the entry already in force on that date.
                    var rates = GetRates(Configuration.ConvergementStartDate.AddDays(-Configuration.ApplicationOfInterestBeforeStartPeriodOfConvergement), endDate1);
                    rate = 0.0m;
                    bool doRecalcution = false;
                    // Months between reference rate updates: 1, 3 or 6; any other period value
                    // keeps 1.
                    int startRangeRecalculate = 1;
                    switch (Configuration.SelectedPeriodOfConvergement)
                    {
                        case Period.OneMonth:
                            startRangeRecalculate = 1;
                            break;
                        case Period.ThreeMonth:
                            startRangeRecalculate = 3;
                            break;
                        case Period.SixMonths:
                            startRangeRecalculate = 6;
                            break;
                    }
                    isGracePeriod = false;
                    for (; date <= Configuration.EndDateOfCreditRepayment; date = AddMonthsToInterval(date))
                    {
                        // period counts the repayment intervals already built, so the first
                        // interval always recalculates and after that every
                        // startRangeRecalculate-th one does. Example with three months: intervals
                        // 1, 4, 7 and so on get a new rate, and the ones between keep it.
                        if (period % startRangeRecalculate == 0)
                        {
                            doRecalcution = true;
                            // The rate is rebuilt from the fixed part each time, so reference
                            // rates do not add up across recalculations. When no reference entry
                            // is usable, the rate is the fixed part alone.
                            rate = (Configuration.AnnualInterestRateDepended.HasValue ? Configuration.AnnualInterestRateDepended.Value : 0.0m);


                            // The reference is the entry in force the configured number of days
                            // before rateDate.
                            if (rates.Any(x => x.FromDate <= rateDate.AddDays(-Configuration.ApplicationOfInterestBeforeStartPeriodOfConvergement)))
                            {
                                var maxDate = rates.Where(x => x.FromDate <= rateDate.AddDays(-Configuration.ApplicationOfInterestBeforeStartPeriodOfConvergement)).Max(x => x.FromDate);

                                // Catches rateDate up when the convergement start lies before
                                // repayment start, stepping by whole periods while the next step
                                // still falls on or before repayment start. Example: convergement
                                // start 31 March, three months, repayment start 15 August.
                                // rateDate moves to 30 June only, because 30 September is past 15
                                // August, and the reference comes from the entry in force before
                                // 30 June. After this catch-up, rateDate stays past repayment
                                // start, so later passes take no steps here.
                                while (AddMonthsToIntervalForConvergementDate(rateDate, startRangeRecalculate) <= Configuration.StartDateOfCreditRepayment)
                                {

                                    var date1 = AddMonthsToIntervalForConvergementDate(rateDate, startRangeRecalculate);

                                    maxDate = rates.Where(x =>
                                        x.FromDate <= date1.AddDays(-Configuration.ApplicationOfInterestBeforeStartPeriodOfConvergement)).Max(x => x.FromDate);

                                    rateDate = date1;

                                }

                                decimal referenceRate = 0.0m;
                                // Picks the tenor column that matches the month selection. If
                                // negative rates may reduce the fixed part, the reference is used
                                // as it is; otherwise a negative reference counts as zero.
                                // Example: fixed part 2.0 and reference -0.3 give 1.7 with the
                                // setting on and 2.0 with it off.
                                switch (Configuration.SelectedMonthDepended)
                                {
                                    case Months.OneMonth:

                                        if (Configuration.IsReductedFixedPartForNegativeRates)
                                        {
                                            referenceRate = rates.First(x => x.FromDate == maxDate).OneMonthRate;
                                        }
                                        else
                                        {
                                            if (rates.First(x => x.FromDate == maxDate).OneMonthRate < 0)
                                                referenceRate = 0.0m;
                                            else
                                                referenceRate = rates.First(x => x.FromDate == maxDate).OneMonthRate;
                                        }
                                        break;
                                    case Months.ThreeMonth:
                                        if (Configuration.IsReductedFixedPartForNegativeRates)
                                        {
                                            referenceRate = rates.First(x => x.FromDate == maxDate).ThreeMonthsRate;
                                        }
                                        else
                                        {
                                            if (rates.First(x => x.FromDate == maxDate).ThreeMonthsRate < 0)
                                                referenceRate = 0.0m;
                                            else
                                                referenceRate = rates.First(x => x.FromDate == maxDate).ThreeMonthsRate;
                                        }
                                        break;
                                    case Months.SixMonths:

                                        if (Configuration.IsReductedFixedPartForNegativeRates)
                                        {
                                            referenceRate = rates.First(x => x.FromDate == maxDate).SixMonthsRate;
                                        }
                                        else
                                        {
                                            if (rates.First(x => x.FromDate == maxDate).SixMonthsRate < 0)
                                                referenceRate = 0.0m;
                                            else
                                                referenceRate = rates.First(x => x.FromDate == maxDate).SixMonthsRate;
                                        }
                                        break;

                                }

                                // The interval rate is fixed part plus reference, in percent per
                                // year.
                                rate += referenceRate;
                            }

                            // Moves the sampling date one period ahead for the next recalculation;
                            // month ends stay month ends.
                            rateDate = AddMonthsToIntervalForConvergementDate(rateDate, startRangeRecalculate);
                        }
                        else
                        {
                            // Between update dates the rate keeps its last value; only the end of
                            // a grace period below can still force a recalculation.
                            doRecalcution = false;
                        }
                        if (Configuration.UseGracePeriod && Configuration.StartDateOfGracePeriod != null &&
                                Configuration.EndDateOfGracePeriod != null)
                        {

                            // Same rule as in the independent mode: leaving a grace period forces
                            // a new annuity.
                            if (isGracePeriod && (Configuration.StartDateOfGracePeriod > date ||
                                                  date > Configuration.EndDateOfGracePeriod))
                            {
                                doRecalcution = true;
                            }

                            // These comparisons keep the time of day, unlike the .Date comparisons
                            // of the independent mode.
                            isGracePeriod = Configuration.StartDateOfGracePeriod <= date &&
                                            date <= Configuration.EndDateOfGracePeriod;
                        }
                        else
                        {
                            isGracePeriod = false;
                        }

                        // Incremented after the recalculation test, so the test above sees the
                        // number of intervals built before this one.
                        period++;
                        interval = new BankingAnnuitiesCalculationInterval
                        {
                            Rate = rate,
                            Period = period,
                            DeliveryDate = date,
                            IntervalStartDate = deliveryDate,
                            DaysInInterval = CalculateDaysInInterval(deliveryDate, date),
                            IsRecalculation = doRecalcution,
                            IsGracePeriod = isGracePeriod
                        };

                        Intervals.Add(interval);
                        doRecalcution = false;
                        // The next interval starts at this delivery date.
                        deliveryDate = date;
                    }
                    break;
            }
        }


        /// <summary>
        /// Returns the day count of one interval. In German mode, a span of one month or more
        /// counts as 30 days. A shorter span inside one calendar month counts actual days. A
        /// shorter span that crosses a month end is counted by
        /// CalculateDaysForGermanCalculationModeBankingAnnuity up to the day before delivery. Every
        /// other mode counts actual calendar days.
        /// </summary>
        private int CalculateDaysInInterval(DateTime intervalStartDate, DateTime deliveryDate)
        {
            int days = 0;
            if (Configuration.CalculationCalendarMethod == CalculationMode.German)
            {
                // Example in German mode: 24 September to 10 October is less than a month and
                // crosses a month end, so days are counted from 24 September through 9 October,
                // giving 7 + 9 = 16.
                if (intervalStartDate.AddMonths(1) > deliveryDate)
                {
                    if (intervalStartDate.Year == deliveryDate.Year && intervalStartDate.Month == deliveryDate.Month)
                    {
                        // Example: 5 March to 20 March gives 15.
                        days = (deliveryDate - intervalStartDate).Days;
                    }
                    else
                    {
                        days = CalculateDaysForGermanCalculationModeBankingAnnuity(intervalStartDate, deliveryDate.AddDays(-1));
                    }

                }
                else
                {
                    days = 30;
                }
            }
            else
            {
                // Example: 31 January to 28 February of a non-leap year gives 28.
                days = Convert.ToInt32((deliveryDate.Date - intervalStartDate.Date).TotalDays);
            }

            return days;
        }


        /// <summary>
        /// Counts days from startDate through lastDate with every month taken as 30 days. The start
        /// month contributes 30 minus the start day plus one, and each later month whose last day
        /// is on or before lastDate adds 30. The days after the last counted month end are added as
        /// actual days. Example: 15 August to 31 October gives 16 + 30 + 30 = 76, and 24 September
        /// to 9 October gives 7 + 9 = 16. A start on the 31st contributes 0 for its month.
        /// </summary>
        private int CalculateDaysForGermanCalculationModeBankingAnnuity(DateTime startDate, DateTime lastDate)
        {
            Int32 startDay = 30 - startDate.Day + 1;

            // istart is set to the last day of the month after the start month. Stepping from
            // month end to month end keeps it on month ends, even through February.
            DateTime istart = new DateTime(startDate.Year, startDate.Month, DateTime.DaysInMonth(startDate.Year, startDate.Month));
            istart = istart.AddMonths(1);
            var daysInCurrentMonth = DateTime.DaysInMonth(istart.Year, istart.Month);
            istart = new DateTime(istart.Year, istart.Month, daysInCurrentMonth);

            int cnt = startDay;

            // Each month end reached on or before lastDate adds one full 30-day month.
            while (istart <= lastDate)
            {
                cnt += 30;

                istart = istart.AddMonths(1);

                daysInCurrentMonth = DateTime.DaysInMonth(istart.Year, istart.Month);
                istart = new DateTime(istart.Year, istart.Month, daysInCurrentMonth);
            }
            // Steps back to the last month end that was counted, so only the partial month after
            // it is added as actual days.
            istart = istart.AddMonths(-1);

            daysInCurrentMonth = DateTime.DaysInMonth(istart.Year, istart.Month);
            istart = new DateTime(istart.Year, istart.Month, daysInCurrentMonth);

            if (istart < lastDate)
            {

                var remainingDays = (lastDate - istart).Days;

                cnt = cnt + remainingDays;
            }

            return cnt;
        }

        /// <summary>
        /// Adds two intervals for interest charged between payout and repayment start. The first is
        /// a marker on the payout date with zero days and a zero rate. The second runs from payout
        /// to repayment start with its day count and rate. Both have period 0 and are marked
        /// intercalar, never grace or recalculation.
        /// </summary>
        protected virtual void CalculateIntercalarIntervals()
        {
            DateTime startDate = Configuration.CreditStartDate;
            // The interim span ends on the day before repayment starts.
            DateTime lastDate = Configuration.StartDateOfCreditRepayment.AddDays(-1);
            TimeSpan period = Configuration.StartDateOfCreditRepayment - startDate.Date;
            // The default is the actual days between payout and repayment start; every mode except
            // German keeps it.
            var daysInPeriod = Convert.ToInt32(period.TotalDays);
            // интервал Intercalar -> типа '24.09.2015-30.09.2015'
            if (Configuration.CalculationCalendarMethod == CalculationMode.German)
            {
                // In German mode, a span inside one month changes only when it ends on the month's
                // last day. For example, 24 to 30 September then counts 30 − 24 + 1 = 7; otherwise
                // the actual count stays.
                if (startDate.Year == lastDate.Year && startDate.Month == lastDate.Month)
                {
                    if (lastDate.Day == DateTime.DaysInMonth(lastDate.Year, lastDate.Month))
                    {
                        daysInPeriod = 30 - startDate.Day + 1;

                    }
                }
                else
                {
                    // A span that crosses a month end uses the 30-day month count.
                    daysInPeriod = CalculateDaysForGermanCalculationModeBankingAnnuity(startDate, lastDate);
                }
            }

            decimal rateIntercalar = 0m;
            Intervals.Add(new BankingAnnuitiesCalculationInterval
            {
                DeliveryDate = Configuration.CreditStartDate,
                IntervalStartDate = Configuration.CreditStartDate,
                IsGracePeriod = false,
                IsRecalculation = false,
                IsIntercalar = true,
                Period = 0,
                DaysInInterval = 0,
                Rate = 0.0m
            });

            // Same period-to-months mapping as the dependent mode of CalculateIntervals.
            var startRangeRecalculate = 1;
            switch (Configuration.SelectedPeriodOfConvergement)
            {
                case Period.OneMonth:
                    startRangeRecalculate = 1;
                    break;
                case Period.ThreeMonth:
                    startRangeRecalculate = 3;
                    break;
                case Period.SixMonths:
                    startRangeRecalculate = 6;
                    break;
            }
            var rates = new List<BankingAnnuitiesRate>();
            // The interim rate follows the repayment rates only with the partial interval option;
            // otherwise IntercalarFixedRate is used.
            if (Configuration.IntercalarInterestRateCalculationOption == IntercalarInterestRateCalculationOptions.PartialInterval)
            {
                if (Configuration.RateMode == RateMode.Dependet)
                {
                    // When the sampling date, less the lead days, is on or before payout, rates
                    // are loaded from that date to payout. The earliest loaded entry gives the
                    // starting reference. The loop then steps the sampling date by whole periods
                    // up to payout, each step taking the entry in force the lead days before it.
                    if (Configuration.ConvergementStartDate.AddDays(-Configuration.ApplicationOfInterestBeforeStartPeriodOfConvergement) <= Configuration.CreditStartDate)
                    {
                        var rateDate = Configuration.ConvergementStartDate;
                        rates = GetRatesForIntercalar(Configuration.ConvergementStartDate.AddDays(-Configuration.ApplicationOfInterestBeforeStartPeriodOfConvergement), Configuration.CreditStartDate);
                        switch (Configuration.SelectedMonthDepended)
                        {
                            case Months.OneMonth:
                                rateIntercalar = rates.FirstOrDefault().OneMonthRate;
                                break;
                            case Months.ThreeMonth:
                                rateIntercalar = rates.FirstOrDefault().ThreeMonthsRate;
                                break;
                            case Months.SixMonths:
                                rateIntercalar = rates.FirstOrDefault().SixMonthsRate;
                                break;
                        }
                        // Example: convergement start 31 January, one month, payout 10 April. The
                        // loop steps to 28 February and then 31 March, so the reference is the
                        // entry in force the lead days before 31 March.
                        while (AddMonthsToIntervalForConvergementDate(rateDate, startRangeRecalculate) <= Configuration.CreditStartDate)
                        {

                            var date = AddMonthsToIntervalForConvergementDate(rateDate, startRangeRecalculate);
                            var minDate2 = rates.Where(x =>
                                    x.FromDate <= date.AddDays(-Configuration.ApplicationOfInterestBeforeStartPeriodOfConvergement)).
                                    Max(x => x.FromDate);

                            switch (Configuration.SelectedMonthDepended)
                            {
                                case Months.OneMonth:
                                    rateIntercalar = rates.SingleOrDefault(x => x.FromDate == minDate2).OneMonthRate;
                                    break;
                                case Months.ThreeMonth:
                                    rateIntercalar = rates.SingleOrDefault(x => x.FromDate == minDate2).ThreeMonthsRate;
                                    break;
                                case Months.SixMonths:
                                    rateIntercalar = rates.SingleOrDefault(x => x.FromDate == minDate2).SixMonthsRate;
                                    break;
                            }
                            rateDate = date;
                        }
                    }
                    else
                    {


                        // When sampling starts after payout, the reference is the earliest entry
                        // from one period before the lead-adjusted sampling date onward. Without a
                        // to argument, the range runs to the end of repayment.
                        switch (Configuration.SelectedMonthDepended)
                        {
                            case Months.OneMonth:
                                rateIntercalar =
                                    GetRatesForIntercalar(Configuration.ConvergementStartDate.AddDays(-Configuration.ApplicationOfInterestBeforeStartPeriodOfConvergement).AddMonths(-startRangeRecalculate)).FirstOrDefault().
                                        OneMonthRate;
                                break;
                            case Months.ThreeMonth:
                                rateIntercalar = GetRatesForIntercalar(Configuration.ConvergementStartDate.AddDays(-Configuration.ApplicationOfInterestBeforeStartPeriodOfConvergement).AddMonths(-startRangeRecalculate)).FirstOrDefault().ThreeMonthsRate;
                                break;
                            case Months.SixMonths:
                                rateIntercalar = GetRatesForIntercalar(Configuration.ConvergementStartDate.AddDays(-Configuration.ApplicationOfInterestBeforeStartPeriodOfConvergement).AddMonths(-startRangeRecalculate)).FirstOrDefault().SixMonthsRate;
                                break;
                        }

                    }
                    // Unlike on repayment intervals, the zero floor is applied to the reference
                    // before the fixed part is added; the result is in percent per year.
                    var resultRate = Configuration.AnnualInterestRateDepended.HasValue ? Configuration.AnnualInterestRateDepended.Value : 0.0m;
                    if (!(Configuration.IsReductedFixedPartForNegativeRates))
                    {
                        if (rateIntercalar < 0) rateIntercalar = 0.0m;
                    }
                    rateIntercalar += resultRate;
                }
                else
                {
                    // In independent mode, the first entry in list order is used, whatever its
                    // date.
                    rateIntercalar = Configuration.AnnualInterestRatesIndependent.FirstOrDefault().Value;
                }

            }
            else
            {
                rateIntercalar = Configuration.IntercalarFixedRate;
            }
            // The day count and rate stored here are what Calculate uses for the interim interest.
            Intervals.Add(new BankingAnnuitiesCalculationInterval
            {
                DeliveryDate = Configuration.StartDateOfCreditRepayment,
                IntervalStartDate = Configuration.CreditStartDate,
                IsGracePeriod = false,
                IsRecalculation = false,
                IsIntercalar = true,
                Period = 0,
                DaysInInterval = daysInPeriod,
                Rate = rateIntercalar
            });


        }

        /// <summary>
        /// Returns reference rate rows of the configured table (Euribor or LiborCHF), ordered by
        /// FromDate. Both bounds are first moved back to the newest table date not after them, so
        /// the row already in force at from is included. Null bounds default to repayment start and
        /// end, and any other rate type gives an empty list.
        /// </summary>
        protected List<BankingAnnuitiesRate> GetRates(DateTime? from = null, DateTime? to = null)
        {
            var rates = new List<BankingAnnuitiesRate>();
            var minDate = from ?? Configuration.StartDateOfCreditRepayment;
            var maxDate = to ?? Configuration.EndDateOfCreditRepayment;
            switch (Configuration.SelectedCalculationRateTypeDepended)
            {
                case CalculationRateType.Euribor:
                    minDate = _dbContextLocal.EuriborRates.Where(x => x.FromDate <= minDate).Max(x => x.FromDate);
                    maxDate = _dbContextLocal.EuriborRates.Where(x => x.FromDate <= maxDate).Max(x => x.FromDate);
                    rates = _dbContextLocal.EuriborRates.Where(x => x.FromDate >= minDate && x.FromDate <= maxDate).OrderBy(x => x.FromDate).ToList<BankingAnnuitiesRate>();
                    break;
                case CalculationRateType.LiborCHF:
                    minDate = _dbContextLocal.LiborCHFRates.Where(x => x.FromDate <= minDate).Max(x => x.FromDate);
                    maxDate = _dbContextLocal.LiborCHFRates.Where(x => x.FromDate <= maxDate).Max(x => x.FromDate);
                    rates = _dbContextLocal.LiborCHFRates.Where(x => x.FromDate >= minDate && x.FromDate <= maxDate).OrderBy(x => x.FromDate).ToList<BankingAnnuitiesRate>();
                    break;
            }
            return rates;
        }

        /// <summary>
        /// Same query as GetRates; the interim rate selection reads its rows from here.
        /// </summary>
        protected List<BankingAnnuitiesRate> GetRatesForIntercalar(DateTime? from = null, DateTime? to = null)
        {
            var rates = new List<BankingAnnuitiesRate>();
            var minDate = from ?? Configuration.StartDateOfCreditRepayment;
            var maxDate = to ?? Configuration.EndDateOfCreditRepayment;
            switch (Configuration.SelectedCalculationRateTypeDepended)
            {
                case CalculationRateType.Euribor:
                    minDate = _dbContextLocal.EuriborRates.Where(x => x.FromDate <= minDate).Max(x => x.FromDate);
                    maxDate = _dbContextLocal.EuriborRates.Where(x => x.FromDate <= maxDate).Max(x => x.FromDate);
                    rates =
                        _dbContextLocal.EuriborRates.Where(x => x.FromDate >= minDate && x.FromDate <= maxDate)
                            .OrderBy(x => x.FromDate)
                            .ToList<BankingAnnuitiesRate>();
                    break;
                case CalculationRateType.LiborCHF:
                    minDate = _dbContextLocal.LiborCHFRates.Where(x => x.FromDate <= minDate).Max(x => x.FromDate);
                    maxDate = _dbContextLocal.LiborCHFRates.Where(x => x.FromDate <= maxDate).Max(x => x.FromDate);
                    rates =
                        _dbContextLocal.LiborCHFRates.Where(x => x.FromDate >= minDate && x.FromDate <= maxDate)
                            .OrderBy(x => x.FromDate)
                            .ToList<BankingAnnuitiesRate>();
                    break;
            }
            return rates;
        }

        #endregion

        #region Intervals

        /// <summary>
        /// Sets the item's annuity for the months left, counting the current one:
        /// RepaymentCreditInMonths − Period + 1. At a zero rate the balance is split evenly: 12000
        /// over 120 months at period 1 gives 100.00. Otherwise the annual rate becomes a per-period
        /// rate, and the annuity formula A = P·q^n·(q−1)/(q^n−1) is applied with q = 1 + per-period
        /// rate / 100.
        /// </summary>
        protected virtual void CalculateAnnuity(BankingAnnuitiesCalculationItem calculationItem, int numberOfAnnuitiesPerYear)
        {
            if (calculationItem.Rate == 0.0m)
            {
                calculationItem.Annuity = decimal.Round(calculationItem.CreditAtPeriodStart / (this.Configuration.RepaymentCreditInMonths - calculationItem.Period + 1), NumberOfDecimals);
            }
            else
            {
                decimal div = 0.0m;
                switch (Configuration.Method)
                {
                    case CalculationMethod.Compound:
                        // Compound divides the annual rate evenly: 12 % per year gives 1 % per
                        // month.
                        div = calculationItem.Rate / numberOfAnnuitiesPerYear;
                        break;
                    case CalculationMethod.Linear:
                        // Linear takes the per-period rate whose compounding over a year gives the
                        // annual rate: 12 % per year gives about 0.9489 % per month.
                        div = (decimal)(Math.Pow((double)(1.0m + calculationItem.Rate / 100.0m), (double)(1.0m / numberOfAnnuitiesPerYear)) - 1) * 100.0m;
                        break;
                    case CalculationMethod.Undefined:
                    default:
                        // With no method chosen, the annuity is left as it was.
                        return;
                }

                var first = 1.0m + div / 100.0m;
                var power = (decimal)(this.Configuration.RepaymentCreditInMonths - calculationItem.Period) + 1.0m;
                // Example: 10000 at 1 % per month with 12 payments left. q^12 ≈ 1.126825, so A ≈
                // 10000 × 1.126825 × 0.01 / 0.126825 ≈ 888.49. The powers go through double before
                // the result is rounded.
                var annuity = calculationItem.CreditAtPeriodStart * (decimal)Math.Pow((double)first, (double)power) * (first - 1.0m) / ((decimal)Math.Pow((double)first, (double)power) - 1.0m);
                calculationItem.Annuity = decimal.Round(annuity, NumberOfDecimals);
            }
        }

        #endregion

        #region Interest calculation

        /// <summary>
        /// Sets the item's interest for its interval. Years of different length occur only in
        /// English mode, where leap years have 366 days. When the start and maturity dates fall in
        /// such years, the interval is split at 1 January of the maturity year. Example: 15
        /// December 2015 to 15 January 2016 gives 17 days at 365 and 14 days at 366.
        /// </summary>
        public virtual void CalculateInterest(BankingAnnuitiesCalculationItem calculationItem, int numberOfAnnuitiesPerYear)
        {
            int daysInYear = 0;
            int startYearTotalDays = GetTotalDaysInYear(calculationItem.IntervalStartDate);
            int endYearTotalDays = GetTotalDaysInYear(calculationItem.MaturityDate);
            if (startYearTotalDays == endYearTotalDays)
            {
                daysInYear = startYearTotalDays;
                var interest = CalculateInterestPayment(calculationItem, daysInYear);
                calculationItem.InterestPayments = interest;
            }
            else
            {
                var dateStartYear = new DateTime(calculationItem.MaturityDate.Year, 1, 1);

                // Both parts are counted with CalculateDaysInInterval, which in English mode gives
                // actual days.
                var daysStartYear =
                    CalculateDaysInInterval(calculationItem.IntervalStartDate, dateStartYear);
                var daysEndYear = CalculateDaysInInterval(dateStartYear, calculationItem.MaturityDate);

                // Each part is counted at its own year length; the item then holds the whole day count again.
                calculationItem.DaysInInterval = daysStartYear;
                // CalculateInterestPayment reads the item's own day count, which is why that count
                // is swapped for each part.
                var interest1 = CalculateInterestPayment(calculationItem, startYearTotalDays);

                calculationItem.DaysInInterval = daysEndYear;
                var interest2 = CalculateInterestPayment(calculationItem, endYearTotalDays);
                calculationItem.InterestPayments = interest1 + interest2;
                calculationItem.DaysInInterval = daysStartYear + daysEndYear;
            }
        }

        /// <summary>
        /// Computes interest on the opening balance for the item's day count, and also stores it on
        /// the item. Compound charges it pro rata: P × rate × days / (100 × year). Linear compounds
        /// it: P × ((1 + rate/100)^(days/year) − 1). Example: 10000 at 12 % for 30 of 360 days
        /// gives 100 by Compound and about 94.89 by Linear. With no method, the stored value is
        /// returned unchanged.
        /// </summary>
        public decimal CalculateInterestPayment(BankingAnnuitiesCalculationItem calculationItem, int daysInYear)
        {
            switch (this.Configuration.Method)
            {
                case CalculationMethod.Compound:
                    calculationItem.InterestPayments = calculationItem.CreditAtPeriodStart *
                                                       (calculationItem.Rate *
                                                        ((decimal) calculationItem.DaysInInterval/
                                                         (100.0m*daysInYear)));
                    break;
                case CalculationMethod.Linear:
                    calculationItem.InterestPayments = calculationItem.CreditAtPeriodStart *
                                                       ((decimal) Math.Pow((double)(1.0m + calculationItem.Rate/100.0m),
                                                           (double)((decimal) calculationItem.DaysInInterval/daysInYear)) - 1.0m);
                    break;
            }
            return calculationItem.InterestPayments;
        }

        /// <summary>
        /// Computes interim interest on the item's amount with the same two formulas as
        /// CalculateInterestPayment. The year length comes from the item's CreditStartDate, and
        /// with no method the result is 0.
        /// </summary>
        public virtual decimal CalculateIntercalarInterest(IntercalarCalculationItem calculationItem)
        {
            decimal result = 0.0m;
            int daysInCurrentYear;
            daysInCurrentYear = GetTotalDaysInYear(calculationItem.CreditStartDate);
            switch (calculationItem.CalculationMethod)
            {
                case CalculationMethod.Compound:
                    result = calculationItem.CreditAmount *
                             (calculationItem.Rate*calculationItem.DaysInPeriod/(100*daysInCurrentYear));
                    break;
                case CalculationMethod.Linear:
                    result = calculationItem.CreditAmount *
                             ((decimal)
                                 Math.Pow(
                                     (double)(1.0m + calculationItem.Rate/100.0m),
                                     (double)((decimal) calculationItem.DaysInPeriod/daysInCurrentYear)) - 1.0m);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Year length for interest: 365 or 366 in English mode, and 360 for Actual360, German and
        /// any other mode.
        /// </summary>
        protected int GetTotalDaysInYear(DateTime date)
        {
            int days = 360;
            switch (this.Configuration.CalculationCalendarMethod)
            {
                case CalculationMode.English:
                    days = DateTime.IsLeapYear(date.Year) ? 366 : 365;
                    break;
                case CalculationMode.Actual360:
                    days = 360;
                    break;
                case CalculationMode.German:
                    days = 360;
                    break;
            }
            return days;
        }

        #endregion

        #region Calculation

        /// <summary>
        /// Runs the whole plan: it rebuilds the intervals and then handles them in order. For each
        /// interval it sets the opening balance, interest, annuity, principal and closing balance.
        /// Each item is stored before the next interval reads it as PreviousCalculationItem.
        /// </summary>
        public void Calculate()
        {
            // A second call on one instance starts the plan over.
            Intervals.Clear();
            Items.Clear();
            CalculateIntervals();

            BankingAnnuitiesCalculationItem calculationItem;

            decimal intercalarInterestPayment;

            foreach (var interval in Intervals)
            {
                calculationItem = new BankingAnnuitiesCalculationItem(interval);

                if (PreviousCalculationItem == null)
                {
                    // The first item opens with the full credit amount.
                    calculationItem.CreditAtPeriodStart = Configuration.CreditAmount;
                }
                else
                {
                    // Later items open with the previous closing balance, which is already
                    // rounded.
                    calculationItem.CreditAtPeriodStart = PreviousCalculationItem.CreditAtPeriodEnd;
                }

                // Reset for each interval so that only interim intervals add interest to the
                // balance below.
                intercalarInterestPayment = 0;

                if (interval.IsIntercalar)
                {
                    //Calculate Interest by interval
                    intercalarInterestPayment = this.CalculateIntercalarInterest(new IntercalarCalculationItem()
                                                               {
                                                                   CalculationMethod = Configuration.Method,
                                                                   CalculationMode = Configuration.CalculationCalendarMethod,
                                                                   CreditAmount = Configuration.CreditAmount,
                                                                   CreditStartDate = interval.DeliveryDate,
                                                                   Rate = interval.Rate,
                                                                   DaysInPeriod = interval.DaysInInterval
                                                               });
                    calculationItem.IntercalarInterestPayments = intercalarInterestPayment;
                    // The interim payment is interest only; the steps below leave this annuity and
                    // the principal untouched for interim intervals.
                    calculationItem.Annuity = intercalarInterestPayment;
                }
                else
                {
                    //Calculate Interest by interval
                    CalculateInterest(calculationItem, DefaultNumberOfAnnuitiesPerYear);
                }
                //Calculate Annuity by interval
                if (!interval.IsGracePeriod)
                {
                    // A recalculation flag (rate change, new reference rate, end of grace)
                    // rebuilds the annuity. Otherwise the last annuity is repeated, or 0 when
                    // there is none yet.
                    if (interval.IsRecalculation)
                    {
                        CalculateAnnuity(calculationItem, DefaultNumberOfAnnuitiesPerYear);
                    }
                    else
                    {
                        if (interval.IsIntercalar == false) calculationItem.Annuity = PreviousCalculationItem == null ? 0.0m : PreviousCalculationItem.Annuity;
                    }
                }
                else
                {

                    // During grace only interest is paid, so the balance does not fall.
                    calculationItem.Annuity = decimal.Round(calculationItem.InterestPayments, NumberOfDecimals);

                }
                //Calculate principal repayment by interval
                if (interval.IsGracePeriod)
                {
                    calculationItem.PrincipalPayments = 0.0m;
                }
                else
                {
                    // Principal is what remains of the annuity after interest; on interim
                    // intervals it is not assigned here.
                    if (interval.IsIntercalar == false) calculationItem.PrincipalPayments = calculationItem.Annuity - calculationItem.InterestPayments;
                }

                //Calculate credit balance at end of interval
                calculationItem.CreditAtPeriodEnd = calculationItem.CreditAtPeriodStart - calculationItem.PrincipalPayments;
                // With this posting option, interim interest is added to the balance, so later
                // annuities are computed on the larger amount.
                if (Configuration.PostingOfIntercalarInterest == PostingOfIntercalarInterestOnCredit.YesAdditional)
                {
                    calculationItem.CreditAtPeriodEnd += intercalarInterestPayment;
                }

                // Rounding comes after the closing balance is derived, so the balance uses the
                // unrounded principal; the rounded closing balance then opens the next item.
                calculationItem.CreditAtPeriodStart = decimal.Round(calculationItem.CreditAtPeriodStart, NumberOfDecimals);
                // For interim intervals, the reported interest is the interim interest.
                if (interval.IsIntercalar == false) calculationItem.InterestPayments = decimal.Round(calculationItem.InterestPayments, NumberOfDecimals);
                else calculationItem.InterestPayments = decimal.Round(calculationItem.IntercalarInterestPayments, NumberOfDecimals);
                calculationItem.PrincipalPayments = decimal.Round(calculationItem.PrincipalPayments, NumberOfDecimals);
                calculationItem.CreditAtPeriodEnd = decimal.Round(calculationItem.CreditAtPeriodEnd, NumberOfDecimals);

                Items.Add(calculationItem);
            }


        }
        #endregion

        #region staff

        /// <summary>
        /// Returns the next delivery date, anchored on the day of FirstAnuityRepaymentDate so that
        /// short months do not shift later dates. If the first date is a month end, every date is a
        /// month end (30 April → 31 May). If its day is 29 or 30, that day is used in the next
        /// month when it exists; otherwise the clamped AddMonths result is kept. Example: 30
        /// January → 28 February → 30 March. Other days use plain AddMonths.
        /// </summary>
        private DateTime AddMonthsToInterval(DateTime deliveryDate)
        {
            DateTime result = deliveryDate;
            if (Configuration.FirstAnuityRepaymentDate.Day == DateTime.DaysInMonth(Configuration.FirstAnuityRepaymentDate.Year, Configuration.FirstAnuityRepaymentDate.Month))
            {
                result = deliveryDate.AddMonths(1);
                var daysInCurrentMonth = DateTime.DaysInMonth(result.Year, result.Month);
                result = new DateTime(result.Year, result.Month, daysInCurrentMonth);
            }
            else
            {
                if (Configuration.FirstAnuityRepaymentDate.Day == 29 ||
                        Configuration.FirstAnuityRepaymentDate.Day == 30)
                {
                    var data = deliveryDate.AddMonths(1);
                    var result1 = data;
                    try
                    {
                        // Throws for a day the month lacks, such as 30 February; the catch then
                        // leaves the AddMonths result.
                        result1 = new DateTime(data.Year, data.Month,
                            Configuration.FirstAnuityRepaymentDate.Day);
                    }
                    catch
                    {

                    }
                    result = result1;
                }
                else
                {
                    result = deliveryDate.AddMonths(1);
                }
            }
            return result;
        }

        /// <summary>
        /// Moves a rate sampling date by the given months. A month-end date stays on month ends (30
        /// September + 3 → 31 December), and other dates use AddMonths. The rule looks at the
        /// current date, so once a date is clamped to a month end, as 31 January → 28 February, it
        /// stays on month ends.
        /// </summary>
        private DateTime AddMonthsToIntervalForConvergementDate(DateTime date, int rateUpdateInterval)
        {
            DateTime result = date;
            if (date.Day == DateTime.DaysInMonth(date.Year, date.Month))
            {
                result = date.AddMonths(rateUpdateInterval);
                var daysInCurrentMonth = DateTime.DaysInMonth(result.Year, result.Month);
                result = new DateTime(result.Year, result.Month, daysInCurrentMonth);
            }
            else
            {
                result = date.AddMonths(rateUpdateInterval);
            }
            return result;
        }

        #endregion
    }
}
