/*
 * Loads saved interest calculations of seven kinds from the rates database context and turns each
 * one into a summary row for an archive grid. The user can then filter, delete, edit and print
 * these rows. initModel fills a dictionary that maps each stored configuration to its row. The
 * model's list holds those same row objects, so a Delete mark set on a grid row is also visible
 * through the dictionary. Search and cancel rebuild the list from the full dictionary and clear
 * every mark before filtering, while delete removes the marked rows from their database sets and
 * saves. The print handlers open reports for the marked rows, and a double-click raises
 * EditArchiveCalculation with the configuration behind the clicked row.
 */
using System.Linq;
using System.Collections.Generic;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Base.Extensions;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels.Reports;
using Zalnodor.Interest.Model.ViewModels.Archive;
using Zalnodor.Interest.Model.ViewModels.Shared;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.App.Views.Calculation.BaseStepThree;
using Zalnodor.Interest.App.ViewControllers.Archive;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.ViewControllers.Calculation.BaseStepThree;

namespace Zalnodor.Interest.App.ViewControllers
{
    public class ArchiveViewController : ViewController<IArchiveView, ArchiveViewModel>, IViewController
    {
        #region Constructors
        public ArchiveViewController(IArchiveView view) : base(view) { }

        public ArchiveViewController(IArchiveView view, ArchiveViewModel model) : base(view, model) { }

        private ArchiveViewController() {}
        #endregion

        #region Private Fields
        /// <summary>
        /// Every read and delete in this controller goes through this one context. The dictionary
        /// keys are entities loaded by it, which is why they can be found and removed through its
        /// sets. RefreshContextAndReinitModel replaces it, and after that the old keys no longer
        /// belong to the current context.
        /// </summary>
        private RatesDbContext _dbContextLocal = new RatesDbContext();

        /// <summary>
        /// These report controllers and views are overwritten each time a print handler opens a
        /// window. After a print of several rows they refer only to the last window opened.
        /// </summary>
        private LetterReportViewController LetterReportViewController;
        private LetterReportView LetterReportView;

        private CalculationReportViewController CalculationReportViewController;
        private CalculationReportView CalculationReportView;

        private DebitorsListReportViewController DebitorsListReportViewController;
        private DebitorsListReportView DebitorsListReportView;

        private List<CalculationConfiguration> _configurations;
        /// <summary>
        /// Maps each stored configuration entity to the summary row built from it. This is the
        /// full, unfiltered set that search and cancel start from. Delete shrinks it by rebuilding
        /// it without the marked entries.
        /// </summary>
        private Dictionary<CalculationConfiguration, ArchivedCalculationData> _archivedCalculationDataDictionary;
        #endregion

        #region Public Event Declarations
        /// <summary>
        /// Raised on a grid double-click with the configuration entity behind the clicked row.
        /// Nothing is raised when no handler is attached.
        /// </summary>
        public event ArchiveViewControllerEventHandler EditArchiveCalculation;
        #endregion

        #region Public Methods
        /// <summary>
        /// Order matters here. The new context must load the data before initModel runs, and
        /// initModel must refill the dictionary before the search handler rebuilds the grid from
        /// it. Any changes still pending in the old context are discarded with it. The search runs
        /// with the filters still set in the model, so the refreshed grid keeps the user's current
        /// criteria.
        /// </summary>
        public void RefreshContextAndReinitModel()
        {
            _dbContextLocal = new RatesDbContext();
            this.initModel();
            this.View_OnButtonSearchClicked(null, null);
        }
        #endregion

        #region Protected Methods
        protected override void initModel()
        {
            // Both collections are recreated here rather than cleared. A second call therefore
            // never mixes rows from an earlier context with the new ones.
            _configurations = new List<CalculationConfiguration>();
            _archivedCalculationDataDictionary = new Dictionary<CalculationConfiguration, ArchivedCalculationData>();
            
            // The seven loops below are identical except for the set they read from. Each loop
            // flattens a configuration's debtor and creditor names, designation and Sums totals
            // into an ArchivedCalculationData row. Each entity becomes a dictionary key, and Add
            // throws if the same key appears twice.
            foreach (var item in _dbContextLocal.DefaultInterestCalculationConfigurations)
            {
                _configurations.Add(item);
                var cad = new ArchivedCalculationData()
                {
                    CalculationType = item.CalculationType,
                    CalculationMethod = item.Method,
                    DebitorName = item.Debitor.Name,
                    CreditorName = item.Creditor.Name,
                    InternalMark = item.Designation,
                    Date = item.Date.Value.Date,
                    RemaingInterest = item.Sums.RemaingInterest,
                    RemaingPrincipal = item.Sums.RemaingPrincipal,
                    TotalDebt = item.Sums.TotalDebt,
                    TotalDebit = item.Sums.TotalDebit,
                    TotalPayment = item.Sums.TotalPayment,
                    TotalInterest = item.Sums.TotalInterest
                };
                _archivedCalculationDataDictionary.Add(item, cad);
            }

            foreach (var item in _dbContextLocal.RevaluationCalculationConfigurations)
            {
                _configurations.Add(item);
                var cad = new ArchivedCalculationData()
                {
                    CalculationType = item.CalculationType,
                    CalculationMethod = item.Method,
                    DebitorName = item.Debitor.Name,
                    CreditorName = item.Creditor.Name,
                    InternalMark = item.Designation,
                    Date = item.Date.Value.Date,
                    RemaingInterest = item.Sums.RemaingInterest,
                    RemaingPrincipal = item.Sums.RemaingPrincipal,
                    TotalDebt = item.Sums.TotalDebt,
                    TotalDebit = item.Sums.TotalDebit,
                    TotalPayment = item.Sums.TotalPayment,
                    TotalInterest = item.Sums.TotalInterest
                };
                _archivedCalculationDataDictionary.Add(item, cad);
            }

            foreach (var item in _dbContextLocal.ForeignCurrencyCalculationConfigurations)
            {
                _configurations.Add(item);
                var cad = new ArchivedCalculationData()
                {
                    CalculationType = item.CalculationType,
                    CalculationMethod = item.Method,
                    DebitorName = item.Debitor.Name,
                    CreditorName = item.Creditor.Name,
                    InternalMark = item.Designation,
                    Date = item.Date.Value.Date,
                    RemaingInterest = item.Sums.RemaingInterest,
                    RemaingPrincipal = item.Sums.RemaingPrincipal,
                    TotalDebt = item.Sums.TotalDebt,
                    TotalDebit = item.Sums.TotalDebit,
                    TotalPayment = item.Sums.TotalPayment,
                    TotalInterest = item.Sums.TotalInterest
                };
                _archivedCalculationDataDictionary.Add(item, cad);
            }

            foreach (var item in _dbContextLocal.DiscountRateCalculationConfigurations)
            {
                _configurations.Add(item);
                var cad = new ArchivedCalculationData()
                {
                    CalculationType = item.CalculationType,
                    CalculationMethod = item.Method,
                    DebitorName = item.Debitor.Name,
                    CreditorName = item.Creditor.Name,
                    InternalMark = item.Designation,
                    Date = item.Date.Value.Date,
                    RemaingInterest = item.Sums.RemaingInterest,
                    RemaingPrincipal = item.Sums.RemaingPrincipal,
                    TotalDebt = item.Sums.TotalDebt,
                    TotalDebit = item.Sums.TotalDebit,
                    TotalPayment = item.Sums.TotalPayment,
                    TotalInterest = item.Sums.TotalInterest
                };
                _archivedCalculationDataDictionary.Add(item, cad);
            }

            foreach (var item in _dbContextLocal.PublicRevenuesCalculationConfigurations)
            {
                _configurations.Add(item);
                var cad = new ArchivedCalculationData()
                {
                    CalculationType = item.CalculationType,
                    CalculationMethod = item.Method,
                    DebitorName = item.Debitor.Name,
                    CreditorName = item.Creditor.Name,
                    InternalMark = item.Designation,
                    Date = item.Date.Value.Date,
                    RemaingInterest = item.Sums.RemaingInterest,
                    RemaingPrincipal = item.Sums.RemaingPrincipal,
                    TotalDebt = item.Sums.TotalDebt,
                    TotalDebit = item.Sums.TotalDebit,
                    TotalPayment = item.Sums.TotalPayment,
                    TotalInterest = item.Sums.TotalInterest
                };
                _archivedCalculationDataDictionary.Add(item, cad);
            }

            foreach (var item in _dbContextLocal.AgreedRateFixedCalculationConfigurations)
            {
                _configurations.Add(item);
                var cad = new ArchivedCalculationData()
                {
                    CalculationType = item.CalculationType,
                    CalculationMethod = item.Method,
                    DebitorName = item.Debitor.Name,
                    CreditorName = item.Creditor.Name,
                    InternalMark = item.Designation,
                    Date = item.Date.Value.Date,
                    RemaingInterest = item.Sums.RemaingInterest,
                    RemaingPrincipal = item.Sums.RemaingPrincipal,
                    TotalDebt = item.Sums.TotalDebt,
                    TotalDebit = item.Sums.TotalDebit,
                    TotalPayment = item.Sums.TotalPayment,
                    TotalInterest = item.Sums.TotalInterest
                };
                _archivedCalculationDataDictionary.Add(item, cad);
            }

            foreach (var item in _dbContextLocal.AgreedRateVariableCalculationConfigurations)
            {
                _configurations.Add(item);
                var cad = new ArchivedCalculationData()
                {
                    CalculationType = item.CalculationType,
                    CalculationMethod = item.Method,
                    DebitorName = item.Debitor.Name,
                    CreditorName = item.Creditor.Name,
                    InternalMark = item.Designation,
                    Date = item.Date.Value.Date,
                    RemaingInterest = item.Sums.RemaingInterest,
                    RemaingPrincipal = item.Sums.RemaingPrincipal,
                    TotalDebt = item.Sums.TotalDebt,
                    TotalDebit = item.Sums.TotalDebit,
                    TotalPayment = item.Sums.TotalPayment,
                    TotalInterest = item.Sums.TotalInterest
                };
                _archivedCalculationDataDictionary.Add(item, cad);
            }

            // The model's list holds references to the dictionary's row objects, not copies. Flags
            // the grid sets on these rows are therefore read back by the delete and print handlers
            // through the dictionary.
            this.Model.ArchivedCalculationsData = _archivedCalculationDataDictionary.Select(a => a.Value).ToList();
        }

        protected override void initHandlers()
        { 
            // Base handlers are wired first, then one handler for each of the seven view events
            // this controller reacts to.
            base.initHandlers();

            this.View.OnButtonLetterPrintClicked += new ViewEventHandler(View_OnButtonLetterPrintClicked);
            this.View.OnButtonDebitorsListPrintClicked += new ViewEventHandler(View_OnButtonDebitorsListPrintClicked);
            this.View.OnButtonCalculationPrintClicked += new ViewEventHandler(View_OnButtonCalculationPrintClicked);

            this.View.OnButtonSearchClicked += new ViewEventHandler(View_OnButtonSearchClicked);
            this.View.OnButtonDeleteClicked += new ViewEventHandler(View_OnButtonDeleteClicked);
            this.View.OnButtonCancelClicked += new ViewEventHandler(View_OnButtonCancelClicked);
            this.View.OnDataGridViewCellDoubleClick += new ViewEventHandler(View_OnDataGridViewCellDoubleClick);
        }

        protected override void initViewControllers()
        { 
            base.initViewControllers();
        }
        #endregion

        #region Private Handlers
        private void View_OnButtonCancelClicked(object sender, ViewEventArgs e)
        {
            // Resets every filter field to empty or null. The grid then shows the whole archive
            // again and the date pickers are cleared on the view.
            this.Model.InternalMark = "";
            this.Model.CreditorName = "";
            this.Model.DebitorName = "";
            this.Model.ArchiveDateFrom = null;
            this.Model.ArchiveDateTo = null;
            this.Model.SelectedCalculationMethod = null;
            this.Model.SelectedCalculationType = null;
            this.Model.ArchivedCalculationsData = _archivedCalculationDataDictionary.Select(a => a.Value).ToList();

            // The lambda writes Delete = false on the shared row objects, and ToList forces it to
            // run. Every mark in the dictionary is cleared this way, not only in the list. The
            // rows are then sorted by debtor name.
            this.Model.ArchivedCalculationsData = this.Model.ArchivedCalculationsData.Select(x => {x.Delete = false; return x;}).OrderBy(x => x.DebitorName).ToList();

            this.View.DismissDateFields();
            this.View.RefreshUI();
        }

        private void View_OnButtonSearchClicked(object sender, ViewEventArgs e)
        {
            // Each search starts again from the full dictionary, so the filters from a previous
            // search never pile up. As in cancel, every row's Delete mark is cleared before
            // filtering.
            this.Model.ArchivedCalculationsData = _archivedCalculationDataDictionary.Select(a => a.Value).ToList();

            this.Model.ArchivedCalculationsData = this.Model.ArchivedCalculationsData.Select(x => {x.Delete = false; return x;}).OrderBy(x => x.DebitorName).ToList();

            // Text filters apply only when their field is non-empty. They match a substring,
            // ignoring case under the current culture, so a debtor filter "ann" keeps a row whose
            // debtor is "Hannah".
            if (!string.IsNullOrEmpty(this.Model.DebitorName))
                this.Model.ArchivedCalculationsData = this.Model.ArchivedCalculationsData.Where(a => a.DebitorName.Contains(this.Model.DebitorName, System.StringComparison.CurrentCultureIgnoreCase)).ToList();

            if (!string.IsNullOrEmpty(this.Model.CreditorName))
                this.Model.ArchivedCalculationsData = this.Model.ArchivedCalculationsData.Where(a => a.CreditorName.Contains(this.Model.CreditorName, System.StringComparison.CurrentCultureIgnoreCase)).ToList();

            if (!string.IsNullOrEmpty(this.Model.InternalMark))
                this.Model.ArchivedCalculationsData = this.Model.ArchivedCalculationsData.Where(a => a.InternalMark.Contains(this.Model.InternalMark, System.StringComparison.CurrentCultureIgnoreCase)).ToList();

            // Type and method filters use exact equality and are skipped when no value is
            // selected. Each filter narrows the result of the one before it, so the criteria
            // combine with AND.
            if (this.Model.SelectedCalculationType.HasValue)
                this.Model.ArchivedCalculationsData = this.Model.ArchivedCalculationsData.Where(a => a.CalculationType == this.Model.SelectedCalculationType).ToList();

            if (this.Model.SelectedCalculationMethod.HasValue)
                this.Model.ArchivedCalculationsData = this.Model.ArchivedCalculationsData.Where(a => a.CalculationMethod == this.Model.SelectedCalculationMethod).ToList();

            // Both date bounds are inclusive and use only the day part of the picked value. With
            // From and To set to the same day, only rows dated that day remain.
            if (this.Model.ArchiveDateFrom.HasValue)
                this.Model.ArchivedCalculationsData = this.Model.ArchivedCalculationsData.Where(a => a.Date >= this.Model.ArchiveDateFrom.Value.Date).ToList();

            if (this.Model.ArchiveDateTo.HasValue)
                this.Model.ArchivedCalculationsData = this.Model.ArchivedCalculationsData.Where(a => a.Date <= this.Model.ArchiveDateTo.Value.Date).ToList();

            this.Model.ArchivedCalculationsData.OrderBy(x => x.DebitorName).ToList();

            this.View.RefreshUI();
        }

        private void View_OnButtonDeleteClicked(object sender, ViewEventArgs e)
        {
            // Each marked row is removed from the set that matches its CalculationType. Single
            // throws if the Id is missing from that set, for example when another context already
            // deleted it. A type with no case here is left in the database, but the dictionary
            // rebuild below still drops it from the screen.
            foreach (var item in _archivedCalculationDataDictionary.Where(a => a.Value.Delete))
            {
                // AgreedDebitInterest maps to the fixed agreed-rate set and
                // AgreedDebitInterestCalculatedDaily to the variable agreed-rate set. Every other
                // type maps to the set whose name matches it. The row's key supplies the Id that
                // is looked up.
                switch (item.Value.CalculationType)
                {
                    case (CalculationType.AgreedDebitInterest):
                        _dbContextLocal.AgreedRateFixedCalculationConfigurations.Remove(
                            _dbContextLocal.AgreedRateFixedCalculationConfigurations.Single(a => a.Id == item.Key.Id));
                        break;
                    case (CalculationType.AgreedDebitInterestCalculatedDaily):
                        _dbContextLocal.AgreedRateVariableCalculationConfigurations.Remove(
                            _dbContextLocal.AgreedRateVariableCalculationConfigurations.Single(a => a.Id == item.Key.Id));
                        break;
                    case (CalculationType.DefaultInterest):
                        _dbContextLocal.DefaultInterestCalculationConfigurations.Remove(
                            _dbContextLocal.DefaultInterestCalculationConfigurations.Single(a => a.Id == item.Key.Id));
                        break;
                    case (CalculationType.DiscountRateInterest):
                        _dbContextLocal.DiscountRateCalculationConfigurations.Remove(
                            _dbContextLocal.DiscountRateCalculationConfigurations.Single(a => a.Id == item.Key.Id));
                        break;
                    case (CalculationType.ForeignCurrency):
                        _dbContextLocal.ForeignCurrencyCalculationConfigurations.Remove(
                            _dbContextLocal.ForeignCurrencyCalculationConfigurations.Single(a => a.Id == item.Key.Id));
                        break;
                    case (CalculationType.PublicRevenues):
                        _dbContextLocal.PublicRevenuesCalculationConfigurations.Remove(
                            _dbContextLocal.PublicRevenuesCalculationConfigurations.Single(a => a.Id == item.Key.Id));
                        break;
                    case (CalculationType.Revaluation):
                        _dbContextLocal.RevaluationCalculationConfigurations.Remove(
                            _dbContextLocal.RevaluationCalculationConfigurations.Single(a => a.Id == item.Key.Id));
                        break;
                }
            }

            // Marked rows are dropped from the dictionary here, before the marks are cleared below.
            // Reversing the two steps would lose the selection. The dictionary is rebuilt rather
            // than edited because the loop above enumerates it.
            _archivedCalculationDataDictionary = _archivedCalculationDataDictionary.Where(a => !a.Value.Delete).ToDictionary(x => x.Key, x => x.Value);
            // After the rebuild, the model list holds only the rows that were not deleted. Their
            // marks are then cleared and the list is sorted by debtor name, the same way search
            // does it.
            this.Model.ArchivedCalculationsData = _archivedCalculationDataDictionary.Select(a => a.Value).ToList();

            this.Model.ArchivedCalculationsData = this.Model.ArchivedCalculationsData.Select(x => {x.Delete = false; return x;}).OrderBy(x => x.DebitorName).ToList();

            // This runs after the dictionary and grid list have already dropped the marked rows.
            // If saving throws, those rows are gone from the screen even though the database still
            // has them.
            _dbContextLocal.SaveChanges();

            this.View.RefreshUI();
        }

        private void View_OnDataGridViewCellDoubleClick(object sender, ViewEventArgs e)
        {
            // The view passes the clicked row's position as the first argument. It is read as an
            // index into the model's current list, which is filtered and sorted, not into the
            // dictionary.
            var selectedIndex = (int)e.Arguments[0];
            if (this.EditArchiveCalculation != null)
            {
                // Single finds the one dictionary entry whose row equals the clicked grid row and
                // takes its key. Listeners therefore receive the stored configuration entity, not
                // the flattened summary.
                var calculationToEdit = _archivedCalculationDataDictionary.Single(a => a.Value == this.Model.ArchivedCalculationsData.ElementAt(selectedIndex)).Key; 
                var eventArgs = new ArchiveViewControllerEventArgs(calculationToEdit);
                this.EditArchiveCalculation(this, eventArgs);
            }
        }

        private void View_OnButtonLetterPrintClicked(object sender, ViewEventArgs e)
        {
            // The Delete mark also selects rows for printing here. Each marked row in the full
            // dictionary opens its own letter window.
            foreach (var item in _archivedCalculationDataDictionary.Where(a => a.Value.Delete))
            {
                this.LetterReportView = new LetterReportView();
                var letterReportViewModel = new LetterReportViewModel();
                // The letter's TotalDebit is taken from the row's TotalDebt, not from its
                // TotalDebit field.
                letterReportViewModel.TotalDebit = item.Value.TotalDebt;
                // Debtor and creditor contact details are copied from the configuration's related
                // person entities, because the summary row holds only their names.
                letterReportViewModel.DebitorFromCalculation = new PersonViewModel() 
                    { Name = item.Key.Debitor.Name, Email = item.Key.Debitor.Email, Adress = item.Key.Debitor.Adress, Rest = item.Key.Debitor.Rest, Telephone = item.Key.Debitor.Telephone };
                letterReportViewModel.CreditorFromCalculation = new PersonViewModel()
                    { Name = item.Key.Creditor.Name, Email = item.Key.Creditor.Email, Adress = item.Key.Creditor.Adress, Telephone = item.Key.Creditor.Telephone, Rest = item.Key.Creditor.Rest };

                this.LetterReportViewController = new LetterReportViewController(this.LetterReportView, letterReportViewModel);
                this.LetterReportView.Show();
                // The view is shown first and then refreshed through its controller, so it
                // displays the model passed to the controller.
                this.LetterReportViewController.View.RefreshUI();
            }
        }

        private void View_OnButtonCalculationPrintClicked(object sender, ViewEventArgs e) 
        {
            // Prints one calculation report window for each marked row in the dictionary. Unlike
            // the letter, the report model is built by ReportsHelper from the full stored
            // configuration, not from the summary row.
            foreach (var item in _archivedCalculationDataDictionary.Where(a => a.Value.Delete))
            {
                this.CalculationReportView = new CalculationReportView();
                var configuration = item.Key;
                var reportViewModel = Helpers.ReportsHelper.Instance.PrepareCalculationReport<CalculationConfiguration>(configuration);
                this.CalculationReportViewController = new CalculationReportViewController(this.CalculationReportView, reportViewModel);
                this.CalculationReportView.Show();
                this.CalculationReportViewController.View.RefreshUI();
            }
        }

        private void View_OnButtonDebitorsListPrintClicked(object sender, ViewEventArgs e)
        {
            var debitorsListReportViewModel = new DebitorsListReportViewModel();
            // Unlike the other two print handlers, this one reads the marks from the model's
            // visible list. It opens a single report window that lists all marked rows in their
            // current grid order. With no marks, the report window still opens with an empty list.
            debitorsListReportViewModel.ArchivedCalculationsData = this.Model.ArchivedCalculationsData.Where(a => a.Delete).ToList();
            this.DebitorsListReportView = new DebitorsListReportView();
            this.DebitorsListReportViewController = new DebitorsListReportViewController(this.DebitorsListReportView, debitorsListReportViewModel);
            this.DebitorsListReportView.Show();
            this.DebitorsListReportViewController.View.RefreshUI();
        }
        #endregion
    }
}
