using System;
using System.Drawing;
using System.Windows.Forms;
using Zalnodor.Interest.Base.Extensions;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views.Shared
{
    /// <summary>
    /// Controls that the code-built views share: the title line, the flat command buttons in the
    /// colours of the rate views, and a two-column table of labelled fields.
    /// </summary>
    internal static class ViewLayout
    {
        public static Label Title(string text)
        {
            return new Label
            {
                Text = text,
                Dock = DockStyle.Top,
                Height = 32,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("Microsoft Sans Serif", 9.75F)
            };
        }

        public static Button CommandButton(string text, Image image, EventHandler click)
        {
            var button = new Button
            {
                Text = text,
                Image = image,
                AutoSize = true,
                MinimumSize = new Size(110, 32),
                FlatStyle = FlatStyle.Flat,
                BackColor = Colors.COMMAND_BUTTONS_BACKGROUND_V6.ToColor(),
                ForeColor = Colors.BUTTON_TEXT.ToColor(),
                Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel),
                ImageAlign = ContentAlignment.MiddleLeft,
                TextAlign = ContentAlignment.MiddleLeft,
                TextImageRelation = TextImageRelation.ImageBeforeText
            };
            button.FlatAppearance.BorderSize = 0;
            button.Click += click;
            return button;
        }

        /// <summary>
        /// A row of buttons, left to right, docked to the bottom of the view.
        /// </summary>
        public static FlowLayoutPanel Buttons(params Control[] buttons)
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, Padding = new Padding(0, 6, 0, 6) };
            panel.Controls.AddRange(buttons);
            return panel;
        }

        /// <summary>
        /// Takes label text and control in turns; a null text gives the control the whole row.
        /// The table is as high as its rows and sits at the top of the view.
        /// </summary>
        public static TableLayoutPanel Fields(params object[] textsAndControls)
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            for (int i = 0; i < textsAndControls.Length; i += 2)
            {
                var control = (Control)textsAndControls[i + 1];
                control.Dock = DockStyle.Fill;
                if (textsAndControls[i] == null)
                {
                    table.Controls.Add(control);
                    table.SetColumnSpan(control, 2);
                }
                else
                {
                    table.Controls.Add(new Label { Text = (string)textsAndControls[i], Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft });
                    table.Controls.Add(control);
                }
            }
            return table;
        }
    }
}
