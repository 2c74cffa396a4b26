/*
 * Builds one tab per predefined rate, each holding a RatesTabPageView whose grid is bound to that
 * rate's dated values, and lets the user unlock, edit, add, delete and save rows. RefreshUI adds
 * the tabs in the order of Model.PredefinedRates, so a tab's index is also that rate's index; the
 * handlers rely on this to map the selected tab back to Model.CurrentPredefinedRate. Rates of type
 * BankingAnnuities3m or BankingAnnuities6m are shown from BankingAnnuitiesRates and every other
 * type from Rates. Saving and bulk updating go to subscribers of SaveClicked and
 * UpdateAllRatesClicked, which can report back through ReportProgress.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalnodor.Interest.Base;
using Zalnodor.Interest.Base.Extensions;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.ViewModels.Rates;
using Zalnodor.Interest.App.Views.Shared;

using Zalnodor.Interest.App.Views.CustomControls;
using Zalnodor.Interest.Resources;
using Zalnodor.Interest.Registration;

namespace Zalnodor.Interest.App.Views.Rates
{
    public partial class RatesView : RatesViewUC, IRatesView
    {
        /// <summary>
        /// Equals the two 70-pixel heading columns for the update button and the progress bar added
        /// together, so whichever one is shown takes the whole 140 pixels and the other is
        /// collapsed to 0.
        /// </summary>
        private const int BUTTON_UPDATE_ALL_RATES_CONTAINER_WIDTH = 140;

        /// <summary>
        /// Raised by ButtonSaveClick with the saved tab's PredefinedRateViewModel as the event
        /// payload.
        /// </summary>
        public event ViewEventHandler SaveClicked;
        /// <summary>
        /// Raised with a null payload; the handler runs before the grid is rebound, so it can
        /// change the model's rate lists in place.
        /// </summary>
        public event ViewEventHandler UpdateAllRatesClicked;

        public RatesView()
        {
            InitializeComponent();

            this.BackColor = Colors.MAIN_COLOR_V6.ToColor();
            this.ForeColor = Colors.HEADER_TEXT.ToColor();
            // ForeColor is inherited by child controls, so the rate grids inside panel2 get black
            // text instead of the heading colour set just above.
            panel2.ForeColor = Color.Black;

            SetButtonStyle(buttonUpdateAllRates);

            buttonUpdateAllRates.Image = Icons.UPDATE;
            buttonTitleInformation.Image = Icons.INFO_CLICKABLE;
            buttonTitleInformation.ImageAlign = ContentAlignment.MiddleCenter;
            buttonTitleInformation.BackColor = Colors.MAIN_COLOR_V6.ToColor();

            OnViewLoaded += RatesViewOnViewLoaded;
            tabControl.Selected += TabControlSelected;

            // ReportProgress writes straight into Value, so callers must pass values in this 0 to
            // 100 range or the ProgressBar throws ArgumentOutOfRangeException.
            progressBarUpdateRates.Minimum = 0;
            progressBarUpdateRates.Maximum = 100;
        }

        public override void RefreshUI()
        {
            // Starts from the button layout, so a progress bar left showing by an earlier update
            // is swapped back to the button.
            ProgressBarToUpdateButton();

            // Old tab pages and their grids are discarded, so RefreshUI can run again after the
            // model changes.
            tabControl.TabPages.Clear();

            for (int i = 0; i < Model.PredefinedRates.Count; i++)
            {
                var predefinedRate = Model.PredefinedRates[i];

                // Sorting replaces the list with a new one and stores it back on the model, so the
                // grid binds to the same list that AddRate and the delete handler later change.
                predefinedRate.Rates = predefinedRate.Rates.OrderBy(a => a.Date).ToList();

                TabPage tabPage = new TabPage(predefinedRate.RateAbbreviation);

                RatesTabPageView ratesTabPageView = new RatesTabPageView();

                // Validation stays off while the grid is bound and its columns are adjusted, and
                // is switched on again once the page is in the tab control.
                ratesTabPageView.RateDataGridView.CausesValidation = false;

                // The two banking-annuity types bind to BankingAnnuitiesRates and every other type
                // binds to Rates; AddRate, CustomizeDataGridViewForCurrentTab and the delete
                // handler make the same choice.
                if (predefinedRate.PredefinedRateType == CalculationRateType.BankingAnnuities3m || predefinedRate.PredefinedRateType == CalculationRateType.BankingAnnuities6m)
                {
                    predefinedRate.BankingAnnuitiesRates = predefinedRate.BankingAnnuitiesRates.OrderBy(a => a.Date).ToList();
                    ratesTabPageView.RateDataGridView.DataSource = predefinedRate.BankingAnnuitiesRates;
                }
                else
                {
                    predefinedRate.Rates = predefinedRate.Rates.OrderBy(a => a.Date).ToList();
                    ratesTabPageView.RateDataGridView.DataSource = predefinedRate.Rates;
                }
                
                ratesTabPageView.LabelTitle.Text = predefinedRate.RateTitle;
                ratesTabPageView.LabelText.Text = predefinedRate.RateDescription;
                
                ratesTabPageView.ButtonManuallyEditRates.Tag = TabIndex;
                ratesTabPageView.ButtonManuallyEditRates.Click += ButtonManuallyEditRatesClick;

                ratesTabPageView.ButtonSave.Click += ButtonSaveClick;
                // ButtonSaveClick reads this Tag back and passes it to SaveClicked.
                ratesTabPageView.ButtonSave.Tag = predefinedRate;

                ratesTabPageView.ButtonAddRow.Click += ButtonAddRowClick;
                ratesTabPageView.ButtonDeleteDataGridViewItem.Click += ButtonDeleteDataGridViewItemClick;
                
                ratesTabPageView.Dock = DockStyle.Fill;
                // Columns are looked up by name, so the bound item type must have Id and Delete
                // properties, or the indexer returns null and these property accesses throw.
                ratesTabPageView.RateDataGridView.Columns["Id"].Visible = false;
                ratesTabPageView.RateDataGridView.Columns["Delete"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                ratesTabPageView.RateDataGridView.Columns["Delete"].Resizable = DataGridViewTriState.False;
                ratesTabPageView.RateDataGridView.CanAddNewRow += DataGridViewCanAddNewRow;

                tabPage.Controls.Add(ratesTabPageView);
                tabControl.TabPages.Add(tabPage);

                ratesTabPageView.RateDataGridView.CausesValidation = true;

                // Each tab starts read-only; only ButtonManuallyEditRatesClick unlocks it.
                DisableEditing(i);
            }

            // Assumes at least one predefined rate; with none, SelectedIndex is -1 and ElementAt
            // throws.
            Model.CurrentPredefinedRate = Model.PredefinedRates.ElementAt(CurrentTabIndex());
        }

        private void RatesViewOnViewLoaded(object sender, ViewEventArgs e)
        {
            // SelectedIndex is -1 while there are no tabs, so the model is only synced when a tab
            // exists.
            if (CurrentTabIndex() >= 0)
            {
                Model.CurrentPredefinedRate = Model.PredefinedRates.ElementAt(CurrentTabIndex());

                CustomizeDataGridViewForCurrentTab();
            }
        }

        private void TabControlSelected(object sender, TabControlEventArgs e)
        {
            if (CurrentTabIndex() >= 0)
            {
                Model.CurrentPredefinedRate = Model.PredefinedRates.ElementAt(CurrentTabIndex());

                // Rebinding and moving the current cell would otherwise trigger validation of the
                // grid's cells while the tab changes.
                CurrentTabPageView().RateDataGridView.CausesValidation = false;

                CustomizeDataGridViewForCurrentTab();

                CurrentTabPageView().RateDataGridView.CausesValidation = true;
            }
        }

        /// <summary>
        /// Only points CurrentPredefinedRate at the selected tab's rate; grid edits already go to
        /// the bound list, so nothing is copied here.
        /// </summary>
        public override void RefreshModel()
        {
            if (CurrentTabIndex() >= 0)
            {
                Model.CurrentPredefinedRate = Model.PredefinedRates.ElementAt(CurrentTabIndex());
            }
        }

        private void SetButtonStyle(Button button)
        {
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            button.BackColor = Colors.COMMAND_BUTTONS_BACKGROUND_V6.ToColor();
            button.ForeColor = Colors.BUTTON_TEXT.ToColor();
            button.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            button.ImageAlign = ContentAlignment.MiddleLeft;
            button.TextAlign = ContentAlignment.MiddleLeft;
            button.TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        /// <summary>
        /// Does nothing until the grid passes ForceValidation, which checks only the current cell,
        /// and every row has a date. After a save the tab goes back to read-only, so editing has
        /// to be unlocked again.
        /// </summary>
        private void ButtonSaveClick(object sender, EventArgs e)
        {
            // Two checks come before saving: the grid must validate, and no row in either list may
            // lack a date, so an undated row added to an empty list must be given a date first.
            if (CurrentTabPageView().RateDataGridView.ForceValidation())
            {
                var currentRate = Model.PredefinedRates.ElementAt(CurrentTabIndex());

                if (currentRate.Rates.Any(a => !a.Date.HasValue) || currentRate.BankingAnnuitiesRates.Any(a => !a.Date.HasValue))
                {
                    new InformationMessageForm(Strings.DATE_MISSING, Strings.DEFAULT_INFO_CAPTION).ShowDialog();
                    return;
                }

                CurrentTabPageView().RateDataGridView.CausesValidation = false;

                // CurrentPredefinedRate must match the selected tab before
                // CustomizeDataGridViewForCurrentTab reads it.
                RefreshModel();

                CustomizeDataGridViewForCurrentTab();

                if (SaveClicked != null)
                {
                    PredefinedRateViewModel predefinedRate = (PredefinedRateViewModel)((Button)sender).Tag;

                    SaveClicked(this, new ViewEventArgs(predefinedRate));
                    
                }

                // Runs even when no one subscribes to SaveClicked, so the tab becomes read-only
                // either way.
                DisableEditing(CurrentTabIndex());
                CurrentTabPageView().RateDataGridView.CausesValidation = true;
            }
        }

        private void ButtonManuallyEditRatesClick(object sender, EventArgs e)
        {
            InformationMessageForm informationMessageFormBeforeActivatingForm = new InformationMessageForm(Strings.MANUALY_INSERT_RATES_INFORMATION_MESSAGE, Strings.MANUALY_INSERT_RATES_INFORMATION_MESSAGE_CAPTION);

            informationMessageFormBeforeActivatingForm.ShowDialog();

            // The licence message is only informational; whatever these checks find, and even if
            // they throw, editing is unlocked below.
            if (InternetConnectionHelper.HasInternetConnection())
            {
                try
                {
                    // info pop up window if not right to enter rates
                    if (RegistrationHelper.Instance.HasDatabaseAccess())
                    {
                        if (!RegistrationHelper.Instance.IsUserHaveDownloadRights())
                        {
                            InformationMessageForm informationMessageForm = new InformationMessageForm(Strings.LICENCE_EXPIRED_INFORMATION_MESSAGE, Strings.LICENCE_EXPIRED_INFORMATION_MESSAGE_CAPTION);
                            informationMessageForm.ShowDialog();
                        }
                    }
                }
                catch
                {

                }
            }

            EnableEditing(CurrentTabIndex());
        }

        /// <summary>
        /// Returns -1 when no tab is selected; TabPageViewForPosition and the ElementAt calls throw
        /// on that value.
        /// </summary>
        public int CurrentTabIndex()
        {
            return tabControl.SelectedIndex;
        }

        public void DisableEditing(int tabPosition)
        {
            RatesTabPageView ratesTabPageView = TabPageViewForPosition(tabPosition);

            if (ratesTabPageView != null)
            {
                ratesTabPageView.ButtonSave.Enabled = false;
                ratesTabPageView.ButtonAddRow.Enabled = false;
                ratesTabPageView.ButtonDeleteDataGridViewItem.Enabled = false;
                // Besides the buttons, the grid itself and its header check box are locked, so
                // Delete flags cannot be set while read-only.
                ratesTabPageView.RateDataGridView.ReadOnly = true;
                ratesTabPageView.RateDataGridView.HeaderCheckBox.Enabled = false;
            }
        }

        public void EnableEditing(int tabPosition)
        {
            RatesTabPageView ratesTabPageView = TabPageViewForPosition(tabPosition);

            if (ratesTabPageView != null)
            {
                ratesTabPageView.ButtonSave.Enabled = true;
                ratesTabPageView.ButtonAddRow.Enabled = true;
                ratesTabPageView.ButtonDeleteDataGridViewItem.Enabled = true;
                ratesTabPageView.RateDataGridView.ReadOnly = false;
                ratesTabPageView.RateDataGridView.HeaderCheckBox.Enabled = true;
            }
        }

        public RatesTabPageView TabPageViewForPosition(int position)
        {
            // Takes the first RatesTabPageView on the page; throws if the position is out of range
            // or the page holds none.
            return tabControl.TabPages[position].Controls.OfType<RatesTabPageView>().ElementAt(0);
        }

        private void ButtonTitleInformationClick(object sender, EventArgs e)
        {
            InformationMessageForm informationMessageForm = new InformationMessageForm(Strings.UPDATE_ALL_RATES_INFORMATION_TEXT, Strings.DOWNLOAD_RATES_INFO_CAPTION);
            informationMessageForm.ShowDialog();
        }

        private void ButtonUpdateAllRatesClick(object sender, EventArgs e)
        {
            if (UpdateAllRatesClicked != null)
            {
                // The swap happens before the event is raised, so the progress bar is visible for
                // as long as the handler runs.
                UpdateButtonToProgressBar();
                CurrentTabPageView().RateDataGridView.CausesValidation = false;
                UpdateAllRatesClicked(this, new ViewEventArgs(null));
                // Rebinds the current tab to the model's lists after the handler has changed them.
                CustomizeDataGridViewForCurrentTab();
                CurrentTabPageView().RateDataGridView.CausesValidation = true;
                ProgressBarToUpdateButton();
            }
        }

        public RatesTabPageView CurrentTabPageView()
        {
            return TabPageViewForPosition(CurrentTabIndex());
        }

        public void ReportProgress(int value)
        {
            progressBarUpdateRates.Value = value;
            // Update forces an immediate repaint, since messages are not processed while the
            // update handler runs on this thread.
            progressBarUpdateRates.Update();
        }

        private void UpdateButtonToProgressBar()
        {
            // Index 2 is the update button column and index 3 the progress bar column, as laid out
            // in the designer.
            tableLayoutPanelFormHeading.ColumnStyles[2].Width = 0;
            tableLayoutPanelFormHeading.ColumnStyles[3].Width = BUTTON_UPDATE_ALL_RATES_CONTAINER_WIDTH;
        }

        private void ProgressBarToUpdateButton()
        {
            tableLayoutPanelFormHeading.ColumnStyles[3].Width = 0;
            tableLayoutPanelFormHeading.ColumnStyles[2].Width = BUTTON_UPDATE_ALL_RATES_CONTAINER_WIDTH;
        }   

        /// <summary>
        /// Adds a row the same way as the Add row button but without calling ForceValidation first.
        /// </summary>
        private void DataGridViewCanAddNewRow(object sender, EventArgs e)
        {
            AddRate();
            CustomizeDataGridViewForCurrentTab();
        }

        public void CustomizeDataGridViewForCurrentTab()
        {
            if (Model.CurrentPredefinedRate.PredefinedRateType == CalculationRateType.BankingAnnuities3m || Model.CurrentPredefinedRate.PredefinedRateType == CalculationRateType.BankingAnnuities6m)
            {
                // Resorting keeps rows in date order after an add or edit, and rebinding makes the
                // grid show the replaced list.
                Model.CurrentPredefinedRate.BankingAnnuitiesRates = Model.CurrentPredefinedRate.BankingAnnuitiesRates.OrderBy(a => a.Date).ToList();
                CurrentTabPageView().RateDataGridView.DataSource = Model.CurrentPredefinedRate.BankingAnnuitiesRates;
            }
            else
            {
                Model.CurrentPredefinedRate.Rates = Model.CurrentPredefinedRate.Rates.OrderBy(a => a.Date).ToList();
                CurrentTabPageView().RateDataGridView.DataSource = Model.CurrentPredefinedRate.Rates;
            }

            CurrentTabPageView().RateDataGridView.Columns["Id"].Visible = false;
            CurrentTabPageView().RateDataGridView.Columns["Delete"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            CurrentTabPageView().RateDataGridView.Columns["Delete"].Width = 20;
            CurrentTabPageView().RateDataGridView.Columns["Delete"].Resizable = DataGridViewTriState.False;

            // Skipping an empty grid avoids indexing row -1. After sorting, the last row holds the
            // latest date, which is where a row just added by AddRate ends up, so the cursor lands
            // on its Date cell.
            if (CurrentTabPageView().RateDataGridView.Rows.OfType<DataGridViewRow>().Any())
            {
                CurrentTabPageView().RateDataGridView.CurrentCell = CurrentTabPageView().RateDataGridView.Rows[CurrentTabPageView().RateDataGridView.Rows.Count - 1].Cells["Date"];
            }

            CurrentTabPageView().RateDataGridView.SetHeaderCheckBox();
        }

        private void AddRate()
        {
            DateTime date;

            // For either list, an empty list gets a first undated row, and otherwise the new row
            // is dated one day after the latest date, for example latest day D gives D plus 1.
            if (Model.PredefinedRates.ElementAt(CurrentTabIndex()).PredefinedRateType == CalculationRateType.BankingAnnuities3m || Model.PredefinedRates.ElementAt(CurrentTabIndex()).PredefinedRateType == CalculationRateType.BankingAnnuities6m)
            {
                // An empty BankingAnnuitiesRates list gets a first, undated row, as Rates does.
                if (!Model.PredefinedRates.ElementAt(CurrentTabIndex()).BankingAnnuitiesRates.Any())
                {
                    Model.PredefinedRates.ElementAt(CurrentTabIndex()).BankingAnnuitiesRates.Add(new BankingAnnuitiesRateViewModel());
                    return;
                }

                // Last here is the last row in list order, which is the last row shown because the
                // list is resorted after every add. Adding is refused while that row has no date.
                if (!Model.PredefinedRates.ElementAt(CurrentTabIndex()).BankingAnnuitiesRates.Last().Date.HasValue)
                {
                    new InformationMessageForm(Strings.DATE_MISSING, Strings.DEFAULT_INFO_CAPTION).ShowDialog();
                    return;
                }

                // LINQ orders null dates before all others, so after sorting Last returns the
                // latest real date and Value cannot be null here.
                date = Model.PredefinedRates.ElementAt(CurrentTabIndex()).BankingAnnuitiesRates.OrderBy(a => a.Date).Last().Date.Value.AddDays(1);
 
                Model.PredefinedRates.ElementAt(CurrentTabIndex()).BankingAnnuitiesRates.Add(new BankingAnnuitiesRateViewModel(date));
            }
            else
            {
                if (Model.PredefinedRates.ElementAt(CurrentTabIndex()).Rates.Any())
                {
                    // Same rule as for the banking-annuity list: no new row while the last row
                    // lacks a date.
                    if (!Model.PredefinedRates.ElementAt(CurrentTabIndex()).Rates.Last().Date.HasValue)
                    {
                        new InformationMessageForm(Strings.DATE_MISSING, Strings.DEFAULT_INFO_CAPTION).ShowDialog();
                        return;
                    }

                    date = Model.PredefinedRates.ElementAt(CurrentTabIndex()).Rates.OrderBy(a => a.Date).Last().Date.Value.AddDays(1);

                    Model.PredefinedRates.ElementAt(CurrentTabIndex()).Rates.Add(new RateViewModel(date));
                }

                else
                {
                    Model.PredefinedRates.ElementAt(CurrentTabIndex()).Rates.Add(new RateViewModel());
                }
            }
        }

        /// <summary>
        /// Only adds after the grid passes ForceValidation; validation is then off while the list
        /// changes and the grid is rebound.
        /// </summary>
        private void ButtonAddRowClick(object sender, EventArgs e)
        {
            if (CurrentTabPageView().RateDataGridView.ForceValidation())
            {
                CurrentTabPageView().RateDataGridView.CausesValidation = false;
                AddRate();
                CustomizeDataGridViewForCurrentTab();
                CurrentTabPageView().RateDataGridView.CausesValidation = true;
            }
        }

        /// <summary>
        /// Deletes every row whose Delete box is checked, after a Yes in the confirmation dialog;
        /// with none checked it only shows a message.
        /// </summary>
        private void ButtonDeleteDataGridViewItemClick(object sender, EventArgs e)
        {
            if (Model.PredefinedRates.ElementAt(CurrentTabIndex()).PredefinedRateType == CalculationRateType.BankingAnnuities3m || Model.PredefinedRates.ElementAt(CurrentTabIndex()).PredefinedRateType == CalculationRateType.BankingAnnuities6m)
            {
                // Syncs CurrentPredefinedRate first because CustomizeDataGridViewForCurrentTab
                // reads it after the removal.
                Model.CurrentPredefinedRate = Model.PredefinedRates.ElementAt(CurrentTabIndex());
                var itemsToDelete = Model.CurrentPredefinedRate.BankingAnnuitiesRates.Where(a => a.Delete).ToList();

                if (itemsToDelete.Count > 0)
                {
                    if (new QuestionMessageForm(Strings.DELETE_RATE_QESTION_MESSAGE, Strings.DELETE_RATE_QESTION_MESSAGE_CAPTION).ShowDialog() == DialogResult.Yes)
                    {
                        RatesTabPageView ratesTabPageView = TabPageViewForPosition(CurrentTabIndex());

                        // RemoveAll changes the bound list in place; the rebind below refreshes
                        // the grid.
                        Model.CurrentPredefinedRate.BankingAnnuitiesRates.RemoveAll(a => a.Delete);

                        CustomizeDataGridViewForCurrentTab();
                    }
                }
                else
                {
                    new InformationMessageForm(Strings.DELETE_RATE_SELECT_MORE_THEN_ONE_MESSAGE, Strings.DEFAULT_INFO_CAPTION).ShowDialog();
                }
            }
            else
            {
                // Same steps as the banking-annuity branch, applied to Rates.
                Model.CurrentPredefinedRate = Model.PredefinedRates.ElementAt(CurrentTabIndex());
                var itemsToDelete = Model.CurrentPredefinedRate.Rates.Where(a => a.Delete).ToList();

                if (itemsToDelete.Count > 0)
                {
                    if (new QuestionMessageForm(Strings.DELETE_RATE_QESTION_MESSAGE, Strings.DELETE_RATE_QESTION_MESSAGE_CAPTION).ShowDialog() == DialogResult.Yes)
                    {
                        RatesTabPageView ratesTabPageView = TabPageViewForPosition(CurrentTabIndex());

                        Model.CurrentPredefinedRate.Rates.RemoveAll(a => a.Delete);

                        CustomizeDataGridViewForCurrentTab();
                    }
                }
                else
                {
                    new InformationMessageForm(Strings.DELETE_RATE_SELECT_MORE_THEN_ONE_MESSAGE, Strings.DEFAULT_INFO_CAPTION).ShowDialog();
                }
            }
        }
    }
}
