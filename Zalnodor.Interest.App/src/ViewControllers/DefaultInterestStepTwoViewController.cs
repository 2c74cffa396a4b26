/*
 * Sets up the second step of a default-interest calculation: on init it fills the model's option
 * descriptions, and on request it decides which options to show and which choice to preselect. The
 * visibility checks and the calculation-method choice depend on the earliest debit or payment
 * date, taken from Model.BaseStepOneViewModel, which must be filled before they are called. The
 * default and recommended setters use the same private getters, so at the time of a call both sets
 * of fields get the same values. Most getters return one fixed value.
 */
using System;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views;
using System.Linq;
using System.Windows.Forms;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.App.ViewControllers
{
	public class DefaultInterestStepTwoViewController : ViewController<IDefaultInterestStepTwoView,DefaultInterestStepTwoViewModel>, IViewController
	{
		public DefaultInterestStepTwoViewController(IDefaultInterestStepTwoView view) : base(view)
		{
		}

		public DefaultInterestStepTwoViewController(IDefaultInterestStepTwoView view, DefaultInterestStepTwoViewModel model) : base(view, model)
		{
		}

		protected override void initModel()
		{
			base.initModel();

			Model.PopulateDescriptionsWithDefaultValues();

			// These run after PopulateDescriptionsWithDefaultValues, so these six texts are the
			// ones left in the model.
			Model.DescriptionForTransferOfEquityAtCombinedMethodWithoutPostingOfInterest = Strings.TRANSFER_OF_EQUITY_ATCOMBINED_METHOD_WITHOUT_POSTING_OF_INTEREST_DESCRIPTION_DEFAULT;
			
			Model.DescriptionForTransferOfEquityAtCombinedMethodWithPostingOfInterest = Strings.TRANSFER_OF_EQUITY_ATCOMBINED_METHOD_WITH_POSTING_OF_INTEREST_DESCRIPTION_DEFAULT;

			Model.DescriptionForApplicationOfPenaltyInterestRatePursuantToArticleFour = Strings.APPLICATION_OF_PENALTY_INTEREST_RATE_PURSUANT_TO_ARTICLE_FOUR_DESCRIPTION_DEFAULT_INTEREST;
			
			Model.DescriptionForApplicationOfPenaltyInterestRateWithoutApplicationOfArticleFour = Strings.APPLICATION_OF_PENALTY_INTEREST_RATE_WITHOUT_APPLICATION_OF_ARTICLE_FOUR_DESCRIPTION_DEFAULT_INTEREST;

			Model.DescriptionForApplicationRateOfRetailPriceWithApplicationRateRC = Strings.APPLICATION_RATE_OF_RETAIL_PRICE_WITH_APPLICATION_RATE_RC_DESCRIPTION_DEFAULT_INTEREST;

			Model.DescriptionForApplicationRateOfRetailPriceWithoutApplicationRateRC = Strings.APPLICATION_RATE_OF_RETAIL_PRICE_WITHOUT_APPLICATION_RATE_RC_DESCRIPTION_DEFAULT_INTEREST;
		}

		/// <summary>
		/// Writes the chosen options; the recommended variant below writes the same results into
		/// the Recommended fields.
		/// </summary>
		public void SetDefaultActionsInterestStepTwoDependiongOnConditions()
		{
			Model.MethodOfCalculation = GetMethodOfCalculationDependingOnConditions();
			Model.TransferOfEquityAtCombinedMethod = GetTransferOfEquityAtCombinedMethodDependingOnConditions();
			Model.PaymentMethod = GetRepaymentMethodDependingOnConditions();
			Model.ModeOfCalculation = GetMethodsOfCalculationsDependingOnConditions();
			Model.ApplicationOfPenaltyInterestRate = GetApplicationOfPenaltyInterestRateDependingOnConditions();
			Model.ApplicationRateOfRetailPrice = GetApplicationRateOfRetailPriceDependingOnConditions();  
		}
		
		public void SetRecommendedActionsInterestStepTwoDependiongOnConditions()
		{
			Model.RecommendedMethodOfCalculation = GetMethodOfCalculationDependingOnConditions();
			Model.RecommendedTransferOfEquityAtCombinedMethod = GetTransferOfEquityAtCombinedMethodDependingOnConditions();
			Model.RecommendedPaymentMethod = GetRepaymentMethodDependingOnConditions();
			Model.RecommendedModeOfCalculation = GetMethodsOfCalculationsDependingOnConditions();
			Model.RecommendedApplicationOfPenaltyInterestRate = GetApplicationOfPenaltyInterestRateDependingOnConditions();
			Model.RecommendedApplicationRateOfRetailPrice = GetApplicationRateOfRetailPriceDependingOnConditions();  
		}
		
		/// <summary>
		/// Gives the earliest dated entry of step one across debits and payments, or null when
		/// there is none.
		/// </summary>
		private DateTime? GetCalculationsMinDate()
		{
			var minDebitDate = Model.BaseStepOneViewModel.Debits.Count > 0 ? Model.BaseStepOneViewModel.Debits.Min(x => x.Date) : (DateTime?)null;
			
			// Min over nullable dates skips nulls and yields null for an empty list.
			var minPaymentDate = (Model.BaseStepOneViewModel.Payments != null ? Model.BaseStepOneViewModel.Payments.Min(x => x.Date) : (DateTime?)null);
	
			if (minPaymentDate != null)
				minPaymentDate = Model.BaseStepOneViewModel.Payments.Min(x => x.Date).Value;

			// Picks the earlier date when both exist, otherwise whichever exists; e.g. debit
			// 1995-05-10 and payment 1994-01-01 give 1994-01-01.
			return (minDebitDate != null && minPaymentDate != null)? (minDebitDate < minPaymentDate) ? minDebitDate : minPaymentDate : minDebitDate != null ? minDebitDate : minPaymentDate;
		}

		public void SetVisibilityApplicationRateOfRetailPrice()
		{
			var lastDate = new DateTime(1993, 7, 2);
			
			if (Model.BaseStepOneViewModel != null)
			{
				// A null minimum date makes this comparison false, so with no dates the option is
				// hidden.
				if (GetCalculationsMinDate() <= lastDate)
					Model.IsApplicationRateOfRetailPriceVisible = true;
				else
					Model.IsApplicationRateOfRetailPriceVisible = false;
			}
		}

		public void SetVisibilityApplicationOfPenaltyInterestRate()
		{
			var lastDate = new DateTime(2012, 12, 25);
			
			var firstDate = new DateTime(2001, 3, 3);

			if (Model.BaseStepOneViewModel != null)
			{
				// Hidden when the calculation starts on or after the later bound, or ends on or
				// before the earlier one; e.g. start 2005-01-01 and end 2001-02-01 give hidden. A
				// null start date leaves only the end-date test.
				if (GetCalculationsMinDate() >= lastDate || Model.BaseStepOneViewModel.PerformCalculationUpToDate <= firstDate)
					Model.IsApplicationOfPenaltyInterestRateVisible = false;
				else
					Model.IsApplicationOfPenaltyInterestRateVisible = true;
			}
		}

		public void SetVisibilityRepaymentMethod()
		{
			// Shown only when at least one payment exists and the first one carries a date.
			if (Model.BaseStepOneViewModel.Payments != null && Model.BaseStepOneViewModel.Payments.Count > 0 && Model.BaseStepOneViewModel.Payments.FirstOrDefault().Date != null)
				Model.IsRepaymentMethodVisible = true;
			else
				Model.IsRepaymentMethodVisible = false;
		}

		private CalculationMethod GetMethodOfCalculationDependingOnConditions()
		{
			var before0312 = new DateTime(2001, 3, 3);
			
			if (Model.BaseStepOneViewModel != null)
			{
				// Effective end date: one day earlier unless the last day earns interest, e.g.
				// 2001-03-03 becomes 2001-03-02, which falls before the boundary.
				var income = Model.BaseStepOneViewModel.PerformCalculationUpToDate.AddDays(Model.BaseStepOneViewModel.IsInterestCalculatedOnLastDay ? 0 : -1);

				// Start and effective end both before the boundary select the oldest method; a
				// start before and an end on or after it select the middle one.
				if(GetCalculationsMinDate().HasValue && GetCalculationsMinDate().Value < before0312 && income < before0312)
					return CalculationMethod.UntilTwoThousandAndOne;

				if (GetCalculationsMinDate().HasValue && GetCalculationsMinDate().Value < before0312 && income >= before0312)
					return CalculationMethod.BetweenTwoThousandAndOneAndBeforeTwoThousandAndEleven;
				
				if (GetCalculationsMinDate().HasValue && GetCalculationsMinDate().Value >= before0312)
					return CalculationMethod.TwoThousandAndTwelve;
			}

			// Reached when there is no step-one model or no dated entry at all.
			return CalculationMethod.UntilTwoThousandAndOne;
		}

		private TransferOfEquityAtCombinedMethod GetTransferOfEquityAtCombinedMethodDependingOnConditions()
		{
			return TransferOfEquityAtCombinedMethod.WithoutPostingOfInterest;
		}

		private CalculationPaymentMethod GetRepaymentMethodDependingOnConditions()
		{
			return CalculationPaymentMethod.FirstDebtFirstInterest;
		}

		private CalculationMode GetMethodsOfCalculationsDependingOnConditions()
		{
			return CalculationMode.MonthlyProcess;
		}

		private ApplicationOfPenaltyInterestRate GetApplicationOfPenaltyInterestRateDependingOnConditions()
		{
			return ApplicationOfPenaltyInterestRate.DetermineTheRateThroughTheMechanismOfArticleFourAndSwitchFromPenaltyAnnualRateToPenaltyInterestRate;
		}

		private ApplicationRateOfRetailPrice GetApplicationRateOfRetailPriceDependingOnConditions()
		{
			return ApplicationRateOfRetailPrice.WithApplicationRateRC;
		}
	}
}
