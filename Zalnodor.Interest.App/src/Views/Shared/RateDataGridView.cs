/*
 * Extends the data grid used for rate tables with a check box drawn over the header of column 0.
 * The box checks or clears the Delete cell of every row and follows the row boxes as they change.
 * Rate columns must hold decimals readable in the configured culture, and Date cells must be
 * unique by day; CellValidating enforces both, and ProcessDialogKey checks a rate cell on Enter
 * before the edit ends. Enter on a valid rate in the last row raises CanAddNewRow unless the grid
 * is read-only. ForceValidation lets a caller validate the current cell before leaving the view.
 */
using Zalnodor.Interest.App.Views.CustomControls;
using Zalnodor.Interest.Base;
using Zalnodor.Interest.Resources;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Zalnodor.Interest.App.Views.Shared
{
    public class RateDataGridView : DataGridView
    {
        /// <summary>
        /// Backing delegate for CanAddNewRow; it is raised only from the KeyDown handler.
        /// </summary>
        private EventHandler _canAddNewRow;

        public event EventHandler CanAddNewRow
        {
            add { _canAddNewRow += value; }
            remove { _canAddNewRow -= value; }
        }

        public CheckBox HeaderCheckBox;
        /// <summary>
        /// Set while the header box writes every row, so the CellValueChanged handler does not
        /// recompute the header state once for each row.
        /// </summary>
        bool _isHeaderCheckBoxClicked = false;

        public RateDataGridView() : base()
        {
            this.ColumnAdded += CustomDataGridView_ColumnAdded;
            this.KeyDown += CustomDataGridView_KeyDown;
            this.CellValidating += CustomDataGridView_CellValidating;
            this.CellFormatting += RateDataGridView_CellFormatting;
            AddDataGridHeaderCheckBox();
        }

        /// <summary>
        /// The header box is a child control of the grid and is positioned by the CellPainting
        /// handler; CellValueChanged and CurrentCellDirtyStateChanged keep it in step with the row
        /// boxes.
        /// </summary>
        private void AddDataGridHeaderCheckBox()
        {
            HeaderCheckBox = new CheckBox();
            HeaderCheckBox.Size = new System.Drawing.Size(15, 15);
            HeaderCheckBox.BackColor = System.Drawing.Color.Transparent;
            HeaderCheckBox.KeyUp += HeaderCheckBox_KeyUp;
            HeaderCheckBox.MouseClick += HeaderCheckBox_MouseClick;
            this.CellValueChanged += new DataGridViewCellEventHandler(CustomDataGridView_CellValueChanged);
            this.CurrentCellDirtyStateChanged += new EventHandler(CustomDataGridView_CurrentCellDirtyStateChanged);
            this.CellPainting += new DataGridViewCellPaintingEventHandler(CustomDataGridView_CellPainting);
            this.Controls.Add(HeaderCheckBox);
        }

        private void HeaderCheckBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Space toggles a focused check box, so it is handled the same way as a mouse click.
            if (e.KeyCode == Keys.Space)
                HeaderCheckBoxClick((CheckBox)sender);
        }

        private void HeaderCheckBox_MouseClick(object sender, MouseEventArgs e)
        {
            HeaderCheckBoxClick((CheckBox)sender);
        }

        /// <summary>
        /// Copies the header's new Checked state into the Delete cell of every row; RefreshEdit
        /// redraws the cell being edited so that it shows the new value too.
        /// </summary>
        private void HeaderCheckBoxClick(CheckBox headerCheckBox)
        {
            _isHeaderCheckBoxClicked = true;
            foreach (DataGridViewRow Row in Rows)
                ((DataGridViewCheckBoxCell)Row.Cells["Delete"]).Value = headerCheckBox.Checked;
            RefreshEdit();
            _isHeaderCheckBoxClicked = false;
        }

        private void RowCheckBoxClick(DataGridViewCheckBoxCell rowCheckBox)
        {
            if (rowCheckBox != null)
            {
                SetHeaderCheckBox();
            }
        }

        /// <summary>
        /// Every Delete cell must hold a bool, because its value is unboxed directly.
        /// </summary>
        public int CheckedRowsCount()
        {
            int toReturn = 0;
            foreach (DataGridViewRow dataGridViewRow in Rows)
            {
                if ((bool)dataGridViewRow.Cells["Delete"].Value)
                    toReturn++;
            }
            return toReturn;
        }

        private void CustomDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 is treated as the Delete check box column; changes made by the header box
            // are ignored here.
            if (e.ColumnIndex == 0)
                if (!_isHeaderCheckBoxClicked)
                    RowCheckBoxClick((DataGridViewCheckBoxCell)this[e.ColumnIndex, e.RowIndex]);
        }

        private void CustomDataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // RowIndex -1 is the header row, so the box is repositioned each time column 0's
            // header is painted. This keeps it aligned after scrolling or resizing.
            if (e.RowIndex == -1 && e.ColumnIndex == 0)
                ResetHeaderCheckBoxLocation(e.ColumnIndex, e.RowIndex);
        }

        private void CustomDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a check box edit as soon as it is dirty, so CellValueChanged fires on the
            // click instead of when the cell is left.
            if (CurrentCell is DataGridViewCheckBoxCell)
                this.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void ResetHeaderCheckBoxLocation(int columnIndex, int rowIndex)
        {
            System.Drawing.Rectangle oRectangle =
            this.GetCellDisplayRectangle(columnIndex, rowIndex, true);

            System.Drawing.Point oPoint = new System.Drawing.Point();

            // Centers the box in the header cell, one pixel lower. For a 40 by 23 cell at (0, 0),
            // integer division gives X = (40 - 15) / 2 = 12 and Y = (23 - 15) / 2 + 1 = 5.
            oPoint.X = oRectangle.Location.X +
            (oRectangle.Width - HeaderCheckBox.Width) / 2;

            oPoint.Y = oRectangle.Location.Y +
            (oRectangle.Height - HeaderCheckBox.Height) / 2 + 1;

            HeaderCheckBox.Location = oPoint;
        }

        /// <summary>
        /// The value tested here is the text still being edited in a rate cell. Returning true
        /// swallows Enter, so an invalid amount keeps the editor open.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Masks off the modifier keys, so Shift+Enter or Ctrl+Enter also counts as Enter.
            Keys keyValue = keyData & Keys.KeyCode;

            // Rate columns are recognized here by a DataPropertyName ending in Rate.
            if (keyValue == Keys.Enter && CurrentCell != null && CurrentCell.OwningColumn.DataPropertyName.EndsWith("Rate"))
            {
                if (IsValidAmountCell(CurrentCell.EditedFormattedValue))
                {
                    var rowIndex = CurrentCell.RowIndex;
                    // On the last row, OnKeyDown runs the KeyDown handler, which can raise
                    // CanAddNewRow, before the Enter key is processed; on other rows the base
                    // handling applies.
                    if (rowIndex == this.RowCount - 1)
                    {
                        var keyEventArgs = new KeyEventArgs(keyData);
                        this.OnKeyDown(keyEventArgs);
                        return this.ProcessEnterKey(keyData);
                    }
                }
                else
                {
                    (new InformationMessageForm(Strings.AMOUNT_WRONG_FORMAT, Strings.DEFAULT_INFO_CAPTION)).ShowDialog();
                    return true;
                }
            }

            return base.ProcessDialogKey(keyData);
        }

        void CustomDataGridView_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            // Mono makes the columns bound to a plain List read-only; the grid's ReadOnly decides,
            // as on .NET.
            e.Column.ReadOnly = false;
            // DateTime columns get CalendarCell cells. Decimal columns take their culture and
            // format from TextFormatConfiguration, the same culture IsValidAmountCell parses with.
            if (e.Column.ValueType == typeof(DateTime) || e.Column.ValueType == typeof(DateTime?))
            {
                e.Column.CellTemplate = new CalendarCell();
            }
            else if (e.Column.ValueType == typeof(Decimal))
            {
                e.Column.DefaultCellStyle.FormatProvider = TextFormatConfiguration.Instance.GetCultureInfoForDecimal();
                e.Column.DefaultCellStyle.Format = TextFormatConfiguration.Instance.GetFormatForDecimal();
            }
        }

        void CustomDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Here rate columns are found by column Name rather than by DataPropertyName, and a
            // missing column is skipped. The row-adding event is raised only for a valid amount in
            // the last row of a grid that is not read-only.
            if (e.KeyData == Keys.Enter &&
                CurrentCell != null &&
                ((Columns["Rate"] != null && CurrentCell.ColumnIndex == Columns["Rate"].Index) ||
                (Columns["OneMonthRate"] != null && CurrentCell.ColumnIndex == Columns["OneMonthRate"].Index) ||
                (Columns["ThreeMonthsRate"] != null && CurrentCell.ColumnIndex == Columns["ThreeMonthsRate"].Index) ||
                (Columns["SixMonthsRate"] != null && CurrentCell.ColumnIndex == Columns["SixMonthsRate"].Index)) &&
                IsValidAmountCell(CurrentCell.EditedFormattedValue))
            {
                var rowIndex = CurrentCell.RowIndex;
                if (rowIndex == this.RowCount - 1)
                {
                    if (_canAddNewRow != null && !this.ReadOnly)
                    {
                        _canAddNewRow(this, new EventArgs());
                    }
                }
            }
            // Queues a second Tab, so Tab from the Rate column advances two cells.
            if (e.KeyData == Keys.Tab && CurrentCell != null && Columns["Rate"] != null && CurrentCell.ColumnIndex == Columns["Rate"].Index)
            {
                SendKeys.Send("{TAB}");
            }
        }

        void CustomDataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Nothing is checked when CausesValidation is off, or for the new-row placeholder.
            if (this.CausesValidation)
            {
                string propertyName = Columns[e.ColumnIndex].DataPropertyName;
                if (Rows[e.RowIndex].IsNewRow)
                {
                    return;
                }
                if ((propertyName.Equals("Rate") || propertyName.Equals("OneMonthRate") || propertyName.Equals("ThreeMonthsRate") || propertyName.Equals("SixMonthsRate")) && !IsValidAmountCell(e.FormattedValue))
                {
                    // Cancel keeps the focus on the cell with the typed text still in it, so the
                    // amount can be corrected.
                    e.Cancel = true;
                    (new InformationMessageForm(Strings.AMOUNT_WRONG_FORMAT, Strings.DEFAULT_INFO_CAPTION)).ShowDialog();
                }
                else if (propertyName.Equals("Date") && !IsValidDateCell(e.FormattedValue, this.CurrentCell))
                {
                    // For a duplicate or unreadable date, CancelEdit also puts back the value the
                    // cell had before editing.
                    e.Cancel = true;
                    ((DataGridView)sender).CancelEdit();
                    (new InformationMessageForm(Strings.NEED_TO_ENTER_UNIQUE_DATE, Strings.DEFAULT_INFO_CAPTION)).ShowDialog();
                }
            }
        }

        /// <summary>
        /// Rounds both the display and the stored cell value to 4 places with banker's rounding:
        /// 0.12345 becomes 0.1234. The cell value must be a non-null decimal. Only a changed value
        /// is written back, since each write repaints the cell and formats it again.
        /// </summary>
        void RateDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            string propertyName = Columns[e.ColumnIndex].DataPropertyName;
            if (propertyName.Equals("Rate") || propertyName.Equals("OneMonthRate") || propertyName.Equals("ThreeMonthsRate") || propertyName.Equals("SixMonthsRate"))
            {
                e.Value = Math.Round((decimal)e.Value, 4);
                // Decimal equality ignores trailing zeros, so a stored 0.1 and a rounded 0.1000
                // count as equal and the value is not written back.
                if (!e.Value.Equals(this[e.ColumnIndex, e.RowIndex].Value)) this[e.ColumnIndex, e.RowIndex].Value = e.Value;
            }
        }

        /// <summary>
        /// Validity is decided by parsing with the configured culture. Any exception makes the
        /// result false and is written to the console, including the one a null value causes; an
        /// empty string fails to parse.
        /// </summary>
        private bool IsValidAmountCell(object value)
        {
            try
            {
                decimal result = Decimal.Parse(value.ToString(), TextFormatConfiguration.Instance.GetCultureInfoForDecimal());
                return true;
            }
            catch (Exception ex)
            {
                Console.Write(ex);
                return false;
            }
        }

        /// <summary>
        /// Dates are read in the current culture first, then as dd.MM.yyyy; an empty or unreadable
        /// date is invalid. A grid with one row has nothing to clash with. Only the day is
        /// compared. The edited cell itself and rows with empty or unreadable dates are ignored, so
        /// the date is valid only if no other row has the same day.
        /// </summary>
        private bool IsValidDateCell(object value, DataGridViewCell currentCell)
        {
            try
            {
                DateTime currentDate;
                if (!DateTime.TryParse(value.ToString(), out currentDate) && !DateTime.TryParseExact(value.ToString(), "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out currentDate))
                {
                    return false;
                }
                if (this.Rows.Count == 1)
                {
                    return true;
                }

                DateTime rowDate;
                int rowsWithSameValue = 0;
                foreach (DataGridViewRow row in this.Rows)
                {
                    if (row.Cells["Date"].Value == null)
                    {
                        continue;
                    }
                    if (!DateTime.TryParse(row.Cells["Date"].Value.ToString(), out rowDate) && !DateTime.TryParseExact(row.Cells["Date"].Value.ToString(), "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out rowDate))
                    {
                        continue;
                    }
                    if (!rowDate.Date.Equals(currentDate.Date))
                    {
                        continue;
                    }
                    // Cells are compared by reference, so only the edited cell itself is skipped.
                    if (row.Cells["Date"] == currentCell)
                    {
                        continue;
                    }
                    rowsWithSameValue++;
                }
                return rowsWithSameValue == 0;
            }
            catch (Exception ex)
            {
                Console.Write(ex);
                return false;
            }
        }

        /// <summary>
        /// The header is checked only when every row is checked. With 2 of 3 rows checked it is
        /// cleared, with 3 of 3 it is set, and with no rows it is cleared.
        /// </summary>
        public void SetHeaderCheckBox()
        {
            if (RowCount < 1  || CheckedRowsCount() < RowCount)
                HeaderCheckBox.Checked = false;
            else if (CheckedRowsCount() == RowCount)
                HeaderCheckBox.Checked = true;
        }

        public bool ForceValidation()
        {
            bool okToExit = true;

            DataGridViewCell currentCell = this.CurrentCell;

            try
            {
                // Mono validates only a cell in edit mode, where .NET validates every cell it leaves:
                // an empty one is put in edit mode (a filled one would be parsed again on leaving).
                if (currentCell != null && currentCell.Value == null) this.BeginEdit(false);
                // Leaving the cell runs CellValidating; on .NET, a cancelled validation makes this
                // assignment throw InvalidOperationException.
                this.CurrentCell = null;

                // Mono does not throw when validation cancels: the cell simply stays current.
                if (this.CurrentCell != null) throw new InvalidOperationException();

                this.EndEdit();

                // After a successful validation, the previous cell becomes current again.
                this.CurrentCell = currentCell;

            }
            catch (Exception)
            {
                // On failure the invalid cell is made current and selected again, and false is
                // returned so the caller can stay on the view.
                this.CurrentCell = currentCell;

                this.CurrentCell.Selected = true;

                okToExit = false;
            }
            return okToExit;
        }
    }
}
