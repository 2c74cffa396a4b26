using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Zalnodor.Interest.App;
using Zalnodor.Interest.App.ViewControllers.Shared;

namespace Zalnodor.Interest.Tests
{
    /// <summary>
    /// Builds the main window as Program.StartProgram does, and answers the modal forms that a job opens.
    /// </summary>
    public static class AppTestHelper
    {
        public static MainForm NewMainWindow(out MainViewController controller)
        {
            RatesDbContextTests.NewDatabase().Dispose();
            var form = new MainForm();
            controller = new MainViewController(form);
            form.Show();
            return form;
        }

        /// <summary>
        /// Runs the action; every modal form it opens is closed with the given result once it shows.
        /// Returns the texts of the labels on the forms that were closed, so a test can read the messages.
        /// </summary>
        public static List<string> AnswerModals(Action action, DialogResult result = DialogResult.OK)
        {
            var texts = new List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    texts.Add(form.Text + ": " + string.Join(" ", Descendants(form).OfType<Label>().Select(l => l.Text)));
                    form.DialogResult = result;
                }
            };
            timer.Start();
            try { action(); Application.DoEvents(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        /// <summary>
        /// Clicks a main menu item and then, when given, one of its submenu items, as the user does.
        /// </summary>
        public static void OpenMenu(MainForm form, string item, string subItem = null)
        {
            foreach (var (buttons, text) in new[] { ("_menuButtons", item), ("_subMenuButtons", subItem) }.Where(x => x.Item2 != null))
            {
                var list = (List<Button>)form.MainMenuView.GetType().GetField(buttons, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form.MainMenuView);
                AnswerModals(list.Single(b => b.Text == text).PerformClick);
            }
        }

        public static IEnumerable<Control> Descendants(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
    }
}
