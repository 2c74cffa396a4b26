using System.Collections.Generic;
using System.Drawing;

namespace Zalnodor.Interest.Model.ViewModels
{
    /// <summary>
    /// One menu entry. Type holds a MainMenuItemType value as an int.
    /// </summary>
    public class MainMenuItemViewModel
    {
        public int Type { get; set; }
        public string Title { get; set; }
        public Image Icon { get; set; }
        public Image SelectedIcon { get; set; }
        public bool Default { get; set; }
        public bool AutomaticHandleSelection { get; set; }
        public bool Selected { get; set; }
        public List<MainMenuItemViewModel> SubItems { get; set; }

        /// <summary>
        /// Only items given both images swap them on selection.
        /// </summary>
        public bool HasIcons
        {
            get { return Icon != null && SelectedIcon != null; }
        }

        public MainMenuItemViewModel()
        {
            SubItems = new List<MainMenuItemViewModel>();
        }

        public MainMenuItemViewModel(int type, string title, Image icon = null, Image selectedIcon = null) : this()
        {
            Type = type;
            Title = title;
            Icon = icon;
            SelectedIcon = selectedIcon;
        }
    }
}
