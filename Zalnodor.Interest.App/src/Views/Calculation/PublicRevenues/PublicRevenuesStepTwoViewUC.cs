/*
 * Declares a view class typed to PublicRevenuesStepTwoViewModel through the generic View base,
 * adding no members of its own.
 */
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels;
using System.Windows.Forms;

namespace Zalnodor.Interest.App.Views.Calculation.PublicRevenues
{
    public class PublicRevenuesStepTwoViewUC : View<PublicRevenuesStepTwoViewModel>
    {
        /// <summary>
        /// The body is empty, so construction does only what the View base constructor does.
        /// </summary>
        public PublicRevenuesStepTwoViewUC()
        {
        }
    }
}
