/*
 * Declares a view typed to AgreedRateVariableStepOneViewModel that takes all its behavior from the
 * generic Shared.View base.
 */
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels;
using System.Windows.Forms;

namespace Zalnodor.Interest.App.Views
{
    public class AgreedRateVariableStepOneViewUC : Shared.View<AgreedRateVariableStepOneViewModel>
    {
        /// <summary>
        /// The body is empty, so setup comes from the base parameterless constructor, which C# runs
        /// first.
        /// </summary>
        public AgreedRateVariableStepOneViewUC()
        {
         
        }
    }
}
