using System.Collections.Generic;

namespace Zalnodor.Interest.Model.ViewModels.Shared
{
    /// <summary>
    /// Items of a combo box with the names of the members it shows and returns.
    /// </summary>
    public class ComboBoxViewModel
    {
        public List<ComboBoxItemViewModel> DataSource { get; set; }

        public string DisplayMember
        {
            get { return "Display"; }
        }

        public string ValueMember
        {
            get { return "Value"; }
        }

        public ComboBoxViewModel()
        {
            DataSource = new List<ComboBoxItemViewModel>();
        }
    }
}
