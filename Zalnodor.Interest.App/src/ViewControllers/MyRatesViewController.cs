using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.Model.ViewModels.Rates.MyRates;
using Zalnodor.Interest.Data;
using System.Linq;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Resources;
using Zalnodor.Interest.App.Views.CustomControls;
using System.Collections.Generic;
using Zalnodor.Interest.Model.ViewModels.Rates;
using Zalnodor.Interest.App.Helpers;
using System;
using System.Windows.Forms;

namespace Zalnodor.Interest.App.ViewControllers
{
    /// <summary>
    /// Controller for the user's own rate tables; each tab shows one MyRateViewModel, and every
    /// save or delete is written to the database at once.
    /// </summary>
    public class MyRatesViewController : ViewController<IMyRatesView, MyRatesViewModel>, IViewController
    {
        /// <summary>
        /// One context per controller, shared with RatesFactoryHelper so the loaded entities and
        /// the saves below are tracked by the same context.
        /// </summary>
        protected readonly RatesDbContext _dbContextLocal = new RatesDbContext();

        public MyRatesViewController(IMyRatesView view) : base(view) { }
        public MyRatesViewController(IMyRatesView view, MyRatesViewModel model) : base(view, model) { }

        #region PROTECTED
        protected override void initHandlers()
        {
            base.initHandlers();

            View.DeleteTableClicked += new Views.Shared.ViewEventHandler(View_DeleteTableClicked);
            View.SaveClicked += new Views.Shared.ViewEventHandler(View_SaveClicked);
            View.OnRateTabAdded += new Views.Shared.ViewEventHandler(View_OnRateTabAdded);

        }

        protected override void initModel()
        {
            base.initModel();

            //Obtain an instance of DBContext Local for use with FactoryHelper
            RatesFactoryHelper.Instance.DbContextLocal = _dbContextLocal;
            // The helper is given the context first, so the view models it builds come from this
            // controller's context.
            this.Model.MyRates = RatesFactoryHelper.Instance.initializeMyRates(_dbContextLocal.MyRates);

            // With no saved tables the user still gets one unsaved table, numbered 0, holding a
            // single rate dated now.
            if (this.Model.MyRates == null || this.Model.MyRates.Count == 0)
            {
                MyRateViewModel myRateViewModel = new MyRateViewModel();
                myRateViewModel.RateName = string.Format(Strings.MY_RATE_NUMBER, 0);
                myRateViewModel.Rates = new List<RateViewModel>();
                myRateViewModel.Rates.Add(new RateViewModel(DateTime.Now));
                this.Model.MyRates.Add(myRateViewModel);
            }
            else
            {
                foreach (MyRateViewModel rate in this.Model.MyRates)
                {
                    // A table referenced by any saved variable-rate calculation is flagged here;
                    // the delete handler refuses flagged tables.
                    rate.IsUsedForArchive = _dbContextLocal.AgreedRateVariableCalculationConfigurations.Any(a => a.MyRateId == rate.Id);
                }
            }

        }
        #endregion

        #region EVENT HANLDERS
        void View_DeleteTableClicked(object sender, Views.Shared.ViewEventArgs e)
        {
            // Deletion is blocked while a saved calculation still uses this table.
            if (this.Model.CurrentRate.IsUsedForArchive)
            {
                InformationMessageForm infoMessage = new InformationMessageForm(
                        Strings.DELETE_IS_NOT_POSSIBLE_SOME_CALCULATION_USE_RATES_FROM_THIS_TABLE,
                        Strings.DEFAULT_INFO_CAPTION);
                infoMessage.ShowDialog();
                return;
            }

            // The database row is removed before the model entry, so the tab list only shrinks
            // after the delete is committed. The unsaved first table has no row to remove.
            _dbContextLocal.MyRates.RemoveRange(_dbContextLocal.MyRates.Where(a => a.Id == this.Model.CurrentRate.Id));
            _dbContextLocal.SaveChanges();
            this.Model.MyRates.Remove(this.Model.MyRates.SingleOrDefault(a => a.Id == this.Model.CurrentRate.Id));
            View.RefreshUI();
            // Mono draws no rows in a grid bound before its page was shown, until it is bound again.
            View.UpdateDataGridViewForCurrentTab();
        }

        void View_SaveClicked(object sender, Views.Shared.ViewEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Pulls the grid edits into the model before validating, otherwise the old name and
            // rates would be checked and saved.
            View.RefreshModel();
            MyRateViewModel myRateViewModel = this.Model.CurrentRate;

            //Validate name uniquness
            if (_dbContextLocal.MyRates.Where(a => a.Name == myRateViewModel.RateName && a.Id != myRateViewModel.Id).Count() > 0)
            {
                InformationMessageForm infoMessage = new InformationMessageForm(
                              Strings.TABLE_NAME_MUST_BE_UNIQUE,
                              Strings.DEFAULT_INFO_CAPTION);
                infoMessage.ShowDialog();
                return;
            }

            //Check Table Name is empty
            if (myRateViewModel.RateName == "")
            {
                InformationMessageForm infoMessage = new InformationMessageForm(
                              Strings.NEED_TO_FILL_TABLE_NAME,
                              Strings.DEFAULT_INFO_CAPTION);
                infoMessage.ShowDialog();
                return;
            }

            // Editing is locked only once both checks pass; a rejected save leaves the tab
            // editable.
            View.DisableEditing(View.CurrentTabIndex());

            // Rates are stored in date order, so the view model is sorted too.
            myRateViewModel.Rates = myRateViewModel.Rates.OrderBy(a => a.Date).ToList();

            // Tables added through a tab already have a row from View_OnRateTabAdded, so the
            // update branch is the usual path.
            var myRate = _dbContextLocal.MyRates.SingleOrDefault(a => a.Id == myRateViewModel.Id);
            if (myRate != null)
            {
                //OLD RECORD
                PrepareDomainModelForUpdate(myRateViewModel, ref myRate);

                //If cells are not ordered systems switches to Rate 0,
                //after that the system is ordering the rate, after ordering rate is returned to Rate 1,
                //Thats why we need to order it once again
                myRate.Values = myRate.Values.OrderBy(a => a.Date).ToList();

                _dbContextLocal.SaveChanges();
                //OBS Must be called after saving changes
                View.SetPageName(myRate.Name, View.CurrentTabIndex());
            }
            else
            {
                //NEW RECORD
                MyRate newMyRate = _dbContextLocal.MyRates.Add(new MyRate(myRateViewModel));
                _dbContextLocal.SaveChanges();

                // The unsaved table is already in MyRates: it takes the new Id, so a second save
                // updates this row.
                myRateViewModel.Id = newMyRate.Id;
                View.UpdateDataGridViewForCurrentTab();
            }

            // The wait cursor is reset only here; the early returns above leave it as set.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Tab additions are saved at once so the new table gets its database Id before the user
        /// edits it.
        /// </summary>
        void View_OnRateTabAdded(object sender, Views.Shared.ViewEventArgs e)
        {
            //This is for NEW ArchivRate, OBS NEED TO CALL RefreshModel BEFORE HANDLING
            View.RefreshModel();

            //Saving of new MyRate to database
            //We need to save new database object in order to retieve Id readonly propertie
            //and after saving immediately set Id to new ViewModel used on View.
            //This is because adding view model to database list is not working normaly.                
            MyRateViewModel newMyRateViewModel = this.Model.CurrentRate;
            MyRate newMyRate = new MyRate(newMyRateViewModel);
            _dbContextLocal.MyRates.Add(newMyRate);
            _dbContextLocal.SaveChanges();

            // Copies the generated Id back so later saves and deletes find this row instead of
            // inserting a duplicate.
            newMyRateViewModel.Id = newMyRate.Id;

            View.UpdateDataGridViewForCurrentTab();
        }
        #endregion

        #region PRIVATE
        /// <summary>
        /// Overwrites the tracked entity: all stored values are cleared and rebuilt from the view
        /// model's rates.
        /// </summary>
        private void PrepareDomainModelForUpdate(MyRateViewModel viewModel, ref MyRate domainModel)
        {
            domainModel.Name = viewModel.RateName;
            domainModel.Type = viewModel.RateType;

            if (domainModel.Values == null)
            {
                domainModel.Values = new List<MyRateValue>();
            }
            else
            {
                domainModel.Values.Clear();
            }

            foreach (RateViewModel rateViewModel in viewModel.Rates)
            {
                // Rows without a date are dropped and never reach the database.
                if (rateViewModel.Date != null)
                {
                    domainModel.Values.Add(new MyRateValue(rateViewModel));
                }
            }
        }
        #endregion
    }
}
