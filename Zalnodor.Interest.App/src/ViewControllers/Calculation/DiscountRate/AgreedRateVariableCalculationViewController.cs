/*
 * Runs a three-step wizard for a variable agreed-rate interest calculation: entering debits and
 * payments, choosing calculation methods, then reviewing, saving and printing. The step view
 * models are placed in Model.Steps by initModel, and initViewControllers then attaches each one to
 * a step controller. setStepWithIndex decides whether a navigation request may proceed and
 * prepares the target step by copying values forward from earlier steps. Calculate rebuilds
 * CalculationConfiguration from the step models, runs AgreedRateVariableCalculation and fills step
 * three's items. Saving recalculates first, then adds or replaces the configuration in the local
 * database context.
 */
using Zalnodor.Interest.App.Interfaces.Views.Calculation.PublicRevenues;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.Calculations;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.ViewModels.Calculation;
using Zalnodor.Interest.Model.ViewModels.Calculation.AgreedRate.Variable;
using Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepOne;
using Zalnodor.Interest.App.ViewControllers.Calculation.PublicRevenues;
using System;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepThree;
using Zalnodor.Interest.App.Views.Calculation.AgreedRate;
using Zalnodor.Interest.App.Views.Calculation.DiscountRate;
using Zalnodor.Interest.App.Views.CustomControls;

namespace Zalnodor.Interest.App.ViewControllers.Calculation.DiscountRate
{
    /// <summary>
    /// Works in two modes: a new calculation when CalculationConfiguration is null, or editing a
    /// stored one when a configuration was passed to the constructor.
    /// </summary>
    public class AgreedRateVariableCalculationViewController : CalculationViewController<AgreedRateVariableCalculationViewModel, AgreedRateVariableCalculationConfiguration>
    {
        public AgreedRateVariableStepOneViewController StepOneViewController { get; private set; }
        public AgreedRateStepTwoViewController StepTwoViewController { get; private set; }
        public BaseStepThreeViewController StepThreeViewController { get; private set; }

        /// <summary>
        /// A single context lives as long as this controller and serves both the rate-name lookup
        /// in Calculate and every save, so entities added in one save stay tracked for the next.
        /// </summary>
        private readonly RatesDbContext _dbContextLocal = new RatesDbContext();


        /// <summary>
        /// The order matches the step indexes 0, 1 and 2 that setStepWithIndex uses.
        /// </summary>
        private string[] stepsTitles = { Zalnodor.Interest.Resources.Strings.DEBITS_AND_PAYMENTS, Zalnodor.Interest.Resources.Strings.METHODS_OF_CALCULATION, Zalnodor.Interest.Resources.Strings.SAVING_AND_PRINTING };

        /// <summary>
        /// _currentPageIndex starts at -1 so that the first setStepWithIndex call never hits the
        /// same-page early return; _defaultPageIndex is the step that OnViewLoaded opens.
        /// </summary>
        private int _currentPageIndex = -1, _defaultPageIndex = 0;

        public AgreedRateVariableCalculationViewController(ICalculationView view) : base(view) { }

        public AgreedRateVariableCalculationViewController(ICalculationView view, CalculationViewModel model) : base(view, model) { }
        public AgreedRateVariableCalculationViewController(ICalculationView view, AgreedRateVariableCalculationConfiguration configuration) : base(view, configuration) { }

        protected override void initModel()
        {
            // The base call must come first, because the new-calculation branch reads
            // Model.Steps[0] as left by the base.
            base.initModel();

            AgreedRateVariableStepOneViewModel stepOneViewModel;
            AgreedRateStepTwoViewModel stepTwoViewModel;
            BaseStepThreeViewModel stepThreeViewModel;
            if(CalculationConfiguration != null)
            {
                // Editing opens directly on step three, and the step models are rebuilt from the
                // stored configuration rather than created empty.
                _defaultPageIndex = 2;
                stepOneViewModel = new AgreedRateVariableStepOneViewModel(CalculationConfiguration);
                stepTwoViewModel = new AgreedRateStepTwoViewModel(CalculationConfiguration);
                stepThreeViewModel = new BaseStepThreeViewModel(CalculationConfiguration);
                // Step two reads step one's choices through this link, so it must be set before
                // step two is used.
                stepTwoViewModel.BaseStepOneViewModel = stepOneViewModel;
                stepThreeViewModel.IsEditCalculation = true;
            } else
            {
                // The new step-one model is built from the base step-one model already in slot 0;
                // if that slot holds another type, the cast passes null.
                stepOneViewModel = new AgreedRateVariableStepOneViewModel(Model.Steps[0] as BaseStepOneViewModel);
                stepTwoViewModel = new AgreedRateStepTwoViewModel();
                stepThreeViewModel = new BaseStepThreeViewModel();
            }
            // Account columns are shown if any debit has either an account date or a non-empty
            // account number; with no debits this is false.
            stepThreeViewModel.ShowAccountNumberAndDate = stepOneViewModel.Debits.Any(x => x.AccountDate != null || !String.IsNullOrEmpty(x.AccountNumber));

            Model.Steps[0] = stepOneViewModel;
            Model.Steps[1] = stepTwoViewModel;
            Model.Steps[2] = stepThreeViewModel;
            View.SetNavigationItemTitles(stepsTitles);
        }

        protected override void initViewControllers()
        {
            base.initViewControllers();
            var firstStepView = new AgreedRateVariableStepOneView();
            // The as casts depend on initModel having stored exactly these model types in slots 0
            // to 2; otherwise each controller gets null.
            StepOneViewController = new AgreedRateVariableStepOneViewController(firstStepView, Model.Steps[0] as AgreedRateVariableStepOneViewModel);

            var secondStepView = new AgreedRateStepTwoView();
            StepTwoViewController = new AgreedRateStepTwoViewController(secondStepView, Model.Steps[1] as AgreedRateStepTwoViewModel);

            var thirdStepView = new BaseStepThreeView();
            StepThreeViewController = new BaseStepThreeViewController(thirdStepView, Model.Steps[2] as BaseStepThreeViewModel);
            // The save handler is attached here once, so every save click goes through
            // BaseStepThreeViewController_OnSaveClick.
            StepThreeViewController.OnSaveClick += BaseStepThreeViewController_OnSaveClick;
        }

        public override void OnViewLoaded(object sender, ViewEventArgs e)
        {
            base.OnViewLoaded(sender, e);
            // Validation is skipped here, so an edited calculation can open on step three even
            // though step one has not been validated in this session.
            setStepWithIndex(_defaultPageIndex, true);
        }

        public override void View_OnNavigationItemSelected(object sender, ViewEventArgs e)
        {
            base.View_OnNavigationItemSelected(sender, e);
            // The argument is unboxed as short, so it must have been boxed as a short; a boxed int
            // would throw an InvalidCastException.
            var pagerIndex = (short)e.Arguments[0];
            setStepWithIndex(pagerIndex, false);
        }

        public override void View_OnNavigationItemPreviousSelected(object sender, ViewEventArgs e)
        {
            base.View_OnNavigationItemPreviousSelected(sender, e);
            // From step 0 this gives -1, which matches no case in setStepWithIndex, so nothing
            // happens.
            int pagerIndex = _currentPageIndex - 1;
            setStepWithIndex(pagerIndex, false);
        }

        public override void View_OnNavigationItemNextSelected(object sender, ViewEventArgs e)
        {
            base.View_OnNavigationItemNextSelected(sender, e);
            // From step 2 this gives 3, which matches no case, so Next on the last step does
            // nothing.
            int pagerIndex = _currentPageIndex + 1;
            setStepWithIndex(pagerIndex, false);
        }

        /// <summary>
        /// Moves to the requested step only if its preconditions hold; the current index and the
        /// navigation selection change only after the target step has been prepared.
        /// </summary>
        private void setStepWithIndex(int pageIndex, bool validationDisabled = false)
        {
            if (_currentPageIndex == pageIndex) return;

            // Jumping exactly two steps forward, for example from 0 to 2, is refused with a
            // message unless validation is disabled. Going from -1 to 2 on load is a difference of
            // 3 and is not affected.
            if(pageIndex - _currentPageIndex == 2 && !validationDisabled)
            {
                InformationMessageForm messageForm = new InformationMessageForm(Resources.Strings.NAVIGATION_TO_STEP_THREE_BLOCKED, Resources.Strings.DEFAULT_INFO_CAPTION);
                messageForm.ShowDialog();
            } else
                switch (pageIndex)
                {
                    case 0:
                            PrepareAndSetStepOne();
                            _currentPageIndex = 0;
                            View.SelectNavigationItem(_currentPageIndex);
                            break;
                    case 1:
                            if(validationDisabled || StepOneViewController.PerformValidationForNextStep())
                            {
                                PrepareAndSetStepTwo();
                                _currentPageIndex = 1;
                                View.SelectNavigationItem(_currentPageIndex);
                            }
                            break;
                    case 2:
                            // Step three is guarded by step one's validation only; step two's
                            // state is read as it is.
                            if(validationDisabled || StepOneViewController.PerformValidationForNextStep())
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
            View.SetStep((UserControl)StepOneViewController.View);
        }

        private void PrepareAndSetStepTwo()
        {
            // This needs a selected rate; on user navigation, step one's validation runs before
            // this point.
            var title = Resources.Strings.AGREED_RATE_VARIABLE + " " + StepOneViewController.Model.SelectedRate.RateName;
            StepTwoViewController.Model.Title = title;
            StepTwoViewController.Model.BaseStepOneViewModel = StepOneViewController.Model;

            StepTwoViewController.Model.IsMethodsOfCalculationVisible = true;

            if(CalculationConfiguration == null)
            {
                // Default actions are applied only to new calculations, so choices loaded from an
                // edited configuration are not replaced; recommended actions are applied in both
                // cases.
                StepTwoViewController.SetDefaultActionsInterestStepTwoDependiongOnConditions();
            }
            StepTwoViewController.SetRecommendedActionsInterestStepTwoDependiongOnConditions();

            StepTwoViewController.SetVisibilityRepaymentMethod();
            // The UI is refreshed from the updated model before the view is shown, so the title
            // and visibility changes appear at once.
            StepTwoViewController.View.RefreshUI();
            View.SetStep((UserControl)StepTwoViewController.View);
        }

        private void PrepareAndSetStepThree()
        {
            // This pulls the current control values into step two's model before they are copied
            // into step three below.
            StepTwoViewController.View.RefreshModel();
            var title = Resources.Strings.AGREED_RATE_VARIABLE + " " + StepOneViewController.Model.SelectedRate.RateName;
            StepThreeViewController.Model.Title = title;
            StepThreeViewController.Model.MethodOfCalculation = StepTwoViewController.Model.MethodOfCalculation;
            StepThreeViewController.Model.RepaymentMethod = StepTwoViewController.Model.PaymentMethod;
            StepThreeViewController.Model.ModeOfCalculation = StepTwoViewController.Model.ModeOfCalculation;
            StepThreeViewController.Model.TransferOfEquityCombinedMethod = null;
            StepThreeViewController.Model.IsInterestCalculatedOnLastDay = StepTwoViewController.Model.BaseStepOneViewModel.IsInterestCalculatedOnLastDay;
            StepThreeViewController.Model.EndDateForInterestCalculation = StepOneViewController.Model.PerformCalculationUpToDate;
            StepThreeViewController.Model.MethodOfCalculatingInterest = StepTwoViewController.Model.MethodOfCalculatingInterest;
            // The account-column flag is copied only when step two is linked to a step-one model;
            // otherwise step three keeps the value it already had.
            if (StepTwoViewController.Model.BaseStepOneViewModel != null)
            {
                StepThreeViewController.Model.ShowAccountNumberAndDate = StepTwoViewController.Model.BaseStepOneViewModel.ShowAccountNumberAndDate;
            }

            // Calculate appends items, so the list is cleared first to avoid doubling the results
            // each time this step is entered.
            StepThreeViewController.Model.CalculationItems.Clear();
            Calculate();
            StepThreeViewController.View.RefreshUI();
            View.SetStep((UserControl)StepThreeViewController.View);
        }

        /// <summary>
        /// Builds a fresh configuration from the current step models on every call, so changes made
        /// in any step are always included. Any exception is caught, sets CalculationFailed and
        /// shows a generic error.
        /// </summary>
        protected override void Calculate()
        {
            base.Calculate();
            try
            {
                if(CalculationConfiguration != null)
                {
                    // When editing, only the Id is carried over to the new object; that Id lets
                    // the save handler find the stored record it may overwrite.
                    int previousConfigurationId = CalculationConfiguration.Id;
                    CalculationConfiguration = new AgreedRateVariableCalculationConfiguration();
                    CalculationConfiguration.Id = previousConfigurationId;
                    CalculationConfiguration.IsInterestCalculatedOnLastDay = StepOneViewController.Model.IsInterestCalculatedOnLastDay;
                } else {
                    CalculationConfiguration = new AgreedRateVariableCalculationConfiguration();
                    CalculationConfiguration.IsInterestCalculatedOnLastDay = StepOneViewController.Model.IsInterestCalculatedOnLastDay;
                }

                // Debits and payments without a date are skipped; for example, two dated debits,
                // one undated debit and one dated payment give three changes.
                foreach (var debit in StepOneViewController.Model.Debits)
                {
                    if (!debit.Date.HasValue)
                        continue;

                    CalculationConfiguration.Changes.Add(new CalculationChange(debit));
                }

                foreach (var payment in StepOneViewController.Model.Payments)
                {
                    if (!payment.Date.HasValue)
                        continue;

                    CalculationConfiguration.Changes.Add(new CalculationChange(payment));
                }

                // With no dated entries there is nothing to calculate: the method returns, step
                // three's items stay empty and CalculationFailed is not set here.
                if (CalculationConfiguration.Changes.Count == 0)
                    return;

                CalculationConfiguration.Changes.Sort(CompareCalculationChanges);

                // The start date is the earliest change date, while the end date comes from step
                // one's calculate-up-to date.
                CalculationConfiguration.From = CalculationConfiguration.Changes.Min(x => x.Date);
                CalculationConfiguration.To = StepOneViewController.Model.PerformCalculationUpToDate;
                CalculationConfiguration.IsInterestCalculatedOnLastDay = StepOneViewController.Model.IsInterestCalculatedOnLastDay;
                CalculationConfiguration.Method = StepTwoViewController.Model.MethodOfCalculation;
                CalculationConfiguration.Mode = StepTwoViewController.Model.ModeOfCalculation;
                CalculationConfiguration.PaymentMethod = StepTwoViewController.Model.PaymentMethod;
                CalculationConfiguration.MyRateId = StepOneViewController.Model.SelectedRate.Id;
                CalculationConfiguration.MethodOfCalculatingInterest = StepTwoViewController.Model.MethodOfCalculatingInterest;

                var calculation = new AgreedRateVariableCalculation
                {
                    Configuration = CalculationConfiguration
                };
                calculation.Calculate();

                StepThreeViewController.Model.RateType = CalculationConfiguration.RateType;
                StepThreeViewController.Model.MyRateType = CalculationConfiguration.MyRateType;
                // If no stored rate has MyRateId, SingleOrDefault returns null and the Name access
                // throws, which the catch below reports as a calculation error.
                StepThreeViewController.Model.MyRateTitle = _dbContextLocal.MyRates.SingleOrDefault(a => a.Id == this.CalculationConfiguration.MyRateId).Name;
                StepThreeViewController.Model.CalculationType = CalculationConfiguration.CalculationType;
                // Totals are built from the same item list that is copied into step three below,
                // so the stored sums match the displayed rows.
                CalculationConfiguration.Sums = new CalculationSums(calculation.Items);
                foreach (var item in calculation.Items)
                    StepThreeViewController.Model.CalculationItems.Add(new CalculationItemViewModel(item));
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
        protected override AgreedRateVariableCalculationConfiguration PrepareCalculation()
        {
            // Items are cleared first because Calculate appends to this list.
            StepThreeViewController.Model.CalculationItems.Clear();
            Calculate();
            return CalculationConfiguration;
        }

        private void BaseStepThreeViewController_OnSaveClick(object sender, EventArgs e)
        {
            // Recalculates so that the saved configuration reflects the current inputs, and stops
            // without saving if that calculation threw.
            StepThreeViewController.Model.CalculationItems.Clear();
            Calculate();
            if (CalculationFailed)
                return;
            try
            {
                // Report and party details from step three are added to the configuration that
                // Calculate just created, since that object holds none of them.
                CalculationConfiguration.AuthorizedPerson = StepThreeViewController.Model.AuthorizedPerson;
                CalculationConfiguration.Designation = StepThreeViewController.Model.Designation;
                CalculationConfiguration.Date = StepThreeViewController.Model.Date;
                CalculationConfiguration.IsInterestCalculatedOnLastDay = StepOneViewController.Model.IsInterestCalculatedOnLastDay;
                CalculationConfiguration.ReportNote = StepThreeViewController.Model.ReportNote;
                CalculationConfiguration.Location = StepThreeViewController.Model.Location;
                CalculationConfiguration.Debitor = new CalculationDebitor(StepThreeViewController.Model.Debitor);
                CalculationConfiguration.Creditor = new CalculationCreditor(StepThreeViewController.Model.Creditor);
                // A stored configuration with the same Id means an edited calculation, so the user
                // chooses how to store it; otherwise it is simply added.
                if (_dbContextLocal.AgreedRateVariableCalculationConfigurations.Any(a => a.Id == this.CalculationConfiguration.Id))
                {
                    var storingMode = StepThreeViewController.SelectStoringMode();
                    switch (storingMode)
                    {
                        case StoringMode.AddAsNew:
                            _dbContextLocal.AgreedRateVariableCalculationConfigurations.Add(CalculationConfiguration);
                            _dbContextLocal.SaveChanges();
                            StepThreeViewController.CalculationIsStoredSuccessufully();
                            break;
                        case StoringMode.Overwrite:
                            // The old Id is captured before Add and SaveChanges, so the lookup
                            // below still finds the previous record even if saving gives the added
                            // object another key.
                            int previousConfigurationId = CalculationConfiguration.Id;
                            // The new configuration is saved first, and the previous record with
                            // its debitor, creditor and changes is removed only after that save
                            // succeeds.
                            _dbContextLocal.AgreedRateVariableCalculationConfigurations.Add(CalculationConfiguration);
                            _dbContextLocal.SaveChanges();
                            var previousConfiguration = _dbContextLocal.AgreedRateVariableCalculationConfigurations.Single(a => a.Id == previousConfigurationId);
                            _dbContextLocal.CalculationDebitors.Remove(previousConfiguration.Debitor);
                            _dbContextLocal.CalculationCreditors.Remove(previousConfiguration.Creditor);
                            // ToList copies the changes before removal so the collection is not
                            // enumerated while entries are being removed.
                            previousConfiguration.Changes.ToList().ForEach(x => _dbContextLocal.CalculationChanges.Remove(x));
                            _dbContextLocal.AgreedRateVariableCalculationConfigurations.Remove(previousConfiguration);
                            _dbContextLocal.SaveChanges();
                            StepThreeViewController.CalculationIsStoredSuccessufully();
                            break;
                        // Any other storing mode stores nothing and shows no success message.
                        default:
                            break;
                    }
                } else
                {
                    _dbContextLocal.AgreedRateVariableCalculationConfigurations.Add(CalculationConfiguration);
                    _dbContextLocal.SaveChanges();
                    StepThreeViewController.CalculationIsStoredSuccessufully();
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                // Save failures are only logged and shown; CalculationFailed is not set, so it
                // reflects only the calculation.
                View.ShowErrorMessage(Resources.Strings.GENERIC_SAVE_CALCULATION_ERROR_MESSAGE, Resources.Strings.GENERIC_SAVE_CALCULATION_ERROR_CAPTION);
            }
        }

    }
}
