/*
 * Shows one step view at a time in a content panel above a bottom strip of step buttons built from
 * an array of titles. SetNavigationItemTitles rebuilds the strip and tags each button with its
 * zero-based index. SelectNavigationItem recolors the strip by matching those tags against a page
 * index. Clicks become view events, and a step click passes its index so a listener can choose the
 * step and hand its control back through SetStep.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalnodor.Interest.App.Views.CustomControls;
using Zalnodor.Interest.Base.Extensions;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.Views.Shared
{
    public partial class CalculationView : CalculationViewUC, ICalculationView
    {
        public event ViewEventHandler OnNavigationItemSelected;

        public event ViewEventHandler OnNavigationItemNextSelected;

        public event ViewEventHandler OnNavigationItemPreviousSelected;

        /// <summary>
        /// Holds the titles from the last SetNavigationItemTitles call and is set before the strip
        /// is redrawn.
        /// </summary>
        private string[] navigationItemTitles;

        public CalculationView()
        {
            InitializeComponent();

            this.tableLayoutPanelNavigation.BackColor = Colors.MAIN_COLOR_V6.ToColor();
        }

        public override void RefreshUI()
        {
            // NTD
        }

        public override void RefreshModel()
        {
            // NTD
        }

        public void SetNavigationItemTitles(string[] titles)
        {
            this.navigationItemTitles = titles;
            this.drawNavigationView(this.navigationItemTitles);
        }
        
        private void buttonNext_Click(object sender, EventArgs e)
        {
            this.OnNavigationItemNextSelected(
                sender,
                new ViewEventArgs());
        }

        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            this.OnNavigationItemPreviousSelected(
                sender, 
                new ViewEventArgs());
        }

        private void button_Click(object sender, EventArgs e)
        {
            // The only argument is the clicked button's Tag, a short holding its column index, for
            // example 1 for the second button.
            this.OnNavigationItemSelected(
                sender,
                new ViewEventArgs(new Object[] { ((Button)sender).Tag }));
        }

        /// <summary>
        /// Replaces whatever the content panel held with the given control, docked to fill the
        /// panel, and then moves focus into it.
        /// </summary>
        public void SetStep(UserControl view)
        {
            view.Dock = DockStyle.Fill;
            this.panelContent.Controls.Clear();
            this.panelContent.Controls.Add(view);
            view.Focus();
            view.Select();
        }

        /// <summary>
        /// Throws on null titles, and an empty array leaves the strip with no columns or buttons.
        /// </summary>
        private void drawNavigationView(String[] titles)
        {
            int elementCount = titles.Length;

            // Clearing controls and column styles first makes a repeated call replace the strip
            // instead of adding to it.
            this.tableLayoutPanelNavigation.Controls.Clear();
            this.tableLayoutPanelNavigation.ColumnStyles.Clear();
            this.tableLayoutPanelNavigation.ColumnCount = elementCount;

            for (int index = 0; index < elementCount; index++)
            {
                // Every column gets the same percent weight, so three titles give three
                // equal-width columns.
                this.tableLayoutPanelNavigation.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25f));
            }

            for (int index = 0; index < elementCount; index++)
            {
                ArrowedButton button = new ArrowedButton();
                button.Text = titles[index];
                button.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
                button.Tag = (short)index;
                button.Click += button_Click;
                button.UseVisualStyleBackColor = true;
                button.Dock = DockStyle.Fill;
                button.FlatStyle = FlatStyle.Flat;
                button.FlatAppearance.BorderSize = 0;

                button.BackColor = Colors.STEP_BUTTON_BACKGROUND_V6.ToColor();
                button.FlatAppearance.MouseOverBackColor = Colors.STEP_BUTTON_SELECTED_BACKGROUND_V6.ToColor();

                button.ForeColor = Colors.MENU_ITEM_TEXT.ToColor();
                button.ArrowsColor = Colors.MAIN_COLOR_V6.ToColor();

                // The first button has no left arrow and the button at index 2 has no right arrow,
                // which with three titles are the two ends.
                button.IsLeftArrowEnabled = !(index == 0);
                button.IsRightArrowEnabled = !(index == 2);

                button.TextAlign = ContentAlignment.MiddleCenter;

                // Only indices 0 to 2 get a step icon, and the first button also starts
                // highlighted, as SelectNavigationItem(0) would leave it.
                if (index == 0)
                {
                    button.Image = Icons.STEP_ONE;
                    button.BackColor = Colors.STEP_BUTTON_SELECTED_BACKGROUND_V6.ToColor();
                }
                else if (index == 1)
                {
                    button.Image = Icons.STEP_TWO;
                }
                else if (index == 2)
                {
                    button.Image = Icons.STEP_THREE;
                }

                button.ImageAlign = ContentAlignment.MiddleLeft;

                this.tableLayoutPanelNavigation.Controls.Add(button, index, 0);
            }
        }

        /// <summary>
        /// Highlights the Button whose Tag equals pageIndex and gives every other Button the normal
        /// background, so a pageIndex with no match leaves none highlighted.
        /// </summary>
        public void SelectNavigationItem(int pageIndex)
        {
            foreach (Control child in this.tableLayoutPanelNavigation.Controls)
            {
                if (child is Button)
                {
                    // Convert.ToInt32 turns the boxed short tag stored by drawNavigationView into
                    // an int that compares with pageIndex.
                    int tag = Convert.ToInt32(((Button)child).Tag);
                    if (pageIndex == tag)
                    {
                        ((Button)child).BackColor = Colors.STEP_BUTTON_SELECTED_BACKGROUND_V6.ToColor();
                    }
                    else
                    {
                        ((Button)child).BackColor = Colors.STEP_BUTTON_BACKGROUND_V6.ToColor();
                    }
                }
            }
        }

        public void ShowErrorMessage(string message, string caption)
        {
            InformationMessageForm informationMessageForm = new InformationMessageForm(message, caption);
            // ShowDialog blocks until the user closes the message form.
            informationMessageForm.ShowDialog();
        }
    }
}
