/*
 * Builds the main menu's item tree and reacts to selection events raised by the view. initModel
 * fills Model.Items with seven top-level entries, four of which carry sub items, and initHandlers
 * subscribes View_OnMenuItemSelected to the view's event. On each selection the handler does one
 * of three things: it opens the chosen entry's sub menu, it closes the sub menu, or, for a sub
 * item, it updates the Selected flags within that item's group. The public Select methods let
 * other code drive selection by enum type: they look items up in Model.Items by their Type and
 * hand them to the view.
 */
using System; 
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms; 


using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.ViewControllers.Shared
{
    public class MainMenuViewController : ViewController<IMainMenuView, MainMenuViewModel>, IViewController
    {
        public MainMenuViewController(IMainMenuView view) : base(view)
        {
        }

        public MainMenuViewController(IMainMenuView view, MainMenuViewModel model)
            : base(view, model)
        {
        }

        protected override void initHandlers()
        {
            base.initHandlers();
            // The base setup runs first. After that, every selection made in the view comes
            // through this one handler.
            View.OnMenuItemSelected += new ViewEventHandler(View_OnMenuItemSelected);
        }

        protected override void initModel()
        {
            // The tree is built after the base model setup. Each item gets a distinct number as
            // its first argument, and Type lookups elsewhere compare against these values, so
            // changing a number also changes which enum value finds the item.
            base.initModel();
            MainMenuItemViewModel calculationsItem = new MainMenuItemViewModel(0, Strings.MAIN_MENU_ITEM_CALCULATIONS, Icons.CALCULATIONS); 
            // Exactly one sub item in each group is flagged Default. Here it is the first
            // calculation entry, and the rates, documents and settings groups below do the same.
            calculationsItem.SubItems.Add(new MainMenuItemViewModel(1, Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_1, Icons.SUBMENU_HEXAGON_EMPTY, Icons.SUBMENU_HEXAGON_FULL) { Default = true, AutomaticHandleSelection = false });
            calculationsItem.SubItems.Add(new MainMenuItemViewModel(2, Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_2, Icons.SUBMENU_HEXAGON_EMPTY, Icons.SUBMENU_HEXAGON_FULL) { AutomaticHandleSelection = false });
            calculationsItem.SubItems.Add(new MainMenuItemViewModel(3, Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_4, Icons.SUBMENU_HEXAGON_EMPTY, Icons.SUBMENU_HEXAGON_FULL) { AutomaticHandleSelection = false });
            calculationsItem.SubItems.Add(new MainMenuItemViewModel(4, Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_5, Icons.SUBMENU_HEXAGON_EMPTY, Icons.SUBMENU_HEXAGON_FULL) { AutomaticHandleSelection = false });
            calculationsItem.SubItems.Add(new MainMenuItemViewModel(5, Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_6, Icons.SUBMENU_HEXAGON_EMPTY, Icons.SUBMENU_HEXAGON_FULL) { AutomaticHandleSelection = false });
            calculationsItem.SubItems.Add(new MainMenuItemViewModel(6, Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_7, Icons.SUBMENU_HEXAGON_EMPTY, Icons.SUBMENU_HEXAGON_FULL) { AutomaticHandleSelection = false });
            calculationsItem.SubItems.Add(new MainMenuItemViewModel(7, Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_8, Icons.SUBMENU_HEXAGON_EMPTY, Icons.SUBMENU_HEXAGON_FULL) { AutomaticHandleSelection = false });
            calculationsItem.SubItems.Add(new MainMenuItemViewModel(8, Strings.MAIN_MENU_ITEM_CALCULATIONS_CALCULATION_TYPE_9, Icons.SUBMENU_HEXAGON_EMPTY, Icons.SUBMENU_HEXAGON_FULL) { AutomaticHandleSelection = false });

            MainMenuItemViewModel archivesItem = new MainMenuItemViewModel(10, Strings.MAIN_MENU_ITEM_ARCHIVES, Icons.ARCHIVES) { AutomaticHandleSelection = true };

            MainMenuItemViewModel ratesItem = new MainMenuItemViewModel(11, Strings.MAIN_MENU_ITEM_RATES, Icons.RATES); 
            ratesItem.SubItems.Add(new MainMenuItemViewModel(12, Strings.MAIN_MENU_ITEM_RATES_DEFAULT) { Default = true });
            ratesItem.SubItems.Add(new MainMenuItemViewModel(13, Strings.MAIN_MENU_ITEM_RATES_MY));

            MainMenuItemViewModel usefulDocumentsItem = new MainMenuItemViewModel(14, Strings.MAIN_MENU_ITEM_USEFUL_DOCUMENTS, Icons.USEFUL_DOCUMENTS);
            usefulDocumentsItem.SubItems.Add(new MainMenuItemViewModel(15, Strings.MAIN_MENU_ITEM_USEFUL_DOCUMENTS_INTERPRETATIONS) { Default = true });
            usefulDocumentsItem.SubItems.Add(new MainMenuItemViewModel(16, Strings.MAIN_MENU_ITEM_USEFUL_DOCUMENTS_REGULATIONS) );
            usefulDocumentsItem.SubItems.Add(new MainMenuItemViewModel(17, Strings.MAIN_MENU_ITEM_USEFUL_DOCUMENTS_JURISPRUDENCE_AND_OFFICIAL_OPINIONS) );

            // This entry's number (24) is out of sequence with its neighbours. Model.Items order
            // still follows the Add calls at the end, so this entry sits before settings (18).
            MainMenuItemViewModel courtFeesCalculatorItem = new MainMenuItemViewModel(24, Strings.COURT_FEES_CALCULATOR, Icons.COURT_FEES_CALC);

            MainMenuItemViewModel settingsItem = new MainMenuItemViewModel(18, Strings.MAIN_MENU_ITEM_SETTINGS, Icons.SETTINGS); 
            settingsItem.SubItems.Add(new MainMenuItemViewModel(19, Strings.MAIN_MENU_ITEM_SETTINGS_LETTER) { Default = true });
            settingsItem.SubItems.Add(new MainMenuItemViewModel(20, Strings.MAIN_MENU_ITEM_SETTINGS_LETTER_HEAD));
            settingsItem.SubItems.Add(new MainMenuItemViewModel(21, Strings.MAIN_MENU_ITEM_SETTINGS_ARCHIVING_AND_UPDATING));
            settingsItem.SubItems.Add(new MainMenuItemViewModel(22, Strings.MAIN_MENU_ITEM_SETTINGS_UPDATES));

            MainMenuItemViewModel contactItem = new MainMenuItemViewModel(23, Strings.MAIN_MENU_ITEM_CONTACT, Icons.CONTACT);

            Model.Items.Add(calculationsItem);
            Model.Items.Add(archivesItem);
            Model.Items.Add(ratesItem);
            Model.Items.Add(usefulDocumentsItem);
            Model.Items.Add(courtFeesCalculatorItem);
            Model.Items.Add(settingsItem);
            Model.Items.Add(contactItem);
        }

        public void View_OnMenuItemSelected(object sender, ViewEventArgs e)
        {
            // The event must carry the chosen MainMenuItemViewModel as its first argument, or this
            // cast fails. The item's Type is then reinterpreted as a MainMenuItemType.
            MainMenuItemViewModel item = (MainMenuItemViewModel)e.Arguments[0];
            MainMenuItemType menuItemType = (MainMenuItemType)item.Type;

            switch (menuItemType)
            {
                case MainMenuItemType.CALCULATIONS:
                case MainMenuItemType.RATE_TABLES:
                case MainMenuItemType.USEFUL_DOCUMENTS:
                case MainMenuItemType.SETTINGS:
                    // The top-level entry is looked up in the model again by Type, so the sub menu
                    // is opened from the model's own list rather than from the event's copy.
                    var menuItem = Model.Items.Find(x => x.Type == (int)menuItemType);
                    List<MainMenuItemViewModel> submenu = menuItem.SubItems;
                    View.OpenSubMenu(submenu, true);
                    break;

                case MainMenuItemType.ARCHIVES:
                case MainMenuItemType.CONTACT:
                case MainMenuItemType.COURT_FEES_CALCULATOR:
                    // These entries have no sub items, so any open sub menu is closed instead.
                    View.CloseSubMenu();
                    break;

                default:
                    // Any other type is treated as a sub item. The first top-level entry whose
                    // SubItems contain that type is found, the matching sibling is marked Selected
                    // and every other sibling in that group is cleared. For example, type 13 sets
                    // rates item 13 to true and item 12 to false. Groups that don't contain the
                    // type are left alone, and an unmatched type changes nothing.
                    foreach (MainMenuItemViewModel m in Model.Items)
                        if (m.SubItems.Any(x => x.Type == (int)menuItemType))
                        {
                            foreach (MainMenuItemViewModel s in m.SubItems)
                                s.Selected = s.Type == (int)menuItemType;
                            // This stops the scan after the first group that matches.
                            break;
                        }
                    break;

            }
        }

        public void SelectMenuItem(MainMenuItemType itemType)
        {
            // Single throws unless exactly one top-level item has this Type.
            View.SelectMenuItem(Model.Items.Single(a => a.Type == (int)itemType));
        }

        public void SelectSubMenuItem(MainMenuItemViewModel mainMenuViewModel)
        {
            View.SelectSubMenuItem(mainMenuViewModel);
        }

        public void SelectSubMenuItem(Button button)
        {
            View.SelectSubMenuItem(button);
        }

        public void SelectSubMenuItem(MainMenuItemType itemType, MainMenuItemType subMenuItemType)
        {
            // The parent is selected first, then its sub item is looked up within that parent's
            // SubItems. Both lookups throw unless exactly one match exists.
            SelectMenuItem(itemType);
            var itemViewModel = Model.Items.Single(a => a.Type == (int)itemType);
            View.SelectSubMenuItem(itemViewModel.SubItems.Single(a => a.Type == (int)subMenuItemType));
        }
    }
}
