/*
 * Registers online: when the view's accept event fires, the name and code in the model go to the
 * registration helper's web registration. A returned registration is saved, then
 * OnRegistrationSuccess is raised. Any exception from that call is caught and handled like a
 * rejected code, so the user sees the invalid-code message instead of an error. A null result
 * shows that same message and nothing is saved.
 */
using System;
using System.Windows.Forms;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels.Registration;
using Zalnodor.Interest.App.Interfaces.Views.Registration;
using Zalnodor.Interest.App.Interfaces.ViewControllers;
using Zalnodor.Interest.Resources;
using Zalnodor.Interest.Registration;

namespace Zalnodor.Interest.App.ViewControllers.Registration
{
	class InternetRegistrationViewController : ViewController<IInternetRegistrationView,InternetRegistrationViewModel>, IRegistrationViewController
	{	        
        protected readonly RatesDbContext _dbContextLocal = new RatesDbContext();

		public InternetRegistrationViewController(IInternetRegistrationView view) : base(view) {}		

		public InternetRegistrationViewController(IInternetRegistrationView view, InternetRegistrationViewModel model) : base(view, model){}

		#region PROTECTED
		protected override void initHandlers()
		{
			base.initHandlers();

			View.OnAcceptSelected += new ViewEventHandler(View_OnAcceptSelected);			
		}
		#endregion

		#region EVENT HANDLERS
		void View_OnAcceptSelected(object sender, ViewEventArgs e)
		{
            // A null result means the code was rejected; nothing is saved then. A licence server
            // that can't be reached, or a control key that can't be read, rejects it too.
            Model.DomainModels.Registration updatedRegistration = null;
            try
            {
                updatedRegistration = RegistrationHelper.Instance.WebRegistration(
                    this.Model.FirstNameAndLastName,
                    this.Model.Gid);
            }
            catch (Exception) { }

            if (updatedRegistration != null)
            {
                RegistrationHelper.Instance.SaveRegistration(updatedRegistration);

                // The null check avoids a NullReferenceException when nobody has subscribed to the
                // event.
                if (OnRegistrationSuccess != null)
                {
                    OnRegistrationSuccess(this, new EventArgs());
                }
            }
            else 
            {
                MessageBox.Show(Strings.INVALID_GID_CODE);
                return;
            }
		}
		#endregion
        #region IRegistrationViewController
        /// <summary>
        /// Raised only after SaveRegistration has returned; listeners receive empty EventArgs, not
        /// the registration itself.
        /// </summary>
        public event EventHandler OnRegistrationSuccess;
        #endregion
    }
}
