/*
 * Runs the two-step banking annuities wizard and its calculation. initModel puts the two step view
 * models into Model.Steps, and initViewControllers builds a controller and view around each of
 * them, showing step one first. Previous, next and direct navigation events all go through
 * setStepWithIndex, which lets the user reach step two only after step one validates. Entering
 * step two copies step one's inputs into step two's model, builds a
 * BankingAnnuitiesCalculationConfiguration from step one, runs BankingAnnuitiesCalculation and
 * lists the resulting items on step two. PrepareCalculation repeats that calculation for the base
 * class and returns the configuration it built.
 */
using Zalnodor.Interest.App;
using Zalnodor.Interest.App.Helpers;
using Zalnodor.Interest.App.ViewControllers;
using Zalnodor.Interest.App.ViewControllers.Calculation.BankingAnnuities;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.Calculation.BankingAnnuities;
using Zalnodor.Interest.Calculations;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.ViewModels.Calculation.BankingAnnuities;
using Zalnodor.Interest.Resources;
using System;
using System.Linq;
using System.Diagnostics;
using Zalnodor.Interest.Model.ViewModels.Rates;
using Zalnodor.Interest.Base;

namespace Zalnodor.Interest.App.ViewControllers.Calculation.DiscountRate
{
    public class BankingAnnuitiesCalculationViewController : CalculationViewController<BankingAnnuitiesCalculationViewModel, BankingAnnuitiesCalculationConfiguration>, IViewController
    {
        private BankingAnnuitiesStepOneViewController _bankingAnnuitiesStepOneViewController;
        private BankingAnnuitiesStepTwoViewController _bankingAnnuitiesStepTwoViewController;

        #region Properties

        /// <summary>
        /// Set once in initViewControllers. Calculate and the step switching read its Model and
        /// View from here.
        /// </summary>
        public BankingAnnuitiesStepOneViewController BankingAnnuitiesStepOneViewController
        {
            get { return _bankingAnnuitiesStepOneViewController; }
            private set { _bankingAnnuitiesStepOneViewController = value; }
        }

        /// <summary>
        /// Also set in initViewControllers; its model receives the copied inputs and the calculated
        /// items.
        /// </summary>
        public BankingAnnuitiesStepTwoViewController BankingAnnuitiesStepTwoViewController
        {
            get { return _bankingAnnuitiesStepTwoViewController; }
            private set { _bankingAnnuitiesStepTwoViewController = value; }
        }

        #endregion

        #region Fields

        /// <summary>
        /// The title order matches the step indices used by setStepWithIndex: index 0 is step one
        /// and index 1 is step two.
        /// </summary>
        private string[] stepTitles = new string[]
        {
            Strings.BANKING_ANNUITIES_NAVIGATION_BUTTON_ONE_TITLE,
            Strings.BANKING_ANNUITIES_NAVIGATION_BUTTON_TWO_TITLE
        };

        /// <summary>
        /// Index of the step on screen. It starts at 0 because initViewControllers shows step one
        /// first.
        /// </summary>
        private int currentPageIndex = 0;

        #endregion

        #region Constructor

        public BankingAnnuitiesCalculationViewController(ICalculationView view) : base(view)
        {

        }

        public BankingAnnuitiesCalculationViewController(ICalculationView view, CalculationViewModel model) : base(view, model)
        {

        }

        #endregion

        protected override void initModel()
        {
            base.initModel();
            // initViewControllers reads these slots with an as-cast, so slot 0 must hold the step
            // one model and slot 1 the step two model, or the controllers get a null model.
            this.Model.Steps[0] = new BankingAnnuitiesStepOneViewModel();
            this.Model.Steps[1] = new BankingAnnuitiesStepTwoViewModel();

            View.SetNavigationItemTitles(stepTitles);
        }

        protected override void initViewControllers()
        {
            base.initViewControllers();
            var bankingAnnuitiesStepOneView = new BankingAnnuitiesStepOneView();
            // The step one controller shares the model held in Model.Steps[0], so its edits stay
            // in the parent model. Only step one's view is shown now.
            this.BankingAnnuitiesStepOneViewController = new BankingAnnuitiesStepOneViewController(bankingAnnuitiesStepOneView, (this.Model.Steps[0] as BankingAnnuitiesStepOneViewModel));
            View.SetStep(bankingAnnuitiesStepOneView);

            var bankingAnnuitiesStepTwoView = new BankingAnnuitiesStepTwoView();
            // Step two is built now but shown only after a valid move forward.
            this.BankingAnnuitiesStepTwoViewController = new BankingAnnuitiesStepTwoViewController(bankingAnnuitiesStepTwoView, this.Model.Steps[1] as BankingAnnuitiesStepTwoViewModel);
        }

        public override void View_OnNavigationItemSelected(object sender, Views.Shared.ViewEventArgs e)
        {
            base.View_OnNavigationItemSelected(sender, e);
            // The chosen step arrives boxed as a short in the first argument; it is unboxed as
            // short and widened to int.
            int newPageIndex = (short)e.Arguments[0];
            setStepWithIndex(newPageIndex);
        }

        public override void View_OnNavigationItemPreviousSelected(object sender, Views.Shared.ViewEventArgs e)
        {
            base.View_OnNavigationItemPreviousSelected(sender, e);
            // From step 0 this gives -1. No case in setStepWithIndex matches it, so nothing
            // changes.
            int newPageIndex = currentPageIndex - 1;
            setStepWithIndex(newPageIndex);
        }

        public override void View_OnNavigationItemNextSelected(object sender, Views.Shared.ViewEventArgs e)
        {
            base.View_OnNavigationItemNextSelected(sender, e);
            // From step 1 this gives 2, which also matches no case, so Next on the last step does
            // nothing.
            int newPageIndex = currentPageIndex + 1;
            setStepWithIndex(newPageIndex);
        }

        #region Private helpers

        /// <summary>
        /// Choosing the step already shown does nothing, so re-selecting step two does not
        /// recalculate. A move to step two that fails validation leaves both the index and the
        /// selected navigation item unchanged.
        /// </summary>
        private void setStepWithIndex(int pageIndex)
        {
            if (currentPageIndex != pageIndex)
            {
                switch (pageIndex)
                {
                    case 0:
                        {
                            // Going back to step one needs no validation; step one's view simply
                            // replaces step two's.
                            PrepareAndSetStepOne();

                            // The index is updated before the item is selected. Any call back into
                            // this method with the same index then stops at the guard above.
                            currentPageIndex = 0;
                            View.SelectNavigationItem(currentPageIndex);
                        }
                        break;
                    case 1:
                        {
                            // Step one's validation gates every move to step two, whether it comes
                            // from Next or from direct selection.
                            if (this.BankingAnnuitiesStepOneViewController.PerformValidationForNextStep())
                            {
                                PrepareAndSetStepTwo();

                                currentPageIndex = 1;
                                View.SelectNavigationItem(currentPageIndex);
                            }
                        }
                        break;
                }
            }
        }

        private void PrepareAndSetStepOne()
        {
            View.SetStep((System.Windows.Forms.UserControl)this.BankingAnnuitiesStepOneViewController.View);
        }

        /// <summary>
        /// Builds step two from step one's current values each time it is entered. The steps are:
        /// copy the inputs, clear the old items, calculate, then show and refresh the view so the
        /// new items appear.
        /// </summary>
        private void PrepareAndSetStepTwo()
        {
            BankingAnnuitiesStepTwoViewController.Model.CreditAmount = BankingAnnuitiesStepOneViewController.Model.CreditAmount;
            BankingAnnuitiesStepTwoViewController.Model.RepaymentCreditInMonths = (int)BankingAnnuitiesStepOneViewController.Model.RepaymentCreditInMonths;
            //Set parameters Rate1
            if (BankingAnnuitiesStepOneViewController.Model.AnnualInterestRatesIndependent != null && BankingAnnuitiesStepOneViewController.Model.AnnualInterestRatesIndependent.Count > 0)
            {
                // Step two's single independent rate is taken from the first list entry, or 0 when
                // the list is null or empty. The full list is still passed on below.
                BankingAnnuitiesStepTwoViewController.Model.AnnualInterestRateInDepended = BankingAnnuitiesStepOneViewController.Model.AnnualInterestRatesIndependent.ElementAt(0).Rate;
            }
            else
            {
                BankingAnnuitiesStepTwoViewController.Model.AnnualInterestRateInDepended = 0;
            }

            BankingAnnuitiesStepTwoViewController.Model.AnnualInterestRatesIndependent = BankingAnnuitiesStepOneViewController.Model.AnnualInterestRatesIndependent;
            BankingAnnuitiesStepTwoViewController.Model.StartDateOfCreditRepayment = BankingAnnuitiesStepOneViewController.Model.StartDateOfCreditRepayment;
            BankingAnnuitiesStepTwoViewController.Model.CalculationMethod = BankingAnnuitiesStepOneViewController.Model.SelectedCalculationMethod;
            BankingAnnuitiesStepTwoViewController.Model.AnnualInterestRateDepended = BankingAnnuitiesStepOneViewController.Model.AnnualInterestRateDepended;
            BankingAnnuitiesStepTwoViewController.Model.CalculationRateType = BankingAnnuitiesStepOneViewController.Model.SelectedCalculationRateTypeDepended;
            BankingAnnuitiesStepTwoViewController.Model.Months = BankingAnnuitiesStepOneViewController.Model.SelectedMonthDepended;
            BankingAnnuitiesStepTwoViewController.Model.RateMode = BankingAnnuitiesStepOneViewController.Model.SelectedRateModeType;
            BankingAnnuitiesStepOneViewController.Model.ConvergementStartDate = BankingAnnuitiesStepOneViewController.Model.ConvergementStartDate;
            
            BankingAnnuitiesStepTwoViewController.Model.CreditStartDate = BankingAnnuitiesStepOneViewController.Model.CreditStartDate;
            BankingAnnuitiesStepTwoViewController.Model.IntercalarFixedRate = BankingAnnuitiesStepOneViewController.Model.IntercalarFixedRate;

            BankingAnnuitiesStepTwoViewController.Model.FirstAnuityRepaymentDate = BankingAnnuitiesStepOneViewController.Model.FirstAnuityRepaymentDate;
            BankingAnnuitiesStepTwoViewController.Model.SelectedCalculationCalendarMethod = BankingAnnuitiesStepOneViewController.Model.SelectedCalculationCalendarMethod;
            BankingAnnuitiesStepTwoViewController.Model.SelectedIntercalarInterestRateCalculationOption = BankingAnnuitiesStepOneViewController.Model.SelectedIntercalarInterestRateCalculationOption;
            BankingAnnuitiesStepTwoViewController.Model.SelectedPostingOfIntercalarInterest = BankingAnnuitiesStepOneViewController.Model.SelectedPostingOfIntercalarInterest;
            BankingAnnuitiesStepTwoViewController.Model.UseIntercalarInterest = BankingAnnuitiesStepOneViewController.Model.UseIntercalarInterest;
            // The note is the fixed-rate text followed by the rate at four decimals, but only when
            // UseIntercalarInterest is true and the option is FIXED_RATE; otherwise it is empty.
            // It formats IntercalarFixedRate from step two's model, so it must come after that
            // value is copied above.
            BankingAnnuitiesStepTwoViewController.Model.ReportNoteForInteralarFixedRate = (BankingAnnuitiesStepOneViewController.Model.UseIntercalarInterest == true ? BankingAnnuitiesStepOneViewController.Model.SelectedIntercalarInterestRateCalculationOption == IntercalarInterestRateCalculationOptions.FIXED_RATE ? Strings.BANKING_ANUITY_REPORT_NOTE_FOR_INTERCALAR_FIXED_RATE + " " + (BankingAnnuitiesStepTwoViewController.Model.IntercalarFixedRate.ToString(TextFormatConfiguration.Instance.GetFormatForDecimal(4), TextFormatConfiguration.Instance.GetCultureInfoForDecimal())) : "" : "");
            // Calculate only appends items. Without this clear, every return to step two would add
            // a second copy of the schedule.
            BankingAnnuitiesStepTwoViewController.Model.CalculationItems.Clear();
            Calculate();
            View.SetStep((System.Windows.Forms.UserControl)BankingAnnuitiesStepTwoViewController.View);
            // The refresh runs after Calculate has filled the item list, so the view shows the new
            // results.
            BankingAnnuitiesStepTwoViewController.View.RefreshUI();
        }
        #endregion

        #region Overrrides

        /// <summary>
        /// The configuration is built only from step one's model, never from step two's, so values
        /// copied into step two do not feed the calculation.
        /// </summary>
        protected override void Calculate()
        {
            try
            {
                // A new configuration on each run keeps rates added by earlier runs out of this
                // one.
                this.CalculationConfiguration = new BankingAnnuitiesCalculationConfiguration();
                CalculationConfiguration.CreditAmount = (decimal)BankingAnnuitiesStepOneViewController.Model.CreditAmount;
                CalculationConfiguration.StartDateOfCreditRepayment = BankingAnnuitiesStepOneViewController.Model.StartDateOfCreditRepayment;
                CalculationConfiguration.CreditStartDate = BankingAnnuitiesStepOneViewController.Model.CreditStartDate;
                CalculationConfiguration.RepaymentCreditInMonths = (int)BankingAnnuitiesStepOneViewController.Model.RepaymentCreditInMonths;
                CalculationConfiguration.Method = BankingAnnuitiesStepOneViewController.Model.SelectedCalculationMethod;
                CalculationConfiguration.CalculationCalendarMethod = BankingAnnuitiesStepOneViewController.Model.SelectedCalculationCalendarMethod;
                CalculationConfiguration.FirstAnuityRepaymentDate = BankingAnnuitiesStepOneViewController.Model.FirstAnuityRepaymentDate;
                CalculationConfiguration.RateMode = BankingAnnuitiesStepOneViewController.Model.SelectedRateModeType;

                // User-entered rate rows are copied only in INDEPENDENT mode. Rows with no date
                // are skipped, and each kept row becomes a Rate whose FromDate is that date.
                if (BankingAnnuitiesStepOneViewController.Model.SelectedRateModeType == RateMode.INDEPENDENT)
                {
                    foreach (var item in BankingAnnuitiesStepOneViewController.Model.AnnualInterestRatesIndependent)
                    {
                        if (!item.Date.HasValue)
                        {
                            continue;
                        }
                        CalculationConfiguration.AnnualInterestRatesIndependent.Add(new Model.DomainModels.Rate() { Id = item.Id, FromDate = (DateTime)item.Date, Value = item.Rate });    
                    }                    
                }

                // The dependent-rate settings are copied whatever the rate mode, and the
                // calculation receives them alongside the independent rates.
                CalculationConfiguration.AnnualInterestRateDepended = BankingAnnuitiesStepOneViewController.Model.AnnualInterestRateDepended;
                CalculationConfiguration.SelectedCalculationRateTypeDepended = BankingAnnuitiesStepOneViewController.Model.SelectedCalculationRateTypeDepended;
                CalculationConfiguration.SelectedMonthDepended = BankingAnnuitiesStepOneViewController.Model.SelectedMonthDepended;
                CalculationConfiguration.IsReductedFixedPartForNegativeRates = BankingAnnuitiesStepOneViewController.Model.IsReductedFixedPartForNegativeRates;
                CalculationConfiguration.SelectedPeriodOfConvergement = BankingAnnuitiesStepOneViewController.Model.SelectedPeriodOfConvergement;
                CalculationConfiguration.ConvergementStartDate = BankingAnnuitiesStepOneViewController.Model.ConvergementStartDate;
                // Casting these nullable values throws when unset, which ends in the generic
                // calculation error rather than a default.
                CalculationConfiguration.ApplicationOfInterestBeforeStartPeriodOfConvergement = (int)BankingAnnuitiesStepOneViewController.Model.ApplicationOfInterestBeforeStartPeriodOfConvergement;
                CalculationConfiguration.UseGracePeriod = (bool)BankingAnnuitiesStepOneViewController.Model.UseGracePeriod;
                CalculationConfiguration.StartDateOfGracePeriod = BankingAnnuitiesStepOneViewController.Model.StartDateOfGracePeriod;
                CalculationConfiguration.DurationOfGracePeriod = BankingAnnuitiesStepOneViewController.Model.DurationOfGracePeriod;
			    CalculationConfiguration.UseIntercalarInterest = BankingAnnuitiesStepOneViewController.Model.UseIntercalarInterest;
                CalculationConfiguration.IntercalarFixedRate = BankingAnnuitiesStepOneViewController.Model.IntercalarFixedRate;
                CalculationConfiguration.IntercalarInterestRateCalculationOption = BankingAnnuitiesStepOneViewController.Model.SelectedIntercalarInterestRateCalculationOption;
                CalculationConfiguration.PostingOfIntercalarInterest = BankingAnnuitiesStepOneViewController.Model.SelectedPostingOfIntercalarInterest;

                // The calculation fills its Items from the configuration, and each item is wrapped
                // in a view model for step two's list.
                BankingAnnuitiesCalculation calculation = new BankingAnnuitiesCalculation();
                calculation.Configuration = CalculationConfiguration;
                calculation.Calculate();

                foreach (var item in calculation.Items)
                {
                    BankingAnnuitiesStepTwoViewController.Model.CalculationItems.Add(new BankingAnnuitiesCalculationItemViewModel(item));
                }
            }
            catch (Exception ex)
            {
                // Any failure from the casts, the calculation or the item wrapping ends here. The
                // message goes to debug output and the user sees the generic error. Step two keeps
                // only the items added before the failure, which is none if the calculation itself
                // threw.
                Debug.WriteLine(ex.Message);
                View.ShowErrorMessage(Strings.GENERIC_CALCULATION_ERROR_MESSAGE, Strings.GENERIC_CALCULATION_ERROR_CAPTION);
            }
        }

        /// <summary>
        /// The configuration that Calculate builds from the steps, with the items it lists.
        /// </summary>
        protected override BankingAnnuitiesCalculationConfiguration PrepareCalculation()
        {
            // Clearing first keeps old and new items from mixing. If Calculate fails after
            // creating its configuration, the returned configuration may be only partly filled.
            BankingAnnuitiesStepTwoViewController.Model.CalculationItems.Clear();
            Calculate();
            return CalculationConfiguration;
        }

        #endregion
    }
}
