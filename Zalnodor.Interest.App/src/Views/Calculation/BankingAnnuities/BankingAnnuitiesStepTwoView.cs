/*
 * Shows the repayment plan computed for the credit and collects the debtor and creditor for its
 * report. RefreshUI fills the summary label, the read-only plan grid and both person groups from
 * Model. The export button first runs RefreshModel and then raises OnButtonExportAndPrintClicked,
 * so its handler sees the names as typed.
 */
using System;
using System.Windows.Forms;
using Zalnodor.Interest.App.Interfaces.Views.Calculation.BankingAnnuities;
using Zalnodor.Interest.App.Views.Shared;

namespace Zalnodor.Interest.App.Views.Calculation.BankingAnnuities
{
    /// <summary>
    /// Second step of the banking annuities calculation: the repayment plan computed from step
    /// one, the parties named in its report and the button that opens the report.
    /// </summary>
    public class BankingAnnuitiesStepTwoView : BankingAnnuitiesStepTwoViewUC, IBankingAnnuitiesStepTwoView
    {
        public event ViewEventHandler OnButtonExportAndPrintClicked;

        private Label labelCredit;
        private BindingSource bindingSourceCalculationItems;
        private DataGridView dataGridViewCalculationItems;
        private TextBox[] textBoxesDebitor;
        private TextBox[] textBoxesCreditor;

        public BankingAnnuitiesStepTwoView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The grid is added first and the label last. Docking therefore places the label at the
        /// top and the panel at the bottom before the grid fills what remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.BindingContext = new BindingContext();
            this.labelCredit = new Label { Dock = DockStyle.Top, Height = 40 };
            this.bindingSourceCalculationItems = new BindingSource();
            this.dataGridViewCalculationItems = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, DataSource = this.bindingSourceCalculationItems };

            this.dataGridViewCalculationItems.CaptionColumns();

            FlowLayoutPanel panelFields = StepViewFields.CreatePanel(DockStyle.Bottom);
            this.textBoxesDebitor = panelFields.AddPerson("Dužnik");
            this.textBoxesCreditor = panelFields.AddPerson("Poverilac");
            panelFields.AddField(String.Empty, new Button { Text = "Izvoz i štampa", Width = 200 }).Click += this.buttonExportAndPrint_Click;

            this.Controls.Add(this.dataGridViewCalculationItems);
            this.Controls.Add(panelFields);
            this.Controls.Add(this.labelCredit);
        }

        public override void RefreshUI()
        {
            // N2 gives two decimals with the current culture's group separators. A null amount or
            // term prints as empty text.
            this.labelCredit.Text = String.Format("Iznos kredita: {0:N2}   Rok otplate: {1} meseci   {2}", this.Model.CreditAmount, this.Model.RepaymentCreditInMonths, this.Model.ReportNoteForInteralarFixedRate);
            this.bindingSourceCalculationItems.DataSource = this.Model.CalculationItems;
            // Forces the grid to reread the list even when the same instance was assigned again.
            // The false argument means the columns are not rebuilt.
            this.bindingSourceCalculationItems.ResetBindings(false);
            this.textBoxesDebitor.ShowPerson(this.Model.Debitor);
            this.textBoxesCreditor.ShowPerson(this.Model.Creditor);
        }

        public override void RefreshModel()
        {
            this.Model.Debitor = this.textBoxesDebitor.ReadPerson(this.Model.Debitor);
            this.Model.Creditor = this.textBoxesCreditor.ReadPerson(this.Model.Creditor);
        }

        private void buttonExportAndPrint_Click(object sender, EventArgs e)
        {
            this.RefreshModel();
            this.OnButtonExportAndPrintClicked?.Invoke(this, new ViewEventArgs());
        }
    }
}
