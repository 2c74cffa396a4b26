/*
 * Keeps one header controller for the whole application, showing when the rates database was last
 * updated and the registered customer name. SetView attaches the view and loads the model.
 * Refresh, which RatesViewController calls after saving rates, re-reads both values and redraws
 * the view.
 */
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Base;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Registration;
using Zalnodor.Interest.Resources;
using Zalnodor.Interest.Synchronization;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Zalnodor.Interest.App.ViewControllers.Shared
{
    public class HeaderViewController : ViewController<IHeaderView, HeaderViewModel>, IViewController
    {
        #region Fields
        /// <summary>
        /// Created lazily on the first access to Instance.
        /// </summary>
        private static HeaderViewController instance;
        #endregion

        #region Singleton

        private HeaderViewController()
        { }

        public static HeaderViewController Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new HeaderViewController();
                }
                return instance;
            }            
        }
        #endregion

        #region Methods

        /// <summary>
        /// Replaces the model on each call, hands that model to the view, then loads data and
        /// subscribes handlers before the first redraw. Refresh depends on the view set here.
        /// </summary>
        public void SetView(IHeaderView view)
        {
            Model = new HeaderViewModel();
            View = view;
            View.Model = Model;
            initModel();
            initHandlers();
            initViewControllers();
            View.RefreshUI();
        }

        protected override void initHandlers()
        {
            base.initHandlers();
            View.OnHelpItemSelected += View_OnHelpItemSelected;
        }

        protected override void initModel()
        {
            base.initModel();
            // A new context is opened on every load, so the timestamp read reflects what other
            // contexts have already saved.
            RatesDbContext _dbContextLocal = new RatesDbContext();
            if (_dbContextLocal.PromptnessInformations.Count() > 0)
            {
                // Only the first row counts. With no rows, the model's timestamp is left as it
                // was.
                Model.RatesDatabaseUpdatedAt = _dbContextLocal.PromptnessInformations.ToList().ElementAt(0).RatesDatabaseUpdatedAt;
            }
            Model.DomainModels.Registration registration = RegistrationHelper.Instance.GetRegistration();
            // Without a registration, the user name is not set.
            if (registration != null)
            {
                Model.UserName = registration.CustomerName;
            }
        }

        private void View_OnHelpItemSelected(object sender, ViewEventArgs e)
        {        
        }        

        public void Refresh()
        {
            initModel();
            View.RefreshUI();
        }
        #endregion
    }
}
