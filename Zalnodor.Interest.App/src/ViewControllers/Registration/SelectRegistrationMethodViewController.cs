/*
 * Controller for the view where the user picks a registration method; it adds no handlers or model
 * setup of its own, since its initHandlers override only calls the base, so its behaviour is that
 * of ViewController.
 */
using Zalnodor.Interest.Data;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.Model.ViewModels.Registration;
using Zalnodor.Interest.App.Interfaces.Views.Registration;

namespace Zalnodor.Interest.App.ViewControllers.Registration
{	
    class SelectRegistrationMethodViewController : ViewController<ISelectRegistrationMethodView, SelectRegistrationMethodViewModel>
	{
		public SelectRegistrationMethodViewController(ISelectRegistrationMethodView view) : base(view) {}		

		public SelectRegistrationMethodViewController(ISelectRegistrationMethodView view, SelectRegistrationMethodViewModel model) : base(view, model){}

		#region PROTECTED
		protected override void initHandlers()
		{
			base.initHandlers();
		}
		#endregion
	}
}
