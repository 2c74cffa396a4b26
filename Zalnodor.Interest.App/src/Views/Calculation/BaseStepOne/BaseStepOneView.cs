using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views.Calculation.BaseStepOne
{
    /// <summary>
    /// First step of a calculation: the debits and payments, the date up to which interest runs
    /// and whether the last day bears interest. The other step-one views show this one beneath
    /// their own fields.
    /// </summary>
    public class BaseStepOneView : BaseStepOneViewUC, IBaseStepOneView
    {
        private Label labelTitle;
        private BindingSource bindingSourceDebits;
        private BindingSource bindingSourcePayments;
        private CalculationDataGridView dataGridViewDebits;
        private CalculationDataGridView dataGridViewPayments;
        private DateTimePicker dateTimePickerPerformCalculationUpToDate;
        private CheckBox checkBoxIsInterestCalculatedOnLastDay;
        private CheckBox checkBoxShowAccountNumberAndDate;

        public BaseStepOneView()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            // The view keeps its own binding context, so its grids bind before it is shown.
            this.BindingContext = new BindingContext();

            this.labelTitle = new Label { Dock = DockStyle.Top, Height = 30, Font = new Font("Arial", 14f), TextAlign = ContentAlignment.MiddleLeft };

            TableLayoutPanel tableLayoutPanelGrids = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 2 };
            tableLayoutPanelGrids.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            tableLayoutPanelGrids.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
            this.bindingSourceDebits = new BindingSource();
            this.bindingSourcePayments = new BindingSource();
            this.dataGridViewDebits = this.AddGrid(tableLayoutPanelGrids, "Zaduženja", this.bindingSourceDebits);
            this.dataGridViewPayments = this.AddGrid(tableLayoutPanelGrids, "Uplate", this.bindingSourcePayments);

            FlowLayoutPanel panelFields = StepViewFields.CreatePanel(DockStyle.Bottom);
            this.dateTimePickerPerformCalculationUpToDate = panelFields.AddDate("Obračun do dana");
            this.checkBoxIsInterestCalculatedOnLastDay = panelFields.AddCheck("Kamata i za poslednji dan");
            this.checkBoxShowAccountNumberAndDate = panelFields.AddCheck("Broj i datum računa u izveštaju");
            panelFields.AddField(String.Empty, new Button { Text = "Obriši označene redove", Width = 200 }).Click += this.buttonDeleteRows_Click;

            this.Controls.Add(tableLayoutPanelGrids);
            this.Controls.Add(panelFields);
            this.Controls.Add(this.labelTitle);
        }

        /// <summary>
        /// Enter on the amount of the last row adds a row; the header check box ticks the rows'
        /// Delete column, the first one.
        /// </summary>
        private CalculationDataGridView AddGrid(TableLayoutPanel panel, string caption, BindingSource bindingSource)
        {
            CalculationDataGridView dataGridView = new CalculationDataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells, DataSource = bindingSource };
            dataGridView.CanAddNewRow += (sender, e) => bindingSource.AddNew();
            dataGridView.CaptionColumns();
            panel.Controls.Add(new GroupBox { Text = caption, Dock = DockStyle.Fill, Controls = { dataGridView } });
            return dataGridView;
        }

        public override void RefreshUI()
        {
            this.labelTitle.Text = this.Model.Title?.ToUpper();
            this.bindingSourceDebits.DataSource = this.Model.Debits;
            this.bindingSourcePayments.DataSource = this.Model.Payments;

            // Lists emptied when the calculation type changed get their blank row back, since
            // rows are added from the last one.
            foreach (BindingSource bindingSource in new[] { this.bindingSourceDebits, this.bindingSourcePayments }.Where(a => a.Count == 0))
            {
                bindingSource.AddNew();
            }

            this.dateTimePickerPerformCalculationUpToDate.ShowDate(this.Model.PerformCalculationUpToDate);
            this.checkBoxIsInterestCalculatedOnLastDay.Checked = this.Model.IsInterestCalculatedOnLastDay;
            this.checkBoxShowAccountNumberAndDate.Checked = this.Model.ShowAccountNumberAndDate;
        }

        public override void RefreshModel()
        {
            this.dataGridViewDebits.EndEdit();
            this.dataGridViewPayments.EndEdit();
            this.Model.PerformCalculationUpToDate = this.dateTimePickerPerformCalculationUpToDate.Value.Date;
            this.Model.IsInterestCalculatedOnLastDay = this.checkBoxIsInterestCalculatedOnLastDay.Checked;
            this.Model.ShowAccountNumberAndDate = this.checkBoxShowAccountNumberAndDate.Checked;
        }

        /// <summary>
        /// A debit with a date is required; no date may lie after the end of the calculation or
        /// before the oldest stored rate.
        /// </summary>
        public bool PerformValidation()
        {
            this.RefreshModel();

            List<DateTime> dates = this.Model.Debits.Select(a => a.Date).Concat(this.Model.Payments.Select(a => a.Date)).Where(a => a.HasValue).Select(a => a.Value).ToList();

            if (!this.Model.Debits.Any(a => a.Date.HasValue))
            {
                return StepViewFields.Refuse(Strings.DATE_MISSING);
            }

            if (dates.Any(a => a > this.Model.PerformCalculationUpToDate))
            {
                return StepViewFields.Refuse(Strings.DEBIT_OR_PAYMENT_DATE_AFTER_CALCULATION_DATE);
            }

            if (this.Model.RateOldestDate.HasValue && dates.Any(a => a < this.Model.RateOldestDate.Value))
            {
                return StepViewFields.Refuse(String.Format(Strings.RATES_EXIST_ONLY_FROM_DATE, this.Model.RateOldestDate.Value));
            }

            return true;
        }

        private void buttonDeleteRows_Click(object sender, EventArgs e)
        {
            foreach (CalculationDataGridView dataGridView in new[] { this.dataGridViewDebits, this.dataGridViewPayments })
            {
                BindingSource bindingSource = (BindingSource)dataGridView.DataSource;

                foreach (DataGridViewRow row in dataGridView.Rows.Cast<DataGridViewRow>().Where(a => true.Equals(a.Cells["Delete"].Value)).ToList())
                {
                    bindingSource.Remove(row.DataBoundItem);
                }

                // An emptied grid gets one blank row back, since rows are added from the last one.
                if (bindingSource.Count == 0)
                {
                    bindingSource.AddNew();
                }
            }
        }
    }
}
