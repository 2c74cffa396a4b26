using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Resources;
using System.Linq;

namespace Zalnodor.Interest.App.ViewControllers
{
    /// <summary>
    /// The agreed rate variable step one view controller.
    /// </summary>
    /// <seealso cref="Zalnodor.Interest.App.ViewControllers.Shared.ViewController{Zalnodor.Interest.App.Views.IAgreedRateVariableStepOneView, Zalnodor.Interest.Model.ViewModels.AgreedRateVariableStepOneViewModel}" />
    /// <seealso cref="Zalnodor.Interest.App.ViewControllers.IViewController" />
    public class AgreedRateVariableStepOneViewController : ViewController<IAgreedRateVariableStepOneView, AgreedRateVariableStepOneViewModel>,IViewController
    {
        #region Init members

        /// <summary>
        /// Initializes a new instance of the <see cref="AgreedRateVariableStepOneViewController"/> class.
        /// </summary>
        /// <param name="view"></param>
        public AgreedRateVariableStepOneViewController(IAgreedRateVariableStepOneView view) : base(view) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgreedRateVariableStepOneViewController"/> class.
        /// </summary>
        /// <param name="view"></param>
        /// <param name="model"></param>
        public AgreedRateVariableStepOneViewController(IAgreedRateVariableStepOneView view, AgreedRateVariableStepOneViewModel model)
            : base(view, model) { }

        /// <summary>
        /// Each controller keeps its own context and hands it to the shared helper below, so the
        /// helper works against whichever screen initialized last.
        /// </summary>
        protected readonly RatesDbContext _dbContextLocal = new RatesDbContext();

        /// <summary>
        /// Does the model initialization needed after the parent initialization.
        /// </summary>
        protected override void initModel()
        {
            base.initModel();

            Model.Title = Strings.AGREED_RATE_VARIABLE;

			RatesFactoryHelper.Instance.DbContextLocal = _dbContextLocal;
            // Keeps only user rates that have at least one entry and where every entry carries a
            // date, so undated series cannot be picked.
            Model.MyRates = RatesFactoryHelper.Instance.initializeMyRates(_dbContextLocal.MyRates).Where(a => (a.Rates.Count > 0 && a.Rates.Where(b=>b.Date==null).Count() == 0)).ToList();
            if (Model.MyRates.Count > 0)
            {
                // With no earlier choice the first rate is taken; otherwise the earlier choice is
                // matched by Id against the reloaded list.
                if (Model.SelectedRate == null)
                {
                    Model.SelectedRate = Model.MyRates[0];
                }
                else
                {
                    // Becomes null if the earlier rate was filtered out or deleted; throws if two
                    // rates share the Id.
                    Model.SelectedRate = Model.MyRates.SingleOrDefault(a => a.Id==Model.SelectedRate.Id);
                }
            }
        }
        

        #endregion
        public bool PerformValidationForNextStep()
        {
            return View.PerformValidation();
        }
    }
}
