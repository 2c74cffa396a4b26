using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.DomainModels;

namespace Zalnodor.Interest.Model.Calculations
{
    /// <summary>
    /// The settings, debits and payments of a calculation. All kinds share one table, told apart
    /// by their class name.
    /// </summary>
    public abstract class CalculationConfiguration : ICalculationConfiguration
    {
        /// <summary>
        /// From this day on default interest is a yearly rate applied proportionally to the
        /// principal; before it the monthly rates were applied conformally.
        /// </summary>
        private static readonly DateTime DefaultInterestYearlyRateStart = new DateTime(2012, 12, 25);

        /// <summary>
        /// Up to the day before, the growth of retail prices can stand for the default interest
        /// rate.
        /// </summary>
        private static readonly DateTime RetailPriceRateEnd = new DateTime(1993, 7, 3);

        /// <summary>
        /// From this day on interest on public revenues is worked out conformally.
        /// </summary>
        private static readonly DateTime PublicRevenuesConformalStart = new DateTime(2013, 1, 1);

        public int Id { get; set; }

        public CalculationType CalculationType { get; set; }

        public DateTime From { get; set; }

        public DateTime To { get; set; }

        public DateTime? Date { get; set; }

        public string Designation { get; set; }

        public string AuthorizedPerson { get; set; }

        public string ReportNote { get; set; }

        public string Location { get; set; }

        public CalculationMethod Method { get; set; }

        public CalculationMode Mode { get; set; }

        public CalculationPaymentMethod PaymentMethod { get; set; }

        public CalculationRateType RateType { get; set; }

        public MyRateType MyRateType { get; set; }

        public int? MyRateId { get; set; }

        public decimal? FixedRate { get; set; }

        public bool? IsInterestCalculatedOnLastDay { get; set; }

        public MethodOfCalculatingInterest MethodOfCalculatingInterest { get; set; }

        public ApplicationOfPenaltyInterestRate ApplicationOfPenaltyInterestRate { get; set; }

        public ApplicationRateOfRetailPrice ApplicationRateOfRetailPrice { get; set; }

        public TransferOfEquityAtCombinedMethod TransferOfEquityAtCombinedMethod { get; set; }

        public MethodFoCalculationForNegativeRate MethodFoCalculationForNegativeRate { get; set; }

        /// <summary>
        /// Set on the sub-configuration that starts where the method changes: its first item
        /// posts the interest so far to the principal if TransferOfEquityAtCombinedMethod says so.
        /// </summary>
        [NotMapped]
        public bool DoTransferOfEquity { get; set; }

        /// <summary>
        /// Set by the sub-configurations: whether the intervals are cut by month or by year.
        /// </summary>
        [NotMapped]
        public CalculationCrossSectionType CrossSectionType { get; set; }

        public CalculationSums Sums { get; set; }

        public virtual CalculationDebitor Debitor { get; set; }

        public virtual CalculationCreditor Creditor { get; set; }

        public virtual List<CalculationChange> Changes { get; set; }

        protected CalculationConfiguration()
        {
            Changes = new List<CalculationChange>();
            Sums = new CalculationSums();
        }

        /// <summary>
        /// Default interest periods: up to 2 July 1993 the growth of retail prices when
        /// ApplicationRateOfRetailPrice asks for it, then the monthly default interest rates
        /// applied conformally (interest also on interest), and from 25 December 2012 the yearly
        /// rate applied proportionally to the principal.
        /// </summary>
        protected List<T> GetDefaultInterestPeriods<T>() where T : CalculationConfiguration
        {
            var dates = new List<DateTime> { DefaultInterestYearlyRateStart };
            if (ApplicationRateOfRetailPrice == ApplicationRateOfRetailPrice.WithApplicationRateRC)
                dates.Add(RetailPriceRateEnd);

            var subConfigurations = SplitAt<T>(dates);
            foreach (var subConfiguration in subConfigurations)
            {
                var yearly = subConfiguration.From >= DefaultInterestYearlyRateStart;
                subConfiguration.Method = yearly ? CalculationMethod.OverdraftInterestRates : CalculationMethod.LinearAccruedInterest;
                subConfiguration.CrossSectionType = yearly ? CalculationCrossSectionType.ByYears : CalculationCrossSectionType.ByDays;
                subConfiguration.DoTransferOfEquity = subConfiguration.From == DefaultInterestYearlyRateStart;
                if (subConfiguration.To < RetailPriceRateEnd && dates.Contains(RetailPriceRateEnd))
                    subConfiguration.RateType = CalculationRateType.ConsumerPriceIndex;
            }
            return subConfigurations;
        }

        /// <summary>
        /// Public revenues periods. Combined method: proportional up to 2012, conformal from 2013.
        /// Combined payment order: interest first up to 2010 and in 2015, principal first in
        /// 2011 to 2014 and from 2016. The yearly rate is applied by year.
        /// </summary>
        protected List<T> GetPublicRevenuesPeriods<T>(CalculationMethod proportional) where T : CalculationConfiguration
        {
            var dates = new List<DateTime>();
            if (Method == CalculationMethod.Combined)
                dates.Add(PublicRevenuesConformalStart);
            if (PaymentMethod == CalculationPaymentMethod.Combined)
                dates.AddRange(new[] { new DateTime(2011, 1, 1), new DateTime(2015, 1, 1), new DateTime(2016, 1, 1) });

            var subConfigurations = SplitAt<T>(dates);
            foreach (var subConfiguration in subConfigurations)
            {
                if (Method == CalculationMethod.Combined)
                {
                    subConfiguration.Method = subConfiguration.From < PublicRevenuesConformalStart ? proportional : CalculationMethod.Compound;
                    subConfiguration.DoTransferOfEquity = subConfiguration.From == PublicRevenuesConformalStart;
                }
                else
                    subConfiguration.Method = Method == CalculationMethod.Simple ? proportional : CalculationMethod.Compound;

                if (PaymentMethod == CalculationPaymentMethod.Combined)
                    subConfiguration.PaymentMethod = subConfiguration.From.Year < 2011 || subConfiguration.From.Year == 2015
                        ? CalculationPaymentMethod.Old : CalculationPaymentMethod.Simple;
                subConfiguration.CrossSectionType = CalculationCrossSectionType.Year;
            }
            return subConfigurations;
        }

        /// <summary>
        /// Copies of this configuration for the runs of days between the given dates that fall
        /// after From and not after To: each copy starts on a date and ends the day before the
        /// next. The copies share the changes. They are new objects, not clones: a configuration
        /// read from the database is an Entity Framework proxy, whose clone fails on lazy loading.
        /// </summary>
        private List<T> SplitAt<T>(List<DateTime> dates) where T : CalculationConfiguration
        {
            var changes = Changes;
            var subConfigurations = new List<T>();
            var from = From;
            foreach (var date in dates.Where(x => x > From && x <= To).OrderBy(x => x).Concat(new[] { To.AddDays(1) }))
            {
                var subConfiguration = Activator.CreateInstance<T>();
                foreach (var property in typeof(T).GetProperties().Where(x => x.CanWrite))
                    property.SetValue(subConfiguration, property.GetValue(this));
                subConfiguration.From = from;
                subConfiguration.To = date.AddDays(-1);
                subConfiguration.Changes = changes;
                subConfigurations.Add(subConfiguration);
                from = date;
            }
            return subConfigurations;
        }
    }
}
