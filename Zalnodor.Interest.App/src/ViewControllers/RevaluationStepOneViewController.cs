using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.ViewControllers
{
    /// <summary>
    /// The revaluation step one view controller.
    /// </summary>
    /// <seealso cref="Zalnodor.Interest.App.ViewControllers.Shared.ViewController{Zalnodor.Interest.App.Views.IRevaluationStepOneView, Zalnodor.Interest.Model.ViewModels.RevaluationStepOneViewModel}" />
    /// <seealso cref="Zalnodor.Interest.App.ViewControllers.IViewController" />
    public class RevaluationStepOneViewController : ViewController<IRevaluationStepOneView, RevaluationStepOneViewModel>,IViewController
    {
        #region Init members

        /// <summary>
        /// Initializes a new instance of the <see cref="RevaluationStepOneViewController"/> class.
        /// </summary>
        /// <param name="view"></param>
        public RevaluationStepOneViewController(IRevaluationStepOneView view) : base(view) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="RevaluationStepOneViewController"/> class.
        /// </summary>
        /// <param name="view"></param>
        /// <param name="model"></param>
        public RevaluationStepOneViewController(IRevaluationStepOneView view, RevaluationStepOneViewModel model)
            : base(view, model) { }

        protected readonly RatesDbContext _dbContextLocal = new RatesDbContext();

        /// <summary>
        /// Does the model initialization needed after the parent initialization.
        /// </summary>
        protected override void initModel()
        {
            base.initModel();

            Model.Title = Strings.REVALUATION;

            // Sets the helper's context before the initialize calls, which load their rates
            // through it.
            RatesFactoryHelper.Instance.DbContextLocal = _dbContextLocal;
            Model.ConsumerPriceIndexRate = RatesFactoryHelper.Instance.initializeConsumerPriceIndexRate(_dbContextLocal.ConsumerPriceIndexRates);
            // Loads the second consumer price index series separately so both indices are
            // available for this step.
            Model.ConsumerPriceIndexBGRate = RatesFactoryHelper.Instance.initializeConsumerPriceIndexBGRate(_dbContextLocal.ConsumerPriceIndexBGRates); // Индекс потребителских цен Болгаріи
        }

        #endregion
        public bool PerformValidationForNextStep()
        {
            return View.PerformValidation();
        }
    }
}
