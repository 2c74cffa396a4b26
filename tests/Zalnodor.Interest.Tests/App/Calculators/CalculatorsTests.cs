using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.Calculations;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.ViewModels.Calculation;
using Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepOne;
using Zalnodor.Interest.Resources;
using static Zalnodor.Interest.Tests.CalculationTestData;

namespace Zalnodor.Interest.Tests
{
    /// <summary>
    /// Each calculator opened from its menu item behind the licence check, on rates in the database, with two
    /// debits and a payment: what step three shows and what it saves is what the calculation gives.
    /// </summary>
    [Collection("Database")]
    public class CalculatorsTests
    {
        static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        /// <summary>
        /// Opens the calculator from its menu item, fills step one's model and shows it, clicks the steps that
        /// follow in the navigation bar, and on step three names the debtor and creditor, saves and prints.
        /// Returns the controller, the step two view and the texts of the messages shown.
        /// </summary>
        static (ViewController<ICalculationView, CalculationViewModel> Calculator, string StepTwo, List<string> Messages) Run(
            string menuItem, Action<IViewModel> fillStepOne, params object[] rows)
        {
            var form = AppTestHelper.NewMainWindow(out MainViewController controller);
            Seed(rows);
            foreach (var (buttons, text) in new[] { ("_menuButtons", Strings.MAIN_MENU_ITEM_CALCULATIONS), ("_subMenuButtons", menuItem) })
                AppTestHelper.AnswerModals(Field<List<Button>>(form.MainMenuView, buttons).Single(b => b.Text == text).PerformClick);
            var calculator = (ViewController<ICalculationView, CalculationViewModel>)controller.ContentViewController;
            var content = Field<Panel>(calculator.View, "panelContent");

            if (calculator.Model.Steps[0] is BaseStepOneViewModel stepOne)
            {
                stepOne.Debits.Clear();
                stepOne.Debits.AddRange(new[] { new DebitViewModel { Date = Day(2020, 2, 1), Amount = 1000m }, new DebitViewModel { Date = Day(2020, 6, 1), Amount = 500m } });
                stepOne.Payments.Clear();
                stepOne.Payments.Add(new PaymentViewModel { Date = Day(2020, 9, 1), Amount = 300m });
                stepOne.PerformCalculationUpToDate = Day(2021, 3, 31);
            }
            fillStepOne?.Invoke(calculator.Model.Steps[0]);
            var step = content.Controls[0];
            step.GetType().GetMethod("RefreshUI").Invoke(step, null);

            var messages = new List<string>();
            var stepTwo = "";
            foreach (var item in Field<TableLayoutPanel>(calculator.View, "tableLayoutPanelNavigation").Controls.OfType<Button>().Skip(1))
            {
                messages.AddRange(AppTestHelper.AnswerModals(item.PerformClick));
                stepTwo = stepTwo == "" ? content.Controls[0].GetType().Name : stepTwo;
            }
            var buttonsOfStep = AppTestHelper.Descendants(content).OfType<Button>().ToList();
            if (buttonsOfStep.Any(b => b.Text == "Sačuvaj"))
            {
                foreach (var box in AppTestHelper.Descendants(content).OfType<GroupBox>().Where(b => b.Text.EndsWith(" - naziv")))
                    box.Controls[0].Text = box.Text;
                messages.AddRange(AppTestHelper.AnswerModals(buttonsOfStep.Single(b => b.Text == "Sačuvaj").PerformClick));
            }
            buttonsOfStep.Single(b => b.Text.Contains("Štampa") || b.Text.Contains("štampa")).PerformClick();
            messages.AddRange(Application.OpenForms.Cast<Form>().Where(f => f != form).Select(f => f.GetType().Name).ToList());
            foreach (var opened in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList()) opened.Close();
            return (calculator, stepTwo, messages);
        }

        static List<CalculationItem> Engine<T>(Calculation<T> calculation, params T[] configurations) where T : CalculationConfiguration
        {
            foreach (var configuration in configurations)
            {
                calculation.Configuration = configuration;
                calculation.Calculate();
            }
            return calculation.Items;
        }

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
                var stored = db.Set<T>().Include(x => x.Changes).Include(x => x.Debitor).Include(x => x.Creditor).Single();
                Assert.Equal(new[] { 1000m, 500m, 300m }, stored.Changes.OrderBy(x => x.Date).Select(x => x.Amount));
                Assert.Equal(("Dužnik - naziv", "Poverilac - naziv"), (stored.Debitor.Name, stored.Creditor.Name));
                var items = calculate(stored);
                var shown = ((BaseStepThreeViewModel)steps[2]).CalculationItems;
                Assert.NotEmpty(shown);
                Assert.Equal(items.Select(x => Row(new CalculationItemViewModel(x))), shown.Select(Row));
                var sums = new CalculationSums(items);
                Assert.Equal((sums.TotalDebit, sums.TotalPayment, sums.TotalInterest, sums.RemaingPrincipal, sums.RemaingInterest, sums.TotalDebt),
                    (stored.Sums.TotalDebit, stored.Sums.TotalPayment, stored.Sums.TotalInterest, stored.Sums.RemaingPrincipal, stored.Sums.RemaingInterest, stored.Sums.TotalDebt));
                return stored;
            }
        }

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
            AssertStored<DefaultInterestCalculationConfiguration>(run.Calculator.Model.Steps, c => Engine(new DefaultInterestCalculation(), c.GetSubConfigurations().ToArray()));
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
    }
}
