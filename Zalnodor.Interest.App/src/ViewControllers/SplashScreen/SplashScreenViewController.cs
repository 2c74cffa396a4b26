using System;
using System.Windows.Forms;
using Zalnodor.Interest.App.Interfaces.Views.SplashScreen;

namespace Zalnodor.Interest.App.ViewControllers.SplashScreen
{
    /// <summary>
    /// Shows one splash window at a time on the calling thread. The thread is busy with start-up
    /// work between status changes, so each change repaints the window at once.
    /// </summary>
    public static class SplashScreenViewController
    {
        private static Form _form;
        private static string _status;

        /// <summary>
        /// The type must be a Form with a parameterless constructor that implements ISplashScreen.
        /// </summary>
        public static void Show(Type formType)
        {
            Close();
            _form = (Form)Activator.CreateInstance(formType);
            _form.Show();
            _form.Refresh();
        }

        /// <summary>
        /// Does nothing when no splash window is shown.
        /// </summary>
        public static void Close()
        {
            if (_form != null)
            {
                _form.Close();
                _form = null;
            }
        }

        public static string Status
        {
            get { return _status; }
            set
            {
                _status = value;
                if (_form != null)
                {
                    ((ISplashScreen)_form).SetStatusInfo(value);
                    _form.Refresh();
                }
            }
        }
    }
}
