/*
 * Shows the third step of a calculation and gathers the report fields for it. RefreshUI fills the
 * grid from the model's items, builds the sums line, and fills the signatory, place, date, note
 * and the two parties. The Save, Export and Print buttons go through Raise, which first copies
 * those fields back into the model. Because of that, PerformSavingValidation, which does not read
 * the controls itself, checks the values entered before the save event.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Base;
using Zalnodor.Interest.Base.Extensions;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.ViewModels.Calculation;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views
{
    /// <summary>
    /// Third step of a calculation: the calculated items and their sums, the report's signatory,
    /// place, date, note and parties, and the buttons that save, export and print it.
    /// </summary>
    public class BaseStepThreeView : View<BaseStepThreeViewModel>, IBaseStepThreeView
    {
        /// <summary>
        /// All three events are raised only through Raise, after RefreshModel.
        /// </summary>
        public event ViewEventHandler OnButtonSaveClicked;
        public event ViewEventHandler OnButtonExportClicked;
        public event ViewEventHandler OnButtonPrintClicked;

        private Label labelTitle;
        /// <summary>
        /// Sits between the grid and the model's CalculationItems, so RefreshUI swaps lists here
        /// rather than on the grid.
        /// </summary>
        private BindingSource bindingSourceCalculationItems;
        private DataGridView dataGridViewCalculationItems;
        private Label labelSums;
        private TextBox textBoxAuthorizedPerson;
        private TextBox textBoxDesignation;
        private TextBox textBoxLocation;
        private DateTimePicker dateTimePickerDate;
        private TextBox textBoxReportNote;
        /// <summary>
        /// The text boxes that AddPerson creates for one party; ShowPerson and ReadPerson read and
        /// write them as a group.
        /// </summary>
        private TextBox[] textBoxesDebitor;
        private TextBox[] textBoxesCreditor;

        public BaseStepThreeView()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.BindingContext = new BindingContext();
            this.labelTitle = new Label { Dock = DockStyle.Top, Height = 30, Font = new Font("Arial", 14f), TextAlign = ContentAlignment.MiddleLeft };
            this.bindingSourceCalculationItems = new BindingSource();
            this.dataGridViewCalculationItems = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, DataSource = this.bindingSourceCalculationItems, GridColor = Colors.STEP_THREE_TABLE_GRID_COLOR.ToColor() };
            this.dataGridViewCalculationItems.CaptionColumns();
            this.labelSums = new Label { Dock = DockStyle.Bottom, Height = 25, TextAlign = ContentAlignment.MiddleLeft, BackColor = Colors.STEP_THREE_SUM_TABLE_BACKCOLOR.ToColor(), ForeColor = Colors.STEP_THREE_SUM_TABLE_FORECOLOR.ToColor() };

            FlowLayoutPanel panelFields = StepViewFields.CreatePanel(DockStyle.Bottom);
            this.textBoxAuthorizedPerson = panelFields.AddText("Ovlašćeno lice");
            this.textBoxDesignation = panelFields.AddText("Funkcija");
            this.textBoxLocation = panelFields.AddText("Mesto");
            this.dateTimePickerDate = panelFields.AddDate("Datum", true);
            this.textBoxReportNote = panelFields.AddText("Napomena");
            this.textBoxesDebitor = panelFields.AddPerson("Dužnik");
            this.textBoxesCreditor = panelFields.AddPerson("Poverilac");
            panelFields.AddField(String.Empty, new Button { Text = "Sačuvaj", Width = 200 }).Click += (sender, e) => this.Raise(this.OnButtonSaveClicked);
            panelFields.AddField(String.Empty, new Button { Text = "Izvoz", Width = 200 }).Click += (sender, e) => this.Raise(this.OnButtonExportClicked);
            panelFields.AddField(String.Empty, new Button { Text = "Štampa", Width = 200 }).Click += (sender, e) => this.Raise(this.OnButtonPrintClicked);

            this.Controls.Add(this.dataGridViewCalculationItems);
            this.Controls.Add(this.labelSums);
            this.Controls.Add(panelFields);
            this.Controls.Add(this.labelTitle);
        }

        /// <summary>
        /// The sums add up the debits, payments and accrued interest and take what remains from
        /// the last item.
        /// </summary>
        public override void RefreshUI()
        {
            // The ?. operator lets a null title leave the label empty instead of failing.
            this.labelTitle.Text = this.Model.Title?.ToUpper();
            this.bindingSourceCalculationItems.DataSource = this.Model.CalculationItems;
            // With false, the grid re-reads the item values but not the list's schema, even when
            // the same list instance is set again.
            this.bindingSourceCalculationItems.ResetBindings(false);

            // An empty list still gives an item to read the remaining values from, so the sums
            // line never reads from null.
            CalculationItemViewModel lastItem = this.Model.CalculationItems.LastOrDefault() ?? new CalculationItemViewModel();
            // Null debits and payments count as zero: debits of 1000, null and 500 sum to 1500. N2
            // shows two decimals in the culture that TextFormatConfiguration gives for decimals.
            this.labelSums.Text = String.Format(TextFormatConfiguration.Instance.GetCultureInfoForDecimal(), "Zaduženje: {0:N2}   Uplaćeno: {1:N2}   Kamata: {2:N2}   Preostala glavnica: {3:N2}   Preostala kamata: {4:N2}   Ukupan dug: {5:N2}",
                this.Model.CalculationItems.Sum(a => a.Debit ?? 0), this.Model.CalculationItems.Sum(a => a.Payment ?? 0), this.Model.CalculationItems.Sum(a => a.AccruedInterest), lastItem.Principal, lastItem.TotalInterest, lastItem.Debt);

            this.textBoxAuthorizedPerson.Text = this.Model.AuthorizedPerson;
            this.textBoxDesignation.Text = this.Model.Designation;
            this.textBoxLocation.Text = this.Model.Location;
            this.dateTimePickerDate.ShowDate(this.Model.Date);
            this.textBoxReportNote.Text = this.Model.ReportNote;
            this.textBoxesDebitor.ShowPerson(this.Model.Debitor);
            this.textBoxesCreditor.ShowPerson(this.Model.Creditor);
        }

        public override void RefreshModel()
        {
            this.Model.AuthorizedPerson = this.textBoxAuthorizedPerson.Text;
            this.Model.Designation = this.textBoxDesignation.Text;
            this.Model.Location = this.textBoxLocation.Text;
            this.Model.Date = this.dateTimePickerDate.ReadDate();
            this.Model.ReportNote = this.textBoxReportNote.Text;
            // The current Debitor is passed in along with the boxes, and the model takes whatever
            // ReadPerson returns.
            this.Model.Debitor = this.textBoxesDebitor.ReadPerson(this.Model.Debitor);
            this.Model.Creditor = this.textBoxesCreditor.ReadPerson(this.Model.Creditor);
        }

        /// <summary>
        /// A calculation is saved only with its items and with its debtor and creditor named; the
        /// same holds when it overwrites one already stored.
        /// </summary>
        public bool PerformSavingValidation(bool isCalculationAlreadyExists)
        {
            // The item check runs first, so an empty calculation is refused before the names are
            // looked at.
            if (this.Model.CalculationItems.Count == 0)
            {
                return StepViewFields.Refuse(Strings.NO_CALCULATED_ITEMS_TO_SAVE);
            }

            // Whitespace-only names count as empty, so a blank party name stops the save.
            if (String.IsNullOrWhiteSpace(this.Model.Debitor.Name) || String.IsNullOrWhiteSpace(this.Model.Creditor.Name))
            {
                return StepViewFields.Refuse(Strings.NEED_TO_FILL_DEBITOR_AND_CREDITOR_NAME);
            }

            return true;
        }

        /// <summary>
        /// The entered report fields reach the model before any of the three actions runs.
        /// </summary>
        private void Raise(ViewEventHandler viewEventHandler)
        {
            this.RefreshModel();
            viewEventHandler?.Invoke(this, new ViewEventArgs());
        }
    }
}
