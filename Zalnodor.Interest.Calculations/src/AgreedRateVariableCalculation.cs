/*
 * Computes interest at each listed rate as it stands, with no margin added. Intervals are built
 * back to back from Configuration.From to Configuration.To. They are then cut by day, month or
 * year as MyRateType says, or kept whole. CalculateCoefficient uses the same MyRateType to pick
 * the daily, monthly or yearly helper, so each piece's coefficient matches its period. The
 * interest and state rules read the last entry of Items as the previous row.
 */
namespace Zalnodor.Interest.Calculations
{
	/*
	 * Ugovorena promenljiva
	 */

	using Zalnodor.Interest.Model.Calculations;
	using Zalnodor.Interest.Model.Calculations.Configurations;
	using Zalnodor.Interest.Model.DomainModels;
	using System;
	using System.Collections.Generic;
	using System.Linq;

	public class AgreedRateVariableCalculation : Calculation<AgreedRateVariableCalculationConfiguration>
	{
		#region Constants
		/// <summary>
		/// Decimal places for accrued interest; coefficients are rounded to
		/// CoefficientMaxNumberOfDecimals.
		/// </summary>
		private const int NumberOfDecimals = 2;
		#endregion

		#region Protected Methods
		protected override void CalculateIntervals()
		{
			List<Rate> rates = GetRates();
			for (int i = 0; i < rates.Count; i++)
			{
				CalculationInterval interval = new CalculationInterval
				{
					From = rates[i].FromDate,
					Rate = rates[i].Value,
					IsInterestCalculatedOnLastDay = Configuration.IsInterestCalculatedOnLastDay.Value,
					ConfigurationTo = Configuration.To
				};
				
				// A rate that starts before the calculation start is clipped to
				// Configuration.From.
				if (interval.From < Configuration.From)
				{
					interval.From = Configuration.From;
				}

				// Each interval ends the day before the next rate starts; the last one ends at
				// Configuration.To.
				if ((i + 1) < rates.Count)
				{
					interval.To = rates[i + 1].FromDate.AddDays(-1);
				}
				else
				{
					interval.To = Configuration.To;
				}

				// How the interval is cut must match the coefficient helper chosen in
				// CalculateCoefficient. EuroRate and any unlisted type keep the interval whole.
				switch (Configuration.MyRateType)
				{
					case MyRateType.MyRateInXtt:
						{
							Intervals.AddRange(interval.SplitByDay(Configuration.Changes));
						}
						break;
					case MyRateType.MyRateInXttM:
						{
							Intervals.AddRange(interval.SplitByMonth(Configuration.Changes));
						}
						break;
					case MyRateType.MyRateInXttG:
						{
							Intervals.AddRange(interval.SplitByYear(Configuration.Changes));
						}
						break;
					case MyRateType.EuroRate:
					default:
						{
							Intervals.Add(interval);
						}
						break;
				}
			}
		}
		
		protected override void CalculateCoefficient(CalculationItem calculationItem)
		{
			calculationItem.Coefficient = 0.0m;
			DateTime date = calculationItem.StartDate;

			switch (Configuration.MyRateType)
			{
				case MyRateType.MyRateInXtt:
					// The helpers get the start date's parts, so a piece is measured against the
					// day, month or year it starts in.
					calculationItem.Coefficient = GetDailyCoefficient(calculationItem.Rate, calculationItem.Days, date.Year, date.Month, date.Day);
					break;
				case MyRateType.MyRateInXttM:
					calculationItem.Coefficient = GetMonthlyCoefficient(calculationItem.Rate, calculationItem.Days, date.Year, date.Month);
					break;
				case MyRateType.MyRateInXttG:
					calculationItem.Coefficient = GetYearlyCoefficient(calculationItem.Rate, calculationItem.Days, date.Year);
					break;
				case MyRateType.EuroRate:
					break;
			}

			calculationItem.Coefficient = Math.Round(calculationItem.Coefficient, CoefficientMaxNumberOfDecimals);
		}

		protected override void CalculateInterest(CalculationItem calculationItem)
		{
			CalculationItem lastCalculationItem = Items.LastOrDefault();
			decimal lastPrincipal = lastCalculationItem != null ? lastCalculationItem.Principal : 0.0m;
			decimal lastTotalInterest = lastCalculationItem != null ? lastCalculationItem.TotalInterest : 0.0m;

			// Compound interest uses principal plus earlier interest, e.g. (1000 + 50) * 0.06 =
			// 63.00. Linear interest uses principal only, e.g. 1000 * 0.06 = 60.00. Both are
			// rounded to two places.
			switch (Configuration.Method)
			{
				case CalculationMethod.CounjunctiveCalculation:
					calculationItem.AccruedInterest = (lastPrincipal + lastTotalInterest) * calculationItem.Coefficient;
					calculationItem.AccruedInterest = Math.Round(calculationItem.AccruedInterest, NumberOfDecimals);
					break;
				case CalculationMethod.CotinuousCalculation:
					break;
				case CalculationMethod.TrioDecimalCalculation:
					calculationItem.AccruedInterest = lastPrincipal * calculationItem.Coefficient;
					calculationItem.AccruedInterest = Math.Round(calculationItem.AccruedInterest, NumberOfDecimals);
					break;
			}

			calculationItem.TotalInterest = lastTotalInterest + calculationItem.AccruedInterest;
		}

		protected override void CalculateState(CalculationItem calculationItem)
		{
			CalculationItem lastCalculationItem = Items.LastOrDefault();
			decimal lastPrincipal = lastCalculationItem != null ? lastCalculationItem.Principal : 0.0m;
			decimal lastPaymentRest = lastCalculationItem != null ? lastCalculationItem.PaymentRest : 0.0m;
			decimal debit = calculationItem.Debit.HasValue ? calculationItem.Debit.Value : 0.0m;

			// A leftover payment reduces principal. A shortfall sets principal to 0 and carries
			// the excess, e.g. 100 - 150 leaves 50 carried.
			decimal rest = lastPrincipal + debit - lastPaymentRest;
			if (rest >= 0)
			{
				calculationItem.Principal = rest;
				calculationItem.PaidPrincipal = lastPaymentRest;
				calculationItem.PaymentRest = 0;
			}
			else
			{
				calculationItem.Principal = 0;
				calculationItem.PaidPrincipal = lastPrincipal + debit;
				calculationItem.PaymentRest = Math.Abs(rest);
			}
		}
		protected override void CalculateStateNegative(CalculationItem calculationItem)
		{
			CalculationItem lastCalculationItem = Items.LastOrDefault();
			decimal lastPrincipal = lastCalculationItem != null ? lastCalculationItem.Principal : 0.0m;
			decimal lastPaymentRest = lastCalculationItem != null ? lastCalculationItem.PaymentRest : 0.0m;
			decimal debit = calculationItem.Debit.HasValue ? calculationItem.Debit.Value : 0.0m;

			// Principal may go negative and nothing is carried. When the previous principal was
			// negative and the result is zero or more, its absolute value counts as paid.
			decimal rest = lastPrincipal + debit - lastPaymentRest;
			if (rest >= 0)
			{
				if (lastPrincipal >= 0)
				{
					calculationItem.Principal = rest;
					calculationItem.PaidPrincipal = 0;
					calculationItem.PaymentRest = 0;
				}
				else
				{
					calculationItem.PaidPrincipal = Math.Abs(lastPrincipal);
					calculationItem.Principal = rest;
					calculationItem.PaymentRest = 0;
				}
			}
			else
			{
				calculationItem.Principal = rest;
				calculationItem.PaidPrincipal = debit;
				calculationItem.PaymentRest = 0;
			}
		}
		#endregion
	}
}
