/*
 * Base Windows Forms window that holds a view model and turns the form's Load event into an
 * OnViewLoaded notification.
 */
using Zalnodor.Interest.Model.ViewModels;
using System;
using System.Windows.Forms;

namespace Zalnodor.Interest.App.Views
{
    public abstract class ViewContainer<M> : Form, IView<M>
        where M : IViewModel
    {
        public M Model { get; set; }

        public event Shared.ViewEventHandler OnViewLoaded;

        public ViewContainer() : base()
        {
            // Subscribing here sends every Load through View_Load to OnLoad, which raises
            // OnViewLoaded only when a handler is attached.
            this.Load += this.View_Load;
        }

        public virtual void View_Load(object sender, EventArgs e)
        {
            this.OnLoad();
        }

        /// <summary>
        /// Event yang terjadi ketika form di-load.
        /// </summary>
        protected virtual void OnLoad()
        {
            if (this.OnViewLoaded != null)
            {
                this.OnViewLoaded(this, new Shared.ViewEventArgs());
            }
        }

        public virtual void RefreshUI() { }

        public virtual void RefreshModel() { }
    }
}
