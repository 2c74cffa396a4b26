/*
 * Generic base for controllers that pair a view with its model. Both constructors with a view set
 * the model, attach it to the view, then call initModel, initHandlers and initViewControllers in
 * that order before refreshing the view once.
 */
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.Model.ViewModels;

namespace Zalnodor.Interest.App.ViewControllers.Shared
{
	public abstract class ViewController<V, M> : IViewController where V : IView<M> where M : IViewModel, new()
	{
		public V View { get; protected set; }
		public M Model { get; protected set; }

		/// <summary>
		/// Leaves View and Model at their defaults and runs none of the init steps.
		/// </summary>
		public ViewController()
		{
		}

		public ViewController(V view)
		{
			this.Model = new M();

			this.View = view;
			this.View.Model = this.Model;

			initModel();
			initHandlers();
			initViewControllers();

			View.RefreshUI();
		}

		public ViewController(V view, M model)
		{
			this.Model = model;

			this.View = view;
			this.View.Model = this.Model;

			initModel();
			initHandlers();
			initViewControllers();

			View.RefreshUI();
		}

		protected virtual void initModel()
		{ }

		/// <summary>
		/// Overrides must call the base to keep the OnViewLoaded subscription.
		/// </summary>
		protected virtual void initHandlers()
		{
			View.OnViewLoaded += OnViewLoaded;
		}

		protected virtual void initViewControllers()
		{ }

		public virtual void OnViewLoaded(object sender, Views.Shared.ViewEventArgs e)
		{ }
	}
}
