using System.Collections.Generic;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepOne;
using Zalnodor.Interest.Model.ViewModels.Rates;

namespace Zalnodor.Interest.Model.ViewModels
{
    /// <summary>
    /// Step one of the foreign currency calculation: debits, payments, the currency rate and who
    /// owes whom.
    /// </summary>
    public class ForeignCurrencyStepOneViewModel : BaseStepOneViewModel
    {
        public List<PredefinedRateViewModel> PredefinedRates { get; set; }
        public PredefinedRateViewModel SelectedPredefinedRate { get; set; }
        public PersonsRelationType PersonsRelationType { get; set; }

        public ForeignCurrencyStepOneViewModel()
        {
            PredefinedRates = new List<PredefinedRateViewModel>();
        }

        public ForeignCurrencyStepOneViewModel(IViewModel source) : base((BaseStepOneViewModel)source)
        {
            PredefinedRates = new List<PredefinedRateViewModel>();
        }

        /// <summary>
        /// The stored rate is known by its type only.
        /// </summary>
        public ForeignCurrencyStepOneViewModel(ForeignCurrencyCalculationConfiguration configuration) : base(configuration)
        {
            PredefinedRates = new List<PredefinedRateViewModel>();
            SelectedPredefinedRate = new PredefinedRateViewModel { PredefinedRateType = configuration.RateType };
            PersonsRelationType = configuration.PersonsRelationType;
        }
    }
}
