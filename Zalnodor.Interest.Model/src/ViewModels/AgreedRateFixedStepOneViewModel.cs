using System;
using System.Collections.Generic;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepOne;
using Zalnodor.Interest.Model.ViewModels.Rates;
using Zalnodor.Interest.Model.ViewModels.Shared;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.Model.ViewModels
{
    /// <summary>
    /// Step one of the agreed fixed rate calculation: debits, payments, the fixed rate and what it
    /// is a rate of (a day, a month, a year, or an addition to a predefined rate).
    /// ApplicationOfInterestBeforeStartPeriodOfConvergement is a number of days.
    /// </summary>
    public class AgreedRateFixedStepOneViewModel : BaseStepOneViewModel
    {
        public List<PredefinedRateViewModel> PredefinedRates { get; set; }
        public PredefinedRateViewModel SelectedPredefinedRate { get; set; }
        public MyRateType SelectedRateType { get; set; }
        public decimal? RateValue { get; set; }
        public bool IsReductedFixedPartForNegativeRates { get; set; }
        public AgreedRateFixedMaturity SelectedMaturity { get; set; }
        public AgreedRateFixedPeriodOfConvergement SelectedPeriodOfConvergement { get; set; }
        public DateTime? PeriodOfConvergementStartDate { get; set; }
        public int? ApplicationOfInterestBeforeStartPeriodOfConvergement { get; set; }
        public ComboBoxViewModel RateTypes { get; set; }

        public AgreedRateFixedStepOneViewModel()
        {
            Init();
        }

        public AgreedRateFixedStepOneViewModel(BaseStepOneViewModel source) : base(source)
        {
            Init();
        }

        /// <summary>
        /// The stored predefined rate is known by its type only; the step one controller matches
        /// it in the rates it loads. A default interest rate is stored as performer or debitor by
        /// the penalty rate chosen in step two, and is chosen here as the performer one.
        /// </summary>
        public AgreedRateFixedStepOneViewModel(AgreedRateFixedCalculationConfiguration configuration) : base(configuration)
        {
            Init();
            SelectedRateType = configuration.MyRateType;
            RateValue = configuration.FixedRate;
            IsReductedFixedPartForNegativeRates = configuration.IsReductedFixedPartForNegativeRates == true;
            SelectedMaturity = configuration.AgreedRateFixedMaturity;
            SelectedPeriodOfConvergement = configuration.AgreedRateFixedPeriodOfConvergement;
            PeriodOfConvergementStartDate = configuration.AgreedRateFixedPeriodOfConvergementStartDate;
            ApplicationOfInterestBeforeStartPeriodOfConvergement = configuration.AgreedRateFixedApplicationOfInterestBeforeStartPeriodOfConvergement;

            if (configuration.MyRateType == MyRateType.PREDEFINED)
            {
                SelectedPredefinedRate = new PredefinedRateViewModel
                {
                    PredefinedRateType = configuration.RateType == CalculationRateType.DEFAULT_INTEREST_DEBITOR ? CalculationRateType.DEFAULT_INTEREST_PERFORMER : configuration.RateType
                };
            }
        }

        private void Init()
        {
            PredefinedRates = new List<PredefinedRateViewModel>();
            SelectedRateType = MyRateType.PREDEFINED;
            RateTypes = new ComboBoxViewModel();
            RateTypes.DataSource.Add(new ComboBoxItemViewModel { Value = (int)MyRateType.PREDEFINED, Display = Strings.MY_RATE_TYPE_PREDEFINED });
            RateTypes.DataSource.Add(new ComboBoxItemViewModel { Value = (int)MyRateType.Basic, Display = Strings.MY_RATE_TYPE_DAILY });
            RateTypes.DataSource.Add(new ComboBoxItemViewModel { Value = (int)MyRateType.Monthly, Display = Strings.MY_RATE_TYPE_MONTHLY });
            RateTypes.DataSource.Add(new ComboBoxItemViewModel { Value = (int)MyRateType.Annual, Display = Strings.MY_RATE_TYPE_ANNUAL });
        }
    }
}
