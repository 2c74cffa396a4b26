/*
 * Runs the main window's navigation. It wires each menu and header event to a handler that builds
 * a view and its controller, records the controller in ContentViewController and asks the main
 * view to display it. All calculation screens share one CalculationViewModel, so debits and
 * payments typed into one calculation type can carry over to another.
 * ProcessChangingCalculationType decides whether to keep, reset or refuse that shared data. The
 * StartNewAndCarryPaymentsAndDebitsByDefault flag is set by every non-calculation screen and
 * cleared by every calculation screen, and it changes how that decision is made. Archived
 * calculations re-enter through ViewController_EditArchiveCalculation, which rebuilds the matching
 * calculation controller from the stored configuration.
 */
using System.Windows.Forms;
using Zalnodor.Interest.App.Interfaces.Views.Settings;
using Zalnodor.Interest.App.ViewControllers.Archive;
using Zalnodor.Interest.App.ViewControllers.Calculation.DiscountRate;
using Zalnodor.Interest.App.ViewControllers.Calculation.Revaluation;
using Zalnodor.Interest.App.ViewControllers.Settings;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.Archive;
using Zalnodor.Interest.App.Views.CourtFeesCalculator;
using Zalnodor.Interest.App.Views.Help;
using Zalnodor.Interest.App.Views.Rates;
using Zalnodor.Interest.App.Views.Settings;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.App.Views.UsefulDocuments;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepOne;
using DefaultInterestCalculationViewController = Zalnodor.Interest.App.ViewControllers.Shared.DefaultInterestCalculationViewController;
using ICalculationView = Zalnodor.Interest.App.Views.ICalculationView;

namespace Zalnodor.Interest.App.ViewControllers.Shared {
    /// <summary>
    /// Coordinates the header, the main menu and the current content controller. It replaces
    /// ContentViewController whenever the user navigates to another screen.
    /// </summary>
    public class MainViewController : ViewController<IMainView, MainViewModel>, IViewController {
        public HeaderViewController HeaderViewController { get; private set; }

        public MainMenuViewController MainMenuViewController { get; private set; }

        /// <summary>
        /// The controller behind the screen currently shown. The court fees handler does not set
        /// it, so after that screen it still refers to the previous screen's controller.
        /// </summary>
        public IViewController ContentViewController { get; private set; }

        /// <summary>
        /// Created once in initViewControllers and reused by every archive visit, so its
        /// EditArchiveCalculation subscription is made only once.
        /// </summary>
        public ArchiveViewController ArchiveViewController { get; set; }

        /// <summary>
        /// Shared model passed to calculation types 1 to 8, so input survives a change of
        /// calculation type. Its Steps[0] must be a BaseStepOneViewModel for
        /// ProcessChangingCalculationType to inspect the entered debits and payments.
        /// </summary>
        private CalculationViewModel CalculationViewModel { get; set; }

        private ArchiveViewModel ArchiveViewModel { get; set; }

        /// <summary>
        /// True after the user opens any non-calculation screen, false after opening a calculation.
        /// While true, ProcessChangingCalculationType keeps the entered debits and payments without
        /// showing the choice dialog.
        /// </summary>
        private bool StartNewAndCarryPaymentsAndDebitsByDefault = false;

        #region Constructors

        public MainViewController(IMainView view) : base(view) {
        }

        public MainViewController(IMainView view, MainViewModel model) : base(view, model) {
        }

        #endregion

        /// <summary>
        /// Subscribes every menu event to its handler. Calculation type 3 has no subscription here,
        /// so there is no handler for it.
        /// </summary>
        protected override void initHandlers() {
            base.initHandlers();
            View.OnCalculationType1Activated += View_OnCalculationType1Activated;
            View.OnCalculationType2Activated += View_OnCalculationType2Activated;
            View.OnCalculationType4Activated += View_OnCalculationType4Activated;
            View.OnCalculationType5Activated += View_OnCalculationType5Activated;
            View.OnCalculationType6Activated += View_OnCalculationType6Activated;
            View.OnCalculationType7Activated += View_OnCalculationType7Activated;
            View.OnCalculationType8Activated += View_OnCalculationType8Activated;
            View.OnCalculationType9Activated += View_OnCalculationType9Activated;

            View.OnArchivesActivated += View_OnArchivesActivated;

            View.OnRatesActivated += View_OnRatesActivated;
            View.OnMyRatesActivated += View_OnMyRatesActivated;

            View.OnUsefulDocumentsJurisprudenceAndOfficialOpinionsActivated +=
                View_OnUsefulDocumentsJurisprudenceAndOfficialOpinionsActivated;
            View.OnUsefulDocumentsRegulationsActivated += View_OnUsefulDocumentsRegulationsActivated;
            View.OnUsefulDocumentsInterpretationsActivated += View_OnUsefulDocumentsInterpretationsActivated;

            View.OnCourtFeesCalculatorActivated += View_OnCourtFeesCalculatorActivated;

            View.OnLetterSettingsActivated += View_OnLetterSettingsActivated;
            View.OnLetterHeadSettingsActivated += View_OnLetterHeadSettingsActivated;
            View.OnArchivingAndUpdatingSettingsActivated += View_OnArchivingAndUpdatingSettingsActivated;
            View.OnUpdatesSettingsActivated += View_OnUpdatesSettingsActivated;

            View.OnContactActivated += View_OnContactActivated;

            View.HeaderView.OnHelpItemSelected += View_OnHelpItemSelected;
        }

        /// <summary>
        /// The header controller is a shared Instance; it is pointed at this window's header view,
        /// not created anew. The archive controller is built from the field-initialized
        /// _archiveView and the model created here. Its edit event is hooked up so that an archived
        /// calculation can be opened for editing.
        /// </summary>
        protected override void initViewControllers() {
            base.initViewControllers();
            HeaderViewController = HeaderViewController.Instance;
            HeaderViewController.Instance.SetView(View.HeaderView);
            MainMenuViewController = new MainMenuViewController(View.MainMenuView);
            ArchiveViewModel = new ArchiveViewModel();
            ArchiveViewController = new ArchiveViewController(_archiveView, ArchiveViewModel);
            ArchiveViewController.EditArchiveCalculation += ViewController_EditArchiveCalculation;
        }

        /// <summary>
        /// Seeds the shared calculation model with an empty first step. The first calculation
        /// switch then has a BaseStepOneViewModel to inspect.
        /// </summary>
        protected override void initModel() {
            base.initModel();
            CalculationViewModel = new CalculationViewModel();
            CalculationViewModel.Steps[0] = new BaseStepOneViewModel();
        }

        /// <summary>
        /// Opens a new, non-modal help window on each selection, so several can be open at once.
        /// </summary>
        void View_OnHelpItemSelected(object sender, ViewEventArgs e) {
            var form = new HelpForm();
            form.Show();
        }

        /// <summary>
        /// Each visit builds a fresh contact view and controller. Setting the flag means the next
        /// calculation switch keeps existing data without asking.
        /// </summary>
        void View_OnContactActivated(object sender, ViewEventArgs e) {
            var contactView = new ContactView();
            ContentViewController = new ContactViewController(contactView);
            View.SwitchView(contactView);
            StartNewAndCarryPaymentsAndDebitsByDefault = true;
        }

        #region Courts

        /// <summary>
        /// One court fees view, created with this controller and reused on every visit, so its
        /// state persists between visits.
        /// </summary>
        private CourtFeesCalculatorView _courtFeesCalculatorView = new CourtFeesCalculatorView();

        /// <summary>
        /// Shows the shared court fees view without replacing ContentViewController, and sets the
        /// flag like other non-calculation screens.
        /// </summary>
        void View_OnCourtFeesCalculatorActivated(object sender, ViewEventArgs e) {
            View.SwitchView(_courtFeesCalculatorView);
            StartNewAndCarryPaymentsAndDebitsByDefault = true;
        }

        #endregion

        #region Settings

        /// <summary>
        /// Builds a new settings view and controller on each visit, so unsaved edits from an
        /// earlier visit are not kept. The same pattern holds for the other settings handlers
        /// below.
        /// </summary>
        void View_OnArchivingAndUpdatingSettingsActivated(object sender, ViewEventArgs e) {
            var archivingAndPromptnessView = new ArchivingAndPromptnessView();
            ContentViewController = new ArchivingAndPromptnessViewController(archivingAndPromptnessView);
            View.SwitchView(archivingAndPromptnessView);
            StartNewAndCarryPaymentsAndDebitsByDefault = true;
        }

        void View_OnUpdatesSettingsActivated(object sender, ViewEventArgs e) {
            var updatesView = new UpdatesView();
            ContentViewController = new UpdatesViewController(updatesView);
            View.SwitchView(updatesView);
            StartNewAndCarryPaymentsAndDebitsByDefault = true;
        }

        void View_OnLetterHeadSettingsActivated(object sender, ViewEventArgs e) {
            var headingView = new HeadingView();
            ContentViewController = new HeadingViewController(headingView);
            View.SwitchView(headingView);
            StartNewAndCarryPaymentsAndDebitsByDefault = true;
        }

        void View_OnLetterSettingsActivated(object sender, ViewEventArgs e) {
            var letterView = new LetterView();
            ContentViewController = new LetterViewController(letterView);
            View.SwitchView(letterView);
            StartNewAndCarryPaymentsAndDebitsByDefault = true;
        }


        void View_OnUsefulDocumentsActivated(object sender, ViewEventArgs e) {
            var usefulDocumentsView = new UsefulDocumentsView();
            ContentViewController = new UsefulDocumentsViewController(usefulDocumentsView);
            View.SwitchView(usefulDocumentsView);
            StartNewAndCarryPaymentsAndDebitsByDefault = true;
        }

        #endregion

        #region Rates

        private void View_OnMyRatesActivated(object sender, ViewEventArgs e) {
            var myRatesView = new MyRatesView();
            ContentViewController = new MyRatesViewController(myRatesView);
            View.SwitchView(myRatesView);
            StartNewAndCarryPaymentsAndDebitsByDefault = true;
        }

        private void View_OnRatesActivated(object sender, ViewEventArgs e) {
            var ratesView = new RatesView();
            ContentViewController = new RatesViewController(ratesView);
            View.SwitchView(ratesView);
            StartNewAndCarryPaymentsAndDebitsByDefault = true;
        }

        #endregion

        #region Useful Documents

        /// <summary>
        /// The three useful-documents handlers differ only in the UsefulDocumentsType they set on a
        /// new view model. That type tells the shared UsefulDocumentsViewController which document
        /// group to show.
        /// </summary>
        void View_OnUsefulDocumentsInterpretationsActivated(object sender, ViewEventArgs e) {
            var usefulDocumentsView = new UsefulDocumentsView();
            var usefulDocumentsViewModel = new UsefulDocumentsViewModel {Type = UsefulDocumentsType.Interpretations};
            ContentViewController = new UsefulDocumentsViewController(usefulDocumentsView, usefulDocumentsViewModel);
            View.SwitchView(usefulDocumentsView);
            StartNewAndCarryPaymentsAndDebitsByDefault = true;
        }

        void View_OnUsefulDocumentsRegulationsActivated(object sender, ViewEventArgs e) {
            var usefulDocumentsView = new UsefulDocumentsView();
            var usefulDocumentsViewModel = new UsefulDocumentsViewModel {Type = UsefulDocumentsType.Regulations};
            ContentViewController = new UsefulDocumentsViewController(usefulDocumentsView, usefulDocumentsViewModel);
            View.SwitchView(usefulDocumentsView);
            StartNewAndCarryPaymentsAndDebitsByDefault = true;
        }

        void View_OnUsefulDocumentsJurisprudenceAndOfficialOpinionsActivated(object sender, ViewEventArgs e) {
            var usefulDocumentsView = new UsefulDocumentsView();
            var usefulDocumentsViewModel = new UsefulDocumentsViewModel
                {Type = UsefulDocumentsType.JurisprudenceAndOfficialOpinions};
            ContentViewController = new UsefulDocumentsViewController(usefulDocumentsView, usefulDocumentsViewModel);
            View.SwitchView(usefulDocumentsView);
            StartNewAndCarryPaymentsAndDebitsByDefault = true;
        }

        #endregion

        #region Archives

        /// <summary>
        /// Refreshes the archive controller before showing it, so entries saved since the last
        /// visit appear. The view and controller are reused instead of recreated.
        /// </summary>
        void View_OnArchivesActivated(object sender, ViewEventArgs e) {
            ArchiveViewController.RefreshContextAndReinitModel();
            ContentViewController = ArchiveViewController;
            View.SwitchView(_archiveView);
            StartNewAndCarryPaymentsAndDebitsByDefault = true;
        }

        /// <summary>
        /// Initialized as a field, so it already exists when initViewControllers passes it to the
        /// ArchiveViewController.
        /// </summary>
        private ArchiveView _archiveView = new ArchiveView();

        /// <summary>
        /// Opens an archived calculation for editing. It clears the flag first, because the screen
        /// that follows is a calculation screen. For each CalculationType it highlights the
        /// matching menu entry and builds that type's controller from the stored configuration. It
        /// then adopts the controller's Model as the shared CalculationViewModel, so a later type
        /// switch works on the archived data rather than the earlier input.
        /// </summary>
        private void ViewController_EditArchiveCalculation(object sender, ArchiveViewControllerEventArgs e) {
            StartNewAndCarryPaymentsAndDebitsByDefault = false;
            var calculationConfiguration = e.CalculationConfiguration;

            var calculationView = new CalculationView();
            switch (calculationConfiguration.CalculationType) {
                case CalculationType.DefaultInterest:
                    MainMenuViewController.SelectSubMenuItem(MainMenuItemType.Calculations,
                        MainMenuItemType.CalculationDefaultInterest);
                    var defaultInterestCalculationViewController =
                        new DefaultInterestCalculationViewController(calculationView,
                            e.CalculationConfiguration as
                                DefaultInterestCalculationConfiguration);
                    ContentViewController = defaultInterestCalculationViewController;
                    CalculationViewModel = defaultInterestCalculationViewController.Model;
                    break;
                case CalculationType.Revaluation:
                    MainMenuViewController.SelectSubMenuItem(MainMenuItemType.Calculations,
                        MainMenuItemType.CalculationRevaluation);
                    var revaluationCalculationViewController = new RevaluationCalculationViewController(calculationView,
                        e.CalculationConfiguration as
                            RevaluationCalculationConfiguration);
                    ContentViewController = revaluationCalculationViewController;
                    CalculationViewModel = revaluationCalculationViewController.Model;
                    break;
                case CalculationType.AgreedRateForeignCurrencyDepreciation:
                    MainMenuViewController.SelectSubMenuItem(MainMenuItemType.Calculations,
                        MainMenuItemType.CalculationForeignCurrencyDepreciation);
                    var foreignCurrencyCalculationViewController = new ForeignCurrencyCalculationViewController(
                        calculationView,
                        e.CalculationConfiguration as
                            ForeignCurrencyCalculationConfiguration);
                    ContentViewController = foreignCurrencyCalculationViewController;
                    CalculationViewModel = foreignCurrencyCalculationViewController.Model;
                    break;
                case CalculationType.AgreedRateDiscountRate:
                    MainMenuViewController.SelectSubMenuItem(MainMenuItemType.Calculations,
                        MainMenuItemType.CalculationDiscountRate);
                    var discountRateCalculationViewController =
                        new DiscountRateCalculationViewController(calculationView,
                            e.CalculationConfiguration as
                                DiscountRateCalculationConfiguration);
                    ContentViewController = discountRateCalculationViewController;
                    CalculationViewModel = discountRateCalculationViewController.Model;
                    break;
                case CalculationType.AgreedRatePublicFinanceRevenues:
                    MainMenuViewController.SelectSubMenuItem(MainMenuItemType.Calculations,
                        MainMenuItemType.CalculationPublicFinanceRevenue);
                    var publicRevenuesCalculationViewController =
                        new PublicRevenuesCalculationViewController(calculationView,
                            e.CalculationConfiguration as
                                PublicRevenuesCalculationConfiguration);
                    ContentViewController = publicRevenuesCalculationViewController;
                    CalculationViewModel = publicRevenuesCalculationViewController.Model;
                    break;
                case CalculationType.AgreedRateFixed:
                    MainMenuViewController.SelectSubMenuItem(MainMenuItemType.Calculations,
                        MainMenuItemType.CalculationAgreedRateFixed);
                    var agreedRateFixedCalculationViewController = new AgreedRateFixedCalculationViewController(
                        calculationView,
                        e.CalculationConfiguration as
                            AgreedRateFixedCalculationConfiguration);
                    ContentViewController = agreedRateFixedCalculationViewController;
                    CalculationViewModel = agreedRateFixedCalculationViewController.Model;
                    break;
                case CalculationType.AgreedRateVariable:
                    MainMenuViewController.SelectSubMenuItem(MainMenuItemType.Calculations,
                        MainMenuItemType.CalculationAgreedRateVariable);
                    var agreedRateVariableCalculationViewController = new AgreedRateVariableCalculationViewController(
                        calculationView,
                        e.CalculationConfiguration as
                            AgreedRateVariableCalculationConfiguration);
                    ContentViewController = agreedRateVariableCalculationViewController;
                    CalculationViewModel = agreedRateVariableCalculationViewController.Model;
                    break;
            }

            // One CalculationView is created before the switch and shown after it, whichever case
            // ran.
            View.SwitchView(calculationView);
        }

        #endregion

        #region Calculations

        /// <summary>
        /// Banking annuities skips ProcessChangingCalculationType and gets its own model rather
        /// than the shared CalculationViewModel. No confirmation dialog is shown, and its input is
        /// not carried to other types.
        /// </summary>
        void View_OnCalculationType9Activated(object sender, ViewEventArgs e) {
            // The sender must be the menu Button; the cast throws InvalidCastException for any
            // other sender.
            MainMenuViewController.SelectSubMenuItem((Button)sender);
            var calculationView = new CalculationView();
            ContentViewController = new BankingAnnuitiesCalculationViewController(calculationView);
            View.SwitchView(calculationView);
            StartNewAndCarryPaymentsAndDebitsByDefault = false;
        }

        void View_OnCalculationType8Activated(object sender, ViewEventArgs e) {
            // Handlers for types 1 to 8 share one pattern. They ask ProcessChangingCalculationType
            // first and do nothing when the user chooses to stay. Otherwise they build a new view
            // and controller over the shared CalculationViewModel, so carried debits and payments
            // appear in the new calculation.
            if (ProcessChangingCalculationType()) {
                MainMenuViewController.SelectSubMenuItem((Button)sender);
                var calculationView = new CalculationView();
                ContentViewController = new AgreedRateVariableCalculationViewController(calculationView,
                    CalculationViewModel);
                View.SwitchView(calculationView);
                StartNewAndCarryPaymentsAndDebitsByDefault = false;
            }
        }

        void View_OnCalculationType7Activated(object sender, ViewEventArgs e) {
            if (ProcessChangingCalculationType()) {
                MainMenuViewController.SelectSubMenuItem((Button)sender);
                var calculationView = new CalculationView();
                ContentViewController = new AgreedRateFixedCalculationViewController(calculationView,
                    CalculationViewModel);
                View.SwitchView(calculationView);
                StartNewAndCarryPaymentsAndDebitsByDefault = false;
            }
        }

        void View_OnCalculationType6Activated(object sender, ViewEventArgs e) {
            if (ProcessChangingCalculationType()) {
                MainMenuViewController.SelectSubMenuItem((Button)sender);
                var calculationView = new CalculationView();
                ContentViewController = new PublicRevenuesCalculationViewController(calculationView,
                    CalculationViewModel);
                View.SwitchView(calculationView);
                StartNewAndCarryPaymentsAndDebitsByDefault = false;
            }
        }

        void View_OnCalculationType5Activated(object sender, ViewEventArgs e) {
            if (ProcessChangingCalculationType()) {
                MainMenuViewController.SelectSubMenuItem((Button)sender);
                var calculationView = new CalculationView();
                ContentViewController = new DiscountRateCalculationViewController(calculationView, CalculationViewModel);
                View.SwitchView(calculationView);
                StartNewAndCarryPaymentsAndDebitsByDefault = false;
            }
        }

        void View_OnCalculationType4Activated(object sender, ViewEventArgs e) {
            if (ProcessChangingCalculationType()) {
                MainMenuViewController.SelectSubMenuItem((Button)sender);
                var calculationView = new CalculationView();
                ContentViewController = new ForeignCurrencyCalculationViewController(calculationView,
                    CalculationViewModel);
                View.SwitchView(calculationView);
                StartNewAndCarryPaymentsAndDebitsByDefault = false;
            }
        }

        void View_OnCalculationType2Activated(object sender, ViewEventArgs e) {
            if (ProcessChangingCalculationType()) {
                MainMenuViewController.SelectSubMenuItem((Button)sender);
                var calculationView = new CalculationView();
                ContentViewController = new RevaluationCalculationViewController(calculationView, CalculationViewModel);
                View.SwitchView(calculationView);
                StartNewAndCarryPaymentsAndDebitsByDefault = false;
            }
        }

        void View_OnCalculationType1Activated(object sender, ViewEventArgs e) {
            if (ProcessChangingCalculationType()) {
                // Unlike the other calculation handlers, this one guards against a missing menu
                // controller before highlighting the item.
                if (MainMenuViewController != null) {
                    MainMenuViewController.SelectSubMenuItem((Button)sender);
                }

                var calculationView = new CalculationView();
                ContentViewController = new DefaultInterestCalculationViewController(calculationView,
                    CalculationViewModel);
                View.SwitchView(calculationView);
                StartNewAndCarryPaymentsAndDebitsByDefault = false;
            }
        }

        /// <summary>
        /// Returns true when the type change may proceed, having reset or emptied the first step as
        /// needed. An untouched form is exactly one debit and one payment, both undated. For that
        /// case the else branch empties both lists and proceeds, presumably so the next controller
        /// starts from empty lists. Otherwise, with any entries present, the flag lets the data
        /// carry over silently, or a modal dialog asks the user. Example: two debits, one undated
        /// payment and the flag false, so the dialog is shown. With no debits and no payments at
        /// all, the outer test holds but the inner one fails, so result stays true and nothing is
        /// changed.
        /// </summary>
        private bool ProcessChangingCalculationType() {
            var result = true;
            var startStepViewModel = CalculationViewModel.Steps[0] as BaseStepOneViewModel;
            if (startStepViewModel != null && (startStepViewModel.Debits.Count != 1 ||
                (startStepViewModel.Debits[0].Date.HasValue ||
                startStepViewModel.Payments.Count != 1 ||
                startStepViewModel.Payments[0].Date.HasValue))) {
                // Reached only when the first step is not an untouched form. This test filters out
                // the case where both lists are already empty.
                if (startStepViewModel.Debits.Count > 0 || startStepViewModel.Payments.Count > 0) {
                    if (StartNewAndCarryPaymentsAndDebitsByDefault) {
                        result = true;
                    } else {
                        var form = new ChangeCalculationTypeActionsForm();
                        // Modal, so SelectedAction is read only after the user closes the dialog.
                        form.ShowDialog();
                        switch (form.SelectedAction) {
                            case ChangeCalculationTypeActions.StartNew:
                                // Starting anew replaces the first step with an empty one, so the
                                // next controller receives no debits or payments.
                                CalculationViewModel.Steps[0] = new BaseStepOneViewModel();
                                result = true;
                                break;
                            case ChangeCalculationTypeActions.StartNewAndCarryPaymentsAndDebits:
                                // Keeps the shared first step as it is, so the entered debits and
                                // payments move to the new calculation type.
                                result = true;
                                break;
                            case ChangeCalculationTypeActions.StayHere:
                                result = false;
                                break;
                            // Any other SelectedAction value is treated like StartNew: the first
                            // step is reset and the switch goes ahead.
                            default:
                                CalculationViewModel.Steps[0] = new BaseStepOneViewModel();
                                result = true;
                                break;
                        }
                    }
                }
            } else {
                result = true;
                startStepViewModel.Debits.Clear();
                startStepViewModel.Payments.Clear();
            }

            return result;
        }

        #endregion
    }

}
