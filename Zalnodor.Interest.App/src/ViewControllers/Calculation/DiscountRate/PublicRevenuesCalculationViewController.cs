/*
 * Runs a three-step wizard for a public revenues interest calculation. Step one holds debits and
 * payments, step two the calculation choices, and step three the results and the save form.
 * initModel builds the three step view models, either from an existing configuration (the wizard
 * then opens on the result step) or fresh. initViewControllers wraps each model in its own view
 * and controller, and setStepWithIndex switches between them, checking step one's validation
 * before it shows index 1 or 2. Entering step three, or saving, copies step two's choices and runs
 * Calculate, which rebuilds CalculationConfiguration from the dated entries and fills step three's
 * result items. Saving stores that configuration through one RatesDbContext kept for the
 * controller's lifetime, either as a new record or as a replacement for the one being edited.
 */
using Zalnodor.Interest.App.Interfaces.Views.Calculation.PublicRevenues;
using Zalnodor.Interest.App.ViewControllers.Calculation.PublicRevenues;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.Calculation.BaseStepOne;
using Zalnodor.Interest.App.Views.Calculation.PublicRevenues;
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
using Zalnodor.Interest.Model.ViewModels.Calculation.PublicRevenues;
using Zalnodor.Interest.Resources;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace Zalnodor.Interest.App.ViewControllers.Calculation.DiscountRate
{
    /// <summary>
    /// Model.Steps holds the three step view models at indexes 0, 1 and 2, matching the page
    /// indexes used below. CalculationConfiguration is replaced by a new object on every Calculate
    /// call.
    /// </summary>
    public class PublicRevenuesCalculationViewController : CalculationViewController<PublicRevenuesCalculationViewModel, PublicRevenuesCalculationConfiguration>
    {
        public BaseStepOneViewController BaseStepOneViewController { get; private set; }

        public PublicRevenuesStepTwoViewController PublicRevenuesStepTwoViewController { get; private set; }
        
        public BaseStepThreeViewController BaseStepThreeViewController { get; private set; }

        /// <summary>
        /// Created with the controller and used both to read the rate table in initModel and for
        /// every save, so entities added by one save stay attached to the same context.
        /// </summary>
        private readonly RatesDbContext _dbContextLocal = new RatesDbContext();

        /// <summary>
        /// Sidebar titles in step order; title i belongs to Model.Steps[i] and to page index i in
        /// setStepWithIndex.
        /// </summary>
        private string[] stepsTitles = new[]
        {
            Resources.Strings.DEBITS_AND_PAYMENTS,
            Resources.Strings.METHODS_OF_CALCULATION,
            Resources.Strings.SAVING_AND_PRINTING
        };

        /// <summary>
        /// -1 means no step is shown yet, so the first setStepWithIndex call never meets the
        /// same-index early return.
        /// </summary>
        private int _currentPageIndex = -1;
        /// <summary>
        /// Step shown when the view loads: 0 for a new calculation, changed to 2 in initModel when
        /// a configuration is being edited.
        /// </summary>
        private int _defaultPageIndex = 0;


        public PublicRevenuesCalculationViewController(ICalculationView view)
            : base(view)
        {

        }

        public PublicRevenuesCalculationViewController(ICalculationView view, CalculationViewModel model)
            :base(view, model)
        {

        }

        public PublicRevenuesCalculationViewController(ICalculationView view,
            PublicRevenuesCalculationConfiguration configuration)
            : base (view, configuration)
        {
            
        }

        /// <summary>
        /// Replaces all three entries of Model.Steps, so indexes 0 to 2 must already exist, and
        /// sets the sidebar titles last.
        /// </summary>
        protected override void initModel()
        {
            base.initModel();

            BaseStepOneViewModel oneViewModel;
            PublicRevenuesStepTwoViewModel twoViewModel;
            BaseStepThreeViewModel threeViewModel;

            // A non-null configuration means an existing calculation is opened; each step model is
            // then built from it.
            if (CalculationConfiguration != null)
            {
                _defaultPageIndex = 2;

                oneViewModel = new BaseStepOneViewModel(CalculationConfiguration);
                twoViewModel = new PublicRevenuesStepTwoViewModel(CalculationConfiguration);
                threeViewModel = new BaseStepThreeViewModel(CalculationConfiguration);

                // Step two reaches step one's data through this link. For a new calculation the
                // link is set later, in PrepareAndSetStepTwo.
                twoViewModel.BaseStepOneViewModel = oneViewModel;

                threeViewModel.IsEditCalculation = true;
            }
            else
            {
                // New calculation: step one is built from whatever Model.Steps[0] already holds,
                // and the cast throws if that entry is of another type.
                oneViewModel = new BaseStepOneViewModel((BaseStepOneViewModel)Model.Steps[0]);
                twoViewModel = new PublicRevenuesStepTwoViewModel();
                threeViewModel = new BaseStepThreeViewModel();
            }

            oneViewModel.Title = Resources.Strings.PUBLIC_REVENUES_RATE;

            // Min is only called when the rate table has rows; with an empty table RateOldestDate
            // stays null.
            if (_dbContextLocal.JPRates != null && _dbContextLocal.JPRates.Count() > 0)
            {
                oneViewModel.RateOldestDate = _dbContextLocal.JPRates.Min(a => a.FromDate);
            }
            else
            {
                oneViewModel.RateOldestDate = null;
            }

            // One debit with an account number and no account date is enough to turn the account
            // columns on.
            threeViewModel.ShowAccountNumberAndDate = oneViewModel.Debits.
                Any(x => x.AccountDate != null || !String.IsNullOrEmpty(x.AccountNumber));

            this.Model.Steps[0] = oneViewModel;
            this.Model.Steps[1] = twoViewModel;
            this.Model.Steps[2] = threeViewModel;

            View.SetNavigationItemTitles(stepsTitles);
        }

        /// <summary>
        /// Reads Model.Steps through casts, so it needs initModel to have filled indexes 0 to 2
        /// with these exact types.
        /// </summary>
        protected override void initViewControllers()
        {
            base.initViewControllers();

            var baseStepOneView = new BaseStepOneView();
            BaseStepOneViewController = new BaseStepOneViewController(baseStepOneView, 
                (BaseStepOneViewModel)this.Model.Steps[0]);

            var publicRevenuesStepTwoView = new PublicRevenuesStepTwoView();
            PublicRevenuesStepTwoViewController = new PublicRevenuesStepTwoViewController(publicRevenuesStepTwoView,
                (PublicRevenuesStepTwoViewModel)this.Model.Steps[1]
                );

            var baseStepThreeView = new BaseStepThreeView();
            BaseStepThreeViewController = new BaseStepThreeViewController(baseStepThreeView,
                (BaseStepThreeViewModel)this.Model.Steps[2]);

            // Only step three's save is wired here; the handler recalculates before it stores
            // anything.
            BaseStepThreeViewController.OnSaveClick += BaseStepThreeViewController_OnSaveClick;
        }

        public override void OnViewLoaded(object sender, ViewEventArgs e)
        {
            base.OnViewLoaded(sender, e);
            // Validation is disabled so that opening an edited calculation directly on index 2
            // skips step one's check and the two-step jump check.
            setStepWithIndex(_defaultPageIndex, true);
        }

        /// <summary>
        /// Navigate to the step selected in the sidebar items
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public override void View_OnNavigationItemSelected(object sender, ViewEventArgs e)
        {
            base.View_OnNavigationItemSelected(sender, e);
            // The argument is unboxed as short, so the event must carry a boxed short; a boxed int
            // would throw InvalidCastException.
            short pageIndex = (short)e.Arguments[0];

            setStepWithIndex(pageIndex);
        }

        public override void View_OnNavigationItemPreviousSelected(object sender, ViewEventArgs e)
        {
            base.View_OnNavigationItemPreviousSelected(sender, e);

            // Moves one step back from the current index. On index 0 the target is -1, which no
            // switch case handles, so nothing changes.
            var pageIndex = _currentPageIndex;

            setStepWithIndex(pageIndex -= 1);
        }

        public override void View_OnNavigationItemNextSelected(object sender, ViewEventArgs e)
        {
            base.View_OnNavigationItemNextSelected(sender, e);

            // Moves one step forward. On index 2 the target 3 matches no case, so the last step
            // stays shown.
            var pageIndex = _currentPageIndex;

            setStepWithIndex(pageIndex += 1);
        }


        /// <summary>
        /// Shows the step at pageIndex and records it. Requests for the step already shown are
        /// ignored, and a forward jump of exactly two is refused unless validation is disabled. For
        /// indexes 1 and 2 the step is shown only if step one passes validation. _currentPageIndex
        /// and the sidebar selection change only when a step is actually shown.
        /// </summary>
        private void setStepWithIndex(int pageIndex, bool validationDisabled = false)
        {
            if (_currentPageIndex == pageIndex)
            {
                return;
            }
            // Only a difference of exactly 2 is caught. From 0, a target of 2 gives 2 and shows
            // the message. From -1, a target of 2 gives 3 and passes, but a target of 1 would also
            // give 2; the load call avoids that by disabling validation.
            if (pageIndex - _currentPageIndex == 2 && !validationDisabled)
            {
                new InformationMessageForm(Resources.Strings.NAVIGATION_TO_STEP_THREE_BLOCKED,
                    Resources.Strings.DEFAULT_INFO_CAPTION).ShowDialog();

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
                    // Step one's validation also runs when going back from index 2 to 1; if it
                    // fails, the result step stays shown.
                    if (validationDisabled || this.BaseStepOneViewController.PerformValidationForNextStep())
                    {
                        PrepareAndSetStepTwo();

                        _currentPageIndex = 1;
                        View.SelectNavigationItem(_currentPageIndex);
                    }
                    break;
                case 2:
                    // Only step one is validated here; step two's inputs are not checked before
                    // the results are calculated.
                    if (validationDisabled || this.BaseStepOneViewController.PerformValidationForNextStep())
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
            View.SetStep((UserControl)this.BaseStepOneViewController.View);
        }

        /// <summary>
        /// Relinks step two to step one's current model each time it is shown, so step two always
        /// works on the latest debits and payments.
        /// </summary>
        private void PrepareAndSetStepTwo()
        {
            PublicRevenuesStepTwoViewController.Model.Title = Resources.Strings.PUBLIC_REVENUES_RATE;

            PublicRevenuesStepTwoViewController.Model.BaseStepOneViewModel = this.BaseStepOneViewController.Model;

            // The default-actions call is skipped when a configuration is being edited. The
            // recommended actions and the repayment-method visibility are set every time step two
            // is shown.
            if (CalculationConfiguration == null)
            {
                PublicRevenuesStepTwoViewController.SetDefaultActionsInterestStepTwoDependiongOnConditions();
            }
            PublicRevenuesStepTwoViewController.SetRecommendedActionsInterestStepTwoDependiongOnConditions();

            PublicRevenuesStepTwoViewController.SetVisibilityRepaymentMethod();

            View.SetStep((UserControl)PublicRevenuesStepTwoViewController.View);

            PublicRevenuesStepTwoViewController.View.RefreshUI();
        }

        /// <summary>
        /// RefreshModel runs before any of step two's model values are read, both here and in
        /// Calculate, which reads the same values.
        /// </summary>
        private void PrepareAndSetStepThree()
        {
            PublicRevenuesStepTwoViewController.View.RefreshModel();

            this.BaseStepThreeViewController.Model.MethodOfCalculation =
                PublicRevenuesStepTwoViewController.Model.MethodOfCalculation;

            this.BaseStepThreeViewController.Model.RepaymentMethod =
                PublicRevenuesStepTwoViewController.Model.PaymentMethod;

            this.BaseStepThreeViewController.Model.ModeOfCalculation =
                PublicRevenuesStepTwoViewController.Model.ModeOfCalculation;

            this.BaseStepThreeViewController.Model.TransferOfEquityCombinedMethod =
                PublicRevenuesStepTwoViewController.Model.TransferOfEquityAtCombinedMethod;

            // The last-day flag and end date come from step one through step two's link. initModel
            // sets that link when editing, and PrepareAndSetStepTwo sets it otherwise.
            this.BaseStepThreeViewController.Model.IsInterestCalculatedOnLastDay = 
                PublicRevenuesStepTwoViewController.Model.BaseStepOneViewModel.IsInterestCalculatedOnLastDay;

            this.BaseStepThreeViewController.Model.EndDateForInterestCalculation = 
                PublicRevenuesStepTwoViewController.Model.BaseStepOneViewModel.PerformCalculationUpToDate;

            this.BaseStepThreeViewController.Model.MethodOfCalculatingInterest =
                PublicRevenuesStepTwoViewController.Model.MethodOfCalculatingInterest;

            if (PublicRevenuesStepTwoViewController.Model.BaseStepOneViewModel != null)
            {
                this.BaseStepThreeViewController.Model.ShowAccountNumberAndDate = 
                    PublicRevenuesStepTwoViewController.Model.BaseStepOneViewModel.ShowAccountNumberAndDate;
            }

            // Calculate only appends rows, so the list is cleared first to keep a single set of
            // results. If Calculate finds no dated entries or fails, the list stays empty or
            // partly filled.
            this.BaseStepThreeViewController.Model.CalculationItems.Clear();
            Calculate();

            this.BaseStepThreeViewController.Model.Title = Resources.Strings.PUBLIC_REVENUES_RATE;

            this.View.SetStep((UserControl)this.BaseStepThreeViewController.View);

            this.BaseStepThreeViewController.View.RefreshUI();
        }

        /// <summary>
        /// Handles calculation itself
        /// </summary>
        protected override void Calculate()
        {
            base.Calculate();

            try
            {
                //Generate config
                if (CalculationConfiguration != null)
                {
                    // Every run starts from a fresh configuration so that no entries remain from
                    // an earlier run. Only the Id is carried over, and the save handler later uses
                    // it to find the record being edited.
                    int configurationId = CalculationConfiguration.Id;
                    CalculationConfiguration = new PublicRevenuesCalculationConfiguration();
                    CalculationConfiguration.Id = configurationId;
                }
                else
                {
                    CalculationConfiguration = new PublicRevenuesCalculationConfiguration();
                }

                // filling config info
                foreach (DebitViewModel model in this.BaseStepOneViewController.Model.Debits)
                {
                    // Debits and payments without a date are left out. Debits are added before
                    // payments, and the sort below sets the final order.
                    if (model.Date == null)
                    {
                        continue;
                    }
                    CalculationConfiguration.Changes.Add(new CalculationChange(model));
                }

                foreach (PaymentViewModel model in this.BaseStepOneViewController.Model.Payments)
                {
                    if (model.Date == null)
                    {
                        continue;
                    }
                    CalculationConfiguration.Changes.Add(new CalculationChange(model));
                }

                // With no dated entries, the method returns before calculating.
                // CalculationConfiguration stays a new object with no changes, no range and no
                // sums, step three gets no items, and CalculationFailed is not set here.
                if (CalculationConfiguration.Changes.Count == 0)
                {
                    return;
                }

                // The changes are sorted before the range is taken. From is the earliest change
                // date and To is step one's end date, not the last change date.
                CalculationConfiguration.Changes.Sort(CompareCalculationChanges);

                CalculationConfiguration.From = CalculationConfiguration.Changes.Min(x => x.Date);
                CalculationConfiguration.To = this.BaseStepOneViewController.Model.PerformCalculationUpToDate;
                CalculationConfiguration.IsInterestCalculatedOnLastDay = PublicRevenuesStepTwoViewController.Model.BaseStepOneViewModel.IsInterestCalculatedOnLastDay;
                CalculationConfiguration.Method = PublicRevenuesStepTwoViewController.Model.MethodOfCalculation;
                CalculationConfiguration.Mode = PublicRevenuesStepTwoViewController.Model.ModeOfCalculation;
                CalculationConfiguration.TransferOfEquityAtCombinedMethod = PublicRevenuesStepTwoViewController.Model.TransferOfEquityAtCombinedMethod;
                CalculationConfiguration.PaymentMethod = PublicRevenuesStepTwoViewController.Model.PaymentMethod;
                CalculationConfiguration.MethodOfCalculatingInterest = PublicRevenuesStepTwoViewController.Model.MethodOfCalculatingInterest;

                // Start calculation
                var calculation = new PublicRevenuesCalculation();
                // The configuration is split into sub-configurations, and one shared calculation
                // object runs each of them in turn. Every sub-configuration except the last is
                // forced to count interest on the last day, and only the last one uses the user's
                // choice. With three sub-configurations, the first two get true and the third gets
                // step one's flag.
                List<PublicRevenuesCalculationConfiguration> configurations = CalculationConfiguration.GetSubConfigurations();
                foreach (PublicRevenuesCalculationConfiguration configuration in configurations)
                {
                    calculation.Configuration = configuration;
                    if (configurations.LastOrDefault() == configuration)
                        calculation.Configuration.IsInterestCalculatedOnLastDay =
                            CalculationConfiguration.IsInterestCalculatedOnLastDay;
                    else calculation.Configuration.IsInterestCalculatedOnLastDay = true;

                    calculation.Calculate();
                }

                // set model results from calculations
                this.BaseStepThreeViewController.Model.RateType = CalculationConfiguration.RateType;
                this.BaseStepThreeViewController.Model.CalculationType = CalculationConfiguration.CalculationType;

                // Sums and result rows are both read from the shared calculation object after its
                // last run.
                CalculationConfiguration.Sums = new CalculationSums(calculation.Items);
                
                foreach (CalculationItem item in calculation.Items)
                {
                    this.BaseStepThreeViewController.Model.CalculationItems.Add(
                        new CalculationItemViewModel(item));
                }
            }
            catch (Exception ex)
            {
                // Any failure is written to debug output only, marks the calculation as failed and
                // shows a generic message. Rows added before the exception stay in step three's
                // list.
                Debug.WriteLine(ex.Message);
                CalculationFailed = true;
                View.ShowErrorMessage(Strings.GENERIC_CALCULATION_ERROR_MESSAGE, Strings.GENERIC_CALCULATION_ERROR_CAPTION);
            }
        }

        /// <summary>
        /// The configuration that Calculate builds from the steps, with the items it lists.
        /// </summary>
        protected override PublicRevenuesCalculationConfiguration PrepareCalculation()
        {
            // Clears and recalculates in the same way as entering step three, then returns the
            // rebuilt configuration.
            BaseStepThreeViewController.Model.CalculationItems.Clear();
            Calculate();
            return CalculationConfiguration;
        }

        private void BaseStepThreeViewController_OnSaveClick(object sender, EventArgs e)
        {
            this.BaseStepThreeViewController.Model.CalculationItems.Clear();
            // The result is recalculated before saving, so the stored configuration matches the
            // current inputs of steps one and two. If Calculate fails, nothing is saved; if it
            // finds no dated entries, the save below goes ahead with that configuration.
            Calculate();
            if (CalculationFailed)
                return;
            try
            {
                // The save details are copied from step three onto the configuration that
                // Calculate just rebuilt, and the last-day flag is taken directly from step one.
                CalculationConfiguration.AuthorizedPerson = this.BaseStepThreeViewController.Model.AuthorizedPerson;
                CalculationConfiguration.Designation = this.BaseStepThreeViewController.Model.Designation;
                CalculationConfiguration.Date = this.BaseStepThreeViewController.Model.Date;
                CalculationConfiguration.IsInterestCalculatedOnLastDay = this.BaseStepOneViewController.Model.IsInterestCalculatedOnLastDay;
                CalculationConfiguration.ReportNote = this.BaseStepThreeViewController.Model.ReportNote;
                CalculationConfiguration.Location = this.BaseStepThreeViewController.Model.Location;

                #region forming a new CalculationDebitor and a new CalculationCreditor
                // A new debitor and a new creditor are built from step three's data on every save
                // rather than reused from an earlier configuration.
                CalculationConfiguration.Debitor = new CalculationDebitor(
                    this.BaseStepThreeViewController.Model.Debitor);
                CalculationConfiguration.Creditor = new CalculationCreditor(
                   this.BaseStepThreeViewController.Model.Creditor);
                #endregion forming CalculationDebitor and CalculationCreditor

                // A matching Id means an existing record is being edited, since Calculate carried
                // the Id over; otherwise the configuration is inserted as a new record.
                if (_dbContextLocal.PublicRevenuesCalculationConfigurations.Any(a => a.Id == this.CalculationConfiguration.Id))
                {
                    // The user chooses between adding and replacing. Any other result leaves the
                    // switch without saving and without a message.
                    var storingMode = this.BaseStepThreeViewController.SelectStoringMode();
                    switch (storingMode)
                    {
                        case StoringMode.AddStoringModeViewModel:
                            // Add leaves the existing record in place and inserts this
                            // configuration as another one.
                            _dbContextLocal.PublicRevenuesCalculationConfigurations.Add(CalculationConfiguration);
                            _dbContextLocal.SaveChanges();
                            this.BaseStepThreeViewController.CalculationIsStoredSuccessufully();
                            break;
                        case StoringMode.EditStoringModeViewModel:
                            // The Id is kept before the insert because SaveChanges can give the
                            // inserted record a new key. The replacement works as
                            // insert-then-delete: the new record is saved first, then the old
                            // one's debitor, creditor and changes are removed before the record
                            // itself, and a second SaveChanges commits the removal.
                            var previousConfigurationId = CalculationConfiguration.Id;

                            // Break calculation connection to the existing configuration for proper storing.
                            _dbContextLocal.PublicRevenuesCalculationConfigurations.Add(CalculationConfiguration);
                            _dbContextLocal.SaveChanges();

                            // Single throws if the old record is missing, and the catch then runs
                            // after the new record has already been saved.
                            var configurationToDelete = _dbContextLocal.PublicRevenuesCalculationConfigurations.Single(a => a.Id == previousConfigurationId);
                            _dbContextLocal.CalculationDebitors.Remove(configurationToDelete.Debitor);
                            _dbContextLocal.CalculationCreditors.Remove(configurationToDelete.Creditor);
                            // ToList copies the changes first, so removing them from the context
                            // does not alter the collection being iterated.
                            configurationToDelete.Changes.ToList().ForEach(x => _dbContextLocal.CalculationChanges.Remove(x));
                            _dbContextLocal.PublicRevenuesCalculationConfigurations.Remove(configurationToDelete);

                            _dbContextLocal.SaveChanges();
                            this.BaseStepThreeViewController.CalculationIsStoredSuccessufully();
                            break;
                    }
                }
                else
                {
                    _dbContextLocal.PublicRevenuesCalculationConfigurations.Add(CalculationConfiguration);
                    _dbContextLocal.SaveChanges();
                    this.BaseStepThreeViewController.CalculationIsStoredSuccessufully();
                }
            }
            catch (Exception ex)
            {
                // Save errors are written to debug output and reported with a generic message.
                // Objects added to the long-lived context before the failure remain attached to
                // it.
                Debug.WriteLine(ex.Message);
                View.ShowErrorMessage(Strings.GENERIC_SAVE_CALCULATION_ERROR_MESSAGE, Strings.GENERIC_SAVE_CALCULATION_ERROR_CAPTION);
            }
        }
    }
}
