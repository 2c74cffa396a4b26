/*
 * Runs a three-step wizard for a foreign-currency interest calculation: entering debits and
 * payments, choosing the calculation methods, then saving and printing. initModel builds or
 * restores the three step view models, and initViewControllers gives each one its own view and
 * controller. All movement between steps goes through setStepWithIndex, which checks step one's
 * validation before moving forward and refuses a jump of exactly two pages unless validation is
 * disabled. Opening step three copies step two's choices across and runs Calculate, which rebuilds
 * the configuration from step one's dated entries. Saving recalculates and then stores the
 * configuration through a context the controller keeps for its whole lifetime.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.App.Views.CustomControls;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Calculations;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.ViewModels.Calculation;
using Zalnodor.Interest.Model.ViewModels.Calculation.ForeignCurrency;
using System.Diagnostics;
using System.Data.Entity;
using Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepThree;

namespace Zalnodor.Interest.App.ViewControllers.Calculation.DiscountRate
{
    /// <summary>
    /// Each step lives in Model.Steps at a fixed index (0, 1, 2), which is the same index the
    /// navigation bar and setStepWithIndex use.
    /// </summary>
    public class ForeignCurrencyCalculationViewController : CalculationViewController<ForeignCurrencyCalculationViewModel, ForeignCurrencyCalculationConfiguration>, IViewController
    {
        /// <summary>
        /// The three step controllers are created in initViewControllers, so they are null until
        /// the base class has called it.
        /// </summary>
        public ForeignCurrencyStepOneViewController ForeignCurrencyStepOneViewController { get; private set; }
        public BaseStepTwoViewController BaseStepTwoViewController { get; private set; }
        public BaseStepThreeViewController BaseStepThreeViewController { get; private set; }

        /// <summary>
        /// One context serves every save made from this controller, covering the existence check,
        /// the inserts and the removals.
        /// </summary>
        private readonly RatesDbContext _dbContextLocal = new RatesDbContext();
        /// <summary>
        /// The order of these titles must match page indexes 0, 1 and 2 in setStepWithIndex,
        /// because initModel hands them to the navigation bar.
        /// </summary>
        private string[] stepTitles = new string[] { Resources.Strings.DEBITS_AND_PAYMENTS,
                                                     Resources.Strings.METHODS_OF_CALCULATION,
                                                     Resources.Strings.SAVING_AND_PRINTING };

        /// <summary>
        /// -1 means no step is shown yet, so the first call to setStepWithIndex never hits the
        /// same-page early return.
        /// </summary>
        private int _currentPageIndex = -1;
        /// <summary>
        /// initModel changes this to 2 when an existing configuration is being edited, so the
        /// wizard opens straight on the saving step.
        /// </summary>
        private int _defaultPageIndex = 0;



        public ForeignCurrencyCalculationViewController(ICalculationView view) : base(view)
        {
        }

        public ForeignCurrencyCalculationViewController(ICalculationView view, CalculationViewModel model) : base(view, model)
        {
        }

        public ForeignCurrencyCalculationViewController(ICalculationView view, ForeignCurrencyCalculationConfiguration configuration) : base(view, configuration)
        {
        }

        /// <summary>
        /// Both branches end with all three step models stored in Model.Steps, because
        /// initViewControllers casts them back out by index and would fail on the wrong type.
        /// </summary>
        protected override void initModel()
        {
            base.initModel();

            ForeignCurrencyStepOneViewModel stepOne;
            BaseStepTwoViewModel stepTwo;
            BaseStepThreeViewModel stepThree;

            // A configuration is present only when a stored calculation is being reopened, so
            // every step is rebuilt from it instead of from the base model.
            if (CalculationConfiguration != null)
            {
                // Opening on page 2 relies on OnViewLoaded passing validationDisabled, which
                // bypasses the two-step jump block.
                _defaultPageIndex = 2;
                stepOne = new ForeignCurrencyStepOneViewModel(CalculationConfiguration);

                stepTwo = new BaseStepTwoViewModel(CalculationConfiguration);
                stepThree = new BaseStepThreeViewModel(CalculationConfiguration);

                stepTwo.BaseStepOneViewModel = stepOne;
                // Marks step three as editing, which the save flow pairs with the kept
                // configuration Id.
                stepThree.IsEditCalculation = true;
            }
            else
            {
                //Setup step ONE
                stepOne = new ForeignCurrencyStepOneViewModel(Model.Steps[0]);
                Model.Steps[0] = stepOne;

                //Setup step TWO
                stepTwo = new BaseStepTwoViewModel();
                Model.Steps[1] = stepTwo;

                //Setup step THREE
                stepThree = new BaseStepThreeViewModel();
                Model.Steps[2] = stepThree;
            }

            stepTwo.Title = Resources.Strings.FOREIGN_CURRENCY_TITLE;
            // Step three shows the account number and date columns when any debit has an account
            // date or a non-empty account number. A debit list with no such entries, or an empty
            // list, gives false.
            stepThree.ShowAccountNumberAndDate = stepOne.Debits.Any(x => x.AccountDate.HasValue || !String.IsNullOrEmpty(x.AccountNumber));

            Model.Steps[0] = stepOne;
            Model.Steps[1] = stepTwo;
            Model.Steps[2] = stepThree;

            View.SetNavigationItemTitles(this.stepTitles);
        }

        /// <summary>
        /// The casts depend on initModel having already put the correct view model types at indexes
        /// 0 to 2. Only step three's save event is subscribed, which makes it the single entry
        /// point for persisting.
        /// </summary>
        protected override void initViewControllers()
        {
            base.initViewControllers();

            ForeignCurrencyStepOneView foreignCurrencyStepOneView = new ForeignCurrencyStepOneView();
            ForeignCurrencyStepOneViewController = new ForeignCurrencyStepOneViewController(foreignCurrencyStepOneView, (ForeignCurrencyStepOneViewModel)Model.Steps[0]);

            BaseStepTwoView baseStepTwoView = new BaseStepTwoView();
            BaseStepTwoViewController = new BaseStepTwoViewController(baseStepTwoView, (BaseStepTwoViewModel)Model.Steps[1]);

            BaseStepThreeView baseStepThreeView = new BaseStepThreeView();
            BaseStepThreeViewController = new BaseStepThreeViewController(baseStepThreeView, (BaseStepThreeViewModel)Model.Steps[2]);
            BaseStepThreeViewController.OnSaveClick += BaseStepThreeViewController_OnSaveClick;
        }

        public override void OnViewLoaded(object sender, ViewEventArgs e)
        {
            base.OnViewLoaded(sender, e);
            // Validation is disabled here so the default page opens without running step one's
            // checks, including page 2 when editing.
            setStepWithIndex(_defaultPageIndex, true);
        }

        public override void View_OnNavigationItemSelected(object sender, ViewEventArgs e)
        {
            base.View_OnNavigationItemSelected(sender, e);

            // The first argument must be a boxed Int16, because unboxing to a different type
            // throws InvalidCastException.
            int pageIndex = (Int16)e.Arguments[0];

            setStepWithIndex(pageIndex);
        }

        public override void View_OnNavigationItemPreviousSelected(object sender, ViewEventArgs e)
        {
            base.View_OnNavigationItemPreviousSelected(sender, e);

            // From page 0 this gives -1, which matches no case in setStepWithIndex, so nothing
            // happens.
            int pageIndex = _currentPageIndex - 1;

            setStepWithIndex(pageIndex);
        }

        public override void View_OnNavigationItemNextSelected(object sender, ViewEventArgs e)
        {
            base.View_OnNavigationItemNextSelected(sender, e);

            // From page 2 this gives 3, which also matches no case and is ignored.
            int pageIndex = _currentPageIndex + 1;

            setStepWithIndex(pageIndex);
        }

        /// <summary>
        /// The current index and the selected navigation item change only when a step is actually
        /// shown. A failed validation leaves both unchanged, and indexes outside 0 to 2 fall
        /// through the switch without effect.
        /// </summary>
        private void setStepWithIndex(Int32 pageIndex, Boolean validationDisabled = false)
        {
            if (_currentPageIndex == pageIndex)
                return;

            // Only a forward jump of exactly two is blocked. For example, going from 0 to 2 shows
            // the message and stays on 0. Going backwards, such as from 2 to 0, is always allowed.
            if (pageIndex - _currentPageIndex == 2 && !validationDisabled)
            {
                InformationMessageForm informationForm = new InformationMessageForm(Resources.Strings.NAVIGATION_TO_STEP_THREE_BLOCKED,
                                                                                    Resources.Strings.DEFAULT_INFO_CAPTION);
                informationForm.ShowDialog();

                return;
            }

            switch (pageIndex)
            {
                case 0:
                    PrepareAndSetStepOne();

                    _currentPageIndex = 0;
                    View.SelectNavigationItem(_currentPageIndex);
                    break;
                case 1:
                    // Moving to step two requires step one to validate, unless validation is
                    // disabled.
                    if (validationDisabled || ForeignCurrencyStepOneViewController.PerformValidationForNextStep())
                    {
                        PrepareAndSetStepTwo();

                        _currentPageIndex = 1;
                        View.SelectNavigationItem(_currentPageIndex);
                    }
                    break;
                case 2:
                    // Moving to step three also checks only step one. Step two's entries are read
                    // as they are by PrepareAndSetStepThree.
                    if (validationDisabled || ForeignCurrencyStepOneViewController.PerformValidationForNextStep())
                    {
                        PrepareAndSetStepThree();

                        _currentPageIndex = 2;
                        View.SelectNavigationItem(_currentPageIndex);
                    }
                    break;
            }
        }

        private void PrepareAndSetStepOne()
        {
            View.SetStep((UserControl)ForeignCurrencyStepOneViewController.View);
        }

        /// <summary>
        /// This expects step one to have a selected predefined rate, because its abbreviation is
        /// read directly for the title. Step two is re-linked to step one's model on every visit,
        /// so it always sees the current debits and settings.
        /// </summary>
        private void PrepareAndSetStepTwo()
        {
            BaseStepTwoViewController.Model.Title = Resources.Strings.FOREIGN_CURRENCY_TITLE + " - " + ForeignCurrencyStepOneViewController.Model.SelectedPredefinedRate.RateAbbreviation;
            BaseStepTwoViewController.Model.BaseStepOneViewModel = ForeignCurrencyStepOneViewController.Model;
            // Default actions are applied only when no stored configuration is being edited.
            // Recommended actions and the visibility of the repayment method are recomputed on
            // every visit.
            if (CalculationConfiguration == null)
            {
                BaseStepTwoViewController.SetDefaultActionsForeignCurencyStepTwoDependiongOnConditions();
            }
            BaseStepTwoViewController.SetRecommendedActionsForeignCurencyStepTwoDependiongOnConditions();
            BaseStepTwoViewController.SetRepaymentMethodVisibility();

            // The step's control is placed first, and then RefreshUI loads the model values into
            // it.
            View.SetStep((UserControl)BaseStepTwoViewController.View);
            BaseStepTwoViewController.View.RefreshUI();
        }

        private void PrepareAndSetStepThree()
        {
            // RefreshModel pulls what is on screen in step two into its model. Without it, the
            // copies below would use whatever was stored in the model before the last edits.
            BaseStepTwoViewController.View.RefreshModel();

            BaseStepThreeViewController.Model.MethodOfCalculation = BaseStepTwoViewController.Model.MethodOfCalculation;
            BaseStepThreeViewController.Model.RepaymentMethod = BaseStepTwoViewController.Model.PaymentMethod;
            BaseStepThreeViewController.Model.ModeOfCalculation = BaseStepTwoViewController.Model.ModeOfCalculation;
            // The combined transfer-of-equity method is always cleared for this calculation type.
            BaseStepThreeViewController.Model.TransferOfEquityCombinedMethod = null;
            BaseStepThreeViewController.Model.IsInterestCalculatedOnLastDay = BaseStepTwoViewController.Model.BaseStepOneViewModel.IsInterestCalculatedOnLastDay;

            BaseStepThreeViewController.Model.EndDateForInterestCalculation = BaseStepTwoViewController.Model.BaseStepOneViewModel.PerformCalculationUpToDate;
            BaseStepThreeViewController.Model.MethodOfCalculatingInterest = BaseStepTwoViewController.Model.MethodOfCalculatingInterest;

            if (BaseStepTwoViewController.Model.BaseStepOneViewModel != null)
            {
                BaseStepThreeViewController.Model.ShowAccountNumberAndDate = BaseStepTwoViewController.Model.BaseStepOneViewModel.ShowAccountNumberAndDate;
            }

            // Calculate only appends items, so the list is cleared first to avoid showing the
            // previous run's rows again.
            this.BaseStepThreeViewController.Model.CalculationItems.Clear();
            Calculate();

            // The separator is added only when an abbreviation exists. For example, "EUR" gives
            // the title followed by " - EUR", and null gives the bare title.
            BaseStepThreeViewController.Model.Title = Resources.Strings.FOREIGN_CURRENCY_TITLE + (ForeignCurrencyStepOneViewController.Model.SelectedPredefinedRate.RateAbbreviation != null ? " - " + ForeignCurrencyStepOneViewController.Model.SelectedPredefinedRate.RateAbbreviation : "");
            // This stores the same suffix, including its leading " - ", or an empty string when
            // there is no abbreviation.
            BaseStepThreeViewController.Model.ForeignCurrencyRateAbbreviation = ForeignCurrencyStepOneViewController.Model.SelectedPredefinedRate.RateAbbreviation != null ? " - " + ForeignCurrencyStepOneViewController.Model.SelectedPredefinedRate.RateAbbreviation : "";

            View.SetStep((UserControl)BaseStepThreeViewController.View);
            BaseStepThreeViewController.View.RefreshUI();
        }

        /// <summary>
        /// Every call replaces CalculationConfiguration with a new object built from the current
        /// step models, so earlier changes never accumulate. If no entry has a date, it returns
        /// without calculating. Any exception is logged, sets CalculationFailed and shows a generic
        /// error message. This method never sets CalculationFailed back to false.
        /// </summary>
        protected override void Calculate()
        {
            base.Calculate();

            try
            {
                if (CalculationConfiguration != null)
                {
                    // The stored Id is carried over to the new object, so the save handler can
                    // still find the record being edited.
                    int configurationId = CalculationConfiguration.Id;
                    CalculationConfiguration = new ForeignCurrencyCalculationConfiguration();
                    CalculationConfiguration.Id = configurationId;
                    CalculationConfiguration.IsInterestCalculatedOnLastDay = ForeignCurrencyStepOneViewController.Model.IsInterestCalculatedOnLastDay;
                }
                else
                {
                    CalculationConfiguration = new ForeignCurrencyCalculationConfiguration();
                    CalculationConfiguration.IsInterestCalculatedOnLastDay = ForeignCurrencyStepOneViewController.Model.IsInterestCalculatedOnLastDay;
                }

                foreach (DebitViewModel debitViewModel in ForeignCurrencyStepOneViewController.Model.Debits)
                {
                    // Rows without a date, such as blank grid rows, are skipped and take no part
                    // in the calculation.
                    if (debitViewModel.Date == null)
                        continue;

                    CalculationConfiguration.Changes.Add(new CalculationChange(debitViewModel));
                }
                foreach (PaymentViewModel paymentViewModel in ForeignCurrencyStepOneViewController.Model.Payments)
                {
                    if (paymentViewModel.Date == null)
                        continue;

                    CalculationConfiguration.Changes.Add(new CalculationChange(paymentViewModel));
                }

                // With no dated debits or payments, the calculation is skipped. Step three's item
                // list stays empty and no error is shown.
                if (CalculationConfiguration.Changes.Count == 0)
                {
                    return;
                }

                // The changes are ordered with CompareCalculationChanges before the calculation
                // reads them. From is the earliest change date, and To is step one's cut-off date.
                CalculationConfiguration.Changes.Sort(CompareCalculationChanges);
                CalculationConfiguration.From = CalculationConfiguration.Changes.Select(x => x.Date).Min();
                CalculationConfiguration.To = ForeignCurrencyStepOneViewController.Model.PerformCalculationUpToDate;

                CalculationConfiguration.IsInterestCalculatedOnLastDay = ForeignCurrencyStepOneViewController.Model.IsInterestCalculatedOnLastDay;

                CalculationConfiguration.Method = BaseStepTwoViewController.Model.MethodOfCalculation;
                CalculationConfiguration.Mode = BaseStepTwoViewController.Model.ModeOfCalculation;
                CalculationConfiguration.PaymentMethod = BaseStepTwoViewController.Model.PaymentMethod;
                CalculationConfiguration.PersonsRelationType = ForeignCurrencyStepOneViewController.Model.PersonsRelationType;
                CalculationConfiguration.RateType = ForeignCurrencyStepOneViewController.Model.SelectedPredefinedRate.PredefinedRateType;

                CalculationConfiguration.MethodOfCalculatingInterest = BaseStepTwoViewController.Model.MethodOfCalculatingInterest;

                ForeignCurrencyCalculation foreignCurrencyCalculation = new ForeignCurrencyCalculation();
                foreignCurrencyCalculation.Configuration = CalculationConfiguration;
                foreignCurrencyCalculation.Calculate();

                // The rate type and calculation type are read back after Calculate, so step three
                // reflects what the calculation actually used.
                BaseStepThreeViewController.Model.RateType = CalculationConfiguration.RateType;
                BaseStepThreeViewController.Model.CalculationType = CalculationConfiguration.CalculationType;

                // The sums and step three's rows are built from the same item list, so the totals
                // match what is displayed.
                CalculationConfiguration.Sums = new CalculationSums(foreignCurrencyCalculation.Items);
                foreach (CalculationItem cal in foreignCurrencyCalculation.Items)
                {
                    this.BaseStepThreeViewController.Model.CalculationItems.Add(new Model.ViewModels.Calculation.CalculationItemViewModel(cal));
                }
                
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                CalculationFailed = true;
                View.ShowErrorMessage(Resources.Strings.GENERIC_CALCULATION_ERROR_MESSAGE, Resources.Strings.GENERIC_CALCULATION_ERROR_CAPTION);
            }
        }

        /// <summary>
        /// The configuration that Calculate builds from the steps, with the items it lists.
        /// </summary>
        protected override ForeignCurrencyCalculationConfiguration PrepareCalculation()
        {
            BaseStepThreeViewController.Model.CalculationItems.Clear();
            Calculate();
            return CalculationConfiguration;
        }

        /// <summary>
        /// Saving recalculates first so the stored record matches the current steps, and it stops
        /// if that calculation fails. The report fields, debitor and creditor from step three are
        /// copied onto the fresh configuration before it is stored.
        /// </summary>
        private void BaseStepThreeViewController_OnSaveClick(object sender, EventArgs e)
        {
            this.BaseStepThreeViewController.Model.CalculationItems.Clear();
            Calculate();
            if (CalculationFailed)
                return;

            try
            {
                CalculationConfiguration.AuthorizedPerson = this.BaseStepThreeViewController.Model.AuthorizedPerson;
                CalculationConfiguration.Designation = this.BaseStepThreeViewController.Model.Designation;
                CalculationConfiguration.Date = this.BaseStepThreeViewController.Model.Date;
                CalculationConfiguration.IsInterestCalculatedOnLastDay = ForeignCurrencyStepOneViewController.Model.IsInterestCalculatedOnLastDay;
                CalculationConfiguration.ReportNote = this.BaseStepThreeViewController.Model.ReportNote;
                
                CalculationConfiguration.Location = this.BaseStepThreeViewController.Model.Location;

                CalculationConfiguration.Debitor = new CalculationDebitor(this.BaseStepThreeViewController.Model.Debitor);
                CalculationConfiguration.Creditor = new CalculationCreditor(this.BaseStepThreeViewController.Model.Creditor);

                // The user is asked how to store only when a record with this Id already exists,
                // which is the case for an edited calculation whose Id Calculate kept. Otherwise
                // the configuration is simply inserted.
                if (_dbContextLocal.ForeignCurrencyCalculationConfigurations.Any(a => a.Id == CalculationConfiguration.Id))
                {
                    StoringMode? storingMode = BaseStepThreeViewController.SelectStoringMode();
                    // A null result, or any other choice, matches no case, so nothing is stored
                    // and no message is shown.
                    switch (storingMode)
                    {
                        case StoringMode.AddNew:
                            // The rebuilt configuration is inserted as a further record, and the
                            // earlier one stays in place.
                            _dbContextLocal.ForeignCurrencyCalculationConfigurations.Add(CalculationConfiguration);
                            _dbContextLocal.SaveChanges();

                            this.BaseStepThreeViewController.CalculationIsStoredSuccessufully();
                            break;

                        case StoringMode.ReplaceExisting:
                            // The earlier Id is captured before the insert so that the previous
                            // record can still be found after SaveChanges.
                            Int32 previousConfigurationId = CalculationConfiguration.Id;

                            _dbContextLocal.ForeignCurrencyCalculationConfigurations.Add(CalculationConfiguration);
                            _dbContextLocal.SaveChanges();

                            ForeignCurrencyCalculationConfiguration previousConfiguration =
                                _dbContextLocal.ForeignCurrencyCalculationConfigurations.Single(a => a.Id == previousConfigurationId);

                            // The debitor, creditor and changes are removed explicitly, in that
                            // order, before the configuration that owns them.
                            _dbContextLocal.CalculationDebitors.Remove(previousConfiguration.Debitor);
                            _dbContextLocal.CalculationCreditors.Remove(previousConfiguration.Creditor);
                            previousConfiguration.Changes.ToList().ForEach(x => _dbContextLocal.CalculationChanges.Remove(x));
                            _dbContextLocal.ForeignCurrencyCalculationConfigurations.Remove(previousConfiguration);

                            // A second SaveChanges commits the deletes. If it throws, the record
                            // inserted by the first save stays, and the catch block shows the save
                            // error.
                            _dbContextLocal.SaveChanges();

                            this.BaseStepThreeViewController.CalculationIsStoredSuccessufully();
                            break;
                    }
                }
                else
                {
                    _dbContextLocal.ForeignCurrencyCalculationConfigurations.Add(CalculationConfiguration);
                    _dbContextLocal.SaveChanges();

                    this.BaseStepThreeViewController.CalculationIsStoredSuccessufully();
                    return;
                }
            }
            catch (Exception exception)
            {
                Debug.WriteLine(exception.Message);
                View.ShowErrorMessage(Resources.Strings.GENERIC_SAVE_CALCULATION_ERROR_MESSAGE, Resources.Strings.GENERIC_SAVE_CALCULATION_ERROR_CAPTION);
            }
        }
    }
}
