/*
 * Chooses the settings for the second step of a public-revenues interest calculation from the
 * debits, payments and end date held in Model.BaseStepOneViewModel. The two public
 * Set...DependiongOnConditions methods run the same four private rules. They differ only in
 * whether they write the selected properties or the Recommended ones. The date rules compare the
 * earliest debit or payment date from GetCalculationsMinDate with the last day of interest. That
 * day is PerformCalculationUpToDate, moved back one day unless interest counts on that day.
 * initModel puts public-revenue wording into four descriptions, and SetVisibilityRepaymentMethod
 * decides whether the repayment choice is shown.
 */
using System;
using System.Linq;
using Zalnodor.Interest.App.Interfaces.Views.Calculation.PublicRevenues;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.ViewControllers.Calculation.PublicRevenues
{
    public class PublicRevenuesStepTwoViewController : ViewController<IPublicRevenuesStepTwoView, PublicRevenuesStepTwoViewModel>, IViewController
    {
        #region Constructors

        private DateTime _conformalDateConditionOne = new DateTime(2012, 12, 31);
        private DateTime _conformalDateConditionTwo = new DateTime(2012, 12, 31);

        public PublicRevenuesStepTwoViewController(IPublicRevenuesStepTwoView view)
            : base(view)
        {

        }

        public PublicRevenuesStepTwoViewController(IPublicRevenuesStepTwoView view, PublicRevenuesStepTwoViewModel model)
            : base(view, model)
        {

        }

        #endregion

        protected override void initModel()
        {
            base.initModel();

            Model.PopulateDescriptionsWithDefaultValues();

            // Assigned after PopulateDescriptionsWithDefaultValues, so these four public-revenue
            // texts are the values left in the model.
            Model.DescriptionForTransferOfEquityAtCombinedMethodWithoutPostingOfInterest = Strings.TRANSFER_OF_EQUITY_AT_COMBINED_METHOD_WITHOUT_POSTING_OF_INTEREST_DESCRIPTION_PUBLIC_REVENUES;
            Model.DescriptionForTransferOfEquityAtCombinedMethodWithPostingOfInterest = Strings.TRANSFER_OF_EQUITY_AT_COMBINED_METHOD_WITH_POSTING_OF_INTEREST_DESCRIPTION_PUBLIC_REVENUES;
            Model.DescriptionForMethodsOfCalculationCombined = Strings.METHODS_OF_CALCULATION_COMBINED_DESCRIPTION_FOR_PUBLIC_REVENUES;
            Model.DescriptionForRepaymentMethodCombined = Strings.REPAYMENT_METHOD_COMBINED_DESCRIPTION_FOR_PUBLIC_REVENUES;

        }

        #region Set Defaults Actions For Tab 2 depending on Conditions

        public void SetDefaultActionsInterestStepTwoDependiongOnConditions()
        {
            Model.MethodOfCalculation = GetMethodOfCalculationDependingOnConditions();
            Model.TransferOfEquityAtCombinedMethod = GetTransferOfEquityAtCombinedMethodDependingOnConditions();
            Model.PaymentMethod = GetRepaymentMethodDependingOnConditions();
            Model.ModeOfCalculation = GetMethodsOfCalculationsDependingOnConditions();
        }

        #endregion

        public void SetRecommendedActionsInterestStepTwoDependiongOnConditions()
        {
            Model.RecommendedMethodOfCalculation = GetMethodOfCalculationDependingOnConditions();
            Model.RecommendedTransferOfEquityAtCombinedMethod = GetTransferOfEquityAtCombinedMethodDependingOnConditions();
            Model.RecommendedPaymentMethod = GetRepaymentMethodDependingOnConditions();
            Model.RecommendedModeOfCalculation = GetMethodsOfCalculationsDependingOnConditions();
        }

        #region Methods for Set Defaults Actions Interest Decision Depending on Conditions

        /// <summary>
        /// A null earliest date makes every comparison false, so the result is Simple. Example:
        /// earliest date 2012-06-01 and up-to date 2013-01-01. If the last day is excluded, the
        /// calculation date is 2012-12-31 and the result is Simple; if it is included, the date is
        /// 2013-01-01 and the result is Combined. An earliest date on or after 2013-01-01 gives
        /// Compound.
        /// </summary>
        private CalculationMethod GetMethodOfCalculationDependingOnConditions()
        {
            DateTime conditionOne = new DateTime(2012, 12, 31);
            DateTime conditionTwo = new DateTime(2013, 1, 1);

            DateTime calculationDate = Model.BaseStepOneViewModel.PerformCalculationUpToDate
                .AddDays(Model.BaseStepOneViewModel.IsInterestCalculatedOnLastDay ? 0 : -1);

            if (GetCalculationsMinDate() <= conditionOne && calculationDate <= conditionOne)
                return CalculationMethod.Simple;


            if (GetCalculationsMinDate() <= conditionOne && calculationDate >= conditionTwo)
                return CalculationMethod.Combined;

            if (GetCalculationsMinDate() >= conditionTwo)
                return CalculationMethod.Compound;

            return CalculationMethod.Simple;
        }

        /// <summary>
        /// A fixed choice; no input is read.
        /// </summary>
        private TransferOfEquityAtCombinedMethod GetTransferOfEquityAtCombinedMethodDependingOnConditions()
        {
            return TransferOfEquityAtCombinedMethod.WithPostingInterest;
        }

        private CalculationPaymentMethod GetRepaymentMethodDependingOnConditions()
        {
            var calculationMin = GetCalculationsMinDate();
            var condition2011 = new DateTime(2011, 1, 1);
            var condition2015 = new DateTime(2015, 1, 1);
            var condition2016 = new DateTime(2016, 1, 1);
            var lastDate = Model.BaseStepOneViewModel.PerformCalculationUpToDate.AddDays(Model.BaseStepOneViewModel.IsInterestCalculatedOnLastDay ? 0 : -1);
            // && binds tighter than ||, so this reads (min >= 2011-01-01 and last < 2015-01-01) or
            // min >= 2016-01-01. It is tested before Old and wins when both could match.
            if (calculationMin >= condition2011 && lastDate < condition2015 || calculationMin >= condition2016)
                return CalculationPaymentMethod.Simple;

            if (calculationMin >= condition2015 && lastDate < condition2016 || lastDate < condition2011)
                return CalculationPaymentMethod.Old;

            // Example: earliest 2014-03-01 and last day 2015-06-30 match neither test and give
            // Combined. A null earliest date yields Old only when the last day is before
            // 2011-01-01, and Combined otherwise.
            return CalculationPaymentMethod.Combined;
        }

        /// <summary>
        /// A fixed choice; no input is read.
        /// </summary>
        private CalculationMode GetMethodsOfCalculationsDependingOnConditions()
        {
            return CalculationMode.UAArt48;
        }

        #endregion

        #region Set Visibility Repayment method

        public void SetVisibilityRepaymentMethod()
        {
            // Only the first payment's date is checked. Payments may be null, as in
            // GetCalculationsMinDate.
            if (Model.BaseStepOneViewModel.Payments != null && Model.BaseStepOneViewModel.Payments.Count > 0 && Model.BaseStepOneViewModel.Payments.FirstOrDefault().Date.HasValue)
                Model.IsRepaymentMethodVisible = true;
            else
                Model.IsRepaymentMethodVisible = false;
        }
        #endregion

        /// <summary>
        /// Returns the earliest date across debits and payments, or null when neither has one.
        /// Debits must not be null, but Payments may be. Min over the nullable Date ignores null
        /// dates.
        /// </summary>
        private DateTime? GetCalculationsMinDate()
        {
            var dateOne = Model.BaseStepOneViewModel.Debits.Count > 0
                ? Model.BaseStepOneViewModel.Debits.Min(x => x.Date)
                : null;

            var preDateTwo = Model.BaseStepOneViewModel.Payments == null
                ? null
                : Model.BaseStepOneViewModel.Payments.Min(x => x.Date);

            var dateTwo = preDateTwo == null
                ? null
                : new DateTime?(Model.BaseStepOneViewModel.Payments.Min(x => x.Date).Value);

            // A comparison with a null side is false, so dateTwo is taken; the fallback below
            // restores dateOne when dateTwo is the null one. Example: earliest debit 2012-03-01
            // with no payments gives a false comparison and a null pick, and the fallback then
            // returns 2012-03-01.
            var datePicked = dateOne < dateTwo
                ? dateOne
                : dateTwo;

            if (datePicked == null)
                datePicked = dateOne == null
                    ? dateTwo
                    : dateOne;

            return datePicked;
        }
    }
}
