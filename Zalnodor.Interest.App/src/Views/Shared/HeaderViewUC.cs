/*
 * Binds the header view to HeaderViewModel through the generic View base.
 */
using System.Windows.Forms;
using Zalnodor.Interest.Base;
using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.Views.Shared
{
    public class HeaderViewUC : View<HeaderViewModel>
    {
        public HeaderViewUC()
        {

        }
    }
}
