/*
 * Drives a three-step wizard for a discount rate calculation: entering debits and payments,
 * choosing calculation methods, then saving or printing. initModel builds one view model per step,
 * either from a stored configuration being edited or from fresh state, and initViewControllers
 * wraps each view model in a step controller. Every navigation event goes through
 * setStepWithIndex, which checks step one before moving forward and prepares the target step by
 * copying values from earlier steps. Calculate rebuilds the configuration from the step models,
 * runs DiscountRateCalculation and fills the step three item list; the save handler recalculates
 * first and writes through the controller's own RatesDbContext.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Zalnodor.Interest.App.Interfaces;
using Zalnodor.Interest.App.Interfaces.Views.Calculation.PublicRevenues;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.Calculation.BaseStepOne;
using Zalnodor.Interest.App.Views.Calculation.DiscountRate;
using Zalnodor.Interest.App.Views.CustomControls;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Calculations;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.ViewModels.Calculation;
using Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepOne;
using Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepThree;
using Zalnodor.Interest.Model.ViewModels.Calculation.DiscountRate;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.ViewControllers.Calculation.PublicRevenues;
using Zalnodor.Interest.Model.ViewModels.Calculation.PublicRevenues;
using Zalnodor.Interest.Resources;
using CalculationChange = Zalnodor.Interest.Model.Calculations.CalculationChange;

namespace Zalnodor.Interest.App.ViewControllers.Calculation.DiscountRate
{
    public class DiscountRateCalculationViewController : CalculationViewController<DiscountRateCalculationViewModel,
        DiscountRateCalculationConfiguration>, IViewController
    {
        /// <summary>
        /// One context per controller instance, used both to read the discount rate table and to
        /// look up, add and remove saved configurations.
        /// </summary>
        private readonly RatesDbContext _dbContextLocal = new RatesDbContext();

        /// <summary>
        /// Titles are given to the view in this order, so index 0, 1 and 2 line up with Model.Steps
        /// and with the page indices used in setStepWithIndex.
        /// </summary>
        private String[] stepsTitles =
        {
            Strings.DEBITS_AND_PAYMENTS,
            Strings.METHODS_OF_CALCULATION,
            Strings.SAVING_AND_PRINTING
        };

        /// <summary>
        /// -1 means no step is shown yet, so the first call to setStepWithIndex never hits its
        /// same-index early return.
        /// </summary>
        private int _currentPageIndex = -1;
        /// <summary>
        /// Stays 0 for a new calculation; initModel sets it to 2 when a configuration is being
        /// edited, so the wizard opens on step three.
        /// </summary>
        private int _defaultPageIndex = 0;


        public DiscountRateCalculationViewController(ICalculationView view) : base(view)
        {
        }

        public DiscountRateCalculationViewController(ICalculationView view, CalculationViewModel model)
            : base(view, model)
        {
        }

        public DiscountRateCalculationViewController(ICalculationView view,
            DiscountRateCalculationConfiguration configuration) : base(view, configuration)
        {
        }

        /// <summary>
        /// These three controllers are assigned in initViewControllers and are used by navigation,
        /// Calculate and saving.
        /// </summary>
        public BaseStepOneViewController StepOneViewController { get; private set; }
        public DiscountRateStepTwoViewController StepTwoViewController { get; private set; }
        public BaseStepThreeViewController StepThreeViewController { get; private set; }

        protected override void initModel()
        {
            base.initModel();

            BaseStepOneViewModel _stepOneViewModel;
            DiscountRateStepTwoViewModel _stepTwoViewModel;
            BaseStepThreeViewModel _baseStepThreeViewModel;

            // A non-null configuration means an existing calculation is being edited, so every
            // step model is built from it.
            if (CalculationConfiguration != null)
            {
                _defaultPageIndex = 2;

                _stepOneViewModel = new BaseStepOneViewModel(CalculationConfiguration)
                {
                    RateOldestDate = _dbContextLocal.EskontRates.Min(a => (DateTime?) a.FromDate)
                };

                _stepTwoViewModel = new DiscountRateStepTwoViewModel(this.CalculationConfiguration)
                {
                    BaseStepOneViewModel = _stepOneViewModel
                };

                _baseStepThreeViewModel = new BaseStepThreeViewModel(CalculationConfiguration)
                {
                    IsEditCalculation = true
                };

            }
            else
            {
                // New calculation: step one is copied from the model's existing first step rather
                // than being built from scratch.
                _stepOneViewModel = new BaseStepOneViewModel(this.Model.Steps[0] as BaseStepOneViewModel);

                // With no rates, RateOldestDate is left null, so step one has no oldest rate date
                // to work with.
                if (_dbContextLocal.EskontRates != null && _dbContextLocal.EskontRates.Count() > 0 )
                {
                    _stepOneViewModel.RateOldestDate = _dbContextLocal.EskontRates.Min(a => (DateTime?)a.FromDate);
                }
                else
                {
                    _stepOneViewModel.RateOldestDate = null;
                }

                _stepTwoViewModel = new DiscountRateStepTwoViewModel();
                _baseStepThreeViewModel = new BaseStepThreeViewModel();
            }

            // The title is applied on both paths, after the step one model has been chosen.
            _stepOneViewModel.Title = Strings.DISCOUNT_RATE;

            // Account columns appear in step three only if at least one debit has an account date
            // or account number; an empty debit list gives false.
            _baseStepThreeViewModel.ShowAccountNumberAndDate =
                 _stepOneViewModel.Debits.Any(x => x.AccountDate.HasValue || !String.IsNullOrEmpty(x.AccountNumber));

            this.Model.Steps[0] = _stepOneViewModel;
            this.Model.Steps[1] = _stepTwoViewModel;
            this.Model.Steps[2] = _baseStepThreeViewModel;

            // The step models are replaced before the view receives its titles.
            this.View.SetNavigationItemTitles(this.stepsTitles);
        }

        protected override void initViewControllers()
        {
            // Each cast below expects the concrete type initModel put at that index, so this
            // relies on initModel having filled Model.Steps first.
            base.initViewControllers();

            BaseStepOneView _stepOneView = new BaseStepOneView();
            StepOneViewController = new BaseStepOneViewController(_stepOneView,
                (BaseStepOneViewModel) this.Model.Steps[0]);

            DiscountRateStepTwoView _stepTwoView = new DiscountRateStepTwoView();
            StepTwoViewController = new DiscountRateStepTwoViewController(_stepTwoView,
                (DiscountRateStepTwoViewModel) this.Model.Steps[1]);

            BaseStepThreeView _stepThreeView = new BaseStepThreeView();
            StepThreeViewController = new BaseStepThreeViewController(_stepThreeView,
                (BaseStepThreeViewModel) this.Model.Steps[2]);
            // Saving is handled by this controller rather than by the step three controller,
            // because the configuration and database context live here.
            StepThreeViewController.OnSaveClick += BaseStepThreeViewController_OnSaveClick;
        }

        public override void OnViewLoaded(Object sender, ViewEventArgs e)
        {
            base.OnViewLoaded(sender, e);

            // Validation is turned off for the first display, so an edited calculation can open
            // directly on step three without the forward-jump check.
            this.setStepWithIndex(_defaultPageIndex, true);
        }

        public override void View_OnNavigationItemSelected(Object sender, ViewEventArgs e)
        {
            base.View_OnNavigationItemSelected(sender, e);

            // The argument has to be a boxed Int16; a boxed value of any other type throws
            // InvalidCastException when it is unboxed here.
            int _pageIndex = (Int16) e.Arguments[0];
            this.setStepWithIndex(_pageIndex);
        }

        public override void View_OnNavigationItemPreviousSelected(Object sender, ViewEventArgs e)
        {
            base.View_OnNavigationItemPreviousSelected(sender, e);

            // From step 0 this asks for -1 and from step 2 Next asks for 3; neither matches a case
            // in setStepWithIndex, so nothing changes.
            this.setStepWithIndex(this._currentPageIndex - 1);
        }

        public override void View_OnNavigationItemNextSelected(Object sender, ViewEventArgs e)
        {
            base.View_OnNavigationItemNextSelected(sender, e);

            this.setStepWithIndex(this._currentPageIndex + 1);
        }

        /// <summary>
        /// Moves to a step only after the checks pass, and updates _currentPageIndex and the
        /// navigation selection only when the move happens.
        /// </summary>
        private void setStepWithIndex(Int32 pageIndex, Boolean validationDisabled = false)
        {
            if (this._currentPageIndex == pageIndex) return;

            // A jump of exactly two forward, such as 0 to 2, is refused with a message unless
            // validation is disabled. Going 2 to 0 gives -2 and is allowed.
            if (pageIndex - this._currentPageIndex == 2 && !validationDisabled)
            {
                new InformationMessageForm(Strings.NAVIGATION_TO_STEP_THREE_BLOCKED, Strings.DEFAULT_INFO_CAPTION)
                    .ShowDialog();
            }
            else
            {
                switch (pageIndex)
                {
                    case 0: // step i

                        this.PrepareAndSetStepOne();
                        this._currentPageIndex = 0;
                        this.View.SelectNavigationItem(this._currentPageIndex);
                        break;
                    // A failed step one validation leaves the current page and the navigation
                    // selection as they were.
                    case 1:
                        if (validationDisabled || StepOneViewController.PerformValidationForNextStep())
                        {
                            this.PrepareAndSetStepTwo();
                            this._currentPageIndex = 1;
                            this.View.SelectNavigationItem(this._currentPageIndex);
                        }
                        break;
                    // Reaching step three checks only step one's validation; step two's choices
                    // are read as they are.
                    case 2:
                        if (validationDisabled || StepOneViewController.PerformValidationForNextStep())
                        {
                            this.PrepareAndSetStepThree();
                            this._currentPageIndex = 2;
                            this.View.SelectNavigationItem(this._currentPageIndex);
                        }
                        break;
                }
            }
        }

        private void PrepareAndSetStepOne()
        {
            this.View.SetStep((System.Windows.Forms.UserControl)StepOneViewController.View);
        }

        private void PrepareAndSetStepTwo()
        {
            StepTwoViewController.Model.Title = Strings.DISCOUNT_RATE;
            // Linking to the live step one model lets step two see the current debits and dates
            // when it works out its defaults and recommendations.
            StepTwoViewController.Model.BaseStepOneViewModel = StepOneViewController.Model;
            // Defaults are applied only to new calculations, so the choices loaded for an edited
            // configuration are kept.
            if (this.CalculationConfiguration == null)
            {
                 StepTwoViewController.SetDefaultActionsInterestStepTwoDependiongOnConditions();
            }
            StepTwoViewController.SetRecommendedActionsInterestStepTwoDependiongOnConditions();
            StepTwoViewController.SetRepaymentMethodVisibility();

            this.View.SetStep((System.Windows.Forms.UserControl)StepTwoViewController.View);
            // The view is placed in the container first and refreshed afterwards, so it shows the
            // values just set on the model.
            StepTwoViewController.View.RefreshUI();
        }

        private void PrepareAndSetStepThree()
        {
            // Pulls the current control values into the step two model, which the next lines copy
            // from.
            StepTwoViewController.View.RefreshModel();

            StepThreeViewController.Model.MethodOfCalculation = StepTwoViewController.Model.MethodOfCalculation;
            StepThreeViewController.Model.RepaymentMethod = StepTwoViewController.Model.PaymentMethod;
            StepThreeViewController.Model.ModeOfCalculation = StepTwoViewController.Model.ModeOfCalculation;
            StepThreeViewController.Model.TransferOfEquityCombinedMethod = null;

            StepThreeViewController.Model.IsInterestCalculatedOnLastDay =
                StepTwoViewController.Model.BaseStepOneViewModel.IsInterestCalculatedOnLastDay;
            StepThreeViewController.Model.EndDateForInterestCalculation =
                StepTwoViewController.Model.BaseStepOneViewModel.PerformCalculationUpToDate;
            StepThreeViewController.Model.MethodOfCalculatingInterest =
                StepTwoViewController.Model.MethodOfCalculatingInterest;

            if (StepTwoViewController.Model.BaseStepOneViewModel != null)
            {
                StepThreeViewController.Model.ShowAccountNumberAndDate =
                    StepTwoViewController.Model.BaseStepOneViewModel.ShowAccountNumberAndDate;
            }

            // Calculate appends items, so the list is cleared first to keep results from an
            // earlier visit from being duplicated.
            this.StepThreeViewController.Model.CalculationItems.Clear();
            this.Calculate();

            StepThreeViewController.Model.Title = Strings.DISCOUNT_RATE;

            this.View.SetStep((System.Windows.Forms.UserControl)StepThreeViewController.View);
            StepThreeViewController.View.RefreshUI();
        }

        protected override void Calculate()
        {
            base.Calculate();

            try
            {
                // A new configuration is built on every run so no changes from an earlier run
                // remain; an edited configuration keeps its Id so saving can find the stored copy.
                if (this.CalculationConfiguration != null)
                {
                    int _calculationConfigurationId = this.CalculationConfiguration.Id;
                    this.CalculationConfiguration = new DiscountRateCalculationConfiguration();
                    this.CalculationConfiguration.Id = _calculationConfigurationId;
                }
                else
                {
                    this.CalculationConfiguration = new DiscountRateCalculationConfiguration();
                }

                foreach (DebitViewModel _debit in this.StepOneViewController.Model.Debits)
                {
                    // Debits and payments without a date are skipped and never reach the
                    // calculation.
                    if (!_debit.Date.HasValue) continue;
                    this.CalculationConfiguration.Changes.Add(new CalculationChange(_debit));
                }

                foreach (PaymentViewModel _payment in this.StepOneViewController.Model.Payments)
                {
                    if (!_payment.Date.HasValue) continue;
                    this.CalculationConfiguration.Changes.Add(new CalculationChange(_payment));
                }
                
                // With no dated entries the method returns early, leaving an empty Changes list
                // and adding no items to step three.
                if (this.CalculationConfiguration.Changes.Count == 0)
                {
                    return;
                }

                this.CalculationConfiguration.Changes.Sort(CompareCalculationChanges);
                // The start date is the earliest change date, for example the 2nd when debits fall
                // on the 5th and 9th and a payment on the 2nd.
                this.CalculationConfiguration.From =
                    this.CalculationConfiguration.Changes.Min(x => x.Date);
                this.CalculationConfiguration.To = StepOneViewController.Model.PerformCalculationUpToDate;

                this.CalculationConfiguration.Method = StepTwoViewController.Model.MethodOfCalculation;
                this.CalculationConfiguration.Mode = StepTwoViewController.Model.ModeOfCalculation;
                this.CalculationConfiguration.PaymentMethod = StepTwoViewController.Model.PaymentMethod;
                this.CalculationConfiguration.IsInterestCalculatedOnLastDay =
                    StepOneViewController.Model.IsInterestCalculatedOnLastDay;
                this.CalculationConfiguration.MethodOfCalculatingInterest =
                    StepTwoViewController.Model.MethodOfCalculatingInterest;

                // RateType and CalculationType are read from the configuration only after this
                // calculation has run.
                DiscountRateCalculation _calculation = new DiscountRateCalculation();
                _calculation.Configuration = this.CalculationConfiguration;
                _calculation.Calculate();

                StepThreeViewController.Model.RateType = this.CalculationConfiguration.RateType;
                StepThreeViewController.Model.CalculationType = this.CalculationConfiguration.CalculationType;

                // Sums are taken from the same items that are listed in step three, so the totals
                // match the rows shown.
                this.CalculationConfiguration.Sums = new CalculationSums(_calculation.Items);

                foreach (CalculationItem item in _calculation.Items)
                {
                    StepThreeViewController.Model.CalculationItems.Add(
                        new CalculationItemViewModel(item));
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                CalculationFailed = true;
                this.View.ShowErrorMessage(Strings.GENERIC_CALCULATION_ERROR_MESSAGE, Strings.GENERIC_CALCULATION_ERROR_CAPTION);
            }

        }

        /// <summary>
        /// The configuration that Calculate builds from the steps, with the items it lists.
        /// </summary>
        protected override DiscountRateCalculationConfiguration PrepareCalculation()
        {
            // Cleared for the same reason as before step three: Calculate only appends to this
            // list.
            StepThreeViewController.Model.CalculationItems.Clear();
            Calculate();
            return CalculationConfiguration;
        }

        void BaseStepThreeViewController_OnSaveClick(object sender, EventArgs e)
        {
            // Recalculating here makes the saved configuration match what is on screen now, not
            // the result from when step three was first opened.
            this.StepThreeViewController.Model.CalculationItems.Clear();
            this.Calculate();
            if (CalculationFailed)
                return;

            try
            {
                // The report details and parties are copied onto the rebuilt configuration, since
                // Calculate started from an empty one.
                this.CalculationConfiguration.AuthorizedPerson = StepThreeViewController.Model.AuthorizedPerson;
                this.CalculationConfiguration.Designation = StepThreeViewController.Model.Designation;
                this.CalculationConfiguration.Date = StepThreeViewController.Model.Date;
                this.CalculationConfiguration.ReportNote = StepThreeViewController.Model.ReportNote;
                this.CalculationConfiguration.Location = StepThreeViewController.Model.Location;
                this.CalculationConfiguration.IsInterestCalculatedOnLastDay =
                    StepOneViewController.Model.IsInterestCalculatedOnLastDay;
                this.CalculationConfiguration.Debitor = new CalculationDebitor(StepThreeViewController.Model.Debitor);
                this.CalculationConfiguration.Creditor =
                    new CalculationCreditor(StepThreeViewController.Model.Creditor);

                // An Id already in the database means an edited calculation, so the user picks
                // whether to save a new copy or overwrite the old one.
                if (_dbContextLocal.DiscountRateCalculationConfigurations.Any(a => a.Id == this.CalculationConfiguration.Id))
                {
                    // A null result, or any mode without a case below, falls through the switch,
                    // so nothing is saved and no success message appears.
                    StoringMode? _result = this.StepThreeViewController.SelectStoringMode();

                    switch (_result)
                    {
                        case StoringMode.SaveAsNew:
                            this._dbContextLocal.DiscountRateCalculationConfigurations.Add(this.CalculationConfiguration);
                            this._dbContextLocal.SaveChanges();

                            this.StepThreeViewController.CalculationIsStoredSuccessufully();
                            break;
                        case StoringMode.Overwrite:
                            // Keeps the old Id so the stored configuration can be found again
                            // after the current one has been added and saved.
                            Int32 _previousConfigurationId = this.CalculationConfiguration.Id;
                            
                            this._dbContextLocal.DiscountRateCalculationConfigurations.Add(this.CalculationConfiguration);
                            this._dbContextLocal.SaveChanges();

                            DiscountRateCalculationConfiguration _previousConfiguration =
                                this._dbContextLocal.DiscountRateCalculationConfigurations
                                .Single(a => a.Id == _previousConfigurationId);

                            // The old configuration's debitor, creditor and each of its changes
                            // are removed one by one before the configuration itself, then saved
                            // together in one SaveChanges call.
                            this._dbContextLocal.CalculationDebitors.Remove(_previousConfiguration.Debitor);
                            this._dbContextLocal.CalculationCreditors.Remove(_previousConfiguration.Creditor);
                            _previousConfiguration.Changes.ToList().ForEach(x => 
                                _dbContextLocal.CalculationChanges.Remove(x)
                            );
                            this._dbContextLocal.DiscountRateCalculationConfigurations.Remove(_previousConfiguration);

                            this._dbContextLocal.SaveChanges();

                            this.StepThreeViewController.CalculationIsStoredSuccessufully();
                            break;
                    }
                }
                else
                {
                    this._dbContextLocal.DiscountRateCalculationConfigurations.Add(this.CalculationConfiguration);
                    this._dbContextLocal.SaveChanges();

                    this.StepThreeViewController.CalculationIsStoredSuccessufully();
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                this.View.ShowErrorMessage(Strings.GENERIC_SAVE_CALCULATION_ERROR_MESSAGE, Strings.GENERIC_SAVE_CALCULATION_ERROR_CAPTION);
            }
        }
    }
}
