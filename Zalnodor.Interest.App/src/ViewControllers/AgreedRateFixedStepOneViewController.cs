/*
 * Builds the first step of the fixed agreed-rate calculation by loading twelve predefined rate
 * series from a local rates database into the model. It then re-points the model's selected rate
 * at an entry of that freshly built list. initModel adds the rates in a fixed order. The first
 * entry, the interest RS rate, is the fallback when nothing is selected. Validation before moving
 * to the next step is left entirely to the view.
 */
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.ViewModels.Calculation;
using Zalnodor.Interest.Model.ViewModels.Calculation.PublicRevenues;
using Zalnodor.Interest.Resources;
using System.Linq;
using System.Windows.Forms;
using Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepOne;

namespace Zalnodor.Interest.App.ViewControllers
{
    public class AgreedRateFixedStepOneViewController : ViewController<IAgreedRateFixedStepOneView, AgreedRateFixedStepOneViewModel>, IViewController
    {
        /// <summary>
        /// Instance field initializers run before any base constructor, so this context already
        /// exists if a base constructor calls initModel.
        /// </summary>
        protected readonly RatesDbContext _dbContextLocal = new RatesDbContext();

        public AgreedRateFixedStepOneViewController(IAgreedRateFixedStepOneView view) : base(view)
        {
        }

        public AgreedRateFixedStepOneViewController(IAgreedRateFixedStepOneView view, AgreedRateFixedStepOneViewModel model) : base(view, model)
        {
        }


        protected override void initModel()
        {
            base.initModel();

            Model.Title = Strings.AGREED_RATE_FIXED;
            // The helper gets this controller's context before any initialize call below.
            RatesFactoryHelper.Instance.DbContextLocal = _dbContextLocal;

            // The order of these adds decides list positions. ElementAt(0) further down relies on
            // the interest RS rate being added first.
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeInterestRSRate(_dbContextLocal.InterestRSRates));
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeEskontRate(_dbContextLocal.EskontRates));
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeJPRate(_dbContextLocal.JPRates));
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeReferenceNBSRate(_dbContextLocal.ReferenceNBSRates));
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeConsumerPriceIndexRate(_dbContextLocal.ConsumerPriceIndexRates));
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeConsumerPriceIndexBGRate(_dbContextLocal.ConsumerPriceIndexBGRates));
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeECBRate(_dbContextLocal.ECBRates));
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeUSDRate(_dbContextLocal.USDRates));
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeCHFRate(_dbContextLocal.CHFRates));
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeDEMRate(_dbContextLocal.DEMRates));
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeEuriborRates(_dbContextLocal.EuriborRates));
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeLiborCHFRates(_dbContextLocal.LiborCHFRates));

            if (Model.SelectedPredefinedRate != null)
            {
                // A preselected CPI BG rate is not carried over and is replaced by the interest RS
                // entry.
                if(Model.SelectedPredefinedRate.PredefinedRateType == CalculationRateType.INTEREST_RATE_CPI_BG)
                {
                    Model.SelectedPredefinedRate = Model.PredefinedRates.SingleOrDefault(a => a.PredefinedRateType == CalculationRateType.INTEREST_RATE_INTERST_RS);
                }
                else
                {
                    // Swaps the old selection for the new list's entry of the same type. The
                    // predicate reads the old selection before the assignment happens. The result
                    // is null if no type matches, and SingleOrDefault throws if two entries share
                    // a type.
                    Model.SelectedPredefinedRate = Model.PredefinedRates.SingleOrDefault(a => a.PredefinedRateType ==  Model.SelectedPredefinedRate.PredefinedRateType);

                }

               
            }else
            {
                // With nothing selected, this defaults to the first added rate, the interest RS
                // rate.
                Model.SelectedPredefinedRate = Model.PredefinedRates.ElementAt(0);
            }
           

        }

        public bool PerformValidationForNextStep()
        {

            return View.PerformValidation();
        }


    }
}
