using System;
using Zalnodor.Interest.App.ViewControllers.Calculation.BaseStepThree;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.Calculation.BaseStepThree;
using Zalnodor.Interest.App.Views.CustomControls;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepThree;
using Zalnodor.Interest.Model.ViewModels.Reports;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.ViewControllers
{
    /// <summary>
    /// Third step of every calculation but the banking annuities. Saving is done by the
    /// calculation's own controller on OnSaveClick, once the view accepts the report fields;
    /// export and print open the calculation report of this step's model.
    /// </summary>
    public class BaseStepThreeViewController : ViewController<IBaseStepThreeView, BaseStepThreeViewModel>, IViewController
    {
        public event EventHandler OnSaveClick;

        public BaseStepThreeViewController(IBaseStepThreeView view) : base(view)
        {
        }

        public BaseStepThreeViewController(IBaseStepThreeView view, BaseStepThreeViewModel model) : base(view, model)
        {
        }

        protected override void initHandlers()
        {
            base.initHandlers();

            View.OnButtonSaveClicked += View_OnButtonSaveClicked;
            View.OnButtonExportClicked += View_OnButtonReportClicked;
            View.OnButtonPrintClicked += View_OnButtonReportClicked;
        }

        /// <summary>
        /// Asks how a calculation that is already stored is saved again; null when the dialog is
        /// closed without a choice.
        /// </summary>
        public StoringMode? SelectStoringMode()
        {
            var storingModeActionsForm = new StoringModeActionsForm();
            storingModeActionsForm.ShowDialog();

            return storingModeActionsForm.SelectedStoringMode;
        }

        public void CalculationIsStoredSuccessufully()
        {
            new InformationMessageForm(Strings.CALCULATION_SAVED_TO_ARCHIVE, Strings.DEFAULT_INFO_CAPTION).ShowDialog();
        }

        private void View_OnButtonSaveClicked(object sender, ViewEventArgs e)
        {
            if (View.PerformSavingValidation(Model.IsEditCalculation))
            {
                OnSaveClick?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Export and print both open the report window, whose viewer exports and prints it.
        /// </summary>
        private void View_OnButtonReportClicked(object sender, ViewEventArgs e)
        {
            var calculationReportView = new CalculationReportView();
            var calculationReportViewController = new CalculationReportViewController(calculationReportView, new CalculationReportViewModel { BaseStepThreeViewModel = Model });

            calculationReportView.Show();
            calculationReportViewController.View.RefreshUI();
        }
    }
}
