/*
 * Builds the archive on a fresh database holding three saved calculations, then drives its search,
 * double click, delete and print buttons as a user would. Every test reads the result back from
 * the grid, the database, the calculator the archive opens, or the data sets a report window
 * received. The constructor must run in order: new database, rates, configurations computed and
 * saved, and only then the archive menu, so the grid loads all three rows. Each test closes the
 * main window through AnswerModals so a prompt shown on closing cannot block the run.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Reporting.WinForms;
using Xunit;
using Zalnodor.Interest.App;
using Zalnodor.Interest.App.ViewControllers;
using Zalnodor.Interest.App.ViewControllers.Calculation.DiscountRate;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views.Archive;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Calculations;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.ViewModels.Archive;
using Zalnodor.Interest.Model.ViewModels.Calculation;
using Zalnodor.Interest.Model.ViewModels.Calculation.BankingAnnuities;
using Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepOne;
using Zalnodor.Interest.Model.ViewModels.Rates;
using Zalnodor.Interest.Model.ViewModels.Shared;
using Zalnodor.Interest.Resources;
using static Zalnodor.Interest.Tests.CalculationTestData;

namespace Zalnodor.Interest.Tests
{
    /// <summary>
    /// The archive on three saved calculations of two kinds: default interest for Petar and Marko, and an agreed
    /// fixed rate on the debtor's default interest table for Jovan.
    /// </summary>
    [Collection("Database")]
    public class ArchiveTests
    {
        /// <summary>
        /// Jovan's items as the engine computed them on saving, the reference for the reopened
        /// calculator and the printed reports.
        /// </summary>
        private readonly List<CalculationItem> agreedItems;
        private readonly MainForm form;
        private readonly MainViewController controller;
        private readonly ArchiveView view;
        private readonly DataGridView grid;

        public ArchiveTests()
        {
            // NewMainWindow creates the new database first, so everything seeded below lands in an
            // empty one.
            form = AppTestHelper.NewMainWindow(out controller);
            // The regular table drops from 10 to 9 on 1 July 2018, and the Article Four table from
            // 8 to 7, so a year-long calculation crosses one change.
            Seed(Rate<InterestRSRateLocal>(Day(2018, 1, 1), 10m), Rate<InterestRSRateLocal>(Day(2018, 7, 1), 9m),
                Rate<ArticleFourInterestRSRateLocal>(Day(2018, 1, 1), 8m), Rate<ArticleFourInterestRSRateLocal>(Day(2018, 7, 1), 7m));
            using (var context = new RatesDbContext())
            {
                // Petar and Marko get identical calculations and differ only in the debtor's name.
                foreach (var debtor in new[] { "Petar", "Marko" })
                {
                    var defaultInterest = Configure(new DefaultInterestCalculationConfiguration(ApplicationOfPenaltyInterestRate.WitoutApplicationOfArticleFour),
                        Day(2018, 12, 31), Debit(Day(2018, 1, 1), 1000m), Payment(Day(2018, 6, 1), 100m));
                    // The configuration is computed and its sums filled before it is added to the
                    // context, so the stored row carries the sums.
                    Save(defaultInterest, debtor, new DefaultInterestCalculation(), defaultInterest.GetSubConfigurations());
                    context.DefaultInterestCalculationConfigurations.Add(defaultInterest);
                }
                var agreed = Configure(new AgreedRateFixedCalculationConfiguration
                {
                    MyRateType = MyRateType.PREDEFINED, RateType = CalculationRateType.DEFAULT_INTEREST_DEBITOR, ApplicationOfPenaltyInterestRate = ApplicationOfPenaltyInterestRate.DEBITOR, FixedRate = 2m
                }, Day(2018, 12, 31), Debit(Day(2018, 1, 1), 5000m), Payment(Day(2018, 9, 1), 500m));
                // Jovan's calculation runs only the debtor's default interest sub-configurations
                // of the agreed configuration.
                agreedItems = Save(agreed, "Jovan", new AgreedRateFixedWithDefaultInterestCalculation(), agreed.GetDefaultInterestSubConfigurations());
                context.AgreedRateFixedCalculationConfigurations.Add(agreed);
                // One SaveChanges stores all three configurations together.
                context.SaveChanges();
            }

            // The menu click runs under AnswerModals, so any message the archive opens is closed
            // with OK.
            AppTestHelper.OpenMenu(form, Strings.MAIN_MENU_ITEM_ARCHIVES);
            view = (ArchiveView)((ArchiveViewController)controller.ContentViewController).View;
            // Single fails the test if the archive view ever holds more than one grid.
            grid = AppTestHelper.Descendants(view).OfType<DataGridView>().Single();
        }

        /// <summary>
        /// As a calculator saves: the sums of its items, the date and the parties.
        /// </summary>
        static List<CalculationItem> Save<T>(T configuration, string debtor, Calculation<T> calculation, List<T> subConfigurations) where T : CalculationConfiguration
        {
            // Every sub-configuration runs on the same calculation object, and Items is read only
            // after the last one has run.
            subConfigurations.ForEach(x => { calculation.Configuration = x; calculation.Calculate(); });
            configuration.Sums = new CalculationSums(calculation.Items);
            // All three share one saved date, so no row differs from another by date.
            configuration.Date = Day(2019, 1, 10);
            configuration.Debitor = new CalculationDebitor { Name = debtor };
            configuration.Creditor = new CalculationCreditor { Name = "Banka a.d." };
            return calculation.Items;
        }

        /// <summary>
        /// Reads the debtor names in the grid's current row order, which the assertions compare
        /// exactly.
        /// </summary>
        List<string> Debtors() => grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["DebitorName"].Value).ToList();

        /// <summary>
        /// A debtor not in the grid gives index -1, and the row lookup then throws.
        /// </summary>
        void Mark(string debtor) => grid.Rows[Debtors().IndexOf(debtor)].Cells["Delete"].Value = true;

        /// <summary>
        /// Clicks the archive's button and returns the report windows it opened, once they have rendered.
        /// </summary>
        List<Form> Press(string button)
        {
            // The forms open before the click are remembered so that only the ones the click
            // opened are returned.
            var before = Application.OpenForms.Cast<Form>().ToList();
            AppTestHelper.AnswerModals(AppTestHelper.Descendants(view).OfType<Button>().Single(b => b.Text == button).PerformClick);
            // One more DoEvents after the click so the report windows finish loading their data.
            Application.DoEvents();
            return Application.OpenForms.Cast<Form>().Except(before).ToList();
        }

        /// <summary>
        /// The rows a report's viewer received for each data set that its embedded definition names.
        /// </summary>
        static Dictionary<string, List<object>> ReportData(Form report)
        {
            var viewer = AppTestHelper.Descendants(report).OfType<ReportViewer>().Single();
            // The report definition is read from the same assembly resource the viewer uses, so
            // the data set names come from the real report.
            var definition = XDocument.Load(typeof(MainForm).Assembly.GetManifestResourceStream(viewer.LocalReport.ReportEmbeddedResource));
            // Each data source's value is enumerated into a list before the window is closed.
            var sources = viewer.LocalReport.DataSources.ToDictionary(x => x.Name, x => ((IEnumerable)x.Value).Cast<object>().ToList());
            report.Close();
            // A data set named in the definition but not given to the viewer throws
            // KeyNotFoundException here, so every print is also checked to fill all its data sets.
            return definition.Descendants().Where(x => x.Name.LocalName == "DataSet").ToDictionary(x => (string)x.Attribute("Name"), x => sources[(string)x.Attribute("Name")]);
        }

        [Fact]
        public void SearchByDebtorNarrowsTheListAndCancelShowsAllAgain()
        {
            // The lowercase "mar" must find "Marko", so the search has to ignore case; "Petar"
            // contains "ar" but not "mar".
            AppTestHelper.Descendants(view).OfType<TextBox>().First().Text = "mar";
            Press("Pretraži");
            Assert.Equal(new[] { "Marko" }, Debtors());

            Press("Poništi");
            // After cancelling, all three rows are back, in this order.
            Assert.Equal(new[] { "Jovan", "Marko", "Petar" }, Debtors());
            AppTestHelper.AnswerModals(form.Close);
        }

        [Fact]
        public void DoubleClickOpensTheSavedCalculationInItsOwnCalculator()
        {
            // OnCellDoubleClick is protected, so it is called by reflection to raise
            // CellDoubleClick on Jovan's row; column 1 is an arbitrary cell of that row.
            AppTestHelper.AnswerModals(() => typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, Debtors().IndexOf("Jovan")) }));

            // The archive replaces its own content with the calculator of the saved kind, so this
            // cast fails if the wrong calculator opens.
            var calculator = (AgreedRateFixedCalculationViewController)controller.ContentViewController;
            var stepOne = (BaseStepOneViewModel)calculator.Model.Steps[0];
            Assert.Equal((5000m, 500m), (stepOne.Debits.Single().Amount, stepOne.Payments.Single().Amount));
            var stepThree = (BaseStepThreeViewModel)calculator.Model.Steps[2];
            Assert.Equal("Jovan", stepThree.Debitor.Name);
            // Comparing the debts item by item shows that the reopened step three holds the items
            // computed when the calculation was saved.
            Assert.Equal(agreedItems.Select(x => x.Debt), stepThree.CalculationItems.Select(x => x.Debt));
            AppTestHelper.AnswerModals(form.Close);
        }

        [Fact]
        public void DeleteRemovesTheMarkedCalculationFromTheDatabase()
        {
            Mark("Petar");
            Press("Obriši");

            // The grid loses Petar's row at once, and the queries below confirm that only his
            // configuration left the database.
            Assert.Equal(new[] { "Jovan", "Marko" }, Debtors());
            using (var context = new RatesDbContext())
            {
                Assert.Equal(new[] { "Marko" }, context.DefaultInterestCalculationConfigurations.Select(x => x.Debitor.Name));
                Assert.Single(context.AgreedRateFixedCalculationConfigurations);
            }
            AppTestHelper.AnswerModals(form.Close);
        }

        [Fact]
        public void EachPrintFillsTheDataSetsOfItsReportFromTheCalculation()
        {
            // Only Jovan is marked, so each print works on that one calculation.
            Mark("Jovan");
            var sums = new CalculationSums(agreedItems);

            // Step three of the calculator runs the debtor's default interest table plus the fixed part.
            var calculation = ReportData(Press("Štampaj obračun").Single());
            Assert.Equal(agreedItems.Select(x => (x.StartDate, x.Rate, x.AccruedInterest, x.Debt)),
                calculation["DataSetCalculationItemViewModel"].Cast<CalculationItemViewModel>().Select(x => (x.StartDate, x.Rate, x.AccruedInterest, x.Debt)));
            // The items carry 10 and 9, the regular table's rates, and never 8 or 7 from the
            // Article Four table.
            Assert.Equal(new[] { 10m, 9m }, agreedItems.Select(x => x.Rate).Distinct());
            Assert.Equal("Jovan", calculation["DataSetPersonDebitor"].Cast<PersonViewModel>().Single().Name);

            var letter = ReportData(Press("Štampaj opomenu").Single());
            // The reminder letter shows the saved total debt.
            Assert.Equal(sums.TotalDebt, letter["DataSet1"].Cast<LetterReportViewModel>().Single().TotalDebit);
            Assert.Equal("Banka a.d.", letter["DataSetPersonCreditor"].Cast<PersonViewModel>().Single().Name);

            var list = ReportData(Press("Štampaj spisak dužnika").Single());
            // The debtor list holds one row because only one calculation is marked.
            var row = list["DataSetArchivedCalculationsData"].Cast<ArchivedCalculationData>().Single();
            Assert.Equal(("Jovan", sums.TotalInterest, sums.TotalDebt), (row.DebitorName, row.TotalInterest, row.TotalDebt));
            AppTestHelper.AnswerModals(form.Close);
        }

        [Fact]
        public void AnnuityPlanReportOpensFromStepTwoOfItsCalculator()
        {
            // Opened from the calculations menu rather than the archive, since the annuity plan
            // report belongs to step two of that calculator.
            AppTestHelper.OpenMenu(form, Strings.MAIN_MENU_ITEM_CALCULATIONS, Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_9);
            var calculator = (BankingAnnuitiesCalculationViewController)controller.ContentViewController;
            var stepOne = calculator.BankingAnnuitiesStepOneViewController;
            stepOne.Model.CreditAmount = 12000m;
            stepOne.Model.RepaymentCreditInMonths = 12;
            // A chained assignment gives the credit start and the repayment start the same date.
            stepOne.Model.CreditStartDate = stepOne.Model.StartDateOfCreditRepayment = Day(2018, 1, 1);
            stepOne.Model.FirstAnuityRepaymentDate = Day(2018, 2, 1);
            stepOne.Model.AnnualInterestRatesIndependent.Add(new RateViewModel { Date = Day(2018, 1, 1), Rate = 6m });
            // Pushes the model into the step's controls before Next reads and validates them.
            stepOne.View.RefreshUI();
            // The Next handler is called directly with a null sender.
            AppTestHelper.AnswerModals(() => calculator.View_OnNavigationItemNextSelected(null, new ViewEventArgs()));

            var before = Application.OpenForms.Cast<Form>().ToList();
            AppTestHelper.AnswerModals(AppTestHelper.Descendants((Control)calculator.BankingAnnuitiesStepTwoViewController.View).OfType<Button>().Single(b => b.Text == "Izvoz i štampa").PerformClick);
            var report = ReportData(Application.OpenForms.Cast<Form>().Except(before).Single());

            // A separate engine gets the same inputs, with the calculation and calendar methods
            // copied from step one's own selections, as the reference for the report.
            var engine = new BankingAnnuitiesCalculation
            {
                Configuration = new BankingAnnuitiesCalculationConfiguration
                {
                    CreditAmount = 12000m, RepaymentCreditInMonths = 12, CreditStartDate = Day(2018, 1, 1), StartDateOfCreditRepayment = Day(2018, 1, 1),
                    FirstAnuityRepaymentDate = Day(2018, 2, 1), Method = stepOne.Model.SelectedCalculationMethod, CalculationCalendarMethod = stepOne.Model.SelectedCalculationCalendarMethod,
                    AnnualInterestRatesIndependent = { new Rate { FromDate = Day(2018, 1, 1), Value = 6m } }
                }
            };
            engine.Calculate();
            // The plan in the report must match the engine's plan period by period.
            Assert.Equal(engine.Items.Select(x => (x.MaturityDate, x.Annuity, x.InterestPayments, x.CreditAtPeriodEnd)),
                report["DataSetBankingAnnuitiesCalculationItems"].Cast<BankingAnnuitiesCalculationItemViewModel>().Select(x => (x.MaturityDate, x.Annuity, x.InterestPayments, x.CreditAtPeriodEnd)));
            // The step two data set holds a single row carrying the credit amount.
            Assert.Equal(12000m, report["DataSetBankingAnnuititesStepTwo"].Cast<BankingAnnuitiesStepTwoViewModel>().Single().CreditAmount);
            AppTestHelper.AnswerModals(form.Close);
        }
    }
}
