/*
 * Generic base for calculation screens. VM is the concrete view model created by the configuration
 * constructor, and T is the calculation configuration. That constructor stores the configuration
 * before initModel so overrides can read it. It then runs model, handler and child-controller
 * setup and refreshes the view. Navigation events are routed to virtual handlers that do nothing
 * here. A comparison helper orders calculation changes by date, with debits first.
 */
using Microsoft.Reporting.WinForms;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.ViewModels.Calculation;
using Zalnodor.Interest.Resources;
using System;
using Zalnodor.Interest.App.Views.Calculation;

namespace Zalnodor.Interest.App.ViewControllers.Shared
{
    public abstract class CalculationViewController<VM, T> : ViewController<ICalculationView, CalculationViewModel>, IViewController where VM : CalculationViewModel, new() where T : Model.Calculations.ICalculationConfiguration, new()
    {

        protected abstract T PrepareCalculation();

        public CalculationViewController(ICalculationView view) : base(view)
        {
        }

        public CalculationViewController(ICalculationView view, CalculationViewModel model) : base(view, model)
        {
        }

        /// <summary>
        /// This constructor chains to the parameterless base constructor. It repeats the setup
        /// itself, and the order matters: the view must get the model before initModel runs, and
        /// RefreshUI must come last.
        /// </summary>
        public CalculationViewController(ICalculationView view, T calculationConfiguration)
        {

            CalculationConfiguration = calculationConfiguration;
            Model = new VM();
            View = view;
            View.Model = Model;
            initModel();
            initHandlers();
            initViewControllers();
            View.RefreshUI();
        }

        protected override void initModel()
        {
            base.initModel();
        }

        protected override void initHandlers()
        {
            base.initHandlers();
            // These three handlers are empty here. Derived controllers override them to react to
            // navigation.
            View.OnNavigationItemSelected += View_OnNavigationItemSelected;
            View.OnNavigationItemNextSelected += View_OnNavigationItemNextSelected;
            View.OnNavigationItemPreviousSelected += View_OnNavigationItemPreviousSelected;
        }



        public virtual void View_OnNavigationItemPreviousSelected(object sender, ViewEventArgs e)
        {

        }

        public virtual void View_OnNavigationItemNextSelected(object sender, ViewEventArgs e)
        {

        }

        public virtual void View_OnNavigationItemSelected(object sender, ViewEventArgs e)
        {

        }


        protected VM CalculationModel
        {
            // This cast throws if Model is a CalculationViewModel that is not a VM, which can
            // happen when a model is passed in through the second constructor.
            get { return (VM)this.Model; }
        }

        protected T CalculationConfiguration { get; set; }


        /// <summary>
        /// Set when the last call to Calculate ended in an error, so a save can stop there.
        /// </summary>
        protected bool CalculationFailed { get; set; }

        protected virtual void Calculate()
        {
            // Overrides that call base start each run with the failure flag cleared.
            CalculationFailed = false;
        }


        /// <summary>
        /// Comparison for sorting changes. The date is compared first. On the same date, a change
        /// with a Debit comes before one without. For example, x with a debit against y without
        /// gives -1.
        /// </summary>
        protected static int CompareCalculationChanges(CalculationChange x, CalculationChange y)
        {
            var dateComparision = x.Date.CompareTo(y.Date);

            if (dateComparision != 0)
            {
                return dateComparision;
            }

            // Two debits on the same date count as equal, and so do two changes without a debit.
            if ((x.Debit.HasValue == y.Debit.HasValue))
            {
                dateComparision = 0;
            }
            else
            {
                dateComparision = (x.Debit.HasValue) ? -1 : 1;
            }

            return dateComparision;
        }



    }
}
