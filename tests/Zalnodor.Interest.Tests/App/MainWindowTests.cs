/*
 * Opens every main-menu item on a fresh database, and after each one every submenu item it shows.
 * For each click it records the messages of the modal dialogs it answers and the type name of the
 * view left in the content panel. It then opens help and checks that the listed views, the court
 * fees message and a help form all appeared.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views.Help;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.Tests
{
    [Collection("Database")]
    public class MainWindowTests
    {
        /// <summary>
        /// Reads a private instance field by reflection; if the name is wrong, GetField returns
        /// null and the call throws.
        /// </summary>
        static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        [Fact]
        public void EveryMenuItemAndTheHelpWindowOpenOnAFreshDatabase()
        {
            var form = AppTestHelper.NewMainWindow(out MainViewController controller);
            var menu = form.MainMenuView;
            var content = Field<Panel>(form, "contentPanel");
            var opened = new List<string>();
            var messages = new List<string>();

            // ToList takes a snapshot of the buttons, so a click that changes the list does not
            // break the foreach.
            foreach (Button item in Field<List<Button>>(menu, "_menuButtons").ToList())
            {
                messages.AddRange(AppTestHelper.AnswerModals(item.PerformClick));
                opened.Add(content.Controls[0].GetType().Name);
                // Read again after each top-level click, so it holds whatever submenu that click
                // left; null is treated as no submenu.
                foreach (Button subItem in (Field<List<Button>>(menu, "_subMenuButtons") ?? new List<Button>()).ToList())
                {
                    messages.AddRange(AppTestHelper.AnswerModals(subItem.PerformClick));
                    opened.Add(content.Controls[0].GetType().Name);
                }
            }
            typeof(MainViewController).GetMethod("View_OnHelpItemSelected", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(controller, new object[] { null, null });

            // Each listed view must have been opened at least once; views not in the list may also
            // have opened.
            Assert.Subset(new HashSet<string>(opened), new HashSet<string>
            {
                "CalculationView", "ArchiveView", "RatesView", "MyRatesView", "UsefulDocumentsView",
                "LetterView", "HeadingView", "ArchivingAndPromptnessView", "UpdatesView", "ContactView",
            });
            // Court fees need an internet connection, which this machine has not.
            Assert.Contains(messages, m => m.Contains(Strings.COURT_FEES_CALC_NO_INTERNET_CONNECTION));
            Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is HelpForm);
            // Closing may raise confirmation dialogs, which are answered Yes; ToList is needed
            // because closing a form removes it from OpenForms.
            AppTestHelper.AnswerModals(() => { foreach (Form open in Application.OpenForms.Cast<Form>().ToList()) open.Close(); }, DialogResult.Yes);
        }
    }
}
