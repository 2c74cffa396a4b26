using Zalnodor.Interest.Model.ViewModels;
using System;
using System.Windows.Forms;

namespace Zalnodor.Interest.App.Views.Shared
{
    /// <summary>
    /// Base for user controls bound to a view model. It raises OnViewLoaded when the control loads.
    /// </summary>
    public abstract class View<M> : UserControl, IView<M> where M : IViewModel
    {
        #region Properties

        public event ViewEventHandler OnViewLoaded;

        /// <summary>
        /// Model currently attached to this View
        /// </summary>
        public M Model { get; set; }

        #endregion

        #region Constructors

        public View() : base()
        {
            // Hooked in the constructor so every subclass gets the load notification without extra
            // code.
            this.Load += new EventHandler(View_Load);
        }

        #endregion

        #region Controller Methods

        /// <summary>
        /// Default method called when the View is loaded, this method should call OnLoad()
        /// </summary>
        public virtual void View_Load(object sender, EventArgs e)
        {
            // An override that skips this call stops OnViewLoaded from ever being raised.
            OnLoad();
        } //View_Load

        #endregion

        #region Reserved Methods

        /// <summary>
        /// Called when the view is loaded.  This method handles retrieving any model
        /// data and setting it to associated form elements.
        /// </summary>
        protected virtual void OnLoad()
        {
            // With no subscribers the event is null, and invoking it would throw.
            if (OnViewLoaded != null)
            {
                OnViewLoaded(this, new ViewEventArgs());
            }
        }

        #endregion

        #region Interface Methods

        /// <summary>
        /// Refreshes the User Interface.  This method will update the associated form/page
        /// elements with any new information from the associated model.
        /// </summary>
        public virtual void RefreshUI() { }

        /// <summary>
        /// Refreshes the model with any new information from the formpage
        /// </summary>
        public virtual void RefreshModel() { }

        #endregion
    }
}
