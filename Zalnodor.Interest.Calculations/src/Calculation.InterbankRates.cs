/*
 * Selects the interbank reference rates that apply to a calculation window from Configuration.From
 * to Configuration.To, reading them from _dbContextLocal. Configuration.RateType chooses between
 * the Euribor and CHF Libor tables. For rates that follow every published change, it returns the
 * stored fixings in date order, and the window reaches back to the period start when that start
 * lies before From. For fixed periods of one, three or six months, it walks forward from the
 * period start in steps from AddMonthsToIntervalForConvergementDate and takes the latest fixing
 * published a given number of days before each step. Both branches stop at the last fixing dated
 * on or before Configuration.To.
 */
using System;
using Zalnodor.Interest.Model.DomainModels;
using System.Data.Entity;
using System.Linq;
using Zalnodor.Interest.Model.Calculations;
using System.Collections.Generic;


namespace Zalnodor.Interest.Calculations
{

    public abstract partial class Calculation<T> where T : CalculationConfiguration
    {
        /// <summary>
        /// A new list is built on each call. The list stays empty for rate types that neither
        /// switch handles. It also stays empty for a fixed-period start that falls after
        /// Configuration.From once the days-before offset is subtracted.
        /// </summary>
        protected List<BankingAnnuitiesRate> GetEuriborOrLiborRates(AgreedRateFixedPeriodOfConvergement agreedRateFixedPeriodOfConvergement, DateTime? periodOfConvergementStartDate, int? ApplicationOfInterestBeforeStartPeriodOfConvergement)
        {
            List<BankingAnnuitiesRate> rates = new List<BankingAnnuitiesRate>();
            DateTime minDate;
            DateTime maxDate;
            if (agreedRateFixedPeriodOfConvergement == AgreedRateFixedPeriodOfConvergement.OnEveryChange)
            {
                switch (Configuration.RateType)
                {
                    case CalculationRateType.EUR:
                        // minDate is the latest fixing on or before From, which is the rate
                        // already in force when the window opens. maxDate is the last fixing on or
                        // before To. Example: fixings on 1 Feb and 1 Mar with From = 10 Feb and To
                        // = 20 Mar give minDate = 1 Feb and maxDate = 1 Mar, so both fixings are
                        // returned.
                        minDate = _dbContextLocal.EuriborRates
                            .Where(x => x.FromDate <=
                                Configuration.From).Max(x => x.FromDate);
                        maxDate = _dbContextLocal.EuriborRates
                            .Where(x => x.FromDate <=
                             Configuration.To).Max(x => x.FromDate);
                        // A set period start earlier than From replaces minDate with that start
                        // date itself, so fixings published between the start and From are also
                        // returned. The null and MinValue checks treat an unset start as absent.
                        if (periodOfConvergementStartDate != null && periodOfConvergementStartDate != DateTime.MinValue && periodOfConvergementStartDate < Configuration.From)
                        {
                            rates = _dbContextLocal.EuriborRates.Where(x =>
                                   ((x.FromDate >= periodOfConvergementStartDate)
                                   &&
                                   (x.FromDate <= maxDate))).OrderBy(x => x.FromDate).ToList<BankingAnnuitiesRate>();
                        }
                        else
                        {
                            rates = _dbContextLocal.EuriborRates.Where(x =>
                                   ((x.FromDate >= minDate)
                                   &&
                                   (x.FromDate <= maxDate))).OrderBy(x => x.FromDate).ToList<BankingAnnuitiesRate>();

                        }
                        break;
                    // Same selection as the EUR case, run against the CHF Libor table.
                    case CalculationRateType.LIBOR_CHF:
                        minDate = _dbContextLocal.LiborCHFRates
                            .Where(x => x.FromDate <=
                                Configuration.From).Max(x => x.FromDate);
                        maxDate = _dbContextLocal.LiborCHFRates
                            .Where(x => x.FromDate <=
                             Configuration.To).Max(x => x.FromDate);
                        if (periodOfConvergementStartDate != null && periodOfConvergementStartDate != DateTime.MinValue && periodOfConvergementStartDate < Configuration.From)
                        {
                            rates = _dbContextLocal.LiborCHFRates.Where(x =>
                                   ((x.FromDate >= periodOfConvergementStartDate)
                                   &&
                                   (x.FromDate <= maxDate))).OrderBy(x => x.FromDate).ToList<BankingAnnuitiesRate>();
                        }
                        else
                        {
                            rates = _dbContextLocal.LiborCHFRates.Where(x =>
                                   ((x.FromDate >= minDate)
                                   &&
                                   (x.FromDate <= maxDate))).OrderBy(x => x.FromDate).ToList<BankingAnnuitiesRate>();

                        }
                        break;
                }
            }
            else
            {
                // Reset interval in months; any enum value not listed here keeps the default of
                // one month.
                var monthsForAgreedRate = 1;
                switch (agreedRateFixedPeriodOfConvergement)
                {
                    case AgreedRateFixedPeriodOfConvergement.Every1Month:
                        monthsForAgreedRate = 1;
                        break;
                    case AgreedRateFixedPeriodOfConvergement.Every3Month:
                        monthsForAgreedRate = 3;
                        break;
                    case AgreedRateFixedPeriodOfConvergement.Every6Month:
                        monthsForAgreedRate = 6;
                        break;
                }
                switch (Configuration.RateType)
                {
                    case CalculationRateType.EUR:
                        // Upper bound for the walk: steps continue while the next period date is
                        // on or before the last fixing dated on or before To.
                        maxDate = _dbContextLocal.EuriborRates
                            .Where(x => x.FromDate <=
                             Configuration.To).Max(x => x.FromDate);
                        // Rates are fixed a number of days ahead of each period start, so lookups
                        // use the start shifted back by that many days. Both nullable arguments
                        // must have values on this path, because .Value on a null throws
                        // InvalidOperationException.
                        var periodOfConvergementStartDateWithDaysBefore = periodOfConvergementStartDate.Value.AddDays(-ApplicationOfInterestBeforeStartPeriodOfConvergement.Value);

                        // The walk runs only when the shifted start is on or before From.
                        // Otherwise nothing is added and the method returns an empty list.
                        if (periodOfConvergementStartDateWithDaysBefore <= Configuration.From)
                        {
                            minDate = _dbContextLocal.EuriborRates.Where(x => x.FromDate <=
                            Configuration.From).Max(x => x.FromDate);
                            DateTime tempDate1 = periodOfConvergementStartDate.Value;
                            // The first entry is the latest fixing on or before the shifted start.
                            // For example, a start of 15 March with 2 days before looks up the
                            // last fixing on or before 13 March. Unlike the later entries, this
                            // entry keeps its own publication date.
                            var lastRateDate = _dbContextLocal.EuriborRates.Where(x => x.FromDate <=
                           periodOfConvergementStartDateWithDaysBefore).Max(x => x.FromDate);
                            rates.Add(_dbContextLocal.EuriborRates.SingleOrDefault(x => x.FromDate == lastRateDate));
                            // Each pass advances tempDate1 by one interval, so entries come out in
                            // date order, one per period start up to maxDate.
                            while (AddMonthsToIntervalForConvergementDate(tempDate1, (monthsForAgreedRate)) <= maxDate)
                            {
                                var tempDate = AddMonthsToIntervalForConvergementDate(tempDate1, (monthsForAgreedRate));
                                // The same days-before shift used for the first period is applied
                                // to each later period start.
                                var dateWithDaysBefore = tempDate.AddDays(-ApplicationOfInterestBeforeStartPeriodOfConvergement.Value);
                                var minDate2 = _dbContextLocal.EuriborRates.Where(x => x.FromDate <=
                                   dateWithDaysBefore).Max(x => x.FromDate);
                                var tempResult = _dbContextLocal.EuriborRates.AsNoTracking().SingleOrDefault(x => x.FromDate == minDate2);
                                // The returned entry carries the period start date instead of its
                                // own publication date, so each entry marks when its rate takes
                                // effect in the calculation. It is read untracked, so periods that
                                // share one fixing get entries of their own.
                                tempResult.FromDate = tempDate;
                                rates.Add(tempResult);
                                tempDate1 = tempDate;

                            }

                        }

                        break;
                    // Mirrors the EUR fixed-period walk against the CHF Libor table. A change to
                    // one branch has to be matched in the other to keep both rate types
                    // consistent.
                    case CalculationRateType.LIBOR_CHF:
                        maxDate = _dbContextLocal.LiborCHFRates
                            .Where(x => x.FromDate <=
                             Configuration.To).Max(x => x.FromDate);
                        var periodOfConvergementStartDateWithDaysBefore2 = periodOfConvergementStartDate.Value.AddDays(-ApplicationOfInterestBeforeStartPeriodOfConvergement.Value);

                        if (periodOfConvergementStartDateWithDaysBefore2 <= Configuration.From)
                        {
                            minDate = _dbContextLocal.LiborCHFRates.Where(x => x.FromDate 
                                <= Configuration.From).Max(x => x.FromDate);
                            DateTime tempDate1 = periodOfConvergementStartDate.Value;
                            var lastRateDate = _dbContextLocal.LiborCHFRates.Where(x => x.FromDate <=
                           periodOfConvergementStartDateWithDaysBefore2).Max(x => x.FromDate);
                            rates.Add(_dbContextLocal.LiborCHFRates.SingleOrDefault(x => x.FromDate == lastRateDate));
                            while (AddMonthsToIntervalForConvergementDate(tempDate1, (monthsForAgreedRate)) <= maxDate)
                            {
                                var tempDate = AddMonthsToIntervalForConvergementDate(tempDate1, (monthsForAgreedRate));
                                var dateWithDaysBefore = tempDate.AddDays(-ApplicationOfInterestBeforeStartPeriodOfConvergement.Value);
                                var minDate2 = _dbContextLocal.LiborCHFRates.Where(x => x.FromDate <=
                                   dateWithDaysBefore).Max(x => x.FromDate);
                                var tempResult = _dbContextLocal.LiborCHFRates.AsNoTracking().SingleOrDefault(x => x.FromDate == minDate2);
                                // As in the EUR branch, the untracked entry takes the period start
                                // as its date.
                                tempResult.FromDate = tempDate;
                                rates.Add(tempResult);
                                tempDate1 = tempDate;

                            }

                        }
                        break;
                }
            }
            // Both branches return entries ordered by date. In the fixed-period branch, every date
            // after the first is a period start, not a publication date.
            return rates;
        }
    }

}
