/*
 * Shows a collection of custom rate tables as tabs, one tab per entry of Model.MyRates, plus a
 * shared "add" tab while fewer than Model.MAXIMUM_TABS_COUNT tables exist. A rate tab's index in
 * the tab control is also its index in Model.MyRates, and most handlers rely on that by reading
 * CurrentTabIndex() and setting Model.CurrentRate before acting. Each tab hosts a
 * MyRatesTabPageView whose buttons are all wired to the same handlers, which act on the selected
 * tab rather than the sender. Edits to rows change the bound RateViewModel lists directly; saving,
 * deleting a whole table and adding a tab are reported to subscribers through the events, with
 * null event arguments.
 */
using Zalnodor.Interest.App.Views.CustomControls;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.ViewModels.Rates;
using Zalnodor.Interest.Model.ViewModels.Shared;
using Zalnodor.Interest.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalnodor.Interest.Base.Extensions;

namespace Zalnodor.Interest.App.Views.Rates
{
    public partial class MyRatesView : MyRatesViewUC, IMyRatesView
    {

        #region events

        public event ViewEventHandler OnAddClicked;

        public event ViewEventHandler DeleteTableClicked;

        public event ViewEventHandler ChangeClicked;

        public event ViewEventHandler SaveClicked;

        public event ViewEventHandler OnRateTabAdded;

        #endregion

        #region props

        /// <summary>
        /// One instance is created and reused, and tabControl_Click recognises the add tab by
        /// comparing references with it, so it must not be replaced by a new page.
        /// </summary>
        private TabPage _addTabPage = new TabPage(Strings.ADD);

        #endregion

        #region public

        public MyRatesView()
        {
            // Runs first because the styling lines below use the controls that the designer code
            // creates.
            InitializeComponent();

            BackColor = Colors.MAIN_COLOR_V6.ToColor();
            this.tableLayoutPanel1.ForeColor = Colors.HEADER_TEXT.ToColor();

            this.buttonTitleInformation.Image = Icons.INFO_CLICKABLE;
            this.buttonTitleInformation.ImageAlign = ContentAlignment.MiddleCenter;
            this.buttonTitleInformation.BackColor = Colors.MAIN_COLOR_V6.ToColor();

            this.OnViewLoaded += MyRatesView_OnViewLoaded;

        }

        #region UI{

        /// <summary>
        /// Rebuilds every tab from Model.MyRates, discarding any page views and unsaved control
        /// state.
        /// </summary>
        public override void RefreshUI()
        {
            InitTabs(Model.MyRates);
        }

        #endregion

        #region model

        /// <summary>
        /// Copies the name and rate type from the selected tab's controls into the matching rate;
        /// the selected tab must be a rate tab, because the add tab has no entry in MyRates and no
        /// page view. The combo box's selected item is a ComboBoxItemViewModel whose Value holds
        /// the MyRateType as its underlying number.
        /// </summary>
        public override void RefreshModel()
        {
            Model.CurrentRate = Model.MyRates.ElementAt(CurrentTabIndex());

            var tabPageView = tabControl.SelectedTab.Controls.OfType<MyRatesTabPageView>().ElementAt(0);

            if (tabPageView != null)
            {
                Model.CurrentRate.RateName = tabPageView.TextBoxMyRateName.Text;
                Model.CurrentRate.RateType = (MyRateType)((ComboBoxItemViewModel)tabPageView.ComboBoxRateTypes.SelectedItem).Value;
            }
        }

        #endregion

        #endregion

        #region private


        // data

        private void MyRatesView_OnViewLoaded(object sender, ViewEventArgs e)
        {
            // The add tab's index equals MyRates.Count, so this guard skips it; for example with
            // no rates the only tab, index 0, is the add tab.
            if (CurrentTabIndex() < Model.MyRates.Count)
            {
                Model.CurrentRate = Model.MyRates.ElementAt(CurrentTabIndex());
                UpdateDataGridViewForCurrentTab();
            }
        }

        // tabs

        private void InitTabs(List<MyRateViewModel> myRates)
        {
            // Clearing first keeps tab indexes aligned with MyRates, since tabs are then added in
            // list order.
            tabControl.TabPages.Clear();

            for (int i = 0; i < myRates.Count; i++)
            {
                var rate = Model.MyRates[i];

                TabPage tab = new TabPage(rate.RateName);
                tabControl.TabPages.Add(tab);

                InitTabAtPosition(i);

                // Every rebuilt tab starts read-only; the Change button calls EnableEditing to
                // unlock it.
                DisableEditing(i);
            }

            // The add tab is shown only while there are fewer tables than the maximum: with a
            // maximum of 5, four rates show it and five do not.
            if (Model.MyRates.Count <= Model.MAXIMUM_TABS_COUNT - 1)
            {
                tabControl.TabPages.Add(_addTabPage);
                tabControl.Click += tabControl_Click;
            }

            if (Model.MyRates.Count != 0)
            {
                Model.CurrentRate = Model.MyRates.ElementAt(0);
            }
        }

        /// <summary>
        /// Builds the page view for the rate at the given position; the TabPage must already be in
        /// tabControl at that index.
        /// </summary>
        private void InitTabAtPosition(int position)
        {
            var rate = Model.MyRates[position];

            // A table always gets at least one row, dated now, so the grid never starts empty.
            if (rate.Rates.Count == 0)
            {
                var localeRate = new RateViewModel { Date = DateTime.Now };
                rate.Rates.Add(localeRate);
            }

            var tab = tabControl.TabPages[position];
            var myRatesTabView = new MyRatesTabPageView();
            // Validation stays off while the grid is bound and configured and is turned back on at
            // the end, once the page is in its tab.
            myRatesTabView.DataGridView.CausesValidation = false;
            myRatesTabView.Tag = rate.Id;
            myRatesTabView.ButtonDeleteAll.Click += buttonDelete_clicked;
            myRatesTabView.ButtonChange.Click += buttonChange_Click;

            myRatesTabView.ButtonSave.Click += ButtonSave_Click;
            myRatesTabView.ButtonDeleteDataGridViewItem.Click += ButtonDeleteDataGridViewItem_Click;
            myRatesTabView.ButtonAddRow.Click += ButtonAddRow_Click;
            myRatesTabView.ComboBoxRateTypes.DataSource = Model.RateTypes.DataSource;
            myRatesTabView.ComboBoxRateTypes.DisplayMember = Model.RateTypes.DisplayMember;
            myRatesTabView.ComboBoxRateTypes.ValueMember = Model.RateTypes.ValueMember;
            myRatesTabView.ComboBoxRateTypes.DropDownStyle = ComboBoxStyle.DropDownList;
            myRatesTabView.ComboBoxRateTypes.SelectedValue = (int)rate.RateType;
            // Sorting makes a new list that replaces rate.Rates, and the grid is then bound to
            // that new list, so rows appear in date order.
            rate.Rates = rate.Rates.OrderBy(a => a.Date).ToList();
            myRatesTabView.DataGridView.Tag = rate.Id;
            myRatesTabView.DataGridView.DataSource = rate.Rates;
            myRatesTabView.TextBoxMyRateName.Text = rate.RateName;
            myRatesTabView.DataGridView.ClearSelection();
            myRatesTabView.DataGridView.CanAddNewRow += DataGridView_CanAddNewRow;
            myRatesTabView.labelUsedInArchive.ForeColor = Colors.BUTTON_TEXT.ToColor();
            myRatesTabView.labelUsedInArchive.Text = Strings.MY_RATES_USED_IN_ARCHIVED_CALCULATION_MESSAGE;
            myRatesTabView.labelUsedInArchive.BackColor = Colors.BUTTON_BACKGROUND_V6.ToColor();
            // The archive notice stays hidden until EnableEditing shows it for a rate used in an
            // archived calculation.
            myRatesTabView.labelUsedInArchive.Visible = false;
            myRatesTabView.Dock = DockStyle.Fill;
            // The Id and Delete columns exist only after binding, because the grid generates its
            // columns from the RateViewModel properties.
            myRatesTabView.DataGridView.Columns["Id"].Visible = false;
            myRatesTabView.DataGridView.Columns["Delete"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            myRatesTabView.Load += ratesTabPage_Load;

            tab.Controls.Add(myRatesTabView);
            myRatesTabView.DataGridView.CausesValidation = true;
        }

        private void ratesTabPage_Load(object sender, EventArgs e)
        {
            if (CurrentTabIndex() < Model.MyRates.Count)
            {
                Model.CurrentRate = Model.MyRates.ElementAt(CurrentTabIndex());
                UpdateDataGridViewForCurrentTab();
            }
        }

        /// <summary>
        /// Saves only when the grid's forced validation passes; validation is switched off while
        /// the rows are sorted and rebound so the rebind does not trigger it again.
        /// </summary>
        private void ButtonSave_Click(object sender, EventArgs e)
        {
            if (CurrentTabPageView().DataGridView.ForceValidation())
            {
                CurrentTabPageView().DataGridView.CausesValidation = false;

                var myRate = Model.MyRates.ElementAt(CurrentTabIndex());
                myRate.Rates = myRate.Rates.OrderBy(a => a.Date).ToList();
                // RefreshModel runs after sorting so the name and type typed into the tab are
                // copied into the same rate that subscribers receive as Model.CurrentRate.
                RefreshModel();
                UpdateDataGridViewForCurrentTab();

                if (SaveClicked != null)
                {
                    Model.CurrentRate = Model.MyRates.ElementAt(CurrentTabIndex());
                    SaveClicked.Invoke(this, null);
                }

                CurrentTabPageView().DataGridView.CausesValidation = true;
            }
        }

        private void buttonChange_Click(object sender, EventArgs e)
        {
            EnableEditing(CurrentTabIndex());
        }

        /// <summary>
        /// After confirmation this only sets Model.CurrentRate and raises DeleteTableClicked; the
        /// view removes no tab or rate itself here.
        /// </summary>
        private void buttonDelete_clicked(object sender, EventArgs e)
        {
            var deleteRateTabForm = new QuestionMessageForm(Strings.ARE_YOU_SURE_YOU_WANT_TO_DELETE_THIS_RATE_TAB, Strings.DELETING_MY_RATE_TAB);

            if (deleteRateTabForm.ShowDialog() == DialogResult.Yes)
            {
                CurrentTabPageView().DataGridView.CausesValidation = false;
                if (DeleteTableClicked != null)
                {
                    Model.CurrentRate = Model.MyRates.ElementAt(CurrentTabIndex());
                    UpdateDataGridViewForCurrentTab();
                    DeleteTableClicked.Invoke(this, null);
                }

                CurrentTabPageView().DataGridView.CausesValidation = true;
            }
        }

        /// <summary>
        /// Handles every click on the tab control, so it also runs when an existing rate tab is
        /// selected and then just updates Model.CurrentRate.
        /// </summary>
        private void tabControl_Click(object sender, EventArgs e)
        {
            TabControl currentRatesTabControl = (TabControl)sender;

            if (currentRatesTabControl.SelectedTab == _addTabPage)
            {
                // TabCount counts the add tab too, so with a maximum of 5, five rate tabs plus the
                // add tab give 6, and the add tab, always the last page, is removed instead of
                // adding a sixth table.
                if (currentRatesTabControl.TabCount >= Model.MAXIMUM_TABS_COUNT + 1)
                {
                    currentRatesTabControl.TabPages.Remove(currentRatesTabControl.TabPages[currentRatesTabControl.TabCount - 1]);
                }
                else
                {
                    AddNewRateTab();
                    // The new rate's tab was inserted just before the add tab, at MyRates.Count -
                    // 1. Selecting it keeps the selected index aligned with MyRates. Mono shows an
                    // inserted page only on a change of the selected index, so the first tab is
                    // selected on the way.
                    tabControl.SelectedIndex = 0;
                    tabControl.SelectedIndex = Model.MyRates.Count - 1;
                    Model.CurrentRate = Model.MyRates.ElementAt(CurrentTabIndex());
                    CurrentTabPageView().DataGridView.CausesValidation = false;
                    if (OnRateTabAdded != null)
                    {
                        OnRateTabAdded.Invoke(this, null);
                    }
                    CurrentTabPageView().DataGridView.CausesValidation = true;
                }
            }
            else
            {

                Model.CurrentRate = Model.MyRates.ElementAt(CurrentTabIndex());
            }
        }

        /// <summary>
        /// Makes the page at the given position read-only; the position must be a rate tab, since
        /// the add tab has no page view.
        /// </summary>
        public void DisableEditing(int tabPosition)
        {
            var myRatesTabPageView = TabPageViewForPosition(tabPosition);

            if (myRatesTabPageView != null)
            {
                myRatesTabPageView.ButtonDeleteAll.Enabled = false;
                myRatesTabPageView.ButtonAddRow.Enabled = false;
                myRatesTabPageView.ButtonSave.Enabled = false;
                myRatesTabPageView.ButtonDeleteDataGridViewItem.Enabled = false;
                myRatesTabPageView.ComboBoxRateTypes.Enabled = false;
                myRatesTabPageView.TextBoxMyRateName.ReadOnly = true;
                myRatesTabPageView.DataGridView.ReadOnly = true;
                myRatesTabPageView.DataGridView.HeaderCheckBox.Enabled = false;
            }
        }

        public void EnableEditing(int tabPosition)
        {
            var myRatesTabPageView = TabPageViewForPosition(tabPosition);

            if (myRatesTabPageView != null)
            {
                // With the add tab shown, a count above 2 means at least two rate tabs, so a lone
                // table cannot be deleted from its tab.
                if (tabControl.TabCount > 2)
                {
                    myRatesTabPageView.ButtonDeleteAll.Enabled = true;
                }

                myRatesTabPageView.ButtonSave.Enabled = true;
                myRatesTabPageView.ButtonAddRow.Enabled = true;
                myRatesTabPageView.ButtonDeleteDataGridViewItem.Enabled = true;
                myRatesTabPageView.ComboBoxRateTypes.Enabled = true;
                myRatesTabPageView.TextBoxMyRateName.ReadOnly = false;
                myRatesTabPageView.DataGridView.ReadOnly = false;
                myRatesTabPageView.DataGridView.HeaderCheckBox.Enabled = true;
                // Reads Model.CurrentRate rather than the rate at tabPosition, so callers should
                // set CurrentRate to that tab's rate first.
                myRatesTabPageView.labelUsedInArchive.Visible = Model.CurrentRate.IsUsedForArchive;
            }
        }

        /// <summary>
        /// Returns -1 when no tab is selected; otherwise the value doubles as an index into
        /// Model.MyRates for rate tabs.
        /// </summary>
        public int CurrentTabIndex()
        {
            return tabControl.SelectedIndex;
        }

        public MyRatesTabPageView CurrentTabPageView()
        {
            return TabPageViewForPosition(CurrentTabIndex());
        }

        /// <summary>
        /// ElementAt(0) throws when the page holds no MyRatesTabPageView, as with the add tab, so
        /// callers pass rate-tab positions only.
        /// </summary>
        public MyRatesTabPageView TabPageViewForPosition(int position)
        {
            return tabControl.TabPages[position]
                             .Controls.OfType<MyRatesTabPageView>().ElementAt(0);
        }

        /// <summary>
        /// The new rate gets one empty row, is appended to MyRates, and its tab is inserted at
        /// MyRates.Count - 1, which is just before the add tab, so tab and list indexes stay
        /// aligned.
        /// </summary>
        private void AddNewRateTab()
        {
            var myRate = new MyRateViewModel
            {
                RateName = GenerateRateName(Strings.MY_RATE_NUMBER, Model.MyRates.Count())
            };

            if (myRate.Rates.Count == 0)
            {
                myRate.Rates.Add(new RateViewModel());
            }

            Model.MyRates.Add(myRate);

            var tabPage = new TabPage(myRate.RateName);

            var position = Model.MyRates.Count() - 1;

            tabControl.TabPages.Insert(position, tabPage);
            InitTabAtPosition(position);
        }

        /// <summary>
        /// Formats the name with rateCount and, while that name is already used, retries with the
        /// next number; with names formatted from 2 and 3 present and rateCount 2, it tries 2, then
        /// 3, then returns the name formatted with 4.
        /// </summary>
        private string GenerateRateName(string myRateConstantName, int rateCount)
        {
            var generatedRateName = "";
            var rateNameTaken = CheckMyRateNameAlreadyExists(myRateConstantName, rateCount);

            if (rateNameTaken)
            {
                rateCount += 1;
                generatedRateName = GenerateRateName(myRateConstantName, rateCount);
            }
            else
            {
                return String.Format(myRateConstantName, rateCount);
            }

            return generatedRateName;
        }

        private bool CheckMyRateNameAlreadyExists(string myRateConstantName, int rateCount)
        {
            return Model.MyRates.Any(x => x.RateName == String.Format(myRateConstantName, rateCount));
        }

        #endregion

        private void buttonTitleInformation_Click(object sender, EventArgs e)
        {
            var myRatesTitleInformationForm = new InformationMessageForm(Strings.MY_RATES_INFORMATION_TEXT, Strings.AGREED_VARIABLE_MYRATE_INFO_CAPTION);
            myRatesTitleInformationForm.ShowDialog();
        }


        /// <summary>
        /// Changes only the tab caption; the rate's stored name is set separately through
        /// RefreshModel.
        /// </summary>
        public void SetPageName(string pageName, int index)
        {
            tabControl.TabPages[index].Text = pageName;
        }

        /// <summary>
        /// Operates on Model.CurrentRate, which must be the rate of the selected tab, or another
        /// rate's rows would be shown in this grid.
        /// </summary>
        public void UpdateDataGridViewForCurrentTab()
        {
            var dataGridView = CurrentTabPageView().DataGridView;
            // Clearing the data source first makes the grid rebuild its rows and columns even when
            // the same list instance is assigned again.
            dataGridView.DataSource = null;
            dataGridView.DataSource = Model.CurrentRate.Rates;
            // Column settings are reapplied because rebinding regenerates the columns.
            dataGridView.Columns["Id"].Visible = false;
            dataGridView.Columns["Delete"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridView.SetHeaderCheckBox();

            // Moves the current cell to the Date column of the last row, where a newly added row
            // ends up.
            if (CurrentTabPageView().DataGridView.Rows.OfType<DataGridViewRow>().Any())
            {
                var rowPosition = CurrentTabPageView().DataGridView.Rows.Count - 1;
                CurrentTabPageView().DataGridView.CurrentCell = CurrentTabPageView().DataGridView.Rows[rowPosition].Cells["Date"];
            }
        }

        #region DataGridView
        private void DataGridView_CanAddNewRow(object sender, EventArgs e)
        {
            AddRate();
            UpdateDataGridViewForCurrentTab();
        }

        /// <summary>
        /// Appends a row dated one day after the latest date: if the latest date is day 10, the new
        /// row gets day 11. If the last row in list order has no date, a message is shown and
        /// nothing is added; an empty table gets a default row.
        /// </summary>
        private void AddRate()
        {
            if (Model.CurrentRate.Rates.Any())
            {
                if (Model.CurrentRate.Rates.Last().Date != null)
                {
                    var newRowDate = Model.CurrentRate.Rates.OrderBy(a => a.Date)
                        .Last().Date.Value.AddDays(1);

                    Model.CurrentRate.Rates.Add(new RateViewModel(newRowDate));
                }
                else
                {
                    var dateMissingMessage = new InformationMessageForm(Strings.DATE_MISSING, Strings.DEFAULT_INFO_CAPTION);
                    dateMissingMessage.ShowDialog();
                    return;
                }
            }
            else
            {
                Model.CurrentRate.Rates.Add(new RateViewModel());
            }
        }

        /// <summary>
        /// Adds a row only when the current rows pass validation, with validation off during the
        /// rebind.
        /// </summary>
        private void ButtonAddRow_Click(object sender, EventArgs e)
        {
            if (CurrentTabPageView().DataGridView.ForceValidation())
            {
                CurrentTabPageView().DataGridView.CausesValidation = false;

                AddRate();
                UpdateDataGridViewForCurrentTab();

                CurrentTabPageView().DataGridView.CausesValidation = true;
            }
        }

        private void ButtonDeleteDataGridViewItem_Click(object sender, EventArgs e)
        {
            // For a rate used in an archived calculation, deleting is refused when every row is
            // checked: with 3 rows and 3 checked boxes the message is shown and nothing is
            // removed.
            if (Model.CurrentRate.IsUsedForArchive)
            {
                if (TabPageViewForPosition(
                        CurrentTabIndex()
                    ).DataGridView.CheckedRowsCount() ==
                    TabPageViewForPosition(
                        CurrentTabIndex()
                    ).DataGridView.RowCount)
                {
                    var removeAllRatesFromUsedMyRatesTableMessage = new InformationMessageForm(
                                Strings.DELETE_ALL_RATES_FROM_USED_MY_RATES_TABLE_MESSAGE,
                                Strings.MY_RATES_TITLE_INFORMATION_CAPTION
                    );

                    removeAllRatesFromUsedMyRatesTableMessage.ShowDialog();
                }
                else
                {
                    DeleteDataGridViewItem();
                }
            }
            else
            {
                DeleteDataGridViewItem();
            }
        }

        /// <summary>
        /// Rows are chosen by the Delete flag of each RateViewModel, which the grid's checkbox
        /// column is bound to, not by the grid's selection.
        /// </summary>
        private void DeleteDataGridViewItem()
        {
            var currentRate = Model.MyRates.ElementAt(CurrentTabIndex());
            var checkedRates = currentRate.Rates.Where(a => a.Delete).ToList();

            if (checkedRates.Count > 0)
            {
                var deleteQuestionMessage = new QuestionMessageForm(Strings.DELETE_RATE_QESTION_MESSAGE, Strings.DELETE_RATE_QESTION_MESSAGE_CAPTION);
                if (deleteQuestionMessage.ShowDialog() == DialogResult.Yes)
                {
                    // Removes every flagged row from the model list, then rebinds so the grid
                    // drops them too.
                    currentRate.Rates.RemoveAll(a => a.Delete);

                    UpdateDataGridViewForCurrentTab();
                }
            }
            else
            {
                var deleteRateSelectMoreThenOneMessage = new InformationMessageForm(Strings.DELETE_RATE_SELECT_MORE_THEN_ONE_MESSAGE, Strings.DEFAULT_INFO_CAPTION);
                deleteRateSelectMoreThenOneMessage.ShowDialog();
            }
        }
        #endregion
    }
}
