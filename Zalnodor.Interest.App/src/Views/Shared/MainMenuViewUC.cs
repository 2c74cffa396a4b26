/*
 * Binds the main menu view to MainMenuViewModel through the generic View base.
 */
using System.Windows.Forms;
using Zalnodor.Interest.Base;
using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.Views.Shared
{
    public class MainMenuViewUC : View<MainMenuViewModel>
    {
        public MainMenuViewUC()
        {

        }
    }
}
