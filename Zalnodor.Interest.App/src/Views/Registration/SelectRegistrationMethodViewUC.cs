/*
 * Declares an empty user control view bound to SelectRegistrationMethodViewModel through the
 * generic View base, with only a parameterless constructor.
 */
using System.Windows.Forms;
using Zalnodor.Interest.Model.ViewModels.Registration;
using Zalnodor.Interest.App.Views.Shared;

namespace Zalnodor.Interest.App.Views.Registration
{
    public class SelectRegistrationMethodViewUC : View<SelectRegistrationMethodViewModel>
    {
        #region Constructores
        public SelectRegistrationMethodViewUC()
        {
        }
        #endregion
    }
}
