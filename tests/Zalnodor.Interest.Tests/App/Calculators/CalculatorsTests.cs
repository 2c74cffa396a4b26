/*
 * Opens each calculator from its menu on a fresh database seeded with rates, fills step one,
 * clicks through the navigation bar, names the parties, saves and prints, all through Run.
 * AssertStored then reads the one stored configuration back, reruns the matching engine on it, and
 * compares the items with what step three shows and the sums with those saved. Run collects the
 * texts of every message and the type names of the report windows, so tests can check both what
 * was refused and what was printed. The tests end by reopening a saved revaluation from the
 * archive and by carrying debits into another calculator. Dispose closes every main window after
 * each test, answering Yes to any prompt.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zalnodor.Interest.App;
using Zalnodor.Interest.App.ViewControllers.Archive;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.Calculations;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.ViewModels.Calculation;
using Zalnodor.Interest.Model.ViewModels.Calculation.BankingAnnuities;
using Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepOne;
using Zalnodor.Interest.Model.ViewModels.Rates;
using Zalnodor.Interest.Resources;
using static Zalnodor.Interest.Tests.CalculationTestData;

namespace Zalnodor.Interest.Tests
{
    /// <summary>
    /// Each calculator opened from its menu item behind the licence check, on rates in the database, with two
    /// debits and a payment: what step three shows and what it saves is what the calculation gives.
    /// </summary>
    [Collection("Database")]
    public class CalculatorsTests : IDisposable
    {
        /// <summary>
        /// Runs after each test and answers Yes to every prompt shown while closing, so no main
        /// window is left open for the next test.
        /// </summary>
        public void Dispose() =>
            AppTestHelper.AnswerModals(() => { foreach (var form in Application.OpenForms.OfType<MainForm>().ToList()) form.Close(); }, DialogResult.Yes);

        /// <summary>
        /// Reads a non-public instance field by name; a wrong name makes GetField return null and
        /// the call throw.
        /// </summary>
        static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        /// <summary>
        /// Opens the calculator from its menu item, fills step one's model and shows it, clicks the steps that
        /// follow in the navigation bar, and on step three names the debtor and creditor, saves and prints.
        /// Returns the main window's controller, the calculator, the step two view and the messages and reports shown.
        /// </summary>
        static (MainViewController Main, ViewController<ICalculationView, CalculationViewModel> Calculator, string StepTwo, List<string> Messages) Run(
            string menuItem, Action<IViewModel> fillStepOne, params object[] rows)
        {
            var form = AppTestHelper.NewMainWindow(out MainViewController controller);
            // Rates are seeded after NewMainWindow, which has just created the empty database.
            Seed(rows);
            AppTestHelper.OpenMenu(form, Strings.MAIN_MENU_ITEM_CALCULATIONS, menuItem);
            // Every calculator's controller is expected to derive from this generic controller;
            // any other type makes the cast throw.
            var calculator = (ViewController<ICalculationView, CalculationViewModel>)controller.ContentViewController;
            var content = Content(calculator);

            // Step ones that do not derive from BaseStepOneViewModel get only what fillStepOne
            // sets.
            if (calculator.Model.Steps[0] is BaseStepOneViewModel stepOne)
            {
                // The blank rows that step one offers are filled in and a second debit is added.
                (stepOne.Debits[0].Date, stepOne.Debits[0].Amount, stepOne.Payments[0].Date, stepOne.Payments[0].Amount) = (Day(2020, 2, 1), 1000m, Day(2020, 9, 1), 300m);
                // With this debit, step one holds 1000 on 1 Feb 2020, 500 on 1 Jun 2020 and a
                // payment of 300 on 1 Sep 2020, which AssertStored expects back in date order as
                // 1000, 500, 300.
                stepOne.Debits.Add(new DebitViewModel { Date = Day(2020, 6, 1), Amount = 500m });
                stepOne.PerformCalculationUpToDate = Day(2021, 3, 31);
            }
            // Runs after the defaults, so a test can override them, as the test with a late
            // payment date does.
            fillStepOne?.Invoke(calculator.Model.Steps[0]);
            var step = content.Controls[0];
            // RefreshUI is found by reflection because the step's control type differs from one
            // calculator to another.
            step.GetType().GetMethod("RefreshUI").Invoke(step, null);

            var messages = new List<string>();
            var stepTwo = "";
            // Skip(1) leaves out the first navigation button and clicks each later one in order,
            // collecting the messages every click shows.
            foreach (var item in Field<TableLayoutPanel>(calculator.View, "tableLayoutPanelNavigation").Controls.OfType<Button>().Skip(1))
            {
                messages.AddRange(AppTestHelper.AnswerModals(item.PerformClick));
                // Keeps the type name of the content after the first click, which is still step
                // one's view when validation refuses to move on.
                stepTwo = stepTwo == "" ? content.Controls[0].GetType().Name : stepTwo;
            }
            var buttonsOfStep = AppTestHelper.Descendants(content).OfType<Button>().ToList();
            // Only a step that offers a Save button is named and saved.
            if (buttonsOfStep.Any(b => b.Text == "Sačuvaj"))
            {
                // Each party's first field gets its group box caption as the name, so the stored
                // debtor is "Dužnik - naziv" and the creditor "Poverilac - naziv".
                foreach (var box in AppTestHelper.Descendants(content).OfType<GroupBox>().Where(b => b.Text.EndsWith(" - naziv")))
                    box.Controls[0].Text = box.Text;
                messages.AddRange(AppTestHelper.AnswerModals(buttonsOfStep.Single(b => b.Text == "Sačuvaj").PerformClick));
            }
            var before = Application.OpenForms.Cast<Form>().ToList();
            // SingleOrDefault throws when more than one button mentions printing; when none does,
            // nothing is printed.
            buttonsOfStep.SingleOrDefault(b => b.Text.Contains("Štampa") || b.Text.Contains("štampa"))?.PerformClick();
            foreach (var report in Application.OpenForms.Cast<Form>().Except(before).ToList())
            {
                // Report windows are recorded by type name, which the tests look for among the
                // messages, and are closed at once.
                messages.Add(report.GetType().Name);
                report.Close();
            }
            return (controller, calculator, stepTwo, messages);
        }

        /// <summary>
        /// The panel that hosts the current step's control.
        /// </summary>
        static Panel Content(ViewController<ICalculationView, CalculationViewModel> calculator) => Field<Panel>(calculator.View, "panelContent");

        /// <summary>
        /// Runs the action, pressing the given button on the modal form that asks; other modal forms are closed.
        /// </summary>
        static void Choose(string button, Action action)
        {
            // Unlike AnswerModals, which only sets a DialogResult, this presses a named button, so
            // the handler behind the user's choice runs.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    var choice = AppTestHelper.Descendants(form).OfType<Button>().FirstOrDefault(b => b.Text == button);
                    // A modal form without that button is closed with OK.
                    if (choice != null) choice.PerformClick(); else form.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
            try { action(); } finally { timer.Dispose(); }
        }

        /// <summary>
        /// Runs every configuration in order on one calculation object and returns Items as it
        /// stands after the last one.
        /// </summary>
        static List<CalculationItem> Engine<T>(Calculation<T> calculation, params T[] configurations) where T : CalculationConfiguration
        {
            foreach (var configuration in configurations)
            {
                calculation.Configuration = configuration;
                calculation.Calculate();
            }
            return calculation.Items;
        }

        /// <summary>
        /// All shown columns go into one tuple so that rows compare by value.
        /// </summary>
        static object Row(CalculationItemViewModel x) =>
            (x.StartDate, x.EndDate, x.Days, x.Debit, x.Payment, x.Rate, x.Principal, x.AccruedInterest, (x.TotalInterest, x.PaidPrincipal, x.PaidInterest, x.Debt));

        /// <summary>
        /// The one stored configuration of the calculator, read back from the archive, gives on the calculation
        /// the items that step three shows and the sums that were saved with it.
        /// </summary>
        static T AssertStored<T>(IViewModel[] steps, Func<T, List<CalculationItem>> calculate) where T : CalculationConfiguration
        {
            using (var db = new RatesDbContext())
            {
                // Single holds because every test starts from a new database, so exactly one
                // configuration of this kind is saved.
                var stored = db.Set<T>().Include(x => x.Changes).Include(x => x.Debitor).Include(x => x.Creditor).Single();
                Assert.Equal(new[] { 1000m, 500m, 300m }, stored.Changes.OrderBy(x => x.Date).Select(x => x.Amount));
                Assert.Equal(("Dužnik - naziv", "Poverilac - naziv"), (stored.Debitor.Name, stored.Creditor.Name));
                var two = (BaseStepTwoViewModel)steps[1];
                // The stored period runs from the first debit to the end date of the calculation,
                // and the stored choices are step two's.
                Assert.Equal((Day(2020, 2, 1), Day(2021, 3, 31), two.MethodOfCalculation, two.ModeOfCalculation, two.PaymentMethod, two.MethodOfCalculatingInterest),
                    (stored.From, stored.To, stored.Method, stored.Mode, stored.PaymentMethod, stored.MethodOfCalculatingInterest));
                // The engine reruns on the stored configuration, not on the view model, so the
                // check covers what was saved.
                var items = calculate(stored);
                var shown = ((BaseStepThreeViewModel)steps[2]).CalculationItems;
                // Guards against both sides being empty and therefore equal.
                Assert.NotEmpty(shown);
                // Engine items pass through the same view model as the shown rows, so both sides
                // are rounded and formatted alike.
                Assert.Equal(items.Select(x => Row(new CalculationItemViewModel(x))), shown.Select(Row));
                var sums = new CalculationSums(items);
                Assert.Equal((sums.TotalDebit, sums.TotalPayment, sums.TotalInterest, sums.RemaingPrincipal, sums.RemaingInterest, sums.TotalDebt),
                    (stored.Sums.TotalDebit, stored.Sums.TotalPayment, stored.Sums.TotalInterest, stored.Sums.RemaingPrincipal, stored.Sums.RemaingInterest, stored.Sums.TotalDebt));
                return stored;
            }
        }

        /// <summary>
        /// Both default interest tables change from 10 to 8 on 1 July 2020, inside the period from
        /// 1 Feb 2020 to 31 Mar 2021.
        /// </summary>
        static readonly object[] DefaultInterestRates =
        {
            Rate<InterestRSRateLocal>(Day(2019, 1, 1), 10m), Rate<InterestRSRateLocal>(Day(2020, 7, 1), 8m),
            Rate<ArticleFourInterestRSRateLocal>(Day(2019, 1, 1), 10m), Rate<ArticleFourInterestRSRateLocal>(Day(2020, 7, 1), 8m),
        };

        [Fact]
        public void DefaultInterest()
        {
            var run = Run(Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_1, null, DefaultInterestRates);
            Assert.Equal("DefaultInterestStepTwoView", run.StepTwo);
            // Default interest runs its sub-configurations one after another, as the calculator
            // does.
            AssertStored<DefaultInterestCalculationConfiguration>(run.Calculator.Model.Steps, c => Engine(new DefaultInterestCalculation(), c.GetSubConfigurations().ToArray()));
            // Printing from step three opened the calculation report window.
            Assert.Contains("CalculationReportView", run.Messages);
        }

        [Fact]
        public void DiscountRate()
        {
            var run = Run(Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_5, null,
                Rate<EskontRateLocal>(Day(2019, 1, 1), 7.3m), Rate<EskontRateLocal>(Day(2020, 7, 1), 14.6m));
            Assert.Equal("DiscountRateStepTwoView", run.StepTwo);
            AssertStored<DiscountRateCalculationConfiguration>(run.Calculator.Model.Steps, c => Engine(new DiscountRateCalculation(), c));
        }

        [Fact]
        public void Revaluation()
        {
            var run = Run(Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_2, null,
                Rate<ConsumerPriceIndexRateLocal>(Day(2019, 1, 1), 0.5m), Rate<ConsumerPriceIndexRateLocal>(Day(2020, 7, 1), 1.2m));
            Assert.Equal("RevaluationStepTwoView", run.StepTwo);
            AssertStored<RevaluationCalculationConfiguration>(run.Calculator.Model.Steps, c => Engine(new RevaluationCalculation(), c));
        }

        [Fact]
        public void ForeignCurrency()
        {
            var run = Run(Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_4, null,
                Rate<EuroInterestRSRateLocal>(Day(2019, 1, 1), 3m), Rate<EuroInterestRSRateLocal>(Day(2020, 7, 1), 2.5m));
            // Foreign currency uses the shared step two view rather than one of its own.
            Assert.Equal("BaseStepTwoView", run.StepTwo);
            AssertStored<ForeignCurrencyCalculationConfiguration>(run.Calculator.Model.Steps, c =>
            {
                // Computed on a single configuration and read from Items directly, without Engine.
                var calculation = new ForeignCurrencyCalculation { Configuration = c };
                calculation.Calculate();
                return calculation.Items;
            });
        }

        [Fact]
        public void PublicRevenues()
        {
            var run = Run(Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_6, null,
                Rate<JPRateLocal>(Day(2019, 1, 1), 10m), Rate<JPRateLocal>(Day(2020, 7, 1), 8m));
            Assert.Equal("PublicRevenuesStepTwoView", run.StepTwo);
            AssertStored<PublicRevenuesCalculationConfiguration>(run.Calculator.Model.Steps, c => Engine(new PublicRevenuesCalculation(), c.GetSubConfigurations().ToArray()));
        }

        /// <summary>
        /// A fixed annual rate, and a fixed part added to a default interest, a public revenues and a
        /// revaluation rate, each with the step two of its kind.
        /// </summary>
        [Theory]
        [InlineData(MyRateType.Annual, CalculationRateType.ESKONT, "AgreedRateStepTwoView")]
        [InlineData(MyRateType.PREDEFINED, CalculationRateType.DEFAULT_INTEREST_PERFORMER, "DefaultInterestStepTwoView")]
        [InlineData(MyRateType.PREDEFINED, CalculationRateType.PUBLIC_REVENUE, "PublicRevenuesStepTwoView")]
        [InlineData(MyRateType.PREDEFINED, CalculationRateType.PUBLIC_REVENUE_REVALUATION, "RevaluationStepTwoView")]
        public void AgreedRateFixed(MyRateType type, CalculationRateType rate, string stepTwo)
        {
            // Sets a 2% fixed part and the rate type; Single throws if the list of predefined
            // rates has no entry of the given kind.
            var run = Run(Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_7, m =>
            {
                var stepOne = (AgreedRateFixedStepOneViewModel)m;
                stepOne.RateValue = 2m;
                stepOne.SelectedRateType = type;
                stepOne.SelectedPredefinedRate = stepOne.PredefinedRates.Single(x => x.PredefinedRateType == rate);
            }, DefaultInterestRates.Concat(new object[] { Rate<JPRateLocal>(Day(2019, 1, 1), 10m), Rate<ConsumerPriceIndexRateLocal>(Day(2019, 1, 1), 0.5m) }).ToArray());
            Assert.Equal(stepTwo, run.StepTwo);
            // Picks the engine that fits the case, and for default interest and public revenues it
            // runs the matching sub-configurations.
            AssertStored<AgreedRateFixedCalculationConfiguration>(run.Calculator.Model.Steps, c =>
                type != MyRateType.PREDEFINED ? Engine(new AgreedRateFixedCalculation(), c)
                : rate == CalculationRateType.DEFAULT_INTEREST_PERFORMER ? Engine(new AgreedRateFixedWithDefaultInterestCalculation(), c.GetDefaultInterestSubConfigurations().ToArray())
                : rate == CalculationRateType.PUBLIC_REVENUE ? Engine(new AgreedRateFixedWithPublicRevenuesCalculation(), c.GetPublicRevenuesSubConfigurations().ToArray())
                : Engine(new AgreedRateFixedWithRevaluationCalculation(), c));
        }

        [Fact]
        public void AgreedRateVariable()
        {
            // A contract rate of 6 that rises to 9 on 1 July 2020.
            var run = Run(Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_8, null, new MyRate
            {
                Name = "Ugovor", Type = MyRateType.Annual,
                Values = { new MyRateValue { Date = Day(2019, 1, 1), Value = 6m }, new MyRateValue { Date = Day(2020, 7, 1), Value = 9m } }
            });
            Assert.Equal("AgreedRateStepTwoView", run.StepTwo);
            AssertStored<AgreedRateVariableCalculationConfiguration>(run.Calculator.Model.Steps, c => Engine(new AgreedRateVariableCalculation(), c));
        }

        [Fact]
        public void BankingAnnuities()
        {
            var run = Run(Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_9, m =>
            {
                var stepOne = (BankingAnnuitiesStepOneViewModel)m;
                stepOne.CreditAmount = 12000m;
                stepOne.RepaymentCreditInMonths = 12;
                stepOne.CreditStartDate = stepOne.StartDateOfCreditRepayment = Day(2020, 1, 15);
                stepOne.FirstAnuityRepaymentDate = Day(2020, 2, 15);
                stepOne.SelectedRateModeType = RateMode.Independet;
                stepOne.AnnualInterestRatesIndependent.Add(new RateViewModel(Day(2020, 1, 15)) { Rate = 6m });
            });
            Assert.Equal("BankingAnnuitiesStepTwoView", run.StepTwo);
            // The calculator's configuration is read from a non-public property so the reference
            // engine runs on the same inputs.
            var calculation = new BankingAnnuitiesCalculation { Configuration = (BankingAnnuitiesCalculationConfiguration)run.Calculator.GetType()
                .GetProperty("CalculationConfiguration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(run.Calculator) };
            calculation.Calculate();
            var plan = ((BankingAnnuitiesStepTwoViewModel)run.Calculator.Model.Steps[1]).CalculationItems;
            // Twelve monthly repayments give periods 0 to 12, thirteen rows with period 0 first.
            Assert.Equal(Enumerable.Range(0, 13), plan.Select(x => x.Period));
            Assert.Equal(calculation.Items.Select(x => new BankingAnnuitiesCalculationItemViewModel(x)).Select(x => (x.MaturityDate, x.Annuity, x.InterestPayments, x.PrincipalPayments, x.CreditAtPeriodEnd)),
                plan.Select(x => (x.MaturityDate, x.Annuity, x.InterestPayments, x.PrincipalPayments, x.CreditAtPeriodEnd)));
            Assert.Contains("BankingAnnuitiesReportView", run.Messages);
        }

        [Fact]
        public void StepOneRefusesAPaymentAfterTheEndOfTheCalculation()
        {
            // The payment on 1 April 2021 falls one day after the end date of 31 March 2021.
            var run = Run(Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_1, m => ((BaseStepOneViewModel)m).Payments[0].Date = Day(2021, 4, 1), DefaultInterestRates);
            // The recorded view is still step one's, which shows that navigation never reached
            // step two.
            Assert.Equal("BaseStepOneView", run.StepTwo);
            Assert.Contains(run.Messages, m => m.Contains("Datum zaduženja ili uplate je posle datuma do kog se vrši obračun."));
            // Since the calculation never reached step three, nothing was saved.
            using (var db = new RatesDbContext())
                Assert.Empty(db.DefaultInterestCalculationConfigurations);
        }

        /// <summary>
        /// A calculation reopened from the archive opens on step three and, saved over the one stored, replaces it;
        /// moving on to another calculator and carrying the debits and payments takes them along.
        /// </summary>
        [Fact]
        public void ReopenedRevaluationIsSavedOverTheStoredOneAndItsDebitsAreCarried()
        {
            var run = Run(Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_2, null, Rate<ConsumerPriceIndexRateLocal>(Day(2019, 1, 1), 0.5m));
            RevaluationCalculationConfiguration stored;
            using (var db = new RatesDbContext())
                stored = db.RevaluationCalculationConfigurations.Include(x => x.Changes).Include(x => x.Debitor).Include(x => x.Creditor).Single();
            // Calls the main controller's non-public handler the way the archive's edit event
            // does, with the stored configuration.
            AppTestHelper.AnswerModals(() => typeof(MainViewController).GetMethod("ViewController_EditArchiveCalculation", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(run.Main, new object[] { null, new ArchiveViewControllerEventArgs(stored) }));
            var reopened = (ViewController<ICalculationView, CalculationViewModel>)run.Main.ContentViewController;
            // The reopened calculation opens on step three with the same rows as the first run.
            Assert.Equal(((BaseStepThreeViewModel)run.Calculator.Model.Steps[2]).CalculationItems.Select(Row), ((BaseStepThreeViewModel)reopened.Model.Steps[2]).CalculationItems.Select(Row));

            Choose("Snimi preko već postojećeg", AppTestHelper.Descendants(Content(reopened)).OfType<Button>().Single(b => b.Text == "Sačuvaj").PerformClick);
            var replaced = AssertStored<RevaluationCalculationConfiguration>(reopened.Model.Steps, c => Engine(new RevaluationCalculation(), c));
            // The saved copy has a new Id, and the Single in AssertStored shows the old row is
            // gone.
            Assert.NotEqual(stored.Id, replaced.Id);

            // Switching calculator asks what to do with the open one, and the choice to carry the
            // debits and payments is pressed.
            Choose("Započni novi i prenesi zaduženja i uplate", Field<List<Button>>(run.Main.MainMenuViewController.View, "_subMenuButtons").Single(b => b.Text == Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_1).PerformClick);
            var carried = (BaseStepOneViewModel)((ViewController<ICalculationView, CalculationViewModel>)run.Main.ContentViewController).Model.Steps[0];
            Assert.IsType<DefaultInterestCalculationViewController>(run.Main.ContentViewController);
            // The two debits, 1000 and 500, followed by the payment of 300.
            Assert.Equal(new[] { 1000m, 500m, 300m }, carried.Debits.Select(x => x.Amount).Concat(carried.Payments.Select(x => x.Amount)));
        }
    }
}
