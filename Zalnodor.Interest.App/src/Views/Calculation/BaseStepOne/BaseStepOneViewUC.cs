/*
 * Declares a view typed to BaseStepOneViewModel; it adds no members, so all its behaviour comes
 * from the generic View base.
 */
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepOne;
using System.Windows.Forms;

namespace Zalnodor.Interest.App.Views.Calculation.BaseStepOne
{
    public class BaseStepOneViewUC : View<BaseStepOneViewModel>
    {
        public BaseStepOneViewUC() : base()
        {

        }
    }
}
