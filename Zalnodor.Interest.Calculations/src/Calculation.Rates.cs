/*
 * Builds the ordered list of rate entries that a calculation walks through over its period, and
 * picks the source from Configuration.RateType. Most sources are database tables read through the
 * shared _dbContextLocal. Each table case picks the entry in force when the period starts, plus
 * every later entry that begins by the period's end. Four cases can be narrowed by the optional
 * from/to arguments, while the rest always use Configuration.From and Configuration.To. A fixed
 * rate yields one synthetic entry, and a user-defined rate is read from its stored values and also
 * copies that rate's type back onto Configuration.
 */
namespace Zalnodor.Interest.Calculations
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Zalnodor.Interest.Data;
    using Zalnodor.Interest.Model.Calculations;
    using Zalnodor.Interest.Model.DomainModels;

    public abstract partial class Calculation<T> where T : CalculationConfiguration
    {
        /// <summary>
        /// Връща лихвен процентен бюлетин от базата за тип времева лихва,
        /// в случай, че времевият интервал е зададен, го ограничава с него.
        /// </summary>
        /// <param name="from">Интервал от.</param>
        /// <param name="to">Интервал до.</param>
        /// <returns>ЛПБ за времева лихва.</returns>
        protected List<Rate> GetRates(DateTime? from = null, DateTime? to = null)
        {
            // Starts empty so the FixedRate case can append to it. Any rate type that matches no
            // case, and a MyRate with no id, return an empty list rather than null.
            var rates = new List<Rate>();

            // Only the Dem, EuroInterestRs, UsdInterestRs and ChfInterestRs cases read the from
            // and to arguments; every other case ignores them and takes its bounds from
            // Configuration.
            switch (Configuration.RateType)
            {
                case CalculationRateType.InterestRs:
                    // The lower bound is the latest FromDate on or before Configuration.From,
                    // which is the entry already in force when the period starts. If no entry
                    // begins that early, the table's earliest FromDate is used instead. Example:
                    // entries begin on days 1, 10 and 20; with From on day 5, minDate is day 1,
                    // and with From on day 0 it falls back to day 1 as well.
                    var minDate = _dbContextLocal.InterestRSRates.Where(x => x.FromDate <= this.Configuration.From).Any() ? _dbContextLocal.InterestRSRates.Where(x => x.FromDate <= this.Configuration.From).Max(x => x.FromDate) : _dbContextLocal.InterestRSRates.Min(x => x.FromDate);
                    // The upper bound is the last entry beginning on or before Configuration.To,
                    // so entries that start after the period ends are left out. There is no Any
                    // check here, so this case needs the table to hold at least one entry that
                    // begins by To.
                    var maxDate = _dbContextLocal.InterestRSRates.Where(x => x.FromDate <= this.Configuration.To).Max(x => x.FromDate);
                    // Takes every entry between the two bounds inclusive, sorted by start date,
                    // typed as the shared Rate so all cases return the same list type. Continuing
                    // the example with To on day 15: maxDate is day 10, so the result holds the
                    // day-1 and day-10 entries and leaves out day 20.
                    rates = _dbContextLocal.InterestRSRates.Where(x => x.FromDate >= minDate && x.FromDate <= maxDate).OrderBy(x => x.FromDate).ToList<Rate>();
                    break;

                // This case and the other table cases that use Configuration bounds repeat the
                // same three steps against their own tables, so a change to the bounding rule has
                // to be made in each of them.
                case CalculationRateType.ArticleFourInterestRs:
                    minDate = _dbContextLocal.ArticleFourInterestRSRates.Where(x => x.FromDate <= this.Configuration.From).Any() ? _dbContextLocal.ArticleFourInterestRSRates.Where(x => x.FromDate <= this.Configuration.From).Max(x => x.FromDate) : _dbContextLocal.ArticleFourInterestRSRates.Min(x => x.FromDate);
                    maxDate = _dbContextLocal.ArticleFourInterestRSRates.Where(x => x.FromDate <= this.Configuration.To).Max(x => x.FromDate);
                    rates = _dbContextLocal.ArticleFourInterestRSRates.Where(x => x.FromDate >= minDate && x.FromDate <= maxDate).OrderBy(x => x.FromDate).ToList<Rate>();
                    break;

                case CalculationRateType.ConsumerPriceIndexBg:
                    minDate = _dbContextLocal.ConsumerPriceIndexBGRates.Where(x => x.FromDate <= this.Configuration.From).Any() ? _dbContextLocal.ConsumerPriceIndexBGRates.Where(x => x.FromDate <= this.Configuration.From).Max(x => x.FromDate) : _dbContextLocal.ConsumerPriceIndexBGRates.Min(x => x.FromDate);
                    maxDate = _dbContextLocal.ConsumerPriceIndexBGRates.Where(x => x.FromDate <= this.Configuration.To).Max(x => x.FromDate);
                    rates = _dbContextLocal.ConsumerPriceIndexBGRates.Where(x => x.FromDate >= minDate && x.FromDate <= maxDate).OrderBy(x => x.FromDate).ToList<Rate>();
                    break;

                case CalculationRateType.ConsumerPriceIndex:
                    minDate = _dbContextLocal.ConsumerPriceIndexRates.Where(x => x.FromDate <= this.Configuration.From).Any() ? _dbContextLocal.ConsumerPriceIndexRates.Where(x => x.FromDate <= this.Configuration.From).Max(x => x.FromDate) : _dbContextLocal.ConsumerPriceIndexRates.Min(x => x.FromDate);
                    maxDate = _dbContextLocal.ConsumerPriceIndexRates.Where(x => x.FromDate <= this.Configuration.To).Max(x => x.FromDate);
                    rates = _dbContextLocal.ConsumerPriceIndexRates.Where(x => x.FromDate >= minDate && x.FromDate <= maxDate).OrderBy(x => x.FromDate).ToList<Rate>();
                    break;

                case CalculationRateType.ReferenceNbs:
                    minDate = _dbContextLocal.ReferenceNBSRates.Where(x => x.FromDate <= this.Configuration.From).Any() ? _dbContextLocal.ReferenceNBSRates.Where(x => x.FromDate <= this.Configuration.From).Max(x => x.FromDate) : _dbContextLocal.ReferenceNBSRates.Min(x => x.FromDate);
                    maxDate = _dbContextLocal.ReferenceNBSRates.Where(x => x.FromDate <= this.Configuration.To).Max(x => x.FromDate);
                    rates = _dbContextLocal.ReferenceNBSRates.Where(x => x.FromDate >= minDate && x.FromDate <= maxDate).OrderBy(x => x.FromDate).ToList<Rate>();
                    break;

                case CalculationRateType.Eskont:
                    minDate = _dbContextLocal.EskontRates.Where(x => x.FromDate <= this.Configuration.From).Any() ? _dbContextLocal.EskontRates.Where(x => x.FromDate <= this.Configuration.From).Max(x => x.FromDate) : _dbContextLocal.EskontRates.Min(x => x.FromDate);
                    maxDate = _dbContextLocal.EskontRates.Where(x => x.FromDate <= this.Configuration.To).Max(x => x.FromDate);
                    rates = _dbContextLocal.EskontRates.Where(x => x.FromDate >= minDate && x.FromDate <= maxDate).OrderBy(x => x.FromDate).ToList<Rate>();
                    break;

                case CalculationRateType.Jp:
                    minDate = _dbContextLocal.JPRates.Where(x => x.FromDate <= this.Configuration.From).Any() ? _dbContextLocal.JPRates.Where(x => x.FromDate <= this.Configuration.From).Max(x => x.FromDate) : _dbContextLocal.JPRates.Min(x => x.FromDate);
                    maxDate = _dbContextLocal.JPRates.Where(x => x.FromDate <= this.Configuration.To).Max(x => x.FromDate);
                    rates = _dbContextLocal.JPRates.Where(x => x.FromDate >= minDate && x.FromDate <= maxDate).OrderBy(x => x.FromDate).ToList<Rate>();
                    break;

                case CalculationRateType.Dem:
                    // A null argument falls back to the configured bound, so calling with no
                    // arguments uses the same period as the other cases.
                    var dateFrom = from ?? Configuration.From;
                    var dateTo = to ?? Configuration.To;

                    minDate = _dbContextLocal.DEMRates.Where(x => x.FromDate <= dateFrom).Any() ? _dbContextLocal.DEMRates.Where(x => x.FromDate <= dateFrom).Max(x => x.FromDate) : _dbContextLocal.DEMRates.Min(x => x.FromDate);
                    // Unlike the Configuration-bound cases, the upper bound falls back to the
                    // table's latest FromDate when no entry begins by dateTo. Example: entries
                    // begin on days 10 and 20 and the window is days 1 to 5; minDate falls back to
                    // day 10 and maxDate to day 20, so both entries are returned.
                    maxDate = _dbContextLocal.DEMRates.Where(x => x.FromDate <= dateTo).Any() ? _dbContextLocal.DEMRates.Where(x => x.FromDate <= dateTo).Max(x => x.FromDate) : _dbContextLocal.DEMRates.Max(x => x.FromDate);
                    rates = _dbContextLocal.DEMRates.Where(x => x.FromDate >= minDate && x.FromDate <= maxDate).OrderBy(x => x.FromDate).ToList<Rate>();
                    break;

                case CalculationRateType.Ecb:
                    minDate = _dbContextLocal.ECBRates.Where(x => x.FromDate <= this.Configuration.From).Any() ? _dbContextLocal.ECBRates.Where(x => x.FromDate <= this.Configuration.From).Max(x => x.FromDate) : _dbContextLocal.ECBRates.Min(x => x.FromDate);
                    maxDate = _dbContextLocal.ECBRates.Where(x => x.FromDate <= this.Configuration.To).Max(x => x.FromDate);
                    rates = _dbContextLocal.ECBRates.Where(x => x.FromDate >= minDate && x.FromDate <= maxDate).OrderBy(x => x.FromDate).ToList<Rate>();
                    break;

                case CalculationRateType.Usd:
                    minDate = _dbContextLocal.USDRates.Where(x => x.FromDate <= this.Configuration.From).Any() ? _dbContextLocal.USDRates.Where(x => x.FromDate <= this.Configuration.From).Max(x => x.FromDate) : _dbContextLocal.USDRates.Min(x => x.FromDate);
                    maxDate = _dbContextLocal.USDRates.Where(x => x.FromDate <= this.Configuration.To).Max(x => x.FromDate);
                    rates = _dbContextLocal.USDRates.Where(x => x.FromDate >= minDate && x.FromDate <= maxDate).OrderBy(x => x.FromDate).ToList<Rate>();
                    break;

                case CalculationRateType.Chf:
                    minDate = _dbContextLocal.CHFRates.Where(x => x.FromDate <= this.Configuration.From).Any() ? _dbContextLocal.CHFRates.Where(x => x.FromDate <= this.Configuration.From).Max(x => x.FromDate) : _dbContextLocal.CHFRates.Min(x => x.FromDate);
                    maxDate = _dbContextLocal.CHFRates.Where(x => x.FromDate <= this.Configuration.To).Max(x => x.FromDate);
                    rates = _dbContextLocal.CHFRates.Where(x => x.FromDate >= minDate && x.FromDate <= maxDate).OrderBy(x => x.FromDate).ToList<Rate>();
                    break;

                // Same windowing as Dem, with both fallbacks, against the euro table.
                case CalculationRateType.EuroInterestRs:
                    dateFrom = from ?? Configuration.From;
                    dateTo = to ?? Configuration.To;

                    minDate = _dbContextLocal.EuroInterestRSRates.Where(x => x.FromDate <= dateFrom).Any() ? _dbContextLocal.EuroInterestRSRates.Where(x => x.FromDate <= dateFrom).Max(x => x.FromDate) : _dbContextLocal.EuroInterestRSRates.Min(x => x.FromDate);
                    maxDate = _dbContextLocal.EuroInterestRSRates.Where(x => x.FromDate <= dateTo).Any() ? _dbContextLocal.EuroInterestRSRates.Where(x => x.FromDate <= dateTo).Max(x => x.FromDate) : _dbContextLocal.EuroInterestRSRates.Max(x => x.FromDate);
                    rates = _dbContextLocal.EuroInterestRSRates.Where(x => x.FromDate >= minDate && x.FromDate <= maxDate).OrderBy(x => x.FromDate).ToList<Rate>();
                    break;

                // This case and the next repeat the Dem windowing against the USD and CHF tables.
                case CalculationRateType.UsdInterestRs:
                    dateFrom = from ?? Configuration.From;
                    dateTo = to ?? Configuration.To;

                    minDate = _dbContextLocal.USDInterestRSRates.Where(x => x.FromDate <= dateFrom).Any() ? _dbContextLocal.USDInterestRSRates.Where(x => x.FromDate <= dateFrom).Max(x => x.FromDate) : _dbContextLocal.USDInterestRSRates.Min(x => x.FromDate);
                    maxDate = _dbContextLocal.USDInterestRSRates.Where(x => x.FromDate <= dateTo).Any() ? _dbContextLocal.USDInterestRSRates.Where(x => x.FromDate <= dateTo).Max(x => x.FromDate) : _dbContextLocal.USDInterestRSRates.Max(x => x.FromDate);
                    rates = _dbContextLocal.USDInterestRSRates.Where(x => x.FromDate >= minDate && x.FromDate <= maxDate).OrderBy(x => x.FromDate).ToList<Rate>();
                    break;

                case CalculationRateType.ChfInterestRs:
                    dateFrom = from ?? Configuration.From;
                    dateTo = to ?? Configuration.To;

                    minDate = _dbContextLocal.CHFInterestRSRates.Where(x => x.FromDate <= dateFrom).Any() ? _dbContextLocal.CHFInterestRSRates.Where(x => x.FromDate <= dateFrom).Max(x => x.FromDate) : _dbContextLocal.CHFInterestRSRates.Min(x => x.FromDate);
                    maxDate = _dbContextLocal.CHFInterestRSRates.Where(x => x.FromDate <= dateTo).Any() ? _dbContextLocal.CHFInterestRSRates.Where(x => x.FromDate <= dateTo).Max(x => x.FromDate) : _dbContextLocal.CHFInterestRSRates.Max(x => x.FromDate);
                    rates = _dbContextLocal.CHFInterestRSRates.Where(x => x.FromDate >= minDate && x.FromDate <= maxDate).OrderBy(x => x.FromDate).ToList<Rate>();
                    break;

                case CalculationRateType.FixedRate:
                    // A fixed rate has no history, so one entry starting at Configuration.From
                    // stands for the whole period; it ignores the from/to arguments and
                    // Configuration.To.
                    rates.Add(new Rate() { FromDate = this.Configuration.From, Value = this.Configuration.FixedRate.Value });
                    break;

                case CalculationRateType.MyRate:
                    // With no user rate selected, the list stays empty.
                    if (Configuration.MyRateId != null)
                    {
                        // SingleOrDefault allows at most one record per id; the steps below need
                        // the id to exist.
                        var existRate = _dbContextLocal.MyRates.SingleOrDefault(x => x.Id == this.Configuration.MyRateId.Value);

                        // Side effect: the stored rate's type is copied onto Configuration, so
                        // code that reads MyRateType after fetching rates sees the type of the
                        // rate actually used.
                        Configuration.MyRateType = existRate.Type;
                        // Same bound rule as the tables, applied to the record's Values by their
                        // Date field: the latest date on or before From, else the earliest. The
                        // upper bound is the latest date on or before To.
                        minDate = existRate.Values.Where(x => x.Date <= Configuration.From).Any() ? existRate.Values.Where(x => x.Date <= Configuration.From).Max(x => x.Date) : existRate.Values.Min(x => x.Date);
                        maxDate = existRate.Values.Where(x => x.Date <= Configuration.To).Max(x => x.Date);
                        // The filter compares calendar days only. A value stamped later on the
                        // same day as maxDate is therefore kept even if it falls after To. Each
                        // value is wrapped in a new Rate before sorting.
                        rates = existRate.Values.Where(x => x.Date.Date >= minDate.Date && x.Date.Date <= maxDate.Date).Select(x => new Rate(x)).OrderBy(x => x.FromDate).ToList();
                    }

                    break;

                default:
                    break;
            }

            // Entries come in ascending start order. The first may begin before the requested
            // start, since it is the one already in force at that moment.
            return rates;
        }
    }
}
