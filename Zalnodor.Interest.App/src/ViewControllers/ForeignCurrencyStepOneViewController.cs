using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Resources;
using System.Linq;
using System;

namespace Zalnodor.Interest.App.ViewControllers
{
    /// <summary>
    /// The foreign currency step one view controller.
    /// </summary>
    /// <seealso cref="Zalnodor.Interest.App.ViewControllers.Shared.ViewController{Zalnodor.Interest.App.Views.IForeignCurrencyStepOneView, Zalnodor.Interest.Model.ViewModels.ForeignCurrencyStepOneViewModel}" />
    /// <seealso cref="Zalnodor.Interest.App.ViewControllers.IViewController" />
    public class ForeignCurrencyStepOneViewController : ViewController<IForeignCurrencyStepOneView, ForeignCurrencyStepOneViewModel>,IViewController
    {
        #region Init members

        /// <summary>
        /// Initializes a new instance of the <see cref="ForeignCurrencyStepOneViewController"/> class.
        /// </summary>
        /// <param name="view"></param>
        public ForeignCurrencyStepOneViewController(IForeignCurrencyStepOneView view) : base(view) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ForeignCurrencyStepOneViewController"/> class.
        /// </summary>
        /// <param name="view"></param>
        /// <param name="model"></param>
        public ForeignCurrencyStepOneViewController(IForeignCurrencyStepOneView view, ForeignCurrencyStepOneViewModel model)
            : base(view, model) { }

        protected readonly RatesDbContext _dbContextLocal = new RatesDbContext();

        /// <summary>
        /// Does the model initialization needed after the parent initialization.
        /// </summary>
        protected override void initModel()
        {
            base.initModel();

            Model.Title = Strings.FOREIGN_CURRENCY_TITLE;

            // Must run before the initialize calls below, which read through the helper's context.
            RatesFactoryHelper.Instance.DbContextLocal = _dbContextLocal;

            // Интерест для евро
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeEuroInterestRSRate(_dbContextLocal.EuroInterestRSRates));
            // Интерест за USD
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeUSDInterestRSRate(_dbContextLocal.USDInterestRSRates));
            // Интерест для швейцарских франков
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeCHFInterestRSRate(_dbContextLocal.CHFInterestRSRates));
            // Интерест за DEM
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeDEMRate(_dbContextLocal.DEMRates));

            // Keeps a selection carried in from the model; only a fresh model gets the default.
            if (Model.SelectedPredefinedRate == null)
            {
                // Single throws unless exactly one predefined rate is of type Zero, so the list
                // must hold one such entry.
                Model.SelectedPredefinedRate = Model.PredefinedRates.Single(a => a.PredefinedRateType == CalculationRateType.Zero);
            }
        }

        #endregion
        public bool PerformValidationForNextStep()
        {
            return View.PerformValidation();
        }
    }
}
