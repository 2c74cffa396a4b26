using System.Collections.Generic;
using System.Windows.Forms;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.Views
{
    /// <summary>
    /// IMainMenuView interface
    /// </summary>
    public interface IMainMenuView : IView<MainMenuViewModel>
    {
        /// <summary>
        /// Event fired when a new menu item is selected
        /// </summary>
        event ViewEventHandler OnMenuItemSelected;

        /// <summary>
        /// Method for opening a submenu
        /// </summary>
        /// <param name="items">Submenu items</param>
        /// <param name="enableEvents">Enable selected events</param>
        void OpenSubMenu(List<MainMenuItemViewModel> items, bool enableEvents = true);

        /// <summary>
        /// Method for closing a submenu
        /// </summary>
        void CloseSubMenu();

        /// <summary>
        /// Method for selecting one of the menu items
        /// </summary>
        /// <param name="mainMenuItemViewModel">Main menu item</param>
        void SelectMenuItem(MainMenuItemViewModel mainMenuItemViewModel);

        /// <summary>
        /// Method for selecting one of the menu items
        /// </summary>
        /// <param name="button">Main menu item button</param>
        void SelectMenuItem(Button button);

        /// <summary>
        /// Method for selecting one of the sub menu items
        /// </summary>
        /// <param name="mainMenuItemViewModel">Submenu item</param>
        void SelectSubMenuItem(MainMenuItemViewModel mainMenuItemViewModel);

        /// <summary>
        /// Method for selecting one of the sub menu items
        /// </summary>
        /// <param name="button">Submenu item button</param>
        void SelectSubMenuItem(Button button);
    }
}
