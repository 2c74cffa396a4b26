/*
 * Declares a view typed to AgreedRateFixedStepOneViewModel via the generic View base, adding no
 * behaviour.
 */
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels;
using System.Windows.Forms;

namespace Zalnodor.Interest.App.Views.Calculation.AgreedRate
{    
    public class AgreedRateFixedStepOneViewUC : View<AgreedRateFixedStepOneViewModel>
    {
        /// <summary>
        /// The empty constructor leaves all setup to the base View constructor.
        /// </summary>
        public AgreedRateFixedStepOneViewUC()
        {
        }
    }
}
