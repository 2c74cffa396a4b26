/*
 * Registers offline: initModel puts the helper's control key into the model, and on accept that
 * key, the entered registration key and the name go to the helper's LocalRegistration. A non-null
 * result is saved and OnRegistrationSuccess is raised; null shows the invalid-code message. Unlike
 * the internet registration controller, no try/catch wraps the call, so an exception from it
 * leaves the handler.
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
	class PhoneRegistrationViewController : ViewController<IPhoneRegistrationView,PhoneRegistrationViewModel>, IRegistrationViewController
	{	        
        protected readonly RatesDbContext _dbContextLocal = new RatesDbContext();

		public PhoneRegistrationViewController(IPhoneRegistrationView view) : base(view) {}		

		public PhoneRegistrationViewController(IPhoneRegistrationView view, PhoneRegistrationViewModel model) : base(view, model){}

		#region PROTECTED
		protected override void initHandlers()
		{
			base.initHandlers();

			View.OnAcceptSelected += new ViewEventHandler(View_OnAcceptSelected);			
		}

        protected override void initModel()
        {
            // Set before base.initModel() is called, so the key is already in the model while the
            // base initialisation runs.
            this.Model.ControlKey = RegistrationHelper.Instance.ControlKey;

            base.initModel();
        }
		#endregion

		#region EVENT HANDLERS
		void View_OnAcceptSelected(object sender, ViewEventArgs e)
		{
            Model.DomainModels.Registration updatedRegistration = RegistrationHelper.Instance.LocalRegistration(
                this.Model.ControlKey,
                this.Model.RegistrationKey,
                this.Model.FirstNameAndLastName);

            // Null means the keys did not match; nothing is saved and the user is told the code is
            // invalid.
            if (updatedRegistration != null)
            {
                RegistrationHelper.Instance.SaveRegistration(updatedRegistration);

                if (OnRegistrationSuccess != null)
                {
                    OnRegistrationSuccess(this, new EventArgs());
                }
            }
            else 
            {
                MessageBox.Show(Strings.INVALID_REGISTRATION_CODE);
                return;
            }
		}
		#endregion

        #region IRegistrationViewController
        /// <summary>
        /// Raised only after SaveRegistration has returned, with empty EventArgs.
        /// </summary>
        public event EventHandler OnRegistrationSuccess;
        #endregion
    }
}
