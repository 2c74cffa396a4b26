/*
 * Declares a view whose generic base takes RevaluationStepOneViewModel; it adds no members of its
 * own.
 */
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels;
using System.Windows.Forms;

namespace Zalnodor.Interest.App.Views
{
    public class RevaluationStepOneViewUC : View<RevaluationStepOneViewModel>
    {
        /// <summary>
        /// The empty body leaves all setup to the base class's parameterless constructor.
        /// </summary>
        public RevaluationStepOneViewUC()
        {
        }
    }
}
