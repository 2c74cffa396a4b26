using System.Collections.Generic;

namespace Zalnodor.Interest.Model.ViewModels.Help
{
    /// <summary>
    /// Help viewer: the page shown and the bookmarks of the help document.
    /// </summary>
    public class HelpViewModel : IViewModel
    {
        public string Path { get; set; }
        public List<string> Bookmarks { get; set; }
    }
}
