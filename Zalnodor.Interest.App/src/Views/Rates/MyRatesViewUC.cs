using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels.Rates.MyRates;

namespace Zalnodor.Interest.App.Views.Rates
{
    /// <summary>
    /// Closed generic base of MyRatesView, so the forms designer can open the view.
    /// </summary>
    public class MyRatesViewUC : View<MyRatesViewModel>
    {
    }
}
