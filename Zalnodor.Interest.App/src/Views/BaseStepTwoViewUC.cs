/*
 * A view over BaseStepTwoViewModel through the generic View base, with no members of its own.
 */
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels;
using System.Windows.Forms;

namespace Zalnodor.Interest.App.Views
{
    public class BaseStepTwoViewUC : View<BaseStepTwoViewModel> 
    {
        /// <summary>
        /// Setup is left entirely to the parameterless View base constructor.
        /// </summary>
        public BaseStepTwoViewUC()
        {
            

        }
    }
}
