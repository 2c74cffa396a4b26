using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels.Rates;

namespace Zalnodor.Interest.App.Views.Rates
{
    /// <summary>
    /// Closed generic base of RatesView, so the forms designer can open the view.
    /// </summary>
    public class RatesViewUC : View<PredefinedRatesViewModel>
    {
    }
}
