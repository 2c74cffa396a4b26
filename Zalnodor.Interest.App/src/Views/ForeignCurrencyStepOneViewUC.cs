/*
 * Declares a view typed to ForeignCurrencyStepOneViewModel through the generic View base, adding
 * only an empty constructor.
 */
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.Views
{
    public class ForeignCurrencyStepOneViewUC : View<ForeignCurrencyStepOneViewModel>
    {
        public ForeignCurrencyStepOneViewUC()
        {

        }
    }
}
