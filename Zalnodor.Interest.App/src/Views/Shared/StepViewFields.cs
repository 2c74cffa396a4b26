using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Zalnodor.Interest.App.Views.CustomControls;
using Zalnodor.Interest.Base;
using Zalnodor.Interest.Model.ViewModels.Shared;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views.Shared
{
    /// <summary>
    /// Builds, fills and reads the captioned fields of the calculation step views. Each field sits
    /// in its own group box, so hiding the field's parent hides its caption too.
    /// </summary>
    internal static class StepViewFields
    {
        /// <summary>
        /// Column captions of the step grids by the rows' property names.
        /// </summary>
        private static readonly Dictionary<string, string> ColumnHeaders = new Dictionary<string, string>
        {
            { "Delete", String.Empty }, { "Date", "Datum" }, { "Amount", "Iznos" }, { "Currency", "Valuta" }, { "AccountDate", "Datum računa" },
            { "AccountNumber", "Broj računa" }, { "Rate", "Stopa" }, { "StartDate", "Od" }, { "EndDate", "Do" }, { "Days", "Dana" },
            { "Debit", "Zaduženje" }, { "Payment", "Uplata" }, { "Denomination", "Denominacija" }, { "Coefficient", "Koeficijent" },
            { "Principal", "Glavnica" }, { "AccruedInterest", "Obračunata kamata" }, { "TotalInterest", "Ukupna kamata" },
            { "PaidPrincipal", "Uplaćena glavnica" }, { "PaidInterest", "Uplaćena kamata" }, { "PaymentRest", "Ostatak uplate" }, { "Debt", "Dug" },
            { "Period", "Period" }, { "IntervalStartDate", "Početak perioda" }, { "MaturityDate", "Dospeće" }, { "DaysInInterval", "Dana" },
            { "CreditAtPeriodStart", "Kredit na početku" }, { "Annuity", "Anuitet" }, { "InterestPayments", "Kamata" },
            { "IntercalarInterestPayments", "Interkalarna kamata" }, { "PrincipalPayments", "Otplata glavnice" }, { "CreditAtPeriodEnd", "Kredit na kraju" },
            { "OneMonthRate", "1 mesec" }, { "ThreeMonthsRate", "3 meseca" }, { "SixMonthsRate", "6 meseci" }
        };

        public static FlowLayoutPanel CreatePanel(DockStyle dock)
        {
            return new FlowLayoutPanel { Dock = dock, AutoSize = dock != DockStyle.Fill, AutoScroll = dock == DockStyle.Fill };
        }

        public static T AddField<T>(this Control panel, string caption, T field) where T : Control
        {
            GroupBox groupBox = new GroupBox { Text = caption, Width = Math.Max(field.Width, 200) + 12, Height = field.Height + 26 };
            field.Location = new System.Drawing.Point(6, 19);
            groupBox.Controls.Add(field);
            panel.Controls.Add(groupBox);
            return field;
        }

        public static TextBox AddText(this Control panel, string caption)
        {
            return panel.AddField(caption, new TextBox { Width = 200 });
        }

        public static DateTimePicker AddDate(this Control panel, string caption, bool isOptional = false)
        {
            return panel.AddField(caption, new DateTimePicker { Width = 200, Format = DateTimePickerFormat.Custom, CustomFormat = TextFormatConfiguration.Instance.GetDateTimeFormat(), ShowCheckBox = isOptional });
        }

        public static CheckBox AddCheck(this Control panel, string caption)
        {
            return panel.AddField(String.Empty, new CheckBox { Text = caption, Width = 300 });
        }

        /// <summary>
        /// A drop-down of the given options; the option the model recommends is starred.
        /// </summary>
        public static ComboBox AddChoice<T>(this Control panel, string caption, params KeyValuePair<T, string>[] options)
        {
            ComboBox comboBox = new ComboBox { Width = 250, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Value", FormattingEnabled = true };
            comboBox.Items.AddRange(options.Cast<object>().ToArray());
            comboBox.Format += (sender, e) => { if (e.ListItem is KeyValuePair<T, string> && ((KeyValuePair<T, string>)e.ListItem).Key.Equals(comboBox.Tag)) e.Value += " ★"; };
            return panel.AddField(caption, comboBox);
        }

        public static KeyValuePair<T, string> Option<T>(T value, string text)
        {
            return new KeyValuePair<T, string>(value, text);
        }

        /// <summary>
        /// A value that is not among the options leaves nothing selected.
        /// </summary>
        public static void ShowChoice<T>(this ComboBox comboBox, T selected, object recommended = null)
        {
            comboBox.Tag = recommended;
            comboBox.SelectedItem = comboBox.Items.Cast<KeyValuePair<T, string>>().FirstOrDefault(a => a.Key.Equals(selected));
            comboBox.Refresh();
        }

        /// <summary>
        /// Without a selection the current value is kept.
        /// </summary>
        public static T SelectedChoice<T>(this ComboBox comboBox, T current)
        {
            return comboBox.SelectedItem is KeyValuePair<T, string> ? ((KeyValuePair<T, string>)comboBox.SelectedItem).Key : current;
        }

        public static void ShowDate(this DateTimePicker picker, DateTime? date)
        {
            // A date the picker cannot hold, such as an unset DateTime, leaves the picker on today.
            picker.Checked = date.HasValue;
            picker.Value = date.HasValue && date.Value >= picker.MinDate ? date.Value : DateTime.Today;
        }

        public static DateTime? ReadDate(this DateTimePicker picker)
        {
            return !picker.ShowCheckBox || picker.Checked ? picker.Value.Date : (DateTime?)null;
        }

        public static void ShowNumber(this TextBox textBox, decimal? value)
        {
            textBox.Text = value.HasValue ? value.Value.ToString(TextFormatConfiguration.Instance.GetCultureInfoForDecimal()) : String.Empty;
        }

        /// <summary>
        /// Empty or badly formatted text reads as null.
        /// </summary>
        public static decimal? ReadNumber(this TextBox textBox)
        {
            decimal value;
            return decimal.TryParse(textBox.Text, NumberStyles.Number, TextFormatConfiguration.Instance.GetCultureInfoForDecimal(), out value) ? value : (decimal?)null;
        }

        /// <summary>
        /// Name, address, telephone, e-mail and the rest of a person, in that order.
        /// </summary>
        public static TextBox[] AddPerson(this Control panel, string caption)
        {
            return new[] { "naziv", "adresa", "telefon", "e-mail", "ostalo" }.Select(a => panel.AddText(caption + " - " + a)).ToArray();
        }

        public static void ShowPerson(this TextBox[] textBoxes, PersonViewModel person)
        {
            person = person ?? new PersonViewModel();
            textBoxes[0].Text = person.Name;
            textBoxes[1].Text = person.Adress;
            textBoxes[2].Text = person.Telephone;
            textBoxes[3].Text = person.Email;
            textBoxes[4].Text = person.Rest;
        }

        public static PersonViewModel ReadPerson(this TextBox[] textBoxes, PersonViewModel person)
        {
            person = person ?? new PersonViewModel();
            person.Name = textBoxes[0].Text;
            person.Adress = textBoxes[1].Text;
            person.Telephone = textBoxes[2].Text;
            person.Email = textBoxes[3].Text;
            person.Rest = textBoxes[4].Text;
            return person;
        }

        /// <summary>
        /// Captions the columns each time the grid is bound; a column without a caption, such as
        /// an Id, is hidden.
        /// </summary>
        public static void CaptionColumns(this DataGridView dataGridView)
        {
            dataGridView.DataBindingComplete += (sender, e) =>
            {
                string header;
                foreach (DataGridViewColumn column in dataGridView.Columns)
                {
                    column.Visible = ColumnHeaders.TryGetValue(column.DataPropertyName, out header);
                    column.HeaderText = header;
                }
            };
        }

        /// <summary>
        /// Shows the message of a refused field and answers false for the validation.
        /// </summary>
        public static bool Refuse(string message)
        {
            new InformationMessageForm(message, Strings.DEFAULT_INFO_CAPTION).ShowDialog();
            return false;
        }
    }
}
