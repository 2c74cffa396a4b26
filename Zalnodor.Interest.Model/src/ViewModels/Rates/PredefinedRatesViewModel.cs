/*
 * Lists all predefined rate tables and the one currently shown. The list starts empty and
 * CurrentPredefinedRate starts null.
 */
using System.Collections.Generic;

namespace Zalnodor.Interest.Model.ViewModels.Rates
{
    public class PredefinedRatesViewModel : IViewModel
    {
        public List<PredefinedRateViewModel> PredefinedRates { get; set; }
        public PredefinedRateViewModel CurrentPredefinedRate { get; set; }

        public PredefinedRatesViewModel()
        {
            PredefinedRates = new List<PredefinedRateViewModel>();
        }
    }
}
