/*
 * Main menu entries. The constructor starts with an empty list, so items can be added at once.
 */
using System.Collections.Generic;

namespace Zalnodor.Interest.Model.ViewModels
{
    public class MainMenuViewModel : IViewModel
    {
        public List<MainMenuItemViewModel> Items { get; set; }

        public MainMenuViewModel()
        {
            Items = new List<MainMenuItemViewModel>();
        }
    }
}
