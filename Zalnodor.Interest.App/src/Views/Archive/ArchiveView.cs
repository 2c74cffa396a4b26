/*
 * Lets the user filter stored calculations and act on the marked rows. Every button copies the
 * criteria from the controls into the model through RaiseWithModel before its event fires, so
 * controllers always read what is on screen. RefreshUI pushes the model back into the boxes and
 * rebinds the grid. Each binding ends in dataGridView_DataBindingComplete, which renames and
 * orders the columns and leaves only Delete editable. The enum values in the boxes and grid stay
 * as values; the Names table and DisplayName swap in their text only when a cell or item is drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Base.Extensions;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views.Archive
{
    /// <summary>
    /// Archive of stored calculations: the search criteria above, the rows below. The Delete box
    /// of a row marks it for deleting and for the three prints.
    /// </summary>
    public class ArchiveView : ArchiveViewUC, IArchiveView
    {
        /// <summary>
        /// Each button event is raised through RaiseWithModel, so its handlers see the criteria as
        /// currently entered; the double-click event is not.
        /// </summary>
        public event ViewEventHandler OnButtonLetterPrintClicked;
        public event ViewEventHandler OnButtonDebitorsListPrintClicked;
        public event ViewEventHandler OnButtonCalculationPrintClicked;
        public event ViewEventHandler OnButtonSearchClicked;
        public event ViewEventHandler OnButtonCancelClicked;
        public event ViewEventHandler OnButtonDeleteClicked;
        public event ViewEventHandler OnDataGridViewCellDoubleClick;

        private TextBox textBoxDebitorName = new TextBox();
        private TextBox textBoxCreditorName = new TextBox();
        private TextBox textBoxInternalMark = new TextBox();
        /// <summary>
        /// DropDownList allows only listed items, so SelectedItem is always either the empty entry
        /// or one of the enum values.
        /// </summary>
        private ComboBox comboBoxCalculationType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, FormattingEnabled = true };
        private ComboBox comboBoxCalculationMethod = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, FormattingEnabled = true };
        /// <summary>
        /// An unticked date box means no bound.
        /// </summary>
        private DateTimePicker dateTimePickerFrom = new DateTimePicker { ShowCheckBox = true, Checked = false, Format = DateTimePickerFormat.Short };
        /// <summary>
        /// As with dateTimePickerFrom, an unticked box gives a null upper bound in RefreshModel.
        /// </summary>
        private DateTimePicker dateTimePickerTo = new DateTimePicker { ShowCheckBox = true, Checked = false, Format = DateTimePickerFormat.Short };
        /// <summary>
        /// Users cannot add or delete rows here; rows change only when the model's list is rebound.
        /// </summary>
        private DataGridView dataGridView = new DataGridView
        {
            Dock = DockStyle.Fill,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
        };

        /// <summary>
        /// Each pair is a bound column name and its header text. The position in the array becomes
        /// the column's DisplayIndex: "Delete" at 0 shows first, "TotalDebt" at 12 shows last.
        /// </summary>
        private static readonly string[][] ColumnHeaders =
        {
            new[] { "Delete", "" }, new[] { "CalculationType", "Vrsta obračuna" }, new[] { "CalculationMethod", "Metod obračuna" },
            new[] { "DebitorName", "Dužnik" }, new[] { "CreditorName", "Poverilac" }, new[] { "InternalMark", "Interna oznaka" },
            new[] { "Date", "Datum" }, new[] { "TotalDebit", "Ukupno zaduženje" }, new[] { "TotalPayment", "Ukupno uplaćeno" },
            new[] { "TotalInterest", "Ukupna kamata" }, new[] { "RemaingPrincipal", "Preostala glavnica" },
            new[] { "RemaingInterest", "Preostala kamata" }, new[] { "TotalDebt", "Ukupan dug" }
        };

        /// <summary>
        /// What the grid and the two boxes show for the enum values, whose member names are aliases: the
        /// calculation types by their main menu titles, the methods that calculators store by their
        /// step-two labels, and the default interest ones by the span chosen against 3 March 2001.
        /// </summary>
        private static readonly Dictionary<object, string> Names = new Dictionary<object, string>
        {
            { CalculationType.DefaultInterest, Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_1 }, { CalculationType.Revaluation, Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_2 },
            { CalculationType.ForeignCurrency, Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_4 }, { CalculationType.DiscountRate, Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_5 },
            { CalculationType.PublicRevenues, Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_6 }, { CalculationType.AgreedRateFixed, Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_7 },
            { CalculationType.AgreedRateVariable, Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_8 },
            { CalculationMethod.Comfortable, "Konformna" }, { CalculationMethod.Simple, "Prosta" }, { CalculationMethod.Proportional, "Proporcionalna" },
            { CalculationMethod.Combined, "Kombinovana" }, { CalculationMethod.UntilTwoThousandAndOne, "Do 03.03.2001." },
            { CalculationMethod.BetweenTwoThousandAndOneAndBeforeTwoThousandAndEleven, "Pre i posle 03.03.2001." }, { CalculationMethod.TwoThousandAndTwelve, "Od 03.03.2001." }
        };

        public ArchiveView()
        {
            BackColor = Colors.MAIN_COLOR_V6.ToColor();
            ForeColor = Colors.HEADER_TEXT.ToColor();

            // An empty first entry stands for "any".
            comboBoxCalculationType.Items.Add("");
            // The items are the boxed enum values themselves, not text, so RefreshModel can turn
            // SelectedItem straight back into an enum.
            comboBoxCalculationType.Items.AddRange(Names.Keys.Where(x => x is CalculationType).ToArray());
            comboBoxCalculationMethod.Items.Add("");
            comboBoxCalculationMethod.Items.AddRange(Names.Keys.Where(x => x is CalculationMethod).ToArray());
            // Format changes only what is drawn; the item stays the enum value.
            comboBoxCalculationType.Format += (sender, e) => e.Value = DisplayName(e.Value);
            comboBoxCalculationMethod.Format += (sender, e) => e.Value = DisplayName(e.Value);
            // Any cell whose value is a key in Names shows its text; numbers, dates, strings and
            // the Delete bool pass through unchanged.
            dataGridView.CellFormatting += (sender, e) => e.Value = DisplayName(e.Value);

            // A ticked box is written to the row at once, so the buttons see the mark.
            dataGridView.CurrentCellDirtyStateChanged += (sender, e) => dataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            dataGridView.CellDoubleClick += dataGridView_CellDoubleClick;
            dataGridView.DataBindingComplete += dataGridView_DataBindingComplete;

            var fields = ViewLayout.Fields(
                "Dužnik", textBoxDebitorName,
                "Poverilac", textBoxCreditorName,
                "Interna oznaka", textBoxInternalMark,
                "Vrsta obračuna", comboBoxCalculationType,
                "Metod obračuna", comboBoxCalculationMethod,
                "Datum od", dateTimePickerFrom,
                "Datum do", dateTimePickerTo);

            var searchButtons = ViewLayout.Buttons(
                ViewLayout.CommandButton("Pretraži", Icons.SEARCH, (sender, e) => RaiseWithModel(OnButtonSearchClicked)),
                ViewLayout.CommandButton("Poništi", Icons.CLEAR, (sender, e) => RaiseWithModel(OnButtonCancelClicked)));
            // Docked to the top, so the search buttons sit as a strip above the grid.
            searchButtons.Dock = DockStyle.Top;

            // The grid, docked to fill, is added first. WinForms docks from the last-added control
            // inward, so the grid gets only the space the other controls leave.
            Controls.Add(dataGridView);
            Controls.Add(searchButtons);
            Controls.Add(fields);
            Controls.Add(ViewLayout.Buttons(
                ViewLayout.CommandButton("Štampaj opomenu", Icons.PRINT, (sender, e) => RaiseWithModel(OnButtonLetterPrintClicked)),
                ViewLayout.CommandButton("Štampaj spisak dužnika", Icons.PRINT, (sender, e) => RaiseWithModel(OnButtonDebitorsListPrintClicked)),
                ViewLayout.CommandButton("Štampaj obračun", Icons.PRINT, (sender, e) => RaiseWithModel(OnButtonCalculationPrintClicked)),
                ViewLayout.CommandButton("Obriši", Icons.DELETE_CALCULATION, (sender, e) => RaiseWithModel(OnButtonDeleteClicked))));
            // Added last, so the title takes the outermost edge when docking is laid out.
            Controls.Add(ViewLayout.Title(Strings.MAIN_MENU_ITEM_ARCHIVES));
        }

        /// <summary>
        /// The date boxes are left as they are; DismissDateFields clears them.
        /// </summary>
        public override void RefreshUI()
        {
            textBoxDebitorName.Text = Model.DebitorName;
            textBoxCreditorName.Text = Model.CreditorName;
            textBoxInternalMark.Text = Model.InternalMark;
            // The cast to object lets ?? join a nullable enum with a string: a null selection
            // picks the empty "any" entry.
            comboBoxCalculationType.SelectedItem = (object)Model.SelectedCalculationType ?? "";
            comboBoxCalculationMethod.SelectedItem = (object)Model.SelectedCalculationMethod ?? "";

            // Clearing first makes the grid bind again even when the same list instance is set.
            // That rebinding also runs dataGridView_DataBindingComplete, which restores the
            // headers and order.
            dataGridView.DataSource = null;
            dataGridView.DataSource = Model.ArchivedCalculationsData;
        }

        /// <summary>
        /// Runs after every binding, also the one the grid makes itself when the view is first
        /// shown, since each binding creates the columns anew.
        /// </summary>
        private void dataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Only names the grid actually has are touched, so a missing column is skipped rather
            // than causing an error.
            foreach (var header in ColumnHeaders.Where(h => dataGridView.Columns.Contains(h[0])))
            {
                // Columns not listed in ColumnHeaders keep the header the binding gave them.
                dataGridView.Columns[header[0]].HeaderText = header[1];
                // In the order of ColumnHeaders, so the mark comes first and is in sight without scrolling.
                dataGridView.Columns[header[0]].DisplayIndex = Array.IndexOf(ColumnHeaders, header);
            }
            foreach (DataGridViewColumn column in dataGridView.Columns)
            {
                // Every column except Delete is read-only, including any new column the model
                // adds, so only the mark can be edited.
                column.ReadOnly = column.Name != "Delete";
            }
        }

        public override void RefreshModel()
        {
            Model.DebitorName = textBoxDebitorName.Text;
            Model.CreditorName = textBoxCreditorName.Text;
            Model.InternalMark = textBoxInternalMark.Text;
            // The empty entry is a string, so as gives null for it. For example, the empty entry
            // becomes null, meaning any type, while Revaluation stays Revaluation.
            Model.SelectedCalculationType = comboBoxCalculationType.SelectedItem as CalculationType?;
            Model.SelectedCalculationMethod = comboBoxCalculationMethod.SelectedItem as CalculationMethod?;
            // Date drops the time of day, so the bound is a whole day.
            Model.ArchiveDateFrom = dateTimePickerFrom.Checked ? dateTimePickerFrom.Value.Date : (DateTime?)null;
            Model.ArchiveDateTo = dateTimePickerTo.Checked ? dateTimePickerTo.Value.Date : (DateTime?)null;
        }

        public void DismissDateFields()
        {
            // Unticking leaves the picked dates in place but makes the next RefreshModel pass null
            // for both bounds.
            dateTimePickerFrom.Checked = false;
            dateTimePickerTo.Checked = false;
        }

        /// <summary>
        /// Enum keys are boxed, and a boxed enum equals another only if both type and value match.
        /// So a CalculationType and a CalculationMethod with the same number never share an entry.
        /// Null, and any value not in the table, is returned as it is: Simple gives "Prosta", while
        /// 12.5 stays 12.5.
        /// </summary>
        private static object DisplayName(object value)
        {
            string name;
            return value != null && Names.TryGetValue(value, out name) ? name : value;
        }

        private void RaiseWithModel(ViewEventHandler handler)
        {
            // The model is read before the handlers run, so a search uses the text just typed even
            // without leaving the box.
            RefreshModel();
            if (handler != null) handler(this, new ViewEventArgs());
        }

        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The header row has index -1 and stands for no calculation.
            if (e.RowIndex >= 0 && OnDataGridViewCellDoubleClick != null)
            {
                // Only the grid row index is passed on; finding the calculation for that row is
                // left to the handler.
                OnDataGridViewCellDoubleClick(this, new ViewEventArgs(e.RowIndex));
            }
        }
    }
}
