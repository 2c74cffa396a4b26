/*
 * Describes one predefined rate table by title, abbreviation, description and CalculationRateType,
 * together with its values.
 */
using System.Collections.Generic;
using Zalnodor.Interest.Model.Calculations;

namespace Zalnodor.Interest.Model.ViewModels.Rates
{
    /// <summary>
    /// One predefined rate table. Interbank tables fill BankingAnnuitiesRates, all others Rates.
    /// </summary>
    public class PredefinedRateViewModel
    {
        public string RateTitle { get; set; }
        public string RateAbbreviation { get; set; }
        public string RateDescription { get; set; }
        public CalculationRateType PredefinedRateType { get; set; }
        public List<RateViewModel> Rates { get; set; }
        public List<BankingAnnuitiesRateViewModel> BankingAnnuitiesRates { get; set; }

        /// <summary>
        /// Both row lists start empty, so whichever list a table type does not use is empty rather
        /// than null.
        /// </summary>
        public PredefinedRateViewModel()
        {
            Rates = new List<RateViewModel>();
            BankingAnnuitiesRates = new List<BankingAnnuitiesRateViewModel>();
        }
    }
}
