using System.Collections.Generic;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepOne;
using Zalnodor.Interest.Model.ViewModels.Rates;

namespace Zalnodor.Interest.Model.ViewModels
{
    /// <summary>
    /// Step one of the agreed variable rate calculation: debits, payments and the user's own rate
    /// table to calculate with.
    /// </summary>
    public class AgreedRateVariableStepOneViewModel : BaseStepOneViewModel
    {
        public List<MyRateViewModel> MyRates { get; set; }
        public MyRateViewModel SelectedRate { get; set; }

        public AgreedRateVariableStepOneViewModel()
        {
        }

        public AgreedRateVariableStepOneViewModel(BaseStepOneViewModel source) : base(source)
        {
        }

        /// <summary>
        /// The stored rate table is known by its Id only; the step one controller matches it in
        /// the tables it loads.
        /// </summary>
        public AgreedRateVariableStepOneViewModel(AgreedRateVariableCalculationConfiguration configuration) : base(configuration)
        {
            SelectedRate = new MyRateViewModel { Id = configuration.MyRateId.Value };
        }
    }
}
