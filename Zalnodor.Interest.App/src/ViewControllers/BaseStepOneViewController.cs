/*
 * Binds an IBaseStepOneView to a BaseStepOneViewModel through the generic ViewController base,
 * with no model setup or handlers of its own; it only exposes the view's validation to the step
 * sequence.
 */
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.ViewModels.Calculation;
using Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepOne;

namespace Zalnodor.Interest.App.ViewControllers
{
    public class BaseStepOneViewController : ViewController<IBaseStepOneView, BaseStepOneViewModel>, IViewController
    {

        public BaseStepOneViewController(IBaseStepOneView view) : base(view)
        {
        }

        /// <summary>
        /// Takes an existing model, whereas the view-only overload leaves the model to the base
        /// class.
        /// </summary>
        public BaseStepOneViewController(IBaseStepOneView view, BaseStepOneViewModel model) : base(view, model)
        {
        }


        /// <summary>
        /// Moving to the next step depends wholly on the view's own validation result.
        /// </summary>
        public bool PerformValidationForNextStep()
        {

            return View.PerformValidation();
        }
     

    }
}
