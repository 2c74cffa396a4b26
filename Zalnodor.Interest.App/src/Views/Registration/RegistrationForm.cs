/*
 * Hosts a registration dialog that swaps one of three views into its client area: a method chooser
 * first, then a phone or internet registration view. The form builds each controller once, passing
 * its view, and the phone and internet controllers also get a view model held in this form's
 * fields. View events call SwitchView, cancel returns to the chooser, and a controller's success
 * event sets DialogResult to OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalnodor.Interest.Model.ViewModels.Registration;
using Zalnodor.Interest.App.ViewControllers.Registration;
using Zalnodor.Interest.App.Views.Shared;

namespace Zalnodor.Interest.App.Views.Registration
{
    public partial class RegistrationForm : Form
    {
        SelectRegistrationMethodViewController SelectRegistrationMethodViewController;
        PhoneRegistrationViewController PhoneRegistrationViewController;
        InternetRegistrationViewController InternetRegistrationViewController;

        /// <summary>
        /// Created with the form, before the constructor body runs, so the controllers built in
        /// InitializeViewControllers receive existing instances that last across view switches.
        /// </summary>
        PhoneRegistrationViewModel PhoneRegistrationViewModel = new PhoneRegistrationViewModel();
        InternetRegistrationViewModel InternetRegistrationViewModel = new InternetRegistrationViewModel();

        public RegistrationForm()
        {
            InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Text = Resources.Strings.REGISTRATION;
            Bitmap img = Resources.Icons.LOGIN_ICON;
            this.Icon = Icon.FromHandle(img.GetHicon());
            // Must run before SwitchView, which reads the chooser controller's View; without it
            // that field is null and the next line throws.
            InitializeViewControllers();
            this.SwitchView((UserControl)SelectRegistrationMethodViewController.View);
        }

        /// <summary>
        /// Each controller is built once, and handlers attach to view events for navigation and to
        /// controller events for success, so switching reuses views instead of recreating them.
        /// </summary>
        private void InitializeViewControllers()
        {
            this.SelectRegistrationMethodViewController = new SelectRegistrationMethodViewController(new SelectRegistrationMethodView());
            SelectRegistrationMethodViewController.View.OnInternetRegistrationSelected += View_OnInternetRegistrationSelected;
            SelectRegistrationMethodViewController.View.OnPhoneRegistrationSelected += View_OnPhoneRegistrationSelected;

            PhoneRegistrationViewController = new PhoneRegistrationViewController(new PhoneRegistrationView(), PhoneRegistrationViewModel);
            PhoneRegistrationViewController.View.OnCancelSelected += RegistrationView_OnCancelSelected;
            PhoneRegistrationViewController.OnRegistrationSuccess += PhoneRegistrationViewController_OnRegistrationSuccess;

            InternetRegistrationViewController = new InternetRegistrationViewController(new InternetRegistrationView(), InternetRegistrationViewModel);
            InternetRegistrationViewController.View.OnAcceptSelected += InternetRegistrationView_OnAcceptSelected;
            InternetRegistrationViewController.View.OnCancelSelected += InternetRegistrationView_OnCancelSelected;
            InternetRegistrationViewController.OnRegistrationSuccess += InternetRegistrationViewController_OnRegistrationSuccess;
        }

        private void PhoneRegistrationViewController_OnRegistrationSuccess(object sender, EventArgs e)
        {
            // If the form was shown with ShowDialog, setting DialogResult closes it and returns OK
            // to the caller.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void InternetRegistrationViewController_OnRegistrationSuccess(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void View_OnPhoneRegistrationSelected(object sender, ViewEventArgs e)
        {
            this.SwitchView((UserControl)PhoneRegistrationViewController.View);
        }

        private void View_OnInternetRegistrationSelected(object sender, ViewEventArgs e)
        {
            this.SwitchView((UserControl)InternetRegistrationViewController.View);
        }

        private void RegistrationView_OnCancelSelected(object sender, ViewEventArgs e)
        {
            this.SwitchView((UserControl)SelectRegistrationMethodViewController.View);
        }

        private void InternetRegistrationView_OnCancelSelected(object sender, ViewEventArgs e)
        {
            this.SwitchView((UserControl)SelectRegistrationMethodViewController.View);
        }

        private void InternetRegistrationView_OnAcceptSelected(object sender, ViewEventArgs e)
        {
            
        }

        
        /// <summary>
        /// Callers cast controller views to UserControl before calling, which throws if a view is
        /// not one.
        /// </summary>
        public void SwitchView(UserControl view)
        {
            view.Dock = DockStyle.Fill;

            // Clear removes without disposing, so the previous view stays alive in its controller
            // and can be shown again.
            this.Controls.Clear();
            this.Controls.Add(view);
        }
    }
}
