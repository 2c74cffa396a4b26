/*
 * One combo box entry: an integer value and the text shown for it.
 */
namespace Zalnodor.Interest.Model.ViewModels.Shared
{
    public class ComboBoxItemViewModel
    {
        public int Value { get; set; }
        public string Display { get; set; }
    }
}
