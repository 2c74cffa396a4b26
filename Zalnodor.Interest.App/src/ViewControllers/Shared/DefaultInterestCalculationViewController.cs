/*
 * Runs a three-step wizard for a default-interest calculation: debits and payments first, then
 * calculation methods, then results with saving and printing. initModel builds the three step view
 * models, either from a stored configuration (edit mode, opening on step three) or fresh, and
 * initViewControllers wraps each one in its own view and controller. Navigation events all go
 * through setStepWithIndex, which checks step one's validation before moving forward and blocks a
 * jump of two steps. Entering step three copies the step-two choices across and reruns Calculate,
 * which rebuilds CalculationConfiguration from the dated debits and payments and runs it once per
 * sub-configuration. Saving recalculates again and writes through one RatesDbContext kept for the
 * controller's life. It either adds a new record or adds the rebuilt one and then deletes the
 * stored record with the earlier Id.
 */
using Zalnodor.Interest.Calculations;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.ViewModels.Calculation;
using Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepOne;
using Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepThree;
using Zalnodor.Interest.Model.ViewModels.Calculation.DefaultInterest;
using Zalnodor.Interest.Resources;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.Calculation.BaseStepOne;
using Zalnodor.Interest.App.Views.Calculation.DefaultInterest;
using Zalnodor.Interest.App.Views.CustomControls;
using Zalnodor.Interest.App.Views.Shared;
using System;
using System.Collections.Generic;
using Zalnodor.Interest.App.ViewControllers.Shared;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace Zalnodor.Interest.App.ViewControllers.Shared
{
    public class DefaultInterestCalculationViewController : CalculationViewController<DefaultInterestCalculationViewModel, DefaultInterestCalculationConfiguration>, IViewController
    {
        #region -- Fields and Properties --

        /// <summary>
        /// Created with the controller and used both for the oldest-rate lookup in initModel and
        /// for every save, so entities added or removed in one save stay tracked by the same
        /// context.
        /// </summary>
        private readonly RatesDbContext _dbContextLocal = new RatesDbContext();

        public BaseStepOneViewController BaseStepOneViewController { get; private set; }
        public DefaultInterestStepTwoViewController DefaultInterestStepTwoViewController { get; private set; }
        public BaseStepThreeViewController BaseStepThreeViewController { get; private set; }

        /// <summary>
        /// Order matches the indices of Model.Steps and of the navigation items: 0 debits and
        /// payments, 1 methods, 2 saving and printing.
        /// </summary>
        private String[] stepTitles = { Strings.DEBITS_AND_PAYMENTS, Strings.METHODS_OF_CALCULATION, Strings.SAVING_AND_PRINTING };
        /// <summary>
        /// -1 means no step is shown yet, so the first setStepWithIndex call is never skipped by
        /// its equality check.
        /// </summary>
        private int _currentPageIndex = -1;
        /// <summary>
        /// Step opened when the view loads; initModel changes it to 2 in edit mode.
        /// </summary>
        private int _defaultPageIndex = 0;

        #endregion

        #region -- Constructor --

        public DefaultInterestCalculationViewController(ICalculationView view)
            : base(view)
        {

        }

        public DefaultInterestCalculationViewController(ICalculationView view, CalculationViewModel model)
            : base(view, model)
        {

        }

        /// <summary>
        /// With a configuration, CalculationConfiguration is non-null when initModel runs, which
        /// puts the wizard in edit mode.
        /// </summary>
        public DefaultInterestCalculationViewController(ICalculationView view, DefaultInterestCalculationConfiguration configuration)
            : base(view, configuration)
        {

        }

        #endregion

        #region -- Init Methods --

        /// <summary>
        /// Expects Model.Steps to hold at least three slots and, for a new calculation, a
        /// BaseStepOneViewModel at index 0, since that entry is cast and copied.
        /// </summary>
        protected override void initModel()
        {
            base.initModel();
            BaseStepOneViewModel baseStepOneViewModel;
            DefaultInterestStepTwoViewModel defaultInterestStepTwoViewModel;
            BaseStepThreeViewModel baseStepThreeViewModel;

            if (CalculationConfiguration != null)
            {
                _defaultPageIndex = 2;
                baseStepOneViewModel = new BaseStepOneViewModel(CalculationConfiguration);
                defaultInterestStepTwoViewModel = new DefaultInterestStepTwoViewModel(CalculationConfiguration);
                baseStepThreeViewModel = new BaseStepThreeViewModel(CalculationConfiguration);
                // Links step two to the loaded step-one data right away; for a new calculation the
                // link is made later in PrepareAndSetStepTwo.
                defaultInterestStepTwoViewModel.BaseStepOneViewModel = baseStepOneViewModel;
                // Step three is marked as editing an existing calculation, so it opens on stored
                // data.
                baseStepThreeViewModel.IsEditCalculation = true;
            }
            else
            {
                baseStepOneViewModel = new BaseStepOneViewModel((BaseStepOneViewModel)Model.Steps[0]);
                defaultInterestStepTwoViewModel = new DefaultInterestStepTwoViewModel();
                baseStepThreeViewModel = new BaseStepThreeViewModel();
            }


            baseStepOneViewModel.Title = Strings.DEFAULT_INTEREST_RATE;
            // Account columns appear when at least one debit has an account date or a non-empty
            // account number; with no debits Any gives false.
            baseStepThreeViewModel.ShowAccountNumberAndDate = baseStepOneViewModel.Debits.Any(x => x.AccountDate != null || !string.IsNullOrEmpty(x.AccountNumber));

            // RateOldestDate becomes the earliest FromDate among stored rates, or null when the
            // rate table is empty; Count() and Min each query the database.
            if (_dbContextLocal.InterestRSRates != null && _dbContextLocal.InterestRSRates.Count() > 0)
            {
                baseStepOneViewModel.RateOldestDate = _dbContextLocal.InterestRSRates.Min(a => a.FromDate);
            }
            else
            {
                baseStepOneViewModel.RateOldestDate = null;
            }

            // set VM
            Model.Steps[0] = baseStepOneViewModel;
            Model.Steps[1] = defaultInterestStepTwoViewModel;
            Model.Steps[2] = baseStepThreeViewModel;

            // Titles are set only after all three step models are in place.
            View.SetNavigationItemTitles(stepTitles);
        }

        /// <summary>
        /// Must run after initModel, because each Model.Steps entry is cast to its step type and a
        /// wrong type throws InvalidCastException.
        /// </summary>
        protected override void initViewControllers()
        {
            base.initViewControllers();

            // BaseStepOne
            BaseStepOneView baseStepOneView = new BaseStepOneView();
            BaseStepOneViewController = new BaseStepOneViewController(baseStepOneView, (BaseStepOneViewModel)Model.Steps[0]);

            // DefaultInterestStepTwo
            DefaultInterestStepTwoView defaultInterestStepTwoView = new DefaultInterestStepTwoView();
            DefaultInterestStepTwoViewController = new DefaultInterestStepTwoViewController(defaultInterestStepTwoView, (DefaultInterestStepTwoViewModel)Model.Steps[1]);

            // BaseStepThree
            BaseStepThreeView baseStepThreeView = new BaseStepThreeView();
            BaseStepThreeViewController = new BaseStepThreeViewController(baseStepThreeView, (BaseStepThreeViewModel)Model.Steps[2]);

            // Saving is handled in this controller, not in step three's controller, because it
            // needs the other steps' models and the database context.
            BaseStepThreeViewController.OnSaveClick += BaseStepThreeViewController_OnSaveClick;
        }

        #endregion

        #region -- Events --

        public override void OnViewLoaded(object sender, ViewEventArgs e)
        {
            base.OnViewLoaded(sender, e);

            // Initialize default step
            setStepWithIndex(_defaultPageIndex, validationDisabled: true);
        }

        public override void View_OnNavigationItemSelected(object sender, ViewEventArgs e)
        {
            base.View_OnNavigationItemSelected(sender, e);

            // The argument is unboxed as Int16, so a boxed value of another integer type throws
            // InvalidCastException.
            int selectedIndex = (Int16)e.Arguments[0];
            setStepWithIndex(selectedIndex, false);
        }

        public override void View_OnNavigationItemPreviousSelected(object sender, ViewEventArgs e)
        {
            base.View_OnNavigationItemPreviousSelected(sender, e);
            // From step 0 this asks for -1, which matches no branch in setStepWithIndex, so
            // nothing changes.
            setStepWithIndex(_currentPageIndex - 1, false);
        }

        public override void View_OnNavigationItemNextSelected(object sender, ViewEventArgs e)
        {
            base.View_OnNavigationItemNextSelected(sender, e);
            // From step 2 this asks for 3, which also matches no branch.
            setStepWithIndex(_currentPageIndex + 1, false);
        }

        /// <summary>
        /// Shows the requested step and updates _currentPageIndex and the navigation selection only
        /// when the move succeeds; a failed validation or an index outside 0 to 2 leaves the
        /// current step as it is.
        /// </summary>
        private void setStepWithIndex(int pageIndex, bool validationDisabled = false)
        {
            if(_currentPageIndex == pageIndex)
                return;

            // Block jumping from first to third step
            if (pageIndex - _currentPageIndex == 2 && !validationDisabled)
            {
                // Only a forward difference of exactly two is blocked: going from 0 to 2 shows the
                // message, but going from 2 to 0 (difference -2) is allowed.
                new InformationMessageForm(Strings.NAVIGATION_TO_STEP_THREE_BLOCKED, Strings.DEFAULT_INFO_CAPTION).ShowDialog();
                return;
            }

            // Navigation to step one
            if (pageIndex == 0)
            {
                PrepareAndSetStepOne();
                _currentPageIndex = 0;
                View.SelectNavigationItem(_currentPageIndex);
            }

            // Navigation to step two
            else if (pageIndex == 1)
            {
                // Steps two and three both depend on step one's validation alone; step two's
                // fields are not validated before step three.
                if (validationDisabled || BaseStepOneViewController.PerformValidationForNextStep())
                {
                    PrepareAndSetStepTwo();
                    _currentPageIndex = 1;
                    View.SelectNavigationItem(_currentPageIndex);
                }
            }

            // Navigation to step three
            else if (pageIndex == 2)
            {
                if (validationDisabled || BaseStepOneViewController.PerformValidationForNextStep())
                {
                    PrepareAndSetStepThree();
                    _currentPageIndex = 2;
                    View.SelectNavigationItem(_currentPageIndex);
                }
            }
        }

        #endregion

        #region -- Steps --

        private void PrepareAndSetStepOne()
        {
            View.SetStep((UserControl)BaseStepOneViewController.View);
        }

        private void PrepareAndSetStepTwo()
        {
            DefaultInterestStepTwoViewController.Model.Title = Strings.DEFAULT_INTEREST_RATE;
            DefaultInterestStepTwoViewController.Model.BaseStepOneViewModel = BaseStepOneViewController.Model;
            // Recommendations are refreshed on every visit, but the default choices are set only
            // for a new calculation, so the settings of an edited calculation are not overwritten.
            DefaultInterestStepTwoViewController.SetRecommendedActionsInterestStepTwoDependiongOnConditions();

            // Default user step two fields
            if(CalculationConfiguration == null)
                DefaultInterestStepTwoViewController.SetDefaultActionsInterestStepTwoDependiongOnConditions();

            DefaultInterestStepTwoViewController.SetVisibilityApplicationRateOfRetailPrice();
            DefaultInterestStepTwoViewController.SetVisibilityApplicationOfPenaltyInterestRate();
            DefaultInterestStepTwoViewController.SetVisibilityRepaymentMethod();
            // The UI is refreshed after the visibility setters so the view shows the updated model
            // before it is placed in the wizard.
            DefaultInterestStepTwoViewController.View.RefreshUI();
            View.SetStep((UserControl)DefaultInterestStepTwoViewController.View);
        }

        private void PrepareAndSetStepThree()
        {
            // Pulls the current control values into the step-two model first; without this, the
            // copies below would take stale choices.
            DefaultInterestStepTwoViewController.View.RefreshModel();
            BaseStepThreeViewController.Model.MethodOfCalculation = DefaultInterestStepTwoViewController.Model.MethodOfCalculation;
            BaseStepThreeViewController.Model.RepaymentMethod = DefaultInterestStepTwoViewController.Model.PaymentMethod;
            BaseStepThreeViewController.Model.ModeOfCalculation = DefaultInterestStepTwoViewController.Model.ModeOfCalculation;
            BaseStepThreeViewController.Model.TransferOfEquityCombinedMethod = DefaultInterestStepTwoViewController.Model.TransferOfEquityAtCombinedMethod;
            BaseStepThreeViewController.Model.ApplicationRateRetailPrice = DefaultInterestStepTwoViewController.Model.ApplicationRateOfRetailPrice;
            BaseStepThreeViewController.Model.MethodOfCalculatingInterest = DefaultInterestStepTwoViewController.Model.MethodOfCalculatingInterest;
            BaseStepThreeViewController.Model.IsInterestCalculatedOnLastDay = DefaultInterestStepTwoViewController.Model.BaseStepOneViewModel.IsInterestCalculatedOnLastDay;
            BaseStepThreeViewController.Model.EndDateForInterestCalculation = DefaultInterestStepTwoViewController.Model.BaseStepOneViewModel.PerformCalculationUpToDate;

            if (DefaultInterestStepTwoViewController.Model.BaseStepOneViewModel != null)
            {
                BaseStepThreeViewController.Model.ShowAccountNumberAndDate = DefaultInterestStepTwoViewController.Model.BaseStepOneViewModel.ShowAccountNumberAndDate;
            }

            // Calculate only appends rows, so the list is emptied first to avoid duplicate rows on
            // repeated visits.
            BaseStepThreeViewController.Model.CalculationItems.Clear();
            Calculate();

            BaseStepThreeViewController.Model.Title = Strings.DEFAULT_INTEREST_RATE;
            View.SetStep((UserControl)BaseStepThreeViewController.View);
            BaseStepThreeViewController.View.RefreshUI();
        }

        #endregion

        #region -- Calculate Method --

        /// <summary>
        /// Replaces CalculationConfiguration on every run. In edit mode the old Id is carried over,
        /// so saving can find the stored record.
        /// </summary>
        protected override void Calculate()
        {
            base.Calculate();

            try
            {
                if (CalculationConfiguration != null)
                {
                    var configurationId = CalculationConfiguration.Id;
                    CalculationConfiguration = new DefaultInterestCalculationConfiguration(DefaultInterestStepTwoViewController.Model.ApplicationOfPenaltyInterestRate);
                    CalculationConfiguration.Id = configurationId;
                }
                else
                {
                    CalculationConfiguration = new DefaultInterestCalculationConfiguration(DefaultInterestStepTwoViewController.Model.ApplicationOfPenaltyInterestRate);
                }

                #region -- Apply Calculation Configuration --

                // Debits
                foreach (DebitViewModel debit in BaseStepOneViewController.Model.Debits)
                {
                    // Undated debits are ignored; payments are filtered the same way below.
                    if (!debit.Date.HasValue)
                        continue;

                    CalculationConfiguration.Changes.Add(new CalculationChange(debit));
                }

                // Payments
                foreach (PaymentViewModel payment in BaseStepOneViewController.Model.Payments)
                {
                    if (!payment.Date.HasValue)
                        continue;

                    CalculationConfiguration.Changes.Add(new CalculationChange(payment));
                }

                // Nothing to calculate
                if (CalculationConfiguration.Changes.Count == 0)
                    return;

                // Changes are ordered with CompareCalculationChanges. From is taken with Min, so
                // it is the earliest date whatever the sort order.
                CalculationConfiguration.Changes.Sort(CompareCalculationChanges);

                CalculationConfiguration.From = CalculationConfiguration.Changes.Min(x => x.Date);
                // The end date comes from step one, while the start is the earliest debit or
                // payment date.
                CalculationConfiguration.To = BaseStepOneViewController.Model.PerformCalculationUpToDate;
                CalculationConfiguration.IsInterestCalculatedOnLastDay = BaseStepOneViewController.Model.IsInterestCalculatedOnLastDay;
                CalculationConfiguration.Method = DefaultInterestStepTwoViewController.Model.MethodOfCalculation;
                CalculationConfiguration.Mode = DefaultInterestStepTwoViewController.Model.ModeOfCalculation;
                CalculationConfiguration.PaymentMethod = DefaultInterestStepTwoViewController.Model.PaymentMethod;
                CalculationConfiguration.TransferOfEquityAtCombinedMethod = DefaultInterestStepTwoViewController.Model.TransferOfEquityAtCombinedMethod;
                CalculationConfiguration.ApplicationRateOfRetailPrice = DefaultInterestStepTwoViewController.Model.ApplicationRateOfRetailPrice;
                CalculationConfiguration.MethodOfCalculatingInterest = DefaultInterestStepTwoViewController.Model.MethodOfCalculatingInterest;

                #endregion

                #region -- Calculate Set --

                // A single calculation object runs every sub-configuration; its Items are read
                // only once, after the loop, for the sums and the listed rows.
                var calculation = new DefaultInterestCalculation();
                BaseStepThreeViewController.Model.RateType = CalculationConfiguration.RateType;
                BaseStepThreeViewController.Model.CalculationType = CalculationConfiguration.CalculationType;

                var subConfigurations = CalculationConfiguration.GetSubConfigurations();

                foreach (var subConfiguration in subConfigurations)
                {
                    calculation.Configuration = subConfiguration;

                    // Only the last sub-configuration uses the user's last-day setting. Every
                    // earlier one is forced to true, for example with three sub-configurations the
                    // first two use true.
                    if (subConfigurations.LastOrDefault() == subConfiguration)
                        calculation.Configuration.IsInterestCalculatedOnLastDay = CalculationConfiguration.IsInterestCalculatedOnLastDay;
                    else
                        calculation.Configuration.IsInterestCalculatedOnLastDay = true;

                    calculation.Calculate();
                }

                CalculationConfiguration.Sums = new CalculationSums(calculation.Items);

                foreach (CalculationItem item in calculation.Items)
                {
                    BaseStepThreeViewController.Model.CalculationItems.Add(new CalculationItemViewModel(item));
                }

                #endregion
            }
            catch (Exception x)
            {
                // The save handler reads this flag to skip storing after a failed calculation.
                CalculationFailed = true;
                Debug.WriteLine(x.Message);
                View.ShowErrorMessage(Strings.GENERIC_CALCULATION_ERROR_MESSAGE, Strings.GENERIC_CALCULATION_ERROR_CAPTION);
            }
        }

        /// <summary>
        /// The configuration that Calculate builds from the steps, with the items it lists.
        /// </summary>
        protected override DefaultInterestCalculationConfiguration PrepareCalculation()
        {
            BaseStepThreeViewController.Model.CalculationItems.Clear();
            Calculate();
            // When no debit or payment has a date, Calculate returns early, and this returns a
            // configuration with no changes and no items.
            return CalculationConfiguration;
        }

        private void BaseStepThreeViewController_OnSaveClick(object sender, EventArgs e)
        {
            // Recalculates from the current step data so the saved configuration matches what the
            // wizard now holds.
            BaseStepThreeViewController.Model.CalculationItems.Clear();
            Calculate();
            if (CalculationFailed)
                return;

            try
            {
                CalculationConfiguration.AuthorizedPerson = BaseStepThreeViewController.Model.AuthorizedPerson;
                CalculationConfiguration.Designation = BaseStepThreeViewController.Model.Designation;
                CalculationConfiguration.Date = BaseStepThreeViewController.Model.Date;
                // Reapplied from step one because the sub-configuration loop in Calculate does not
                // write back to this top-level flag.
                CalculationConfiguration.IsInterestCalculatedOnLastDay = BaseStepOneViewController.Model.IsInterestCalculatedOnLastDay;
                CalculationConfiguration.ReportNote = BaseStepThreeViewController.Model.ReportNote;
                CalculationConfiguration.Location = BaseStepThreeViewController.Model.Location;
                CalculationConfiguration.Debitor = new CalculationDebitor(BaseStepThreeViewController.Model.Debitor);
                CalculationConfiguration.Creditor = new CalculationCreditor(BaseStepThreeViewController.Model.Creditor);

                // A configuration whose Id is already stored makes the user choose how to store
                // it; any other configuration is simply added.
                if (_dbContextLocal.DefaultInterestCalculationConfigurations.Any(a => a.Id == CalculationConfiguration.Id))
                {
                    var result = BaseStepThreeViewController.SelectStoringMode();
            
                    // A result other than the two handled cases saves nothing and shows no
                    // message.
                    switch (result)
                    {
                        case StoringMode.NewConfiguration:
                            _dbContextLocal.DefaultInterestCalculationConfigurations.Add(CalculationConfiguration);
                            _dbContextLocal.SaveChanges();
                            BaseStepThreeViewController.CalculationIsStoredSuccessufully();
                            break;
                        case StoringMode.ConfigurationUpdate:
                            // The earlier Id is kept so the stored record can be found after the
                            // add; Single throws when no record or more than one has it, which
                            // ends in the catch below.
                            var previousConfigurationId = CalculationConfiguration.Id;
                            _dbContextLocal.DefaultInterestCalculationConfigurations.Add(CalculationConfiguration);
                            _dbContextLocal.SaveChanges();

                            var configuration = _dbContextLocal.DefaultInterestCalculationConfigurations
                                .Single(a => a.Id == previousConfigurationId);

                            // The old record's debitor, creditor and changes are removed along
                            // with it. ToList copies Changes, so removing entries does not alter
                            // the collection being enumerated.
                            _dbContextLocal.CalculationDebitors.Remove(configuration.Debitor);
                            _dbContextLocal.CalculationCreditors.Remove(configuration.Creditor);

                            configuration.Changes.ToList().ForEach(x => _dbContextLocal.CalculationChanges.Remove(x));
                            _dbContextLocal.DefaultInterestCalculationConfigurations.Remove(configuration);
                            _dbContextLocal.SaveChanges();
                            BaseStepThreeViewController.CalculationIsStoredSuccessufully();
                            break;
                    }
                }
                else
                {
                    _dbContextLocal.DefaultInterestCalculationConfigurations.Add(CalculationConfiguration);
                    _dbContextLocal.SaveChanges();
                    BaseStepThreeViewController.CalculationIsStoredSuccessufully();
                }
            }
            catch (Exception x)
            {
                // Any database or lookup failure is logged and shown as a save error, and the
                // success message does not appear.
                Debug.WriteLine(x.Message);
                View.ShowErrorMessage(Strings.GENERIC_SAVE_CALCULATION_ERROR_MESSAGE, Strings.GENERIC_SAVE_CALCULATION_ERROR_CAPTION);
            }
        }

        #endregion
    }
}
