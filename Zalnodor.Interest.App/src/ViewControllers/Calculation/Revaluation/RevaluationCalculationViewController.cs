/*
 * Runs a three-step revaluation calculation wizard: step one collects debits and payments, step
 * two collects the calculation methods, and step three shows the results and saves them. initModel
 * builds the three step models in Model.Steps, and initViewControllers then wraps each of them in
 * a view controller, so the two must run in that order. Navigation events all go through
 * setStepWithIndex, which validates step one and prepares the target step before it is shown.
 * Reaching step three, or saving, calls Calculate. Calculate rebuilds CalculationConfiguration
 * from the step models, runs RevaluationCalculation and fills the step-three items. Saving then
 * stores that configuration through the controller's own database context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.App.Views.Calculation.Revaluation;
using Zalnodor.Interest.App.Views.CustomControls;
using Zalnodor.Interest.Calculations;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Resources;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.ViewModels.Calculation;
using Zalnodor.Interest.Model.ViewModels.Calculation.Revaluation;

namespace Zalnodor.Interest.App.ViewControllers.Calculation.Revaluation
{
    public class RevaluationCalculationViewController : CalculationViewController<RevaluationCalculationViewModel, RevaluationCalculationConfiguration>, IViewController
    {
        #region Property Definition

        /// <summary>
        /// Each of these three controllers is created in initViewControllers and reads its model
        /// from the Model.Steps slot with the same index.
        /// </summary>
        public RevaluationStepOneViewController RevaluationStepOneViewController { get; private set; }
        public RevaluationStepTwoViewController RevaluationStepTwoViewController { get; private set; }
        public BaseStepThreeViewController BaseStepThreeViewController { get; private set; }

        /// <summary>
        /// One context for the controller's whole lifetime, used both for the oldest-rate lookup in
        /// initModel and for every save.
        /// </summary>
        private readonly RatesDbContext _dbContextLocal = new RatesDbContext();

        /// <summary>
        /// One title per step, in the same order as the Model.Steps indexes 0 to 2 that
        /// setStepWithIndex switches on.
        /// </summary>
        private string[] _stepTitles = new string[] { Strings.DEBITS_AND_PAYMENTS, Strings.METHODS_OF_CALCULATION, Strings.SAVING_AND_PRINTING };
        /// <summary>
        /// Starts at 0 because initViewControllers already puts step one on screen.
        /// </summary>
        private int _currentPageIndex = 0;
        /// <summary>
        /// Set to 2 in initModel when an existing configuration is being edited, so OnViewLoaded
        /// opens straight on the results step.
        /// </summary>
        private int _defaultPageIndex = 0;

        #endregion

        #region Data Initialization

        public RevaluationCalculationViewController(ICalculationView view) : base(view) { }
        public RevaluationCalculationViewController(ICalculationView view, CalculationViewModel model) : base(view, model) { }
        public RevaluationCalculationViewController(ICalculationView view, RevaluationCalculationConfiguration configuration) : base(view, configuration)
        {
        }

        /// <summary>
        /// Fills Model.Steps[0..2] with the step models: from CalculationConfiguration when
        /// editing, or fresh ones seeded from the existing step-one entry otherwise.
        /// </summary>
        protected override void initModel()
        {
            base.initModel();

            RevaluationStepOneViewModel revaluationStepOneViewModel;
            RevaluationStepTwoViewModel revaluationStepTwoViewModel;
            BaseStepThreeViewModel baseStepThreeViewModel;

            if (CalculationConfiguration != null)
            {
                // With a configuration present, all three step models are loaded from it, step two
                // is linked to step one, and step three is marked as an edit.
                _defaultPageIndex = 2;
                revaluationStepOneViewModel = new RevaluationStepOneViewModel(CalculationConfiguration);
                revaluationStepTwoViewModel = new RevaluationStepTwoViewModel(CalculationConfiguration);
                baseStepThreeViewModel = new BaseStepThreeViewModel(CalculationConfiguration);
                revaluationStepTwoViewModel.BaseStepOneViewModel = revaluationStepOneViewModel;
                baseStepThreeViewModel.IsEditCalculation = true;
            }
            else
            {
                revaluationStepOneViewModel = new RevaluationStepOneViewModel(Model.Steps[0]);
                revaluationStepTwoViewModel = new RevaluationStepTwoViewModel();
                baseStepThreeViewModel = new BaseStepThreeViewModel();
            }

            revaluationStepOneViewModel.Title = Strings.DEFAULT_INTEREST_RATE;

            // RateOldestDate is the earliest FromDate among the stored rates, or null when the
            // table has no rows.
            if (_dbContextLocal.InterestRSRates != null && _dbContextLocal.InterestRSRates.Count() > 0)
            {
                revaluationStepOneViewModel.RateOldestDate =
                    _dbContextLocal.InterestRSRates.Min(a => a.FromDate);
            }
            else
            {
                revaluationStepOneViewModel.RateOldestDate =
                    null;
            }

            // Turns on the account number and date columns when at least one debit has an account
            // date or a non-empty account number, e.g. one debit with only AccountNumber set is
            // enough.
            baseStepThreeViewModel.ShowAccountNumberAndDate = revaluationStepOneViewModel.Debits.Any(x => x.AccountDate.HasValue || !string.IsNullOrEmpty(x.AccountNumber));
            Model.Steps[0] = revaluationStepOneViewModel;
            Model.Steps[1] = revaluationStepTwoViewModel;
            Model.Steps[2] = baseStepThreeViewModel;

            View.SetNavigationItemTitles(_stepTitles);
        }

        /// <summary>
        /// Casts Model.Steps entries to the concrete step model types, so initModel must have
        /// filled those slots first or the casts throw.
        /// </summary>
        protected override void initViewControllers()
        {
            base.initViewControllers();

            var revaluationStepOneView = new RevaluationStepOneView();
            RevaluationStepOneViewController = new RevaluationStepOneViewController(revaluationStepOneView, (RevaluationStepOneViewModel)Model.Steps[0]);
            // Only step one is put on screen here; steps two and three are shown later by the
            // PrepareAndSetStep methods.
            View.SetStep(revaluationStepOneView);

            var revaluationStepTwoView = new RevaluationStepTwoView();
            RevaluationStepTwoViewController = new RevaluationStepTwoViewController(revaluationStepTwoView, (RevaluationStepTwoViewModel)Model.Steps[1]);

            var baseStepThreeView = new BaseStepThreeView();
            BaseStepThreeViewController = new BaseStepThreeViewController(baseStepThreeView, (BaseStepThreeViewModel)Model.Steps[2]);
            // The save button on step three is handled by this controller, which recalculates and
            // then stores the result.
            BaseStepThreeViewController.OnSaveClick += BaseStepThreeViewController_OnSaveClick;
        }

        #endregion

        #region State management

        public override void OnViewLoaded(object sender, ViewEventArgs e)
        {
            base.OnViewLoaded(sender, e);
            // Validation is disabled here, so an edited configuration (default index 2) jumps
            // straight to step three and is recalculated there. For a new calculation the index is
            // 0, which equals the current index, so nothing changes.
            setStepWithIndex(_defaultPageIndex, true);
        }

        public override void View_OnNavigationItemSelected(object sender, ViewEventArgs e)
        {
            base.View_OnNavigationItemSelected(sender, e);

            // The event argument has to be a boxed Int16; unboxing a value of any other type
            // throws InvalidCastException.
            int clickedItemId = (Int16)(e.Arguments[0]);
            setStepWithIndex(clickedItemId);
        }

        public override void View_OnNavigationItemPreviousSelected(object sender, ViewEventArgs e)
        {
            base.View_OnNavigationItemPreviousSelected(sender, e);

            int clickedItemId = _currentPageIndex;
            // From step 0 this asks for index -1, which reaches the default case and does nothing.
            setStepWithIndex(--clickedItemId);
        }

        public override void View_OnNavigationItemNextSelected(object sender, ViewEventArgs e)
        {
            base.View_OnNavigationItemNextSelected(sender, e);

            int clickedItemId = _currentPageIndex;
            // From step 2 this asks for index 3, which reaches the default case and does nothing.
            setStepWithIndex(++clickedItemId);
        }

        /// <summary>
        /// Switches to step 0, 1 or 2 and updates the navigation highlight only when the switch
        /// happens. Requests for the current step or for an index outside 0 to 2 have no effect.
        /// </summary>
        private void setStepWithIndex(int pageIndex, bool validationDisabled = false)
        {
            if (_currentPageIndex != pageIndex)
            {
                // Only a forward jump of exactly two, from step 0 to step 2, is blocked with a
                // message; moving back from 2 to 0 gives -2 and is allowed.
                if (((pageIndex - _currentPageIndex) == 2) && !validationDisabled)
                {
                    var messageForm = new InformationMessageForm(Strings.NAVIGATION_TO_STEP_THREE_BLOCKED, Strings.DEFAULT_INFO_CAPTION);
                    messageForm.ShowDialog();
                    return;
                }

                switch (pageIndex)
                {
                    case 0:
                        PrepareAndSetStepOne();
                        _currentPageIndex = pageIndex;
                        View.SelectNavigationItem(_currentPageIndex);
                        break;

                    case 1:
                        // Moving to step two, or to step three below, requires step one to pass
                        // validation unless the caller disabled it. On failure the current index
                        // stays unchanged.
                        if (validationDisabled || RevaluationStepOneViewController.PerformValidationForNextStep())
                        {
                            PrepareAndSetStepTwo();
                            _currentPageIndex = pageIndex;
                            View.SelectNavigationItem(_currentPageIndex);
                        }
                        break;

                    case 2:
                        // Only step one is validated before the results step; step two has no
                        // validation call on this path.
                        if (validationDisabled || RevaluationStepOneViewController.PerformValidationForNextStep())
                        {
                            PrepareAndSetStepThree();
                            _currentPageIndex = pageIndex;
                            View.SelectNavigationItem(_currentPageIndex);
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        private void PrepareAndSetStepOne()
        {
            // The step view is cast to a WinForms UserControl, so the view object has to be one.
            View.SetStep((System.Windows.Forms.UserControl)RevaluationStepOneViewController.View);
        }

        private void PrepareAndSetStepTwo()
        {
            RevaluationStepTwoViewController.Model.Title = Strings.REVALUATION;
            // Step two gets a reference to step one's current model, so its conditional actions
            // see the debits and payments as they are now.
            RevaluationStepTwoViewController.Model.BaseStepOneViewModel = RevaluationStepOneViewController.Model;

            if (CalculationConfiguration == null)
            {
                // Default actions are applied only for a new calculation and are skipped when a
                // configuration is being edited. The recommended actions, repayment visibility and
                // UI refresh below run in both cases.
                RevaluationStepTwoViewController.SetDefaultActionsStepTwoDependiongOnConditions();
            }

            RevaluationStepTwoViewController.SetRecommendedActionsStepTwoDependiongOnConditions();
            RevaluationStepTwoViewController.SetRepaymentMethodVisibility();
            RevaluationStepTwoViewController.View.RefreshUI();

            View.SetStep((System.Windows.Forms.UserControl)RevaluationStepTwoViewController.View);
        }

        private void PrepareAndSetStepThree()
        {
            // Pulls the values still held in the step-two view into its model before they are
            // copied into step three.
            RevaluationStepTwoViewController.View.RefreshModel();

            // Step three's summary fields are copied from the step-two model and from the step-one
            // model it references, while the combined transfer-of-equity method is cleared.
            BaseStepThreeViewController.Model.MethodOfCalculation = RevaluationStepTwoViewController.Model.MethodOfCalculation;
            BaseStepThreeViewController.Model.RepaymentMethod = RevaluationStepTwoViewController.Model.PaymentMethod;
            BaseStepThreeViewController.Model.ModeOfCalculation = RevaluationStepTwoViewController.Model.ModeOfCalculation;
            BaseStepThreeViewController.Model.TransferOfEquityCombinedMethod = null;
            BaseStepThreeViewController.Model.IsInterestCalculatedOnLastDay = RevaluationStepTwoViewController.Model.BaseStepOneViewModel.IsInterestCalculatedOnLastDay;
            BaseStepThreeViewController.Model.EndDateForInterestCalculation = RevaluationStepTwoViewController.Model.BaseStepOneViewModel.PerformCalculationUpToDate;
            BaseStepThreeViewController.Model.MethodOfCalculatingInterest = RevaluationStepTwoViewController.Model.MethodOfCalculatingInterest;

            if (RevaluationStepTwoViewController.Model.BaseStepOneViewModel != null)
            {
                BaseStepThreeViewController.Model.ShowAccountNumberAndDate = RevaluationStepTwoViewController.Model.BaseStepOneViewModel.ShowAccountNumberAndDate;
            }

            // Calculate appends rows to CalculationItems, so the list is emptied first to keep
            // results from an earlier visit from adding up.
            BaseStepThreeViewController.Model.CalculationItems.Clear();

            Calculate();
            BaseStepThreeViewController.Model.Title = Strings.REVALUATION;
            BaseStepThreeViewController.View.RefreshUI();
            View.SetStep((System.Windows.Forms.UserControl)BaseStepThreeViewController.View);
        }

        #endregion

        #region Calculating

        /// <summary>
        /// Builds a new configuration from the current step models, runs the revaluation and
        /// appends one item view model per result row to step three. Any exception is caught, sets
        /// CalculationFailed and shows a generic error.
        /// </summary>
        protected override void Calculate()
        {
            base.Calculate();

            try
            {
                // The configuration is always replaced by a new object. When editing, only the Id
                // of the old one is carried over, so a save can find the stored record.
                if (CalculationConfiguration != null)
                {
                    var configurationId = CalculationConfiguration.Id;
                    CalculationConfiguration = new RevaluationCalculationConfiguration();
                    CalculationConfiguration.Id = configurationId;
                    CalculationConfiguration.IsInterestCalculatedOnLastDay = RevaluationStepOneViewController.Model.IsInterestCalculatedOnLastDay;
                }
                else
                {
                    CalculationConfiguration = new RevaluationCalculationConfiguration();
                    CalculationConfiguration.IsInterestCalculatedOnLastDay = RevaluationStepOneViewController.Model.IsInterestCalculatedOnLastDay;
                }

                // Only debits and payments that have a date become changes; undated rows are
                // skipped silently.
                foreach (var debit in RevaluationStepOneViewController.Model.Debits)
                {
                    if (!debit.Date.HasValue)
                        continue;
                    CalculationConfiguration.Changes.Add(new CalculationChange(debit));
                }

                foreach (var payment in RevaluationStepOneViewController.Model.Payments)
                {
                    if (!payment.Date.HasValue)
                        continue;
                    CalculationConfiguration.Changes.Add(new CalculationChange(payment));
                }

                // With no dated debits or payments the method stops here, leaving step three with
                // no items and the new configuration without From, To or methods.
                if (CalculationConfiguration.Changes.Count == 0)
                {
                    return;
                }

                // Orders the changes with CompareCalculationChanges before the calculation
                // consumes them.
                CalculationConfiguration.Changes.Sort(CompareCalculationChanges);

                // The period runs from the earliest change date to the step-one cut-off date, e.g.
                // debits on 1 March and 10 May with a cut-off of 31 December give 1 March to 31
                // December.
                CalculationConfiguration.From = CalculationConfiguration.Changes.Min(x => x.Date);
                CalculationConfiguration.To = RevaluationStepOneViewController.Model.PerformCalculationUpToDate;
                CalculationConfiguration.IsInterestCalculatedOnLastDay = RevaluationStepOneViewController.Model.IsInterestCalculatedOnLastDay;

                CalculationConfiguration.Method = RevaluationStepTwoViewController.Model.MethodOfCalculation;
                CalculationConfiguration.Mode = RevaluationStepTwoViewController.Model.ModeOfCalculation;
                CalculationConfiguration.PaymentMethod = RevaluationStepTwoViewController.Model.PaymentMethod;

                CalculationConfiguration.MethodFoCalculationForNegativeRate = RevaluationStepTwoViewController.Model.MethodFoCalculationForNegativeRate;

                CalculationConfiguration.RateType = RevaluationStepOneViewController.Model.SelectedRateType;

                CalculationConfiguration.MethodOfCalculatingInterest = RevaluationStepTwoViewController.Model.MethodOfCalculatingInterest;

                // The configuration must be fully filled in before Calculate runs, because the
                // calculation reads everything from it.
                var calculation = new RevaluationCalculation();
                calculation.Configuration = CalculationConfiguration;
                calculation.Calculate();

                BaseStepThreeViewController.Model.RateType = CalculationConfiguration.RateType;
                BaseStepThreeViewController.Model.CalculationType = CalculationConfiguration.CalculationType;
                // Totals are built from the same result items that are listed in step three.
                CalculationConfiguration.Sums = new CalculationSums(calculation.Items);

                foreach (var item in calculation.Items)
                {
                    BaseStepThreeViewController.Model.CalculationItems.Add(new CalculationItemViewModel(item));
                }
            }
            catch (Exception e)
            {
                // Save checks this flag after calling Calculate and does not store anything when
                // it is set.
                CalculationFailed = true;
                System.Diagnostics.Debug.WriteLine(e.Message);
                View.ShowErrorMessage(Strings.GENERIC_CALCULATION_ERROR_MESSAGE, Strings.GENERIC_CALCULATION_ERROR_CAPTION);
            }
        }

        /// <summary>
        /// The configuration that Calculate builds from the steps, with the items it lists.
        /// </summary>
        protected override RevaluationCalculationConfiguration PrepareCalculation()
        {
            // Clears the list first for the same reason as in PrepareAndSetStepThree, because
            // Calculate only appends.
            BaseStepThreeViewController.Model.CalculationItems.Clear();
            Calculate();
            return CalculationConfiguration;
        }
        #endregion

        #region Saving Request

        /// <summary>
        /// Recalculates before storing, so the saved configuration matches the current inputs and
        /// not the last displayed result.
        /// </summary>
        private void BaseStepThreeViewController_OnSaveClick(object sender, EventArgs e)
        {
            this.BaseStepThreeViewController.Model.CalculationItems.Clear();
            Calculate();

            if (CalculationFailed)
            {
                return;
            }

            try
            {
                // Signing, note, location and party details come from step three; the debitor and
                // creditor are wrapped in new CalculationDebitor and CalculationCreditor objects.
                CalculationConfiguration.AuthorizedPerson = BaseStepThreeViewController.Model.AuthorizedPerson;
                CalculationConfiguration.Designation = BaseStepThreeViewController.Model.Designation;
                CalculationConfiguration.Date = BaseStepThreeViewController.Model.Date;

                CalculationConfiguration.IsInterestCalculatedOnLastDay = RevaluationStepOneViewController.Model.IsInterestCalculatedOnLastDay;
                CalculationConfiguration.ReportNote = BaseStepThreeViewController.Model.ReportNote;
                CalculationConfiguration.Location = BaseStepThreeViewController.Model.Location;
                CalculationConfiguration.Debitor = new CalculationDebitor(BaseStepThreeViewController.Model.Debitor);
                CalculationConfiguration.Creditor = new CalculationCreditor(BaseStepThreeViewController.Model.Creditor);

                // An Id already present in the stored configurations means an edit, and the user
                // is asked whether to add a copy or overwrite it. Any other choice returned by
                // SelectStoringMode falls through the switch and saves nothing.
                if (_dbContextLocal.RevaluationCalculationConfigurations.Any(a => a.Id == CalculationConfiguration.Id))
                {
                    var storingMode = BaseStepThreeViewController.SelectStoringMode();

                    switch (storingMode)
                    {
                        case Interest.Model.ViewModels.Calculation.BaseStepThree.StoringMode.Add:
                            _dbContextLocal.RevaluationCalculationConfigurations.Add(CalculationConfiguration);
                            _dbContextLocal.SaveChanges();
                            BaseStepThreeViewController.CalculationIsStoredSuccessufully();
                            break;

                        case Interest.Model.ViewModels.Calculation.BaseStepThree.StoringMode.Overwrite:
                            // Overwrite first adds and saves the rebuilt configuration. It then
                            // looks up the stored configuration with the remembered Id, removes
                            // its debitor, creditor, changes and the configuration itself, and
                            // saves again.
                            var previousConfigurationId = CalculationConfiguration.Id;
                            _dbContextLocal.RevaluationCalculationConfigurations.Add(CalculationConfiguration);
                            _dbContextLocal.SaveChanges();

                            var previousConfiguration = _dbContextLocal.RevaluationCalculationConfigurations.Single(a => a.Id == previousConfigurationId);
                            _dbContextLocal.CalculationDebitors.Remove(previousConfiguration.Debitor);
                            _dbContextLocal.CalculationCreditors.Remove(previousConfiguration.Creditor);
                            // The changes are copied with ToList before removal, so the loop does
                            // not walk the collection it is removing from.
                            previousConfiguration.Changes.ToList().ForEach(x => _dbContextLocal.CalculationChanges.Remove(x));
                            _dbContextLocal.RevaluationCalculationConfigurations.Remove(previousConfiguration);

                            _dbContextLocal.SaveChanges();
                            BaseStepThreeViewController.CalculationIsStoredSuccessufully();
                            break;
                    }
                }
                else
                {
                    // With no stored configuration with this Id, the rebuilt configuration is
                    // simply added and saved.
                    _dbContextLocal.RevaluationCalculationConfigurations.Add(CalculationConfiguration);
                    _dbContextLocal.SaveChanges();
                    BaseStepThreeViewController.CalculationIsStoredSuccessufully();
                }
            }
            catch (Exception exception)
            {
                // Save errors are written to debug output and shown as a generic message; the
                // wizard stays on step three.
                System.Diagnostics.Debug.WriteLine(exception.Message);
                View.ShowErrorMessage(Strings.GENERIC_SAVE_CALCULATION_ERROR_MESSAGE, Strings.GENERIC_SAVE_CALCULATION_ERROR_CAPTION);
            }
        }

        #endregion
    }
}
