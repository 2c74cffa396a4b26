using System;
using System.Windows.Forms;
using Zalnodor.Interest.Base;

namespace Zalnodor.Interest.App.Views.CustomControls
{
    /// <summary>
    /// Date cell of the calculation and rate grids; it is edited with a date picker.
    /// </summary>
    public class CalendarCell : DataGridViewTextBoxCell
    {
        public CalendarCell() : base()
        {
            this.Style.Format = TextFormatConfiguration.Instance.GetDateTimeFormat();
            this.Style.FormatProvider = TextFormatConfiguration.Instance.GetCultureInfoForDateTime();
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            // An empty cell opens the picker on the new-row date. Under Mono the text box cell puts
            // its own text box in place of the picker, and the date is typed.
            CalendarEditingControl calendarEditingControl = this.DataGridView.EditingControl as CalendarEditingControl;
            if (calendarEditingControl != null)
            {
                calendarEditingControl.Value = this.Value is DateTime ? (DateTime)this.Value : (DateTime)this.DefaultNewRowValue;
            }
        }

        public override Type EditType
        {
            get { return typeof(CalendarEditingControl); }
        }

        public override Type ValueType
        {
            get { return typeof(DateTime); }
        }

        public override object DefaultNewRowValue
        {
            get { return DateTime.Today; }
        }
    }

    /// <summary>
    /// The date picker hosted in a CalendarCell while it is edited.
    /// </summary>
    public class CalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        public CalendarEditingControl()
        {
            this.Format = DateTimePickerFormat.Custom;
            this.CustomFormat = TextFormatConfiguration.Instance.GetDateTimeFormat();
        }

        public DataGridView EditingControlDataGridView { get; set; }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlValueChanged { get; set; }

        /// <summary>
        /// Written in the cell's own format and culture, so the cell parses it back unchanged.
        /// </summary>
        public object EditingControlFormattedValue
        {
            get { return this.Value.ToString(this.CustomFormat, TextFormatConfiguration.Instance.GetCultureInfoForDateTime()); }
            set { if (value is string) this.Value = DateTime.ParseExact((string)value, this.CustomFormat, TextFormatConfiguration.Instance.GetCultureInfoForDateTime()); }
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
        }

        /// <summary>
        /// The picker keeps the keys that move within a date; the grid gets all others.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            // Marks the cell dirty so the grid commits the picked date.
            this.EditingControlValueChanged = true;
            this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}
