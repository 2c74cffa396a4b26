/*
 * Drives step one of the banking annuities wizard. Validation is left to the step's view. When the
 * model is set up, it reads the oldest FromDate of the Euribor and CHF Libor rate sets into the
 * model, or null for a set with no rows, to give the earliest date those rates cover.
 */
using Zalnodor.Interest.App.Helpers;
using Zalnodor.Interest.App.ViewControllers;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Resources;
using System;
using System.Linq;

namespace Zalnodor.Interest.App.ViewControllers
{
    public class BankingAnnuitiesStepOneViewController : ViewController<IBankingAnnuitiesStepOneView, BankingAnnuitiesStepOneViewModel>, IViewController
    {
        /// <summary>
        /// Each controller opens its own context, and only initModel reads it here.
        /// </summary>
        protected readonly RatesDbContext _dbContextLocal = new RatesDbContext();
        #region Constructor

        public BankingAnnuitiesStepOneViewController(IBankingAnnuitiesStepOneView view) : base(view)
        {

        }

        public BankingAnnuitiesStepOneViewController(IBankingAnnuitiesStepOneView view, BankingAnnuitiesStepOneViewModel model) : base(view, model)
        {

        }

        #endregion

        #region Interface public methods
        /// <summary>
        /// The parent calculation controller calls this before leaving step one; false keeps the
        /// wizard on step one and skips the step two calculation.
        /// </summary>
        public bool PerformValidationForNextStep()
        {
            return View.PerformValidation();
        }
        #endregion

        protected override void initModel()
        {
            // The base set-up runs first, and the rate dates below are written onto the model it
            // leaves in place.
            base.initModel();

            // The count check keeps Min from running on an empty rate set, so a table with no rows
            // gives a null date instead of a failed query.
            if(_dbContextLocal.EuriborRates != null && _dbContextLocal.EuriborRates.Count() > 0)
            {
                this.Model.EuriborRateOldestDate = _dbContextLocal.EuriborRates.Min(a => a.FromDate);
            }
            else
            {
                this.Model.EuriborRateOldestDate = null;
            }

            // Same rule as for Euribor: no CHF Libor rows means a null oldest date.
            if (_dbContextLocal.LiborCHFRates != null && _dbContextLocal.LiborCHFRates.Count() > 0)
            {
                this.Model.LiborRateOldestDate = _dbContextLocal.LiborCHFRates.Min(a => a.FromDate);
            }
            else
            {
                this.Model.LiborRateOldestDate = null;
            }
        }
    }
}
