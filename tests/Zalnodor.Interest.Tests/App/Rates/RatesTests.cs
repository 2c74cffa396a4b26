/*
 * Drives the rates screens of the main window through their tabs, buttons and grid cells, running
 * each step inside AnswerModals so that dialogs are answered and their texts are collected. The
 * tests then check what the view model or RatesDbContext holds afterwards. Tests on predefined
 * tables cover saving and showing rows again, refusing duplicate or missing dates, and keys typed
 * into the grid. Tests on own tables cover creating, renaming and deleting them.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zalnodor.Interest.App;
using Zalnodor.Interest.App.ViewControllers;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views.Rates;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so the tests sharing the Database
    /// collection never touch the database at the same time.
    /// </summary>
    [Collection("Database")]
    public class RatesTests
    {
        /// <summary>
        /// Single throws unless the view holds exactly one TabControl among its descendants.
        /// </summary>
        static TabControl Tabs(Control view) => AppTestHelper.Descendants(view).OfType<TabControl>().Single();

        /// <summary>
        /// The tab control reacts to a click on a tab, which selecting it does not raise.
        /// </summary>
        static void ClickTab(TabControl tabs, int index)
        {
            tabs.SelectedIndex = index;
            // OnClick is protected, so it is invoked through reflection once the index is set; any
            // dialog the handler opens is answered.
            AppTestHelper.AnswerModals(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tabs, new object[] { EventArgs.Empty }));
        }

        /// <summary>
        /// Deletes the first table while there is another one, which the add tab makes; the other one stays.
        /// </summary>
        static void DeleteTheFirstTableBesideAnAddedOne(MyRatesView view)
        {
            var tabs = Tabs(view);
            // The last tab is the add tab, so clicking it creates a second table before the first
            // one is deleted.
            ClickTab(tabs, tabs.TabCount - 1);
            ClickTab(tabs, 0);
            // The change button is pressed before the delete button, on the first table's page.
            view.CurrentTabPageView().ButtonChange.PerformClick();
            // The deletion is confirmed by answering Yes.
            AppTestHelper.AnswerModals(view.CurrentTabPageView().ButtonDeleteAll.PerformClick, DialogResult.Yes);
            // Whatever name the deleted table had, the table left shows MY_RATE_NUMBER formatted
            // with 1, and the add tab stays last.
            Assert.Equal(new[] { string.Format(Strings.MY_RATE_NUMBER, 1), Strings.ADD }, tabs.TabPages.Cast<TabPage>().Select(x => x.Text));
        }

        [Fact]
        public void EditedRowsOfAPredefinedAndABankingAnnuitiesTableAreSavedAndShownAgain()
        {
            // The controller's ContentViewController changes with each menu opened, so the view is
            // read from it after every OpenMenu call.
            var form = AppTestHelper.NewMainWindow(out MainViewController controller);
            AppTestHelper.OpenMenu(form, Strings.MAIN_MENU_ITEM_RATES, Strings.MAIN_MENU_ITEM_RATES_DEFAULT);
            var view = (RatesView)((RatesViewController)controller.ContentViewController).View;
            AppTestHelper.AnswerModals(() =>
            {
                // Zatezna kamata: a first row, then one dated a day later; 24.12.2012 is the first day copied to the article 4 table.
                var page = view.CurrentTabPageView();
                // Each predefined table is switched to manual editing before the add button is
                // used on it.
                page.ButtonManuallyEditRates.PerformClick();
                page.ButtonAddRow.PerformClick();
                page.RateDataGridView.Rows[0].Cells["Date"].Value = new DateTime(2012, 12, 23);
                page.RateDataGridView.Rows[0].Cells["Rate"].Value = 10.25m;
                page.ButtonAddRow.PerformClick();
                // Row 1 gets no date here; the check below expects 24.12.2012, the day after row
                // 0.
                page.RateDataGridView.Rows[1].Cells["Rate"].Value = 9.5m;
                page.ButtonSave.PerformClick();

                // The tab index is taken from the EURIBOR entry's position in PredefinedRates,
                // which relies on the tabs following the order of that list.
                Tabs(view).SelectedIndex = view.Model.PredefinedRates.FindIndex(x => x.PredefinedRateType == CalculationRateType.EURIBOR);
                // The page is fetched again because the newly selected tab shows a different page
                // view.
                page = view.CurrentTabPageView();
                page.ButtonManuallyEditRates.PerformClick();
                page.ButtonAddRow.PerformClick();
                var row = page.RateDataGridView.Rows[0];
                // The banking annuities grid has a column for each of the three tenors in place of
                // a single Rate column.
                row.Cells["Date"].Value = new DateTime(2018, 3, 1);
                row.Cells["OneMonthRate"].Value = -0.37m;
                row.Cells["ThreeMonthsRate"].Value = -0.33m;
                row.Cells["SixMonthsRate"].Value = -0.27m;
                page.ButtonSave.PerformClick();
            });

            AppTestHelper.OpenMenu(form, Strings.MAIN_MENU_ITEM_RATES, Strings.MAIN_MENU_ITEM_RATES_MY);
            // Leaving for My rates and coming back builds a new RatesView, so the checks below
            // read a fresh model rather than the grid just edited.
            AppTestHelper.OpenMenu(form, Strings.MAIN_MENU_ITEM_RATES, Strings.MAIN_MENU_ITEM_RATES_DEFAULT);
            view = (RatesView)((RatesViewController)controller.ContentViewController).View;
            var rates = view.Model.PredefinedRates;
            Assert.Equal(16, Tabs(view).TabCount);
            Assert.Equal(new[] { (new DateTime(2012, 12, 23), 10.25m), (new DateTime(2012, 12, 24), 9.5m) },
                rates.Single(x => x.PredefinedRateType == CalculationRateType.INTEREST_RS).Rates.Select(x => (x.Date.Value, x.Rate)));
            // Of the two INTEREST_RS rows, only the 24.12.2012 one appears in the article four
            // table; the 23.12.2012 row is not there.
            Assert.Equal(new DateTime(2012, 12, 24), rates.Single(x => x.PredefinedRateType == CalculationRateType.ARTICLE_FOUR_INTEREST_RS).Rates.Single().Date);
            var euribor = rates.Single(x => x.PredefinedRateType == CalculationRateType.EURIBOR).BankingAnnuitiesRates.Single();
            Assert.Equal((new DateTime(2018, 3, 1), -0.37m, -0.33m, -0.27m), (euribor.Date.Value, euribor.OneMonthRate, euribor.ThreeMonthsRate, euribor.SixMonthsRate));
            // Closing runs under AnswerModals so that any dialog raised while the form closes is
            // answered.
            AppTestHelper.AnswerModals(form.Close);
        }

        [Fact]
        public void OwnRateWithValuesIsCreatedRenamedAndDeleted()
        {
            var form = AppTestHelper.NewMainWindow(out MainViewController controller);
            AppTestHelper.OpenMenu(form, Strings.MAIN_MENU_ITEM_RATES, Strings.MAIN_MENU_ITEM_RATES_MY);
            var view = (MyRatesView)((MyRatesViewController)controller.ContentViewController).View;
            var tabs = Tabs(view);
            AppTestHelper.AnswerModals(() =>
            {
                // The unsaved first table, filled and saved, then renamed and saved again.
                var page = view.CurrentTabPageView();
                // The change button starts editing the first table, which has not been saved yet.
                page.ButtonChange.PerformClick();
                page.TextBoxMyRateName.Text = "Ugovorena stopa";
                // Row 0 already exists in this grid and is filled without pressing the add button
                // first.
                page.DataGridView.Rows[0].Cells["Date"].Value = new DateTime(2018, 1, 1);
                page.DataGridView.Rows[0].Cells["Rate"].Value = 7m;
                page.ButtonAddRow.PerformClick();
                // Row 1 gets no date; the database check expects 2.1.2018, the day after row 0.
                page.DataGridView.Rows[1].Cells["Rate"].Value = 8m;
                page.ButtonAddRow.PerformClick();
                page.DataGridView.Rows[2].Cells["Date"].Value = new DateTime(2018, 6, 1);
                page.DataGridView.Rows[2].Cells["Rate"].Value = 9m;
                page.ButtonSave.PerformClick();
                page.ButtonChange.PerformClick();
                page.TextBoxMyRateName.Text = "Ugovorena stopa B";
                page.ButtonSave.PerformClick();
            });
            using (var context = new RatesDbContext())
            {
                // Single expects exactly one own rate in the database, and its Values are ordered
                // by date before they are compared.
                var rate = context.MyRates.Include(x => x.Values).Single();
                Assert.Equal("Ugovorena stopa B", rate.Name);
                Assert.Equal(new[] { (new DateTime(2018, 1, 1), 7m), (new DateTime(2018, 1, 2), 8m), (new DateTime(2018, 6, 1), 9m) },
                    rate.Values.OrderBy(x => x.Date).Select(x => (x.Date, x.Value)));
            }
            // The tab title follows the saved name.
            Assert.Equal("Ugovorena stopa B", tabs.TabPages[0].Text);

            DeleteTheFirstTableBesideAnAddedOne(view);
            using (var context = new RatesDbContext())
            {
                // Only the table made by the add tab remains in the database, stored under
                // MY_RATE_NUMBER with 1.
                Assert.Equal(new[] { string.Format(Strings.MY_RATE_NUMBER, 1) }, context.MyRates.Select(x => x.Name));
            }
            AppTestHelper.AnswerModals(form.Close);
        }

        [Fact]
        public void TheUnsavedFirstTableIsDeletedBesideASavedOne()
        {
            var form = AppTestHelper.NewMainWindow(out MainViewController controller);
            AppTestHelper.OpenMenu(form, Strings.MAIN_MENU_ITEM_RATES, Strings.MAIN_MENU_ITEM_RATES_MY);
            // The first table here was never saved, and it is deleted while the added table stays.
            DeleteTheFirstTableBesideAnAddedOne((MyRatesView)((MyRatesViewController)controller.ContentViewController).View);
            AppTestHelper.AnswerModals(form.Close);
        }

        /// <summary>
        /// Enter in the date column and in an empty grid, and Tab in a table without a Rate column, as the grid gets them.
        /// </summary>
        [Fact]
        public void KeysOutsideARateCellAreTakenAsInAnyGrid()
        {
            var form = AppTestHelper.NewMainWindow(out MainViewController controller);
            AppTestHelper.OpenMenu(form, Strings.MAIN_MENU_ITEM_RATES, Strings.MAIN_MENU_ITEM_RATES_DEFAULT);
            var view = (RatesView)((RatesViewController)controller.ContentViewController).View;
            var page = view.CurrentTabPageView();
            var grid = page.RateDataGridView;
            // Each call looks up the current page's grid at that moment, so after the tab switch
            // below it reaches the EURIBOR grid, and it invokes the non-public key method by
            // reflection.
            Action<string, object> press = (method, argument) => typeof(RateDataGridView).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(view.CurrentTabPageView().RateDataGridView, new[] { argument });
            var messages = AppTestHelper.AnswerModals(() =>
            {
                // Enter is pressed before manual editing is on, while the grid has no rows.
                press("ProcessDialogKey", Keys.Enter);
                page.ButtonManuallyEditRates.PerformClick();
                page.ButtonAddRow.PerformClick();
                grid.CurrentCell = grid.Rows[0].Cells["Date"];
                grid.BeginEdit(true);
                // The date is typed into the open editor, so the Enter below arrives while the
                // date cell is being edited.
                grid.EditingControl.Text = "2018-01-03";
                press("ProcessDialogKey", Keys.Enter);

                Tabs(view).SelectedIndex = view.Model.PredefinedRates.FindIndex(x => x.PredefinedRateType == CalculationRateType.EURIBOR);
                view.CurrentTabPageView().ButtonManuallyEditRates.PerformClick();
                view.CurrentTabPageView().ButtonAddRow.PerformClick();
                // Tab is pressed in the EURIBOR grid, which has no Rate column.
                press("OnKeyDown", new KeyEventArgs(Keys.Tab));
            });

            // None of the dialogs answered during these steps may carry AMOUNT_WRONG_FORMAT.
            Assert.DoesNotContain(messages, m => m.Contains(Strings.AMOUNT_WRONG_FORMAT));
            AppTestHelper.AnswerModals(form.Close);
        }

        [Fact]
        public void ADateEnteredTwiceIsRefusedAndNothingIsSaved()
        {
            var form = AppTestHelper.NewMainWindow(out MainViewController controller);
            AppTestHelper.OpenMenu(form, Strings.MAIN_MENU_ITEM_RATES, Strings.MAIN_MENU_ITEM_RATES_DEFAULT);
            var page = ((RatesView)((RatesViewController)controller.ContentViewController).View).CurrentTabPageView();
            var grid = page.RateDataGridView;
            var messages = AppTestHelper.AnswerModals(() =>
            {
                page.ButtonManuallyEditRates.PerformClick();
                page.ButtonAddRow.PerformClick();
                grid.Rows[0].Cells["Date"].Value = new DateTime(2018, 1, 1);
                page.ButtonAddRow.PerformClick();
                grid.CurrentCell = grid.Rows[1].Cells["Date"];
                grid.BeginEdit(true);
                // Row 1 gets 1.1.2018 again, this time typed as text in another format.
                grid.EditingControl.Text = "01.01.2018";
                // The cell is marked dirty so that the typed text counts as a pending change when
                // the table is saved.
                grid.NotifyCurrentCellDirty(true);
                page.ButtonSave.PerformClick();
            });

            Assert.Contains(messages, m => m.Contains(Strings.NEED_TO_ENTER_UNIQUE_DATE));
            using (var context = new RatesDbContext())
            {
                // The refused save stores no rows at all, not even row 0, whose date was unique.
                Assert.Empty(context.InterestRSRates);
            }
            AppTestHelper.AnswerModals(form.Close);
        }

        [Fact]
        public void AOneRowTableWithoutADateIsRefusedAndItsSavedRowStays()
        {
            var form = AppTestHelper.NewMainWindow(out MainViewController controller);
            AppTestHelper.OpenMenu(form, Strings.MAIN_MENU_ITEM_RATES, Strings.MAIN_MENU_ITEM_RATES_DEFAULT);
            var page = ((RatesView)((RatesViewController)controller.ContentViewController).View).CurrentTabPageView();
            var grid = page.RateDataGridView;
            var messages = AppTestHelper.AnswerModals(() =>
            {
                page.ButtonManuallyEditRates.PerformClick();
                page.ButtonAddRow.PerformClick();
                grid.Rows[0].Cells["Date"].Value = new DateTime(2018, 1, 1);
                grid.Rows[0].Cells["Rate"].Value = 10m;
                page.ButtonSave.PerformClick();
                page.ButtonManuallyEditRates.PerformClick();
                // The rate cell is current, so the grid's own validation never sees the empty date.
                grid.CurrentCell = grid.Rows[0].Cells["Rate"];
                grid.Rows[0].Cells["Date"].Value = null;
                page.ButtonSave.PerformClick();
                grid.CurrentCell = grid.Rows[0].Cells["Date"];
                // The second attempt clears the date while the Date cell itself is current.
                grid.CurrentCell.Value = null;
                page.ButtonSave.PerformClick();
            });

            Assert.Contains(messages, m => m.Contains(Strings.DATE_MISSING));
            Assert.Contains(messages, m => m.Contains(Strings.NEED_TO_ENTER_UNIQUE_DATE));
            using (var context = new RatesDbContext())
            {
                // Neither refused save changed the stored row: its FromDate is still 1.1.2018.
                Assert.Equal(new DateTime(2018, 1, 1), context.InterestRSRates.Single().FromDate);
            }
            AppTestHelper.AnswerModals(form.Close);
        }
    }
}
