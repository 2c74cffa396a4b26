/*
 * Tabbed view of user rate tables, bound to MyRatesViewModel, raising events for adding, deleting
 * a table, changing, saving and adding a rate tab.
 */
using System.Windows.Forms;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels.Rates.MyRates;

namespace Zalnodor.Interest.App.Views
{
    public interface IMyRatesView : IView<MyRatesViewModel>
    {
        event ViewEventHandler OnAddClicked;
        event ViewEventHandler DeleteTableClicked;
        event ViewEventHandler ChangeClicked;
        event ViewEventHandler SaveClicked;
        event ViewEventHandler OnRateTabAdded;
        /// <summary>
        /// These methods address tabs by integer position or index, as CurrentTabIndex also reports
        /// one.
        /// </summary>
        void DisableEditing(int tabPosition);
        void EnableEditing(int tabPosition);
        int CurrentTabIndex();
        void UpdateDataGridViewForCurrentTab();
        void SetPageName(string pageName, int index);
    }
}
