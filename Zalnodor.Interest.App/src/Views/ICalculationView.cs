/*
 * Host view for a calculation that raises events for picking a navigation item, next and previous.
 */
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.App.Views.Shared;

namespace Zalnodor.Interest.App.Views
{
    public interface ICalculationView : IView<CalculationViewModel>
    {
        event ViewEventHandler OnNavigationItemSelected;
        event ViewEventHandler OnNavigationItemNextSelected;
        event ViewEventHandler OnNavigationItemPreviousSelected;

        /// <summary>
        /// Controller-facing setters: show a step UserControl, set titles, select by index, display
        /// an error.
        /// </summary>
        void SetStep(System.Windows.Forms.UserControl view);
        void SetNavigationItemTitles(string[] navigationItemTitles);
        void SelectNavigationItem(int index);
        void ShowErrorMessage(string message, string caption);
    }
}
