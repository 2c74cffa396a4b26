using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.Calculations;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.ViewModels.Calculation;
using Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepOne;
using Zalnodor.Interest.Resources;
using static Zalnodor.Interest.Tests.CalculationTestData;

namespace Zalnodor.Interest.Tests
{
    [Collection("Database")]
    public class CalculatorsTests
    {
        readonly ITestOutputHelper output;
        public CalculatorsTests(ITestOutputHelper output) { this.output = output; }

        static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        /// <summary>
        /// Opens the calculator from its menu item, fills step one, goes to steps two and three by their
        /// navigation buttons and saves with the debtor and creditor named. Returns the step models.
        /// </summary>
        IViewModel[] Run(string menuItem, Action<IViewModel> fillStepOne, params object[] rates)
        {
            System.Diagnostics.Debug.Listeners.Add(new System.Diagnostics.TextWriterTraceListener("/tmp/scratch-k10/debug.txt"));
            System.Diagnostics.Debug.AutoFlush = true;
            var form = AppTestHelper.NewMainWindow(out MainViewController controller);
            Seed(rates);
            var messages = new List<string>();
            foreach (var (buttons, text) in new[] { ("_menuButtons", Strings.MAIN_MENU_ITEM_CALCULATIONS), ("_subMenuButtons", menuItem) })
                messages.AddRange(AppTestHelper.AnswerModals(Field<List<Button>>(form.MainMenuView, buttons).Single(b => b.Text == text).PerformClick));
            var calculation = (ViewController<ICalculationView, CalculationViewModel>)controller.ContentViewController;
            var steps = calculation.Model.Steps;
            var content = Field<Panel>(calculation.View, "panelContent");
            output.WriteLine(string.Join(" / ", steps.Select(s => s?.GetType().Name)) + " " + content.Controls[0].GetType().Name);
            var stepOne = (BaseStepOneViewModel)steps[0];
            stepOne.Debits.Clear();
            stepOne.Debits.AddRange(new[] { new DebitViewModel { Date = Day(2020, 2, 1), Amount = 1000m }, new DebitViewModel { Date = Day(2020, 6, 1), Amount = 500m } });
            stepOne.Payments.Clear();
            stepOne.Payments.Add(new PaymentViewModel { Date = Day(2020, 9, 1), Amount = 300m });
            stepOne.PerformCalculationUpToDate = Day(2021, 3, 31);
            fillStepOne?.Invoke(steps[0]);
            var step = content.Controls[0];
            step.GetType().GetMethod("RefreshUI").Invoke(step, null);
            var navigation = Field<TableLayoutPanel>(calculation.View, "tableLayoutPanelNavigation").Controls.OfType<Button>().ToList();
            messages.AddRange(AppTestHelper.AnswerModals(navigation[1].PerformClick));
            output.WriteLine(content.Controls[0].GetType().Name + " " + string.Join(",", messages));
            messages.AddRange(AppTestHelper.AnswerModals(navigation[2].PerformClick));
            output.WriteLine(content.Controls[0].GetType().Name + " " + string.Join(",", messages));
            var boxes = AppTestHelper.Descendants(content).OfType<GroupBox>().ToList();
            foreach (var box in boxes.Where(b => b.Text.EndsWith("- naziv"))) box.Controls[0].Text = box.Text;
            messages.AddRange(AppTestHelper.AnswerModals(AppTestHelper.Descendants(content).OfType<Button>().Single(b => b.Text == "Sačuvaj").PerformClick));
            output.WriteLine(string.Join(",", messages));
            var cfg = calculation.GetType().GetProperty("CalculationConfiguration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(calculation);
            foreach (var pr in cfg.GetType().GetProperties()) output.WriteLine(pr.Name + " = " + pr.GetValue(cfg));
            try { var c = new DefaultInterestCalculation(); foreach (var sub in ((Zalnodor.Interest.Model.Calculations.Configurations.DefaultInterestCalculationConfiguration)cfg).GetSubConfigurations()) { c.Configuration = sub; output.WriteLine("sub " + sub.From + " " + sub.To + " " + sub.RateType+ " " + sub.Method); c.Calculate(); } } catch (Exception e) { output.WriteLine(e.ToString()); }
            return steps;
        }

        [Fact]
        public void DefaultInterest()
        {
            var steps = Run(Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_1, null, Rate<InterestRSRateLocal>(Day(2020, 1, 1), 10m));
        }
    }
}
