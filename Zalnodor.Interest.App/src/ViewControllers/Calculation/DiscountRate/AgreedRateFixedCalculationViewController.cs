/*
 * Runs a three-step wizard for a fixed agreed-rate interest calculation. Model.Steps holds one
 * view model per step: step one for debits and payments, step two for the calculation method and
 * step three for saving and printing. initModel fills those slots and initViewControllers builds a
 * controller for each filled slot. setStepWithIndex then moves between steps and prepares the
 * target view from the shared models. Calculate rebuilds CalculationConfiguration from the
 * step-one and step-two models, runs one of four calculation classes chosen by the predefined rate
 * type, and lists the resulting items on step three. The save handler recalculates and writes the
 * configuration through a RatesDbContext that the controller owns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalnodor.Interest.App.ViewControllers.Calculation.PublicRevenues;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.Calculation.AgreedRate;
using Zalnodor.Interest.App.Views.Calculation.DefaultInterest;
using Zalnodor.Interest.App.Views.Calculation.PublicRevenues;
using Zalnodor.Interest.App.Views.Calculation.Revaluation;
using Zalnodor.Interest.App.Views.CustomControls;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Calculations;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.ViewModels.Calculation;
using Zalnodor.Interest.Model.ViewModels.Calculation.AgreedRate.Fixed;
using Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepOne;
using Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepThree;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.ViewControllers.Calculation.DiscountRate
{
    /// <summary>
    /// Coordinates the step controllers and owns CalculationConfiguration while the wizard is open.
    /// When CalculationConfiguration is non-null at initModel, the wizard edits a stored
    /// calculation and opens on step three. When it is null, the wizard starts a new calculation on
    /// step one.
    /// </summary>
    public class AgreedRateFixedCalculationViewController : CalculationViewController<AgreedRateFixedCalculationViewModel, AgreedRateFixedCalculationConfiguration>, IViewController
    {
        /// <summary>
        /// The step-two controllers are alternatives. At most one of them matches the runtime type
        /// of Model.Steps[1] at any time, and every later branch picks among them by that type.
        /// Each PrepareAndSet…StepTwoView call builds a new view and controller and replaces the
        /// matching property, so a returning user gets a fresh view over the same or a new model.
        /// </summary>
        public AgreedRateFixedStepOneViewController AgreedRateFixedStepOneViewController { get; private set; }
        public DefaultInterestStepTwoViewController DefaultInterestStepTwoViewController { get; private set; }
        public PublicRevenuesStepTwoViewController PublicRevenuesStepTwoViewController { get; private set; }
        public RevaluationStepTwoViewController RevaluationStepTwoViewController { get; private set; }
        public AgreedRateStepTwoViewController AgreedRateStepTwoViewController { get; private set; }
        public BaseStepThreeViewController BaseStepThreeViewController { get; private set; }

        /// <summary>
        /// A single context lives as long as the controller, so every save goes through the same
        /// change tracker, including the existence check on the Id.
        /// </summary>
        private readonly RatesDbContext _dbContextLocal = new RatesDbContext();

        /// <summary>
        /// Each title is passed to the view in initModel, so the position of a title is also the
        /// page index that navigation events carry (0, 1 or 2).
        /// </summary>
        private string[] stepTitles = new string[] { Strings.DEBITS_AND_PAYMENTS, Strings.METHODS_OF_CALCULATION, Strings.SAVING_AND_PRINTING };

        /// <summary>
        /// The value -1 means no step has been shown yet. Without it, the first setStepWithIndex(0)
        /// would match the equality guard and return without showing step one.
        /// </summary>
        private int _currentPageIndex = -1;

        /// <summary>
        /// Set to 0 for a new calculation and to 2 when editing a configuration, so an edited
        /// calculation opens straight on the saving and printing step.
        /// </summary>
        private int _defaultPageIndex = 0;


        /// <summary>
        /// New calculation: no configuration is supplied, so initModel later takes the else branch
        /// and leaves step two empty until it is first shown.
        /// </summary>
        public AgreedRateFixedCalculationViewController(ICalculationView view)
            : base(view)
        {
        }

        /// <summary>
        /// Passes an existing CalculationViewModel to the base. Here too, initModel decides between
        /// edit and new only by whether CalculationConfiguration is null.
        /// </summary>
        public AgreedRateFixedCalculationViewController(ICalculationView view, CalculationViewModel model)
            : base(view, model)
        {
        }

        /// <summary>
        /// Edit path: a non-null configuration makes initModel rebuild all three step models from
        /// it and sets the default page to step three.
        /// </summary>
        public AgreedRateFixedCalculationViewController(ICalculationView view, AgreedRateFixedCalculationConfiguration configuration)
            : base(view, configuration)
        {
        }

        /// <summary>
        /// Replaces the step view models that base.initModel produced with the ones this
        /// calculation needs. Slot 0 is always the fixed agreed-rate step-one model, slot 1 is
        /// empty or a step-two model chosen by rate type, and slot 2 is always a step-three model.
        /// initViewControllers relies on this layout and casts each slot to these exact types.
        /// </summary>
        protected override void initModel()
        {
            base.initModel();

            // Assigned on both branches below and stored in slot 0 only at the end, so the edit
            // branch can hand it to the step-two models before it is placed.
            AgreedRateFixedStepOneViewModel agreedRateFixedStepOneViewModel;

            if (CalculationConfiguration != null)
            {
                // Opens on step three. OnViewLoaded passes validationDisabled = true, so the jump
                // from -1 to 2 is neither blocked nor validated.
                _defaultPageIndex = 2;

                agreedRateFixedStepOneViewModel = new AgreedRateFixedStepOneViewModel(CalculationConfiguration);

                // The stored rate type picks the step-two model. PERFORMER and DEBITOR both map to
                // the default-interest model, because Calculate stored DEBITOR only as a variant
                // of PERFORMER chosen by the penalty-interest setting. A CUSTOM rate type, or any
                // other predefined type, falls through to the plain agreed-rate model.
                if (CalculationConfiguration.MyRateType == MyRateType.PREDEFINED && (CalculationConfiguration.RateType == CalculationRateType.DEFAULT_INTEREST_PERFORMER || CalculationConfiguration.RateType == CalculationRateType.DEFAULT_INTEREST_DEBITOR))
                {
                    Model.Steps[1] = new DefaultInterestStepTwoViewModel(CalculationConfiguration)
                    {
                        BaseStepOneViewModel = agreedRateFixedStepOneViewModel
                    };
                }
                else if (CalculationConfiguration.MyRateType == MyRateType.PREDEFINED && CalculationConfiguration.RateType == CalculationRateType.PUBLIC_REVENUE)
                {
                    Model.Steps[1] = new PublicRevenuesStepTwoViewModel(CalculationConfiguration)
                    {
                        BaseStepOneViewModel = agreedRateFixedStepOneViewModel
                    };
                }
                else if (CalculationConfiguration.MyRateType == MyRateType.PREDEFINED && (CalculationConfiguration.RateType == CalculationRateType.PUBLIC_REVENUE_REVALUATION || CalculationConfiguration.RateType == CalculationRateType.DEFAULT_INTEREST_REVALUATION))
                {
                    Model.Steps[1] = new RevaluationStepTwoViewModel(CalculationConfiguration)
                    {
                        BaseStepOneViewModel = agreedRateFixedStepOneViewModel
                    };
                }
                else
                {
                    // This model gets no BaseStepOneViewModel here.
                    // PrepareAndSetAgreedRateStepTwoView assigns it each time step two is shown.
                    Model.Steps[1] = new AgreedRateStepTwoViewModel(CalculationConfiguration);
                }

                // IsEditCalculation marks the step-three model as belonging to a stored
                // calculation rather than a new one.
                BaseStepThreeViewModel baseStepThreeViewModel = new BaseStepThreeViewModel(CalculationConfiguration)
                {
                    IsEditCalculation = true
                };

                Model.Steps[2] = baseStepThreeViewModel;
            }
            else
            {
                // Wraps the step-one model that is already in slot 0, so that model must be a
                // BaseStepOneViewModel, otherwise the cast throws InvalidCastException.
                agreedRateFixedStepOneViewModel = new AgreedRateFixedStepOneViewModel((BaseStepOneViewModel)Model.Steps[0]);

                // Step two stays empty for a new calculation. Its type depends on the rate picked
                // in step one, so PrepareAndSetStepTwo creates it when step two is first shown.
                // initViewControllers skips it while the slot is null.
                Model.Steps[1] = null;

                BaseStepThreeViewModel baseStepThreeViewModel = new BaseStepThreeViewModel();

                // Shows the account columns only when at least one debit carries an account date
                // or a non-empty account number. With no debits, Any returns false and the columns
                // stay hidden.
                baseStepThreeViewModel.ShowAccountNumberAndDate = agreedRateFixedStepOneViewModel.Debits.Any(x => x.AccountDate != null || !string.IsNullOrEmpty(x.AccountNumber));

                Model.Steps[2] = baseStepThreeViewModel;
            }

            // The title is set after either branch so both edit and new calculations show the same
            // heading on step one.
            agreedRateFixedStepOneViewModel.Title = Strings.AGREED_RATE_FIXED;

            // Slot 0 is overwritten last because the edit branch needs the new step-one model
            // before this point. From here on it is an AgreedRateFixedStepOneViewModel, which
            // initViewControllers casts it to.
            Model.Steps[0] = agreedRateFixedStepOneViewModel;

            // Sends the three step titles to the view's navigation. Their order must match the
            // page indexes handled in setStepWithIndex.
            View.SetNavigationItemTitles(stepTitles);
        }

        /// <summary>
        /// Builds one controller per filled step slot after initModel has laid them out. Step two
        /// gets a controller only in edit mode. In new mode it is built later, in
        /// PrepareAndSetStepTwo.
        /// </summary>
        protected override void initViewControllers()
        {
            base.initViewControllers();

            AgreedRateFixedStepOneView agreedRateFixedStepOneView = new AgreedRateFixedStepOneView();
            // This cast needs slot 0 to hold an AgreedRateFixedStepOneViewModel, which initModel
            // always puts there.
            this.AgreedRateFixedStepOneViewController = new AgreedRateFixedStepOneViewController(agreedRateFixedStepOneView, (AgreedRateFixedStepOneViewModel)Model.Steps[0]);

            if (Model.Steps[1] != null)
            {
                // Exact type comparison, not an is-check, so a subclass of one of these models
                // would match no branch and get no controller. The same exact match is used in
                // PrepareAndSetStepThree and Calculate.
                if (Model.Steps[1].GetType() == typeof(DefaultInterestStepTwoViewModel))
                {
                    DefaultInterestStepTwoView defaultInterestStepTwoView = new DefaultInterestStepTwoView();
                    this.DefaultInterestStepTwoViewController = new DefaultInterestStepTwoViewController(defaultInterestStepTwoView, (DefaultInterestStepTwoViewModel)Model.Steps[1]);
                }
                else if (Model.Steps[1].GetType() == typeof(PublicRevenuesStepTwoViewModel))
                {
                    PublicRevenuesStepTwoView publicRevenuesStepTwoView = new PublicRevenuesStepTwoView();
                    this.PublicRevenuesStepTwoViewController = new PublicRevenuesStepTwoViewController(publicRevenuesStepTwoView, (PublicRevenuesStepTwoViewModel)Model.Steps[1]);
                }
                else if (Model.Steps[1].GetType() == typeof(RevaluationStepTwoViewModel))
                {
                    RevaluationStepTwoView revaluationStepTwoView = new RevaluationStepTwoView();
                    this.RevaluationStepTwoViewController = new RevaluationStepTwoViewController(revaluationStepTwoView, (RevaluationStepTwoViewModel)Model.Steps[1]);
                }
                else if (Model.Steps[1].GetType() == typeof(AgreedRateStepTwoViewModel))
                {
                    AgreedRateStepTwoView agreedRateStepTwoView = new AgreedRateStepTwoView();
                    this.AgreedRateStepTwoViewController = new AgreedRateStepTwoViewController(agreedRateStepTwoView, (AgreedRateStepTwoViewModel)Model.Steps[1]);
                }
            }

            BaseStepThreeView baseStepThreeView = new BaseStepThreeView();
            // The step-three controller always exists, so PrepareAndSetStepThree and Calculate can
            // write to its model without a null check.
            this.BaseStepThreeViewController = new BaseStepThreeViewController(baseStepThreeView, (BaseStepThreeViewModel)Model.Steps[2]);
            // Saving starts from the step-three controller's event. The handler recalculates
            // before writing anything to the database.
            this.BaseStepThreeViewController.OnSaveClick += BaseStepThreeViewController_OnSaveClick;
        }

        public override void OnViewLoaded(object sender, ViewEventArgs e)
        {
            base.OnViewLoaded(sender, e);

            // The first display skips validation. From -1 this shows step one for a new
            // calculation, or step three for an edit, whose step-two controller
            // initViewControllers has already built.
            setStepWithIndex(_defaultPageIndex, true);
        }

        public override void View_OnNavigationItemSelected(object sender, ViewEventArgs e)
        {
            base.View_OnNavigationItemSelected(sender, e);

            // Unboxes the page index. The event argument must be a boxed Int16, otherwise the
            // unbox throws InvalidCastException even if the number fits.
            Int16 pageIndex = (Int16)e.Arguments[0];

            setStepWithIndex(pageIndex);
        }

        public override void View_OnNavigationItemPreviousSelected(object sender, ViewEventArgs e)
        {
            base.View_OnNavigationItemPreviousSelected(sender, e);

            // Going back from step one gives -1, which no case in setStepWithIndex handles, so
            // nothing changes.
            Int16 pageIndex = (Int16)(_currentPageIndex - 1);

            setStepWithIndex(pageIndex);
        }

        public override void View_OnNavigationItemNextSelected(object sender, ViewEventArgs e)
        {
            base.View_OnNavigationItemNextSelected(sender, e);

            // Going forward from step three gives 3, which no case handles, so the wizard stays on
            // step three.
            Int16 pageIndex = (Int16)(_currentPageIndex + 1);

            setStepWithIndex(pageIndex);
        }

        /// <summary>
        /// Switches the wizard to a page, prepares its view and keeps _currentPageIndex and the
        /// navigation selection in step. Pages 1 and 2 are reached only when step one passes
        /// validation, unless validationDisabled is true. Indexes outside 0..2 match no case and
        /// leave the state as it is.
        /// </summary>
        private void setStepWithIndex(Int32 pageIndex, Boolean validationDisabled = false)
        {
            // Re-selecting the current page returns at once, so its view is not rebuilt and the
            // user's edits on it are kept.
            if (_currentPageIndex == pageIndex)
            {
                return;
            }
            else if (pageIndex - _currentPageIndex == 2 && !validationDisabled)
            {
                // A forward jump of exactly two pages (0 to 2) is refused with a message, so step
                // three is never prepared before the step-two model for the current rate has been
                // built. A jump from 2 back to 0 gives -2 and is allowed. The first load from -1
                // to 2 is 3 and is allowed too.
                InformationMessageForm informationMessageForm = new InformationMessageForm(Strings.NAVIGATION_TO_STEP_THREE_BLOCKED, Strings.DEFAULT_INFO_CAPTION);

                informationMessageForm.ShowDialog();
            }
            else
            {
                // _currentPageIndex changes only after the step has been prepared and, for pages 1
                // and 2, validated. A failed validation leaves the user on the current page.
                switch (pageIndex)
                {
                    case 0:
                        PrepareAndSetStepOne();

                        _currentPageIndex = 0;

                        View.SelectNavigationItem(_currentPageIndex);

                        break;

                    case 1:

                        // Both forward targets validate step one only. When moving from step two
                        // to step three, any checks on step two happen inside
                        // PrepareAndSetStepThree and Calculate.
                        if (validationDisabled || AgreedRateFixedStepOneViewController.PerformValidationForNextStep())
                        {
                            PrepareAndSetStepTwo();

                            _currentPageIndex = 1;

                            View.SelectNavigationItem(_currentPageIndex);
                        }

                        break;

                    case 2:

                        if (validationDisabled || AgreedRateFixedStepOneViewController.PerformValidationForNextStep())
                        {
                            PrepareAndSetStepThree();

                            _currentPageIndex = 2;

                            View.SelectNavigationItem(_currentPageIndex);
                        }

                        break;
                }
            }
        }

        private void PrepareAndSetStepOne()
        {
            // Step one's controller and view are built once in initViewControllers, so going back
            // shows the same view with the user's data intact.
            View.SetStep((System.Windows.Forms.UserControl)AgreedRateFixedStepOneViewController.View);
        }

        /// <summary>
        /// Builds the step-two heading from step one and shows the step-two view that matches the
        /// selected predefined rate type. A CUSTOM rate, or a predefined type with no dedicated
        /// view, gets the plain agreed-rate view.
        /// </summary>
        private void PrepareAndSetStepTwo()
        {
            // Looks up the display text for the selected rate type. Single throws if no entry in
            // the list has that value, or if several do.
            String rateIndexType = AgreedRateFixedStepOneViewController.Model.RateTypes.DataSource.Single(a => a.Value == (Int32)AgreedRateFixedStepOneViewController.Model.SelectedRateType).Display;

            // For example, with RateValue 5 this yields the agreed-rate text, " - ", the fixed
            // text, two spaces and "5%". The rate abbreviation or index type is appended next.
            String title = String.Concat(Strings.AGREED_RATE, " - ", Strings.FIXED, "  ", AgreedRateFixedStepOneViewController.Model.RateValue, "%");

            if (AgreedRateFixedStepOneViewController.Model.SelectedRateType == MyRateType.PREDEFINED)
            {
                // Reads SelectedPredefinedRate with no null check, so a predefined rate type needs
                // a selected rate here.
                title += " + " + AgreedRateFixedStepOneViewController.Model.SelectedPredefinedRate.RateAbbreviation;
            }
            else
            {
                title += " " + rateIndexType;
            }

            // Only DEFAULT_INTEREST_PERFORMER is tested because step one offers the performer
            // type. The DEBITOR variant is derived later, in Calculate, from the penalty-interest
            // setting.
            if (AgreedRateFixedStepOneViewController.Model.SelectedRateType == MyRateType.PREDEFINED &&
               AgreedRateFixedStepOneViewController.Model.SelectedPredefinedRate.PredefinedRateType == CalculationRateType.DEFAULT_INTEREST_PERFORMER)
            {
                PrepareAndSetDefaultInterestStepTwoView(title);
            }
            else if (AgreedRateFixedStepOneViewController.Model.SelectedRateType == MyRateType.PREDEFINED &&
                    AgreedRateFixedStepOneViewController.Model.SelectedPredefinedRate.PredefinedRateType == CalculationRateType.PUBLIC_REVENUE)
            {
                PrepareAndSetPublicRevenuesStepTwoView(title);
            }
            else if (AgreedRateFixedStepOneViewController.Model.SelectedRateType == MyRateType.PREDEFINED &&
                    (AgreedRateFixedStepOneViewController.Model.SelectedPredefinedRate.PredefinedRateType == CalculationRateType.PUBLIC_REVENUE_REVALUATION ||
                     AgreedRateFixedStepOneViewController.Model.SelectedPredefinedRate.PredefinedRateType == CalculationRateType.DEFAULT_INTEREST_REVALUATION))
            {
                PrepareAndSetRevaluationStepTwoView(title);
            }
            else
            {
                PrepareAndSetAgreedRateStepTwoView(title);
            }
        }

        /// <summary>
        /// Shows the default-interest step two and keeps its model in slot 1. An empty slot in edit
        /// mode is rebuilt from the stored configuration. An empty slot, or one holding a different
        /// step-two type, gets a blank model. A slot that already holds this type is reused, so the
        /// user's earlier choices survive a return to step two.
        /// </summary>
        private void PrepareAndSetDefaultInterestStepTwoView(String title)
        {
            if (Model.Steps[1] == null && CalculationConfiguration != null)
            {
                Model.Steps[1] = new DefaultInterestStepTwoViewModel(CalculationConfiguration);
            }
            else if (Model.Steps[1] == null || Model.Steps[1].GetType() != typeof(DefaultInterestStepTwoViewModel))
            {
                Model.Steps[1] = new DefaultInterestStepTwoViewModel();
            }

            DefaultInterestStepTwoView defaultInterestStepTwoView = new DefaultInterestStepTwoView();
            this.DefaultInterestStepTwoViewController = new DefaultInterestStepTwoViewController(defaultInterestStepTwoView, (DefaultInterestStepTwoViewModel)Model.Steps[1]);

            DefaultInterestStepTwoViewController.Model.Title = title;
            // Connects step two to the current step-one model, so the step-two logic can read
            // debits and step-one options.
            DefaultInterestStepTwoViewController.Model.BaseStepOneViewModel = AgreedRateFixedStepOneViewController.Model;

            // Recommended actions are applied for every calculation, but defaults only for a new
            // one. This keeps the stored choices of an edited calculation from being overwritten.
            DefaultInterestStepTwoViewController.SetRecommendedActionsInterestStepTwoDependiongOnConditions();

            if (CalculationConfiguration == null)
            {
                DefaultInterestStepTwoViewController.SetDefaultActionsInterestStepTwoDependiongOnConditions();
            }

            // The visibility rules run after the defaults so that they see the final model values.
            // RefreshUI then pushes the model into the view before it is shown.
            DefaultInterestStepTwoViewController.SetVisibilityApplicationRateOfRetailPrice();
            DefaultInterestStepTwoViewController.SetVisibilityApplicationOfPenaltyInterestRate();
            DefaultInterestStepTwoViewController.SetVisibilityRepaymentMethod();
            DefaultInterestStepTwoViewController.View.RefreshUI();

            View.SetStep((System.Windows.Forms.UserControl)DefaultInterestStepTwoViewController.View);
        }

        /// <summary>
        /// Same create-or-reuse rule for slot 1 as the default-interest version. Here the defaults
        /// run before the recommended actions, and the view is shown before RefreshUI.
        /// </summary>
        private void PrepareAndSetPublicRevenuesStepTwoView(String title)
        {
            if (Model.Steps[1] == null && CalculationConfiguration != null)
            {
                Model.Steps[1] = new PublicRevenuesStepTwoViewModel(CalculationConfiguration);
            }
            else if (Model.Steps[1] == null || Model.Steps[1].GetType() != typeof(PublicRevenuesStepTwoViewModel))
            {
                Model.Steps[1] = new PublicRevenuesStepTwoViewModel();
            }

            PublicRevenuesStepTwoView publicRevenuesStepTwoView = new PublicRevenuesStepTwoView();
            PublicRevenuesStepTwoViewController = new PublicRevenuesStepTwoViewController(publicRevenuesStepTwoView, (PublicRevenuesStepTwoViewModel)Model.Steps[1]);

            PublicRevenuesStepTwoViewController.Model.Title = title;
            PublicRevenuesStepTwoViewController.Model.BaseStepOneViewModel = AgreedRateFixedStepOneViewController.Model;

            // Defaults are applied only for a new calculation, so an edited one keeps its stored
            // method choices.
            if (CalculationConfiguration == null)
            {
                PublicRevenuesStepTwoViewController.SetDefaultActionsInterestStepTwoDependiongOnConditions();
            }

            PublicRevenuesStepTwoViewController.SetRecommendedActionsInterestStepTwoDependiongOnConditions();
            PublicRevenuesStepTwoViewController.SetVisibilityRepaymentMethod();
            View.SetStep((System.Windows.Forms.UserControl)PublicRevenuesStepTwoViewController.View);

            PublicRevenuesStepTwoViewController.View.RefreshUI();
        }

        /// <summary>
        /// Same slot-1 rule for the revaluation model. Its controller uses its own method names for
        /// defaults, recommended actions and repayment-method visibility.
        /// </summary>
        private void PrepareAndSetRevaluationStepTwoView(String title)
        {
            if (Model.Steps[1] == null && this.CalculationConfiguration != null)
            {
                Model.Steps[1] = new RevaluationStepTwoViewModel(CalculationConfiguration);
            }
            else if (Model.Steps[1] == null || Model.Steps[1].GetType() != typeof(RevaluationStepTwoViewModel))
            {
                Model.Steps[1] = new RevaluationStepTwoViewModel();
            }

            RevaluationStepTwoView revaluationStepTwoView = new RevaluationStepTwoView();
            this.RevaluationStepTwoViewController = new RevaluationStepTwoViewController(revaluationStepTwoView, (RevaluationStepTwoViewModel)Model.Steps[1]);

            RevaluationStepTwoViewController.Model.Title = title;
            RevaluationStepTwoViewController.Model.BaseStepOneViewModel = AgreedRateFixedStepOneViewController.Model;

            if (CalculationConfiguration == null)
            {
                RevaluationStepTwoViewController.SetDefaultActionsStepTwoDependiongOnConditions();
            }

            RevaluationStepTwoViewController.SetRecommendedActionsStepTwoDependiongOnConditions();
            RevaluationStepTwoViewController.SetRepaymentMethodVisibility();
            RevaluationStepTwoViewController.View.RefreshUI();

            View.SetStep((System.Windows.Forms.UserControl)RevaluationStepTwoViewController.View);
        }

        /// <summary>
        /// Same slot-1 rule for the plain agreed-rate model. It also hides the
        /// methods-of-calculation section for a CUSTOM rate.
        /// </summary>
        private void PrepareAndSetAgreedRateStepTwoView(String title)
        {
            if (Model.Steps[1] == null && CalculationConfiguration != null)
            {
                Model.Steps[1] = new AgreedRateStepTwoViewModel(CalculationConfiguration);
            }
            else if (Model.Steps[1] == null || Model.Steps[1].GetType() != typeof(AgreedRateStepTwoViewModel))
            {
                Model.Steps[1] = new AgreedRateStepTwoViewModel();
            }

            AgreedRateStepTwoView agreedRateStepTwoView = new AgreedRateStepTwoView();
            AgreedRateStepTwoViewController = new AgreedRateStepTwoViewController(agreedRateStepTwoView, (AgreedRateStepTwoViewModel)Model.Steps[1]);

            AgreedRateStepTwoViewController.Model.Title = title;
            AgreedRateStepTwoViewController.Model.BaseStepOneViewModel = AgreedRateFixedStepOneViewController.Model;

            if (CalculationConfiguration == null)
            {
                AgreedRateStepTwoViewController.SetDefaultActionsInterestStepTwoDependiongOnConditions();
            }

            // The methods-of-calculation section is shown only for non-custom rates. The flag is
            // set on the view's model before RefreshUI so the view picks it up.
            if (AgreedRateFixedStepOneViewController.Model.SelectedRateType == MyRateType.CUSTOM)
            {
                AgreedRateStepTwoViewController.View.Model.IsMethodsOfCalculationVisible = false;
            }
            else
            {
                AgreedRateStepTwoViewController.View.Model.IsMethodsOfCalculationVisible = true;
            }

            AgreedRateStepTwoViewController.SetRecommendedActionsInterestStepTwoDependiongOnConditions();
            AgreedRateStepTwoViewController.SetVisibilityRepaymentMethod();

            View.SetStep((System.Windows.Forms.UserControl)AgreedRateStepTwoViewController.View);

            AgreedRateStepTwoViewController.View.RefreshUI();
        }

        /// <summary>
        /// Copies every step-one and step-two value that step three and the report need, runs
        /// Calculate and shows the result. Slot 1 must already hold a step-two model: GetType on an
        /// empty slot throws NullReferenceException. setStepWithIndex prevents that by refusing a
        /// jump from step one straight to step three.
        /// </summary>
        private void PrepareAndSetStepThree()
        {
            // Same title as step two, except that a missing predefined rate adds nothing here
            // instead of throwing.
            String rateIndexType = AgreedRateFixedStepOneViewController.Model.RateTypes.
                                DataSource.
                                    Single(a => a.Value == (Int32)AgreedRateFixedStepOneViewController.Model.SelectedRateType).
                                        Display;

            String title = String.Concat(Strings.AGREED_RATE, " - ", Strings.FIXED, "  ", AgreedRateFixedStepOneViewController.Model.RateValue, "%");

            if (AgreedRateFixedStepOneViewController.Model.SelectedRateType == MyRateType.PREDEFINED)
            {
                title += AgreedRateFixedStepOneViewController.Model.SelectedPredefinedRate != null ? " + " + AgreedRateFixedStepOneViewController.Model.SelectedPredefinedRate.RateAbbreviation : "";
            }
            else
            {
                title += " " + rateIndexType;
            }

            BaseStepThreeViewController.Model.IsInterestCalculatedOnLastDay = AgreedRateFixedStepOneViewController.Model.IsInterestCalculatedOnLastDay;

            BaseStepThreeViewController.Model.EndDateForInterestCalculation = AgreedRateFixedStepOneViewController.Model.PerformCalculationUpToDate;

            // RefreshModel first copies the step-two view's current input into its model, so the
            // values copied below are what the user sees rather than what was there when the view
            // was built.
            if (Model.Steps[1].GetType() == typeof(DefaultInterestStepTwoViewModel))
            {
                DefaultInterestStepTwoViewController.View.RefreshModel();

                // Only the default-interest and public-revenue branches provide a combined-method
                // transfer value. The revaluation and agreed-rate branches set it to null, so an
                // old value cannot carry over after the rate type changes.
                BaseStepThreeViewController.Model.TransferOfEquityCombinedMethod = DefaultInterestStepTwoViewController.Model.TransferOfEquityAtCombinedMethod;

                // Retail-price and penalty-interest settings are copied only on this branch. Other
                // branches leave whatever step three already held.
                BaseStepThreeViewController.Model.ApplicationRateRetailPrice = DefaultInterestStepTwoViewController.Model.ApplicationRateOfRetailPrice;

                BaseStepThreeViewController.Model.ApplicationOfPenaltyInterestRate = DefaultInterestStepTwoViewController.Model.ApplicationOfPenaltyInterestRate;

                // ShowAccountNumberAndDate is taken from the step-one model only when one is
                // linked. Otherwise step three keeps the value initModel computed.
                if (DefaultInterestStepTwoViewController.Model.BaseStepOneViewModel != null)
                {
                    BaseStepThreeViewController.Model.ShowAccountNumberAndDate = DefaultInterestStepTwoViewController.Model.BaseStepOneViewModel.ShowAccountNumberAndDate;
                }
            }
            else if (Model.Steps[1].GetType() == typeof(PublicRevenuesStepTwoViewModel))
            {
                PublicRevenuesStepTwoViewController.View.RefreshModel();

                BaseStepThreeViewController.Model.TransferOfEquityCombinedMethod = PublicRevenuesStepTwoViewController.Model.TransferOfEquityAtCombinedMethod;

                if (PublicRevenuesStepTwoViewController.Model.BaseStepOneViewModel != null)
                {
                    BaseStepThreeViewController.Model.ShowAccountNumberAndDate = PublicRevenuesStepTwoViewController.Model.BaseStepOneViewModel.ShowAccountNumberAndDate;
                }
            }
            else if (Model.Steps[1].GetType() == typeof(RevaluationStepTwoViewModel))
            {
                RevaluationStepTwoViewController.View.RefreshModel();

                BaseStepThreeViewController.Model.TransferOfEquityCombinedMethod = null;

                if (RevaluationStepTwoViewController.Model.BaseStepOneViewModel != null)
                {
                    BaseStepThreeViewController.Model.ShowAccountNumberAndDate = RevaluationStepTwoViewController.Model.BaseStepOneViewModel.ShowAccountNumberAndDate;
                }
            }
            else if (Model.Steps[1].GetType() == typeof(AgreedRateStepTwoViewModel))
            {
                AgreedRateStepTwoViewController.View.RefreshModel();

                BaseStepThreeViewController.Model.TransferOfEquityCombinedMethod = null;

                // Maturity and convergence period settings are passed to step three only for the
                // plain agreed-rate calculation.
                BaseStepThreeViewController.Model.AgreedRateFixedMaturity = AgreedRateFixedStepOneViewController.Model.SelectedMaturity;

                BaseStepThreeViewController.Model.AgreedRateFixedPeriodOfConvergement = AgreedRateFixedStepOneViewController.Model.SelectedPeriodOfConvergement;

                BaseStepThreeViewController.Model.AgreedRateFixedPeriodOfConvergementStartDate = AgreedRateFixedStepOneViewController.Model.PeriodOfConvergementStartDate;

                if (AgreedRateStepTwoViewController.Model.BaseStepOneViewModel != null)
                {
                    BaseStepThreeViewController.Model.ShowAccountNumberAndDate = AgreedRateStepTwoViewController.Model.BaseStepOneViewModel.ShowAccountNumberAndDate;
                }
            }

            // These four casts need every step-two model type to derive from BaseStepTwoViewModel,
            // otherwise InvalidCastException is thrown.
            BaseStepThreeViewController.Model.MethodOfCalculation = ((BaseStepTwoViewModel)Model.Steps[1]).MethodOfCalculation;

            BaseStepThreeViewController.Model.RepaymentMethod = ((BaseStepTwoViewModel)Model.Steps[1]).PaymentMethod;

            BaseStepThreeViewController.Model.ModeOfCalculation = ((BaseStepTwoViewModel)Model.Steps[1]).ModeOfCalculation;

            BaseStepThreeViewController.Model.MethodOfCalculatingInterest = ((BaseStepTwoViewModel)Model.Steps[1]).MethodOfCalculatingInterest;

            // Converts the step-one rate to Decimal. If RateValue is a nullable type with no
            // value, this throws InvalidOperationException.
            BaseStepThreeViewController.Model.FixedRateValue = (Decimal)AgreedRateFixedStepOneViewController.Model.RateValue;

            // The list is cleared because Calculate adds items without clearing first. Without
            // this, revisiting step three would double the rows.
            BaseStepThreeViewController.Model.CalculationItems.Clear();

            // Calculate catches its own exceptions and shows an error dialog, so step three is
            // still displayed after a failure, with whatever items were added before the error.
            Calculate();

            View.SetStep((System.Windows.Forms.UserControl)BaseStepThreeViewController.View);

            // The title is set after SetStep and before RefreshUI, so the refresh shows it.
            BaseStepThreeViewController.Model.Title = title;

            BaseStepThreeViewController.View.RefreshUI();
        }

        /// <summary>
        /// Rebuilds CalculationConfiguration from the step models, then runs the matching
        /// calculation and appends its items to step three. The caller clears CalculationItems
        /// first. With no dated debits or payments, it returns early and adds no items. Any
        /// exception is reported through the view and sets CalculationFailed.
        /// </summary>
        protected override void Calculate()
        {
            base.Calculate();

            try
            {
                if (CalculationConfiguration != null)
                {
                    // A new configuration object is built rather than editing the old one. The
                    // stored Id is carried over so that the save handler finds the existing row
                    // and asks how to store it.
                    var id = CalculationConfiguration.Id;

                    CalculationConfiguration = new AgreedRateFixedCalculationConfiguration();

                    CalculationConfiguration.IsInterestCalculatedOnLastDay = AgreedRateFixedStepOneViewController.Model.IsInterestCalculatedOnLastDay;

                    CalculationConfiguration.IsReductedFixedPartForNegativeRates = AgreedRateFixedStepOneViewController.Model.IsReductedFixedPartForNegativeRates;

                    CalculationConfiguration.AgreedRateFixedMaturity = AgreedRateFixedStepOneViewController.Model.SelectedMaturity;

                    CalculationConfiguration.AgreedRateFixedPeriodOfConvergement = AgreedRateFixedStepOneViewController.Model.SelectedPeriodOfConvergement;

                    CalculationConfiguration.AgreedRateFixedPeriodOfConvergementStartDate = AgreedRateFixedStepOneViewController.Model.PeriodOfConvergementStartDate;

                    // A null choice is stored as 0, so the configuration never holds a null for
                    // this field.
                    CalculationConfiguration.AgreedRateFixedApplicationOfInterestBeforeStartPeriodOfConvergement =
                        AgreedRateFixedStepOneViewController.Model.ApplicationOfInterestBeforeStartPeriodOfConvergement ?? 0;

                    CalculationConfiguration.Id = id;
                }
                else
                {
                    // A new calculation gets a configuration without a copied Id. The save handler
                    // then finds no matching row and adds it.
                    CalculationConfiguration = new AgreedRateFixedCalculationConfiguration();

                    CalculationConfiguration.IsInterestCalculatedOnLastDay = AgreedRateFixedStepOneViewController.Model.IsInterestCalculatedOnLastDay;

                    CalculationConfiguration.IsReductedFixedPartForNegativeRates = AgreedRateFixedStepOneViewController.Model.IsReductedFixedPartForNegativeRates;

                    CalculationConfiguration.AgreedRateFixedMaturity = AgreedRateFixedStepOneViewController.Model.SelectedMaturity;

                    CalculationConfiguration.AgreedRateFixedPeriodOfConvergement = AgreedRateFixedStepOneViewController.Model.SelectedPeriodOfConvergement;

                    CalculationConfiguration.AgreedRateFixedPeriodOfConvergementStartDate = AgreedRateFixedStepOneViewController.Model.PeriodOfConvergementStartDate;

                    CalculationConfiguration.AgreedRateFixedApplicationOfInterestBeforeStartPeriodOfConvergement =
                        AgreedRateFixedStepOneViewController.Model.ApplicationOfInterestBeforeStartPeriodOfConvergement ?? 0;
                }

                // Only dated debits become calculation changes. An undated row is skipped instead
                // of failing the whole calculation.
                foreach (DebitViewModel debit in AgreedRateFixedStepOneViewController.Model.Debits)
                {
                    if (debit.Date == null)
                    {
                        continue;
                    }

                    CalculationConfiguration.Changes.Add(new CalculationChange(debit));
                }

                // Payments follow the same rule. Their changes are added after the debits, then
                // the sort below orders the combined list.
                foreach (var payment in AgreedRateFixedStepOneViewController.Model.Payments)
                {
                    if (payment.Date == null)
                    {
                        continue;
                    }

                    CalculationConfiguration.Changes.Add(new CalculationChange(payment));
                }

                // With no dated entries, the method returns before From, To, the rate settings or
                // Sums are set, and step three gets no items and no rate fields.
                if (CalculationConfiguration.Changes.Count == 0)
                {
                    return;
                }

                // Sorts the changes with CompareCalculationChanges, so the calculation classes
                // receive them in that order.
                CalculationConfiguration.Changes.Sort(CompareCalculationChanges);

                //set the date of the first change
                CalculationConfiguration.From = CalculationConfiguration.Changes.Min(x => x.Date);
                // The calculation runs from the earliest dated change up to the end date chosen in
                // step one. For example, debits dated 1 March and 10 April with an end date of 30
                // June give From = 1 March and To = 30 June.
                CalculationConfiguration.To = AgreedRateFixedStepOneViewController.Model.PerformCalculationUpToDate;

                CalculationConfiguration.IsInterestCalculatedOnLastDay = AgreedRateFixedStepOneViewController.Model.IsInterestCalculatedOnLastDay;

                CalculationConfiguration.FixedRate = (Decimal)AgreedRateFixedStepOneViewController.Model.RateValue;
                CalculationConfiguration.MyRateType = AgreedRateFixedStepOneViewController.Model.SelectedRateType;

                // The step-two settings are read from the controller that matches the slot's exact
                // type. The fields a branch does not set keep their defaults from the new
                // configuration object.
                if (Model.Steps[1].GetType() == typeof(DefaultInterestStepTwoViewModel))
                {
                    CalculationConfiguration.Method = DefaultInterestStepTwoViewController.Model.MethodOfCalculation;
                    CalculationConfiguration.Mode = DefaultInterestStepTwoViewController.Model.ModeOfCalculation;
                    CalculationConfiguration.PaymentMethod = DefaultInterestStepTwoViewController.Model.PaymentMethod;
                    CalculationConfiguration.ApplicationOfPenaltyInterestRate = DefaultInterestStepTwoViewController.Model.ApplicationOfPenaltyInterestRate;
                    CalculationConfiguration.TransferOfEquityAtCombinedMethod = DefaultInterestStepTwoViewController.Model.TransferOfEquityAtCombinedMethod;
                    CalculationConfiguration.ApplicationRateOfRetailPrice = DefaultInterestStepTwoViewController.Model.ApplicationRateOfRetailPrice;
                    CalculationConfiguration.MethodOfCalculatingInterest = DefaultInterestStepTwoViewController.Model.MethodOfCalculatingInterest;
                }
                else if (Model.Steps[1].GetType() == typeof(PublicRevenuesStepTwoViewModel))
                {
                    CalculationConfiguration.Method = PublicRevenuesStepTwoViewController.Model.MethodOfCalculation;
                    CalculationConfiguration.Mode = PublicRevenuesStepTwoViewController.Model.ModeOfCalculation;
                    CalculationConfiguration.TransferOfEquityAtCombinedMethod = PublicRevenuesStepTwoViewController.Model.TransferOfEquityAtCombinedMethod;
                    CalculationConfiguration.PaymentMethod = PublicRevenuesStepTwoViewController.Model.PaymentMethod;
                    CalculationConfiguration.MethodOfCalculatingInterest = PublicRevenuesStepTwoViewController.Model.MethodOfCalculatingInterest;
                }
                else if (Model.Steps[1].GetType() == typeof(RevaluationStepTwoViewModel))
                {
                    CalculationConfiguration.Method = RevaluationStepTwoViewController.Model.MethodOfCalculation;
                    CalculationConfiguration.Mode = RevaluationStepTwoViewController.Model.ModeOfCalculation;
                    CalculationConfiguration.PaymentMethod = RevaluationStepTwoViewController.Model.PaymentMethod;
                    CalculationConfiguration.MethodFoCalculationForNegativeRate = RevaluationStepTwoViewController.Model.MethodFoCalculationForNegativeRate;
                    CalculationConfiguration.MethodOfCalculatingInterest = RevaluationStepTwoViewController.Model.MethodOfCalculatingInterest;
                }
                else if (Model.Steps[1].GetType() == typeof(AgreedRateStepTwoViewModel))
                {
                    CalculationConfiguration.Method = AgreedRateStepTwoViewController.Model.MethodOfCalculation;
                    CalculationConfiguration.Mode = AgreedRateStepTwoViewController.Model.ModeOfCalculation;
                    CalculationConfiguration.PaymentMethod = AgreedRateStepTwoViewController.Model.PaymentMethod;
                    CalculationConfiguration.MethodOfCalculatingInterest = AgreedRateStepTwoViewController.Model.MethodOfCalculatingInterest;
                }

                // For a predefined rate, RateType is derived from the rate chosen in step one. For
                // a custom rate, RateType is not set here, so the dispatch below falls through to
                // the plain AgreedRateFixedCalculation.
                if (CalculationConfiguration.MyRateType == MyRateType.PREDEFINED)
                {
                    if (AgreedRateFixedStepOneViewController.Model.SelectedPredefinedRate.PredefinedRateType == CalculationRateType.DEFAULT_INTEREST_PERFORMER)
                    {
                        // The performer type becomes DEBITOR when penalty interest is applied to
                        // the debitor. The branching below, step three and initModel all treat the
                        // two the same way.
                        if (this.CalculationConfiguration.ApplicationOfPenaltyInterestRate == ApplicationOfPenaltyInterestRate.DEBITOR)
                        {
                            CalculationConfiguration.RateType = CalculationRateType.DEFAULT_INTEREST_DEBITOR;
                        }
                        else
                        {
                            CalculationConfiguration.RateType = CalculationRateType.DEFAULT_INTEREST_PERFORMER;
                        }
                    }
                    else
                    {
                        CalculationConfiguration.RateType = AgreedRateFixedStepOneViewController.Model.SelectedPredefinedRate.PredefinedRateType;
                    }
                }

                if (CalculationConfiguration.MyRateType == MyRateType.PREDEFINED && (CalculationConfiguration.RateType == CalculationRateType.DEFAULT_INTEREST_PERFORMER ||
                    CalculationConfiguration.RateType == CalculationRateType.DEFAULT_INTEREST_DEBITOR))
                {
                    // One calculation object is reused across sub-configurations, and its Items
                    // are read only after the loop.
                    AgreedRateFixedWithDefaultInterestCalculation calculation = new AgreedRateFixedWithDefaultInterestCalculation();

                    List<AgreedRateFixedCalculationConfiguration> subConfigurations = CalculationConfiguration.GetDefaultInterestSubConfigurations();

                    // Each sub-configuration is calculated in turn. Every one except the last
                    // counts interest on its last day, so no day is lost between periods. The last
                    // takes the user's setting. For example, with three sub-configurations the
                    // first two get true and the third gets IsInterestCalculatedOnLastDay from
                    // step one.
                    foreach (var subConfiguration in subConfigurations)
                    {
                        calculation.Configuration = subConfiguration;
                        // The interest method chosen in step two is copied onto each
                        // sub-configuration before it runs.
                        calculation.Configuration.MethodOfCalculatingInterest = CalculationConfiguration.MethodOfCalculatingInterest;

                        if (subConfigurations.LastOrDefault() == subConfiguration)
                        {
                            calculation.Configuration.IsInterestCalculatedOnLastDay = CalculationConfiguration.IsInterestCalculatedOnLastDay;
                        }
                        else
                        {
                            calculation.Configuration.IsInterestCalculatedOnLastDay = true;
                        }

                        calculation.Calculate();
                    }

                    // Sums are stored on the main configuration, which is what gets saved, not on
                    // the sub-configurations.
                    CalculationConfiguration.Sums = new CalculationSums(calculation.Items);

                    foreach (CalculationItem item in calculation.Items)
                    {
                        BaseStepThreeViewController.Model.CalculationItems.Add(new CalculationItemViewModel(item));
                    }
                }
                else if (CalculationConfiguration.MyRateType == MyRateType.PREDEFINED && CalculationConfiguration.RateType == CalculationRateType.PUBLIC_REVENUE)
                {
                    // Same sub-configuration loop as for default interest, using the
                    // public-revenue split and calculation class.
                    AgreedRateFixedWithPublicRevenuesCalculation calculation = new AgreedRateFixedWithPublicRevenuesCalculation();

                    List<AgreedRateFixedCalculationConfiguration> subConfigurations = CalculationConfiguration.GetPublicRevenuesSubConfigurations();

                    foreach (var subConfiguration in subConfigurations)
                    {
                        calculation.Configuration = subConfiguration;
                        calculation.Configuration.MethodOfCalculatingInterest = CalculationConfiguration.MethodOfCalculatingInterest;

                        if (subConfigurations.LastOrDefault() == subConfiguration)
                        {
                            calculation.Configuration.IsInterestCalculatedOnLastDay = CalculationConfiguration.IsInterestCalculatedOnLastDay;
                        }
                        else
                        {
                            calculation.Configuration.IsInterestCalculatedOnLastDay = true;
                        }

                        calculation.Calculate();
                    }

                    CalculationConfiguration.Sums = new CalculationSums(calculation.Items);

                    foreach (CalculationItem item in calculation.Items)
                    {
                        BaseStepThreeViewController.Model.CalculationItems.Add(new CalculationItemViewModel(item));
                    }
                }
                else if (CalculationConfiguration.MyRateType == MyRateType.PREDEFINED &&
                    (CalculationConfiguration.RateType == CalculationRateType.PUBLIC_REVENUE_REVALUATION || CalculationConfiguration.RateType == CalculationRateType.DEFAULT_INTEREST_REVALUATION))
                {
                    // Revaluation runs in a single pass over the main configuration, with no
                    // sub-configurations.
                    AgreedRateFixedWithRevaluationCalculation calculation = new AgreedRateFixedWithRevaluationCalculation();

                    calculation.Configuration = CalculationConfiguration;

                    calculation.Calculate();

                    CalculationConfiguration.Sums = new CalculationSums(calculation.Items);

                    foreach (CalculationItem item in calculation.Items)
                    {
                        BaseStepThreeViewController.Model.CalculationItems.Add(new CalculationItemViewModel(item));
                    }
                }
                else
                {
                    // Covers custom rates and any predefined type not handled above.
                    AgreedRateFixedCalculation calculation = new AgreedRateFixedCalculation();
                    calculation.Configuration = CalculationConfiguration;
                    calculation.Calculate();
                    CalculationConfiguration.Sums = new CalculationSums(calculation.Items);

                    foreach (CalculationItem item in calculation.Items)
                    {
                        BaseStepThreeViewController.Model.CalculationItems.Add(new CalculationItemViewModel(item));
                    }
                }

                // Step three takes the rate fields from the configuration after the calculation
                // has run. These lines are skipped when the calculation throws.
                BaseStepThreeViewController.Model.RateType = CalculationConfiguration.RateType;
                BaseStepThreeViewController.Model.MyRateType = CalculationConfiguration.MyRateType;
                BaseStepThreeViewController.Model.CalculationType = CalculationConfiguration.CalculationType;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                // CalculationFailed is set only here. The save handler checks it to skip writing
                // after a failed calculation.
                CalculationFailed = true;

                View.ShowErrorMessage(Strings.GENERIC_CALCULATION_ERROR_MESSAGE, Strings.GENERIC_CALCULATION_ERROR_CAPTION);
            }
        }

        /// <summary>
        /// The configuration that Calculate builds from the steps, with the items it lists.
        /// </summary>
        protected override AgreedRateFixedCalculationConfiguration PrepareCalculation()
        {
            // The items are cleared first because Calculate appends to the list.
            BaseStepThreeViewController.Model.CalculationItems.Clear();
            Calculate();
            // After a failure or an early return, the configuration may lack Sums or a full set of
            // dates.
            return CalculationConfiguration;
        }

        /// <summary>
        /// Saves the current wizard state. It recalculates so that the stored configuration and
        /// Sums match what is on screen, adds the details from step three, and then adds the
        /// configuration or replaces a stored one. Database errors are reported through a generic
        /// save dialog.
        /// </summary>
        private void BaseStepThreeViewController_OnSaveClick(object sender, EventArgs e)
        {
            BaseStepThreeViewController.Model.CalculationItems.Clear();

            // A failed calculation stops the save before any database work.
            Calculate();
            if (CalculationFailed)
                return;

            try
            {
                CalculationConfiguration.AuthorizedPerson = BaseStepThreeViewController.Model.AuthorizedPerson;
                CalculationConfiguration.Designation = BaseStepThreeViewController.Model.Designation;
                CalculationConfiguration.Date = BaseStepThreeViewController.Model.Date;
                CalculationConfiguration.IsInterestCalculatedOnLastDay = AgreedRateFixedStepOneViewController.Model.IsInterestCalculatedOnLastDay;
                CalculationConfiguration.ReportNote = BaseStepThreeViewController.Model.ReportNote;
                CalculationConfiguration.Location = BaseStepThreeViewController.Model.Location;
                // The debitor and creditor are built as new objects from the step-three models
                // each time the user saves.
                CalculationConfiguration.Debitor = new CalculationDebitor(BaseStepThreeViewController.Model.Debitor);
                CalculationConfiguration.Creditor = new CalculationCreditor(BaseStepThreeViewController.Model.Creditor);

                // A row with the same Id means the calculation was loaded for editing, so the user
                // chooses how to store it. Otherwise it is added as a new row.
                if (_dbContextLocal.AgreedRateFixedCalculationConfigurations.Any(a => a.Id == CalculationConfiguration.Id))
                {
                    // If the dialog returns null or any mode not listed below, the switch matches
                    // nothing and nothing is written.
                    StoringMode? mode = BaseStepThreeViewController.SelectStoringMode();

                    switch (mode)
                    {
                        case StoringMode.DELETE_AND_SAVE:
                            {
                                // Adds the rebuilt configuration to the context and saves it.
                                _dbContextLocal.AgreedRateFixedCalculationConfigurations.Add(CalculationConfiguration);
                                _dbContextLocal.SaveChanges();

                                BaseStepThreeViewController.CalculationIsStoredSuccessufully();
                            }
                            break;

                        case StoringMode.ADD:
                            {
                                // The Id is captured before Add and SaveChanges, and the lookup
                                // below uses this captured value.
                                var previousConfigurationId = CalculationConfiguration.Id;

                                _dbContextLocal.AgreedRateFixedCalculationConfigurations.Add(CalculationConfiguration);
                                _dbContextLocal.SaveChanges();

                                // Loads the row stored under the captured Id. Single throws if
                                // there is no such row or more than one, and the catch below turns
                                // that into the save error dialog.
                                var previousConfiguration = _dbContextLocal.AgreedRateFixedCalculationConfigurations.Single(a => a.Id == previousConfigurationId);

                                // The linked debitor, creditor and each change are removed
                                // explicitly along with the configuration. ToList takes a copy of
                                // the changes first, so removing them does not modify the
                                // collection being walked.
                                _dbContextLocal.CalculationDebitors.Remove(previousConfiguration.Debitor);
                                _dbContextLocal.CalculationCreditors.Remove(previousConfiguration.Creditor);

                                previousConfiguration.Changes.ToList().ForEach(x => _dbContextLocal.CalculationChanges.Remove(x));

                                _dbContextLocal.AgreedRateFixedCalculationConfigurations.Remove(previousConfiguration);
                                // A second SaveChanges commits the removals.
                                _dbContextLocal.SaveChanges();

                                BaseStepThreeViewController.CalculationIsStoredSuccessufully();
                            }

                            break;
                    }
                }
                else
                {
                    // A new calculation is added and saved once, then step three is told that
                    // storing succeeded.
                    _dbContextLocal.AgreedRateFixedCalculationConfigurations.Add(CalculationConfiguration);
                    _dbContextLocal.SaveChanges();

                    BaseStepThreeViewController.CalculationIsStoredSuccessufully();
                }
            }
            catch (Exception ex)
            {
                // The exception message goes to the debug output only. The user sees the generic
                // save error.
                System.Diagnostics.Debug.WriteLine(ex.Message);

                View.ShowErrorMessage(Strings.GENERIC_SAVE_CALCULATION_ERROR_MESSAGE, Strings.GENERIC_SAVE_CALCULATION_ERROR_CAPTION);
            }
        }
    }
}
