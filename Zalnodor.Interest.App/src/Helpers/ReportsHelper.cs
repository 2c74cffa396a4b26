/*
 * Builds a CalculationReportViewModel for a calculation configuration and fills its
 * BaseStepThreeViewModel with calculated rows and the settings used to produce them.
 * PrepareCalculationReport switches on CalculationType and hands the report to one private method
 * per type. Each of those methods runs the matching calculation class, turns every resulting item
 * into a CalculationItemViewModel, and copies method, mode, dates and rate types onto the same
 * view model. Some paths first split the configuration into sub-configurations and run them in
 * turn on a single calculation instance, reading its Items only after the last run. After
 * dispatch, the entry method adds the party, signature and note fields that every type shares.
 */
using Microsoft.Reporting.WinForms;
using Zalnodor.Interest.Calculations;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels.Reports;
using Zalnodor.Interest.Model.ViewModels.Shared;
using System.Collections.Generic;
using System.Linq;

namespace Zalnodor.Interest.App.Helpers
{
    /// <summary>
    /// Lazily created singleton, so every report built through Instance shares the same
    /// RatesDbContext held in _dbContextLocal.
    /// </summary>
    public class ReportsHelper
    {
        #region Singleton

        /// <summary>
        /// Assigned by the Instance getter on first read and never reset or replaced anywhere in
        /// this class.
        /// </summary>
        private static ReportsHelper _instance;
        /// <summary>
        /// Created together with the singleton and reused for every report it builds; only the
        /// AgreedRateVariable path queries it, to find a rate name for the title.
        /// </summary>
        private readonly RatesDbContext _dbContextLocal = new RatesDbContext();

        /// <summary>
        /// Private, so the Instance property is the only way to obtain an object of this class.
        /// </summary>
        private ReportsHelper() { }

        public static ReportsHelper Instance
        {
            get
            {
                // The first read creates the instance; every later read skips this block and
                // returns that same object and its database context.
                if (_instance == null)
                {
                    _instance = new ReportsHelper();
                }
                return _instance;
            }
        }

        #endregion

        /// <summary>
        /// Prepare Calculation Report totally for every calculation method
        /// </summary>
        public CalculationReportViewModel PrepareCalculationReport<T>(T configuration) where T : CalculationConfiguration
        {
            // A fresh report per call; nothing from an earlier report carries over except the
            // shared database context.
            CalculationReportViewModel report = new CalculationReportViewModel();
            // The switch has no default case, so a CalculationType outside these seven leaves
            // CalculationItems and the method fields untouched; the shared fields below are still
            // filled. Each case uses an "as" cast, so the configuration's runtime type must match
            // its CalculationType: a mismatch passes null to the private method, which then fails
            // on its first member access.
            switch (configuration.CalculationType)
            {
                case CalculationType.AgreedRateFixed:
                    PrepareAgreedRateFixedCalculationReport(report, configuration as AgreedRateFixedCalculationConfiguration);
                    break;
                case CalculationType.AgreedRateVariable:
                    PrepareAgreedRateVariableCalculationReport(report, configuration as AgreedRateVariableCalculationConfiguration);
                    break;
                case CalculationType.DefaultInterest:
                    PrepareDefaultInterestCalculationReport(report, configuration as DefaultInterestCalculationConfiguration);
                    break;
                case CalculationType.DiscountRate:
                    PrepareDiscountRateCalculationReport(report, configuration as DiscountRateCalculationConfiguration);
                    break;
                case CalculationType.ForeignCurrency:
                    PrepareForeignCurrencyCalculationReport(report, configuration as ForeignCurrencyCalculationConfiguration);
                    break;
                case CalculationType.PublicRevenues:
                    PreparePublicRevenuesCalculationReport(report, configuration as PublicRevenuesCalculationConfiguration);
                    break;
                case CalculationType.Revaluation:
                    PrepareRevaluationCalculationReport(report, configuration as RevaluationCalculationConfiguration);
                    break;
            }

            // Set after the switch so these fields are filled for every calculation type; none of
            // the private methods write them, so nothing here overwrites a type-specific value.
            report.BaseStepThreeViewModel.AuthorizedPerson = configuration.AuthorizedPerson;
            report.BaseStepThreeViewModel.Designation = configuration.Designation;
            report.BaseStepThreeViewModel.Date = configuration.Date;
            report.BaseStepThreeViewModel.ReportNote = configuration.ReportNote;
            report.BaseStepThreeViewModel.Location = configuration.Location;
            // Debitor and Creditor are each wrapped in a new PersonViewModel built from the
            // configuration's person.
            report.BaseStepThreeViewModel.Debitor = new PersonViewModel(configuration.Debitor);
            report.BaseStepThreeViewModel.Creditor = new PersonViewModel(configuration.Creditor);

            return report;
        }

        /// <summary>
        /// Prepare calculation report for AgreedRateFixed calculation
        /// </summary>
        private void PrepareAgreedRateFixedCalculationReport(CalculationReportViewModel report, AgreedRateFixedCalculationConfiguration configuration)
        {
            // All settings are copied before any branch runs, so the branches below can still
            // override individual fields, as the revaluation and plain branches do with
            // TransferOfEquityCombinedMethod.
            report.BaseStepThreeViewModel.MethodOfCalculation = configuration.Method;
            report.BaseStepThreeViewModel.MethodOfCalculatingInterest = configuration.MethodOfCalculatingInterest;
            report.BaseStepThreeViewModel.IsInterestCalculatedOnLastDay = configuration.IsInterestCalculatedOnLastDay;
            report.BaseStepThreeViewModel.EndDateForInterestCalculation = configuration.To.Date;
            report.BaseStepThreeViewModel.RepaymentMethod = configuration.PaymentMethod;
            report.BaseStepThreeViewModel.ModeOfCalculation = configuration.Mode;
            report.BaseStepThreeViewModel.FixedRateValue = configuration.FixedRate;
            report.BaseStepThreeViewModel.TransferOfEquityCombinedMethod = configuration.TransferOfEquityAtCombinedMethod;
            report.BaseStepThreeViewModel.ApplicationRateRetailPrice = configuration.ApplicationRateOfRetailPrice;
            report.BaseStepThreeViewModel.ApplicationOfPenaltyInterestRate = configuration.ApplicationOfPenaltyInterestRate;
            report.BaseStepThreeViewModel.RateType = configuration.RateType;
            report.BaseStepThreeViewModel.MyRateType = configuration.MyRateType;
            report.BaseStepThreeViewModel.CalculationType = configuration.CalculationType;

            // The sub-rate branches apply only when MyRateType is DefaultInterest. For any other
            // MyRateType the plain fixed calculation in the last branch runs, whatever RateType
            // holds.
            // Step three stores the default-interest table as PERFORMER or DEBITOR; both run here.
            if (configuration.MyRateType == MyRateType.DefaultInterest && (configuration.RateType == CalculationRateType.AgreedRateFixed
                || configuration.RateType == CalculationRateType.DEFAULT_INTEREST_DEBITOR))
            {
                // One calculation object serves every sub-configuration: its Configuration is
                // swapped before each Calculate call, and its Items are read only once, after the
                // loop ends.
                AgreedRateFixedWithDefaultInterestCalculation innerCalculation = new AgreedRateFixedWithDefaultInterestCalculation();
                List<AgreedRateFixedCalculationConfiguration> subConfigurations = configuration.GetDefaultInterestSubConfigurations();
                foreach (var subConfiguration in subConfigurations)
                {
                    innerCalculation.Configuration = subConfiguration;
                    // Every sub-configuration except the last gets IsInterestCalculatedOnLastDay
                    // set to true; the last takes the user's value from the outer configuration.
                    // With three sub-configurations A, B, C and the user's flag false, A and B run
                    // with true and C with false. A one-element list is its own last element, so
                    // it takes the user's value directly. An empty list makes no Calculate call at
                    // all.
                    if (subConfigurations.LastOrDefault() == subConfiguration)
                        innerCalculation.Configuration.IsInterestCalculatedOnLastDay = configuration.IsInterestCalculatedOnLastDay;
                    else
                        innerCalculation.Configuration.IsInterestCalculatedOnLastDay = true;
                    innerCalculation.Calculate();
                }
                // Items is read after all sub-configurations have run, so the report receives
                // whatever the calculation holds after the final Calculate call, in that order.
                foreach (var item in innerCalculation.Items)
                {
                    report.BaseStepThreeViewModel.CalculationItems.Add(new Model.ViewModels.Calculation.CalculationItemViewModel(item));
                }
            }
            else if (configuration.MyRateType == MyRateType.DefaultInterest && configuration.RateType == CalculationRateType.AgreedRateFixedWithPublicRevenues)
            {
                // Same split-and-run pattern as the branch above, but the sub-configurations come
                // from GetPublicRevenuesSubConfigurations and run through the public-revenues
                // variant of the fixed calculation.
                AgreedRateFixedWithPublicRevenuesCalculation innerCalculation = new AgreedRateFixedWithPublicRevenuesCalculation();
                List<AgreedRateFixedCalculationConfiguration> subConfigurations = configuration.GetPublicRevenuesSubConfigurations();
                foreach (var subConfiguration in subConfigurations)
                {
                    innerCalculation.Configuration = subConfiguration;
                    // Same last-day rule as the branch above: every period but the last runs with
                    // the flag true, and only the final period follows the user's setting.
                    if (subConfigurations.LastOrDefault() == subConfiguration)
                        innerCalculation.Configuration.IsInterestCalculatedOnLastDay = configuration.IsInterestCalculatedOnLastDay;
                    else
                        innerCalculation.Configuration.IsInterestCalculatedOnLastDay = true;
                    innerCalculation.Calculate();
                }
                foreach (var item in innerCalculation.Items)
                {
                    report.BaseStepThreeViewModel.CalculationItems.Add(new Model.ViewModels.Calculation.CalculationItemViewModel(item));
                }
            }
            else if (configuration.MyRateType == MyRateType.DefaultInterest && (configuration.RateType == CalculationRateType.AgreedRateFixedWithRevaluationMwG ||
                configuration.RateType == CalculationRateType.AgreedRateFixedWithRevaluationMwB))
            {
                // Clears the value copied from configuration at the top of the method, so the
                // report shows the transfer-of-equity setting only for the two split-period
                // branches above.
                report.BaseStepThreeViewModel.TransferOfEquityCombinedMethod = null;
                AgreedRateFixedWithRevaluationCalculation innerCalculation = new AgreedRateFixedWithRevaluationCalculation();
                // Unlike the two branches above, the whole configuration goes to the calculation
                // in a single run, with no sub-configurations and no change to the last-day flag.
                innerCalculation.Configuration = configuration;
                innerCalculation.Calculate();
                foreach (var item in innerCalculation.Items)
                {
                    report.BaseStepThreeViewModel.CalculationItems.Add(new Model.ViewModels.Calculation.CalculationItemViewModel(item));
                }
            }
            else
            {
                // This fallback also clears the transfer-of-equity field copied earlier, for every
                // RateType that reaches it.
                report.BaseStepThreeViewModel.TransferOfEquityCombinedMethod = null;
                // Only the required-reserves rate types under DefaultInterest copy the maturity
                // and convergence fields; every other fallback case leaves them at their defaults
                // in the view model.
                if (configuration.MyRateType == MyRateType.DefaultInterest && (configuration.RateType == CalculationRateType.RequiredReserves
                    || configuration.RateType == CalculationRateType.RequiredReservesContinus))
                {
                    report.BaseStepThreeViewModel.AgreedRateFixedMaturity = configuration.AgreedRateFixedMaturity;
                    report.BaseStepThreeViewModel.AgreedRateFixedPeriodOfConvergement = configuration.AgreedRateFixedPeriodOfConvergement;
                    // Value is read from a nullable start date, so these two rate types require
                    // AgreedRateFixedPeriodOfConvergementStartDate to be set; when it is null this
                    // line throws InvalidOperationException and no report is produced.
                    report.BaseStepThreeViewModel.AgreedRateFixedPeriodOfConvergementStartDate = configuration.AgreedRateFixedPeriodOfConvergementStartDate.Value;
                }
                // The plain fixed calculation runs once over the full configuration, with the
                // user's last-day flag exactly as given.
                AgreedRateFixedCalculation innerCalculation = new AgreedRateFixedCalculation();
                innerCalculation.Configuration = configuration;
                innerCalculation.Calculate();
                foreach (var item in innerCalculation.Items)
                {
                    report.BaseStepThreeViewModel.CalculationItems.Add(new Model.ViewModels.Calculation.CalculationItemViewModel(item));
                }
            }
        }

        /// <summary>
        /// Prepare calculation report for AgreedRateVariable calculation
        /// </summary>
        private void PrepareAgreedRateVariableCalculationReport(CalculationReportViewModel report, AgreedRateVariableCalculationConfiguration configuration)
        {
            // Single run over the whole configuration; this type is not split into
            // sub-configurations, so the user's last-day flag applies throughout.
            AgreedRateVariableCalculation calculation = new AgreedRateVariableCalculation();
            calculation.Configuration = configuration;
            calculation.Calculate();
            foreach (var item in calculation.Items)
            {
                report.BaseStepThreeViewModel.CalculationItems.Add(new Model.ViewModels.Calculation.CalculationItemViewModel(item));
            }
            // Looks the rate up by MyRateId in the shared context. SingleOrDefault returns null
            // when no row matches, which leaves Title unset, and throws if more than one row has
            // that Id.
            MyRate myRate = _dbContextLocal.MyRates.Where(a => a.Id == configuration.MyRateId).SingleOrDefault();
            if (myRate != null)
            {
                // The title joins the resource string and the rate's Name with one space, for
                // example the resource text followed by " " and the stored name.
                report.BaseStepThreeViewModel.Title = Zalnodor.Interest.Resources.Strings.AGREED_RATE_VARIABLE + " " + myRate.Name;
            }
            report.BaseStepThreeViewModel.MethodOfCalculation = configuration.Method;
            report.BaseStepThreeViewModel.MethodOfCalculatingInterest = configuration.MethodOfCalculatingInterest;
            report.BaseStepThreeViewModel.IsInterestCalculatedOnLastDay = configuration.IsInterestCalculatedOnLastDay;
            report.BaseStepThreeViewModel.EndDateForInterestCalculation = configuration.To.Date;
            report.BaseStepThreeViewModel.RepaymentMethod = configuration.PaymentMethod;
            report.BaseStepThreeViewModel.ModeOfCalculation = configuration.Mode;
            // Set to null explicitly rather than copied, because this configuration type supplies
            // no transfer-of-equity value to show.
            report.BaseStepThreeViewModel.TransferOfEquityCombinedMethod = null;
            report.BaseStepThreeViewModel.RateType = configuration.RateType;
            report.BaseStepThreeViewModel.MyRateType = configuration.MyRateType;
            report.BaseStepThreeViewModel.CalculationType = configuration.CalculationType;
        }

        /// <summary>
        /// Splits the configuration with GetSubConfigurations and runs each part on one
        /// DefaultInterestCalculation, reading Items only after the last run, as in the split
        /// branches of the fixed-rate report.
        /// </summary>
        private void PrepareDefaultInterestCalculationReport(CalculationReportViewModel report, DefaultInterestCalculationConfiguration configuration)
        {
            DefaultInterestCalculation innerCalculation = new DefaultInterestCalculation();
            List<DefaultInterestCalculationConfiguration> subConfigurations = configuration.GetSubConfigurations();
            foreach (var subConfiguration in subConfigurations)
            {
                innerCalculation.Configuration = subConfiguration;
                // All periods but the last are forced to count interest on their last day; the
                // final period takes the user's IsInterestCalculatedOnLastDay. Two
                // sub-configurations with the user's flag false run as true, then false.
                if (subConfigurations.LastOrDefault() == subConfiguration)
                    innerCalculation.Configuration.IsInterestCalculatedOnLastDay = configuration.IsInterestCalculatedOnLastDay;
                else
                    innerCalculation.Configuration.IsInterestCalculatedOnLastDay = true;
                innerCalculation.Calculate();
            }
            foreach (var item in innerCalculation.Items)
            {
                report.BaseStepThreeViewModel.CalculationItems.Add(new Model.ViewModels.Calculation.CalculationItemViewModel(item));
            }
            report.BaseStepThreeViewModel.MethodOfCalculation = configuration.Method;
            report.BaseStepThreeViewModel.MethodOfCalculatingInterest = configuration.MethodOfCalculatingInterest;
            report.BaseStepThreeViewModel.IsInterestCalculatedOnLastDay = configuration.IsInterestCalculatedOnLastDay;
            report.BaseStepThreeViewModel.EndDateForInterestCalculation = configuration.To.Date;
            report.BaseStepThreeViewModel.RepaymentMethod = configuration.PaymentMethod;
            report.BaseStepThreeViewModel.ModeOfCalculation = configuration.Mode;
            // Unlike the variable, discount, foreign-currency and revaluation reports, this type
            // keeps its transfer-of-equity and retail-price application settings in the report.
            report.BaseStepThreeViewModel.TransferOfEquityCombinedMethod = configuration.TransferOfEquityAtCombinedMethod;
            report.BaseStepThreeViewModel.ApplicationRateRetailPrice = configuration.ApplicationRateOfRetailPrice;
            report.BaseStepThreeViewModel.RateType = configuration.RateType;
            report.BaseStepThreeViewModel.MyRateType = configuration.MyRateType;
            report.BaseStepThreeViewModel.CalculationType = configuration.CalculationType;
        }

        /// <summary>
        /// Single run with no sub-configurations; the rows come straight from calculation.Items
        /// after one Calculate call.
        /// </summary>
        private void PrepareDiscountRateCalculationReport(CalculationReportViewModel report, DiscountRateCalculationConfiguration configuration)
        {
            DiscountRateCalculation calculation = new DiscountRateCalculation();
            calculation.Configuration = configuration;
            calculation.Calculate();
            foreach (var item in calculation.Items)
            {
                report.BaseStepThreeViewModel.CalculationItems.Add(new Model.ViewModels.Calculation.CalculationItemViewModel(item));
            }
            report.BaseStepThreeViewModel.MethodOfCalculation = configuration.Method;
            report.BaseStepThreeViewModel.MethodOfCalculatingInterest = configuration.MethodOfCalculatingInterest;
            report.BaseStepThreeViewModel.IsInterestCalculatedOnLastDay = configuration.IsInterestCalculatedOnLastDay;
            report.BaseStepThreeViewModel.EndDateForInterestCalculation = configuration.To.Date;
            report.BaseStepThreeViewModel.RepaymentMethod = configuration.PaymentMethod;
            report.BaseStepThreeViewModel.ModeOfCalculation = configuration.Mode;
            // Cleared because this configuration type is not asked for a transfer-of-equity value.
            report.BaseStepThreeViewModel.TransferOfEquityCombinedMethod = null;
            report.BaseStepThreeViewModel.RateType = configuration.RateType;
            report.BaseStepThreeViewModel.MyRateType = configuration.MyRateType;
            report.BaseStepThreeViewModel.CalculationType = configuration.CalculationType;
        }

        /// <summary>
        /// Single run over the whole configuration, the same steps as the discount-rate report but
        /// through ForeignCurrencyCalculation.
        /// </summary>
        private void PrepareForeignCurrencyCalculationReport(CalculationReportViewModel report, ForeignCurrencyCalculationConfiguration configuration)
        {
            ForeignCurrencyCalculation calculation = new ForeignCurrencyCalculation();
            calculation.Configuration = configuration;
            calculation.Calculate();
            foreach (var item in calculation.Items)
            {
                report.BaseStepThreeViewModel.CalculationItems.Add(new Model.ViewModels.Calculation.CalculationItemViewModel(item));
            }
            report.BaseStepThreeViewModel.MethodOfCalculation = configuration.Method;
            report.BaseStepThreeViewModel.MethodOfCalculatingInterest = configuration.MethodOfCalculatingInterest;
            report.BaseStepThreeViewModel.IsInterestCalculatedOnLastDay = configuration.IsInterestCalculatedOnLastDay;
            report.BaseStepThreeViewModel.EndDateForInterestCalculation = configuration.To.Date;
            report.BaseStepThreeViewModel.RepaymentMethod = configuration.PaymentMethod;
            report.BaseStepThreeViewModel.ModeOfCalculation = configuration.Mode;
            report.BaseStepThreeViewModel.TransferOfEquityCombinedMethod = null;
            report.BaseStepThreeViewModel.RateType = configuration.RateType;
            report.BaseStepThreeViewModel.MyRateType = configuration.MyRateType;
            report.BaseStepThreeViewModel.CalculationType = configuration.CalculationType;
        }

        /// <summary>
        /// Split-period pattern again: GetSubConfigurations yields the parts, one
        /// PublicRevenuesCalculation instance runs them in list order, and its Items are read once
        /// at the end.
        /// </summary>
        private void PreparePublicRevenuesCalculationReport(CalculationReportViewModel report, PublicRevenuesCalculationConfiguration configuration)
        {
            PublicRevenuesCalculation innerCalculation = new PublicRevenuesCalculation();
            List<PublicRevenuesCalculationConfiguration> subConfigurations = configuration.GetSubConfigurations();
            foreach (var subConfiguration in subConfigurations)
            {
                innerCalculation.Configuration = subConfiguration;
                // Only the final sub-configuration keeps the user's last-day flag; every earlier
                // one runs with true, so each intermediate period counts its end day.
                if (subConfigurations.LastOrDefault() == subConfiguration)
                    innerCalculation.Configuration.IsInterestCalculatedOnLastDay = configuration.IsInterestCalculatedOnLastDay;
                else
                    innerCalculation.Configuration.IsInterestCalculatedOnLastDay = true;
                innerCalculation.Calculate();
            }
            foreach (var item in innerCalculation.Items)
            {
                report.BaseStepThreeViewModel.CalculationItems.Add(new Model.ViewModels.Calculation.CalculationItemViewModel(item));
            }
            report.BaseStepThreeViewModel.MethodOfCalculation = configuration.Method;
            report.BaseStepThreeViewModel.MethodOfCalculatingInterest = configuration.MethodOfCalculatingInterest;
            report.BaseStepThreeViewModel.IsInterestCalculatedOnLastDay = configuration.IsInterestCalculatedOnLastDay;
            report.BaseStepThreeViewModel.EndDateForInterestCalculation = configuration.To.Date;
            report.BaseStepThreeViewModel.RepaymentMethod = configuration.PaymentMethod;
            report.BaseStepThreeViewModel.ModeOfCalculation = configuration.Mode;
            // Copied from configuration, so public-revenues reports show the transfer-of-equity
            // setting while other single-run types set it to null.
            report.BaseStepThreeViewModel.TransferOfEquityCombinedMethod = configuration.TransferOfEquityAtCombinedMethod;
            report.BaseStepThreeViewModel.RateType = configuration.RateType;
            report.BaseStepThreeViewModel.MyRateType = configuration.MyRateType;
            report.BaseStepThreeViewModel.CalculationType = configuration.CalculationType;
        }

        /// <summary>
        /// Single run with no split; the revaluation rows are copied in the order calculation.Items
        /// returns them.
        /// </summary>
        private void PrepareRevaluationCalculationReport(CalculationReportViewModel report, RevaluationCalculationConfiguration configuration)
        {
            RevaluationCalculation calculation = new RevaluationCalculation();
            calculation.Configuration = configuration;
            calculation.Calculate();
            foreach (var item in calculation.Items)
            {
                report.BaseStepThreeViewModel.CalculationItems.Add(new Model.ViewModels.Calculation.CalculationItemViewModel(item));
            }
            report.BaseStepThreeViewModel.MethodOfCalculation = configuration.Method;
            report.BaseStepThreeViewModel.MethodOfCalculatingInterest = configuration.MethodOfCalculatingInterest;
            report.BaseStepThreeViewModel.IsInterestCalculatedOnLastDay = configuration.IsInterestCalculatedOnLastDay;
            report.BaseStepThreeViewModel.EndDateForInterestCalculation = configuration.To.Date;
            report.BaseStepThreeViewModel.RepaymentMethod = configuration.PaymentMethod;
            report.BaseStepThreeViewModel.ModeOfCalculation = configuration.Mode;
            // Null here because the report for this type does not display a transfer-of-equity
            // method.
            report.BaseStepThreeViewModel.TransferOfEquityCombinedMethod = null;
            report.BaseStepThreeViewModel.RateType = configuration.RateType;
            report.BaseStepThreeViewModel.MyRateType = configuration.MyRateType;
            report.BaseStepThreeViewModel.CalculationType = configuration.CalculationType;
        }

    }
}
