/*
 * Binds the calculation view to CalculationViewModel through the generic View base and adds
 * nothing more.
 */
using System.Windows.Forms;
using Zalnodor.Interest.Base;
using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.Views.Shared
{
    public class CalculationViewUC : View<CalculationViewModel>
    {
        public CalculationViewUC()
        {
            
        }
    }
}
