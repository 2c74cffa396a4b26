/*
 * Holds the step-two choices for a default interest calculation. There are three option values,
 * each paired with a recommended value of the same type, plus two visibility flags and two
 * description texts per option. Both configuration constructors let the base class take the shared
 * settings and then copy only the three chosen options. Recommended values, flags and descriptions
 * are left at their defaults for other code to assign.
 */
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;

namespace Zalnodor.Interest.Model.ViewModels
{
    /// <summary>
    /// Step two of the default interest calculation, also used by an agreed fixed rate on the
    /// default interest rate.
    /// </summary>
    public class DefaultInterestStepTwoViewModel : BaseStepTwoViewModel
    {
        public TransferOfEquityAtCombinedMethod TransferOfEquityAtCombinedMethod { get; set; }
        /// <summary>
        /// No constructor sets the recommended values, so each stays at its enum default until
        /// assigned.
        /// </summary>
        public TransferOfEquityAtCombinedMethod RecommendedTransferOfEquityAtCombinedMethod { get; set; }
        public ApplicationOfPenaltyInterestRate ApplicationOfPenaltyInterestRate { get; set; }
        public ApplicationOfPenaltyInterestRate RecommendedApplicationOfPenaltyInterestRate { get; set; }
        public ApplicationRateOfRetailPrice ApplicationRateOfRetailPrice { get; set; }
        public ApplicationRateOfRetailPrice RecommendedApplicationRateOfRetailPrice { get; set; }
        /// <summary>
        /// Both flags start false, and no constructor here sets them.
        /// </summary>
        public bool IsApplicationRateOfRetailPriceVisible { get; set; }
        public bool IsApplicationOfPenaltyInterestRateVisible { get; set; }

        /// <summary>
        /// The six description texts stay null after construction; nothing in this class fills
        /// them.
        /// </summary>
        public string DescriptionForTransferOfEquityAtCombinedMethodWithoutPostingOfInterest { get; set; }
        public string DescriptionForTransferOfEquityAtCombinedMethodWithPostingOfInterest { get; set; }
        public string DescriptionForApplicationOfPenaltyInterestRatePursuantToArticleFour { get; set; }
        public string DescriptionForApplicationOfPenaltyInterestRateWithoutApplicationOfArticleFour { get; set; }
        public string DescriptionForApplicationRateOfRetailPriceWithApplicationRateRC { get; set; }
        public string DescriptionForApplicationRateOfRetailPriceWithoutApplicationRateRC { get; set; }

        /// <summary>
        /// Leaves every option at its enum default and every text null.
        /// </summary>
        public DefaultInterestStepTwoViewModel()
        {
        }

        /// <summary>
        /// The base constructor copies the settings every step two shares, and the three
        /// default-interest options are then copied one to one.
        /// </summary>
        public DefaultInterestStepTwoViewModel(DefaultInterestCalculationConfiguration configuration) : base(configuration)
        {
            TransferOfEquityAtCombinedMethod = configuration.TransferOfEquityAtCombinedMethod;
            ApplicationOfPenaltyInterestRate = configuration.ApplicationOfPenaltyInterestRate;
            ApplicationRateOfRetailPrice = configuration.ApplicationRateOfRetailPrice;
        }

        /// <summary>
        /// Copies the same three options, this time from an agreed fixed rate configuration, which
        /// carries them as well.
        /// </summary>
        public DefaultInterestStepTwoViewModel(AgreedRateFixedCalculationConfiguration configuration) : base(configuration)
        {
            TransferOfEquityAtCombinedMethod = configuration.TransferOfEquityAtCombinedMethod;
            ApplicationOfPenaltyInterestRate = configuration.ApplicationOfPenaltyInterestRate;
            ApplicationRateOfRetailPrice = configuration.ApplicationRateOfRetailPrice;
        }
    }
}
