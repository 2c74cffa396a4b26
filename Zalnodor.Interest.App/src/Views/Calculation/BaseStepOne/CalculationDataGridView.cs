/*
 * Grid for entering calculation rows that checks amounts and currencies as they are edited, and
 * keeps a tick-all check box over the header of the first column. Rows need a "Delete" check box
 * cell and an "Amount" column. Pressing Enter on a valid, non-negative amount in the last row
 * raises CanAddNewRow. ProcessDialogKey forwards that Enter to OnKeyDown, and the KeyDown handler
 * raises the event. Ticking the header sets every row's Delete cell, and RowCheckBoxClick lets
 * callers bring the header back in line after a single row changes.
 */
using Zalnodor.Interest.App.Views.CustomControls;
using Zalnodor.Interest.Resources;
using System;
using System.Windows.Forms;
using System.Drawing;
using Zalnodor.Interest.Base;

namespace Zalnodor.Interest.App.Views.Calculation.BaseStepOne
{
    public class CalculationDataGridView : DataGridView
    {
        public event EventHandler CanAddNewRow;

        public CheckBox HeaderCheckBox;
        /// <summary>
        /// True only while HeaderCheckBoxClick writes the Delete cells of all rows and refreshes
        /// the edit. Reading it during that time shows the change came from the header.
        /// </summary>
        private bool isHeaderCheckBoxClicked = false;
        public bool IsHeaderCheckBoxClicked
        {
            get { return isHeaderCheckBoxClicked; }
            set { isHeaderCheckBoxClicked = value; }
        }

        public delegate void DataGridViewCellEventHandler(object sender, DataGridViewCellEventArgs e);

        public CalculationDataGridView()
        {
            this.ColumnAdded += CustomDataGridView_ColumnAdded;
            this.KeyDown += CustomDataGridView_KeyDown;
            this.CellValidating += CustomDataGridView_CellValidating;
            this.CellFormatting += CalculationDataGridView_CellFormatting;
            this.AddDataGridHeaderCheckBox();
        }

        /// <summary>
        /// The check box is a child control laid over the grid, not a cell. CellPainting keeps it
        /// placed on the first column's header, and the dirty-state handler commits ticks so row
        /// values change at once.
        /// </summary>
        private void AddDataGridHeaderCheckBox()
        {
            this.HeaderCheckBox = new CheckBox();
            this.HeaderCheckBox.Size = new Size(15, 15);
            this.HeaderCheckBox.BackColor = Color.Transparent;
            this.HeaderCheckBox.KeyUp += HeaderCheckBox_KeyUp;
            this.HeaderCheckBox.MouseClick += HeaderCheckBox_MouseClick;
            this.CurrentCellDirtyStateChanged += new EventHandler(CustomDataGridView_CurrentCellDirtyStateChanged);
            this.CellPainting += new DataGridViewCellPaintingEventHandler(CustomDataGridView_CellPainting);
            this.Controls.Add(this.HeaderCheckBox);
        }

        private void HeaderCheckBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
                HeaderCheckBoxClick((CheckBox)sender);
        }

        private void HeaderCheckBox_MouseClick(object sender, MouseEventArgs e)
        {
            HeaderCheckBoxClick((CheckBox)sender);
        }

        /// <summary>
        /// Copies the header's new Checked state into the Delete cell of every row; for example,
        /// ticking it with three rows makes all three true. RefreshEdit then reloads the cell under
        /// edit, so a box being edited shows the new value rather than its old editing state.
        /// </summary>
        private void HeaderCheckBoxClick(CheckBox headerCheckBox)
        {
            IsHeaderCheckBoxClicked = true;

            foreach (DataGridViewRow row in Rows)
                ((DataGridViewCheckBoxCell)row.Cells["Delete"]).Value = headerCheckBox.Checked;

            RefreshEdit();
            IsHeaderCheckBoxClicked = false;
        }

        /// <summary>
        /// A null cell is ignored; otherwise the header state is recomputed from all rows.
        /// </summary>
        public void RowCheckBoxClick(DataGridViewCheckBoxCell rowCheckBox)
        {
            if (rowCheckBox != null)
            {
                SetHeaderCheckBox();
            }
        }

        /// <summary>
        /// The header is unticked when there are no rows or any row is unticked, and ticked only
        /// when all rows are ticked. With three rows and two ticked it becomes false; with all
        /// three ticked it becomes true.
        /// </summary>
        public void SetHeaderCheckBox()
        {
            if (RowCount < 1 || CheckedRowsCount() < RowCount)
                HeaderCheckBox.Checked = false;

            else if (CheckedRowsCount() == RowCount)
                HeaderCheckBox.Checked = true;
        }

        private int CheckedRowsCount()
        {
            int checkedRows = 0;

            foreach (DataGridViewRow row in Rows)
            {
                // A "Delete" cell that holds no bool, such as a null value, counts as unticked.
                if (row.Cells["Delete"].Value is bool && (bool)row.Cells["Delete"].Value) checkedRows++;
            }

            return checkedRows;
        }

        private void CustomDataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // RowIndex -1 is the column header row, so the check box is repositioned whenever the
            // first column's header repaints.
            if (e.RowIndex == -1 && e.ColumnIndex == 0)
                ResetHeaderCheckBoxLocation(e.ColumnIndex, e.RowIndex);
        }

        private void CustomDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a check box edit as soon as it is toggled. The cell's Value, which
            // CheckedRowsCount reads, then changes without the user leaving the cell.
            if (CurrentCell is DataGridViewCheckBoxCell) CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Centres the check box in the header cell, one pixel lower. For a 50 by 23 cell at (0, 0)
        /// and a 15 by 15 box, X = (50 - 15) / 2 = 17 with integer division, and Y = (23 - 15) / 2
        /// + 1 = 5.
        /// </summary>
        private void ResetHeaderCheckBoxLocation(int columnIndex, int rowIndex)
        {
            Rectangle rectangle = this.GetCellDisplayRectangle(columnIndex, rowIndex, true);

            Point headerCellLocation = new Point
            {
                X = rectangle.Location.X + (rectangle.Width - this.HeaderCheckBox.Width) / 2,
                Y = rectangle.Location.Y + (rectangle.Height - this.HeaderCheckBox.Height) / 2 + 1
            };

            this.HeaderCheckBox.Location = headerCellLocation;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Strips modifier bits for the test below, but the unmasked keyData is what gets
            // forwarded to OnKeyDown.
            Keys key = (keyData & Keys.KeyCode);

            // An invalid amount shows a message and returns true, which consumes the key and
            // leaves the cell in edit. A valid amount on the last row goes to OnKeyDown, so the
            // KeyDown handler can raise CanAddNewRow, and is then handled as a normal Enter. On
            // other rows the base class handles it.
            if (key == Keys.Return && CurrentCell.ColumnIndex == Columns["Amount"].Index)
            {
                if (isValidAmountCell(this.CurrentCell.EditedFormattedValue))
                {
                    int rowIndex = CurrentCell.RowIndex;

                    if (rowIndex == (RowCount - 1))
                    {
                        var result = new KeyEventArgs(keyData);
                        OnKeyDown(result);
                        return ProcessEnterKey(keyData);
                    }
                }
                else
                {
                    new InformationMessageForm(Strings.AMOUNT_WRONG_FORMAT, Strings.DEFAULT_INFO_CAPTION).ShowDialog();
                    return true;
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        private void CustomDataGridView_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            // Date columns, nullable or not, get a CalendarCell template. Decimal columns show two
            // decimal places in the configured culture. Other column types keep their defaults.
            if (e.Column.ValueType == typeof(DateTime) || e.Column.ValueType == typeof(DateTime?))
            {
                e.Column.CellTemplate = new Views.CustomControls.CalendarCell();
            }
            else if (e.Column.ValueType == typeof(decimal))
            {
                e.Column.DefaultCellStyle.FormatProvider = TextFormatConfiguration.Instance.GetCultureInfoForDecimal();
                e.Column.DefaultCellStyle.Format = TextFormatConfiguration.Instance.GetFormatForDecimal(2);
            }
        }

        private void CustomDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData must equal Return exactly, so a Shift+Enter forwarded from ProcessDialogKey
            // passes its masked test there but does not raise CanAddNewRow here.
            if (e.KeyData == Keys.Return && this.CurrentCell != null && this.CurrentCell.ColumnIndex == this.Columns["Amount"].Index && isValidAmountCell(this.CurrentCell.EditedFormattedValue))
            {
                int rowIndex = CurrentCell.RowIndex;

                if (rowIndex == (RowCount - 1))
                {
                    this.CanAddNewRow?.Invoke(this, new EventArgs());
                }
            }

            // Queues a second Tab keystroke, so a Tab from the Amount column moves one stop
            // further than usual.
            if (e.KeyData == Keys.Tab && this.CurrentCell.ColumnIndex == this.Columns["Amount"].Index)
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }

        private void CustomDataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Columns are told apart by DataPropertyName, so only bound properties named Currency
            // or Amount are checked.
            string fieldName = this.Columns[e.ColumnIndex].DataPropertyName;

            // The placeholder row for new entries is not validated, so leaving it empty never
            // blocks focus.
            if (Rows[e.RowIndex].IsNewRow)
            {
                return;
            }

            if (fieldName.Equals("Currency"))
            {
                int currency;

                // Currency must parse as an int under the current culture's rules. Setting Cancel
                // keeps focus in the cell until it does.
                if (!int.TryParse(e.FormattedValue.ToString(), out currency))
                {
                    e.Cancel = true;
                    this.Rows[e.RowIndex].ErrorText = "error text";
                    new InformationMessageForm(Strings.CURRENCY_WRONG_FORMAT, Strings.DEFAULT_INFO_CAPTION).ShowDialog();
                }
            }

            if (fieldName.Equals("Amount"))
            {
                // Amount follows isValidAmountCell: it must be a non-negative decimal in the
                // configured culture, and zero is accepted.
                if (!isValidAmountCell(e.FormattedValue))
                {
                    e.Cancel = true;
                    new InformationMessageForm(Strings.AMOUNT_WRONG_FORMAT, Strings.DEFAULT_INFO_CAPTION).ShowDialog();
                }
            }
        }

        private void CalculationDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            string fieldName = this.Columns[e.ColumnIndex].DataPropertyName;

            if (fieldName.Equals("Amount") && e.Value is decimal)
            {
                // Math.Round uses banker's rounding: 12.345 becomes 12.34 and 12.355 becomes
                // 12.36. The rounded value is written back so the stored amount matches what is
                // shown; only a changed one, since each write repaints the cell and formats it again.
                e.Value = Math.Round(((decimal)e.Value), 2);
                if (!e.Value.Equals(this[e.ColumnIndex, e.RowIndex].Value)) this[e.ColumnIndex, e.RowIndex].Value = e.Value;
            }
        }

        /// <summary>
        /// Parses with the configured decimal culture and rejects negatives, so "-1" fails and "0"
        /// passes. Text that cannot be parsed throws and is reported as false. So is a null value,
        /// whose ToString call throws before parsing starts.
        /// </summary>
        private bool isValidAmountCell(object value)
        {
            try
            {
                decimal amount = decimal.Parse(value.ToString(), TextFormatConfiguration.Instance.GetCultureInfoForDecimal());
                if (amount < 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception exc)
            {
                Console.Write(exc);
                return false;
            }
        }
    }
}
