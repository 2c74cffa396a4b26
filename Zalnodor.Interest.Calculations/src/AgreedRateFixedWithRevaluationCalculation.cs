/*
 * Computes interest at each listed rate plus a fixed margin over month-sized intervals, and scales
 * balances down by set divisors on listed dates. CalculateIntervals turns the rate list into
 * back-to-back intervals running from Configuration.From to Configuration.To and cuts them by
 * month. splitIntervalsByDenominations then rebuilds Intervals, adding a marker interval at each
 * listed date. The per-item methods treat the last entry of Items as the previous row, so rows
 * must be produced in date order.
 */
namespace Zalnodor.Interest.Calculations
{
	using Zalnodor.Interest.Model.Calculations;
	using Zalnodor.Interest.Model.Calculations.Configurations;
	using Zalnodor.Interest.Model.DomainModels;
	using System;
	using System.Collections.Generic;
	using System.Linq;

	public class AgreedRateFixedWithRevaluationCalculation : Calculation<AgreedRateFixedCalculationConfiguration>
	{
		#region Constants
		/// <summary>
		/// Decimal places for accrued interest; coefficients are rounded to
		/// CoefficientMaxNumberOfDecimals instead.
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
					Rate = rates[i].Value + Configuration.FixedRate.Value,
					IsInterestCalculatedOnLastDay = Configuration.IsInterestCalculatedOnLastDay.Value,
					ConfigurationTo = Configuration.To,
					CanHaveDenomnation = true
				};

				// A rate that starts before the calculation start is clipped, so the first
				// interval begins at Configuration.From.
				if (interval.From < Configuration.From)
				{
					interval.From = Configuration.From;
				}

				// Intervals are back to back: each one ends the day before the next rate starts,
				// and the last one ends at Configuration.To.
				if ((i + 1) < rates.Count)
				{
					interval.To = rates[i + 1].FromDate.AddDays(-1);
				}
				else
				{
					interval.To = Configuration.To;
				}

				Intervals.AddRange(interval.SplitByMonth(Configuration.Changes));
				Intervals.ForEach(x => x.IsInterestCalculatedOnLastDay = Configuration.IsInterestCalculatedOnLastDay.Value);
			}

			// This runs only after every rate interval is collected, because it replaces Intervals
			// as a whole.
			splitIntervalsByDenominations();
		}

		protected override void CalculateCoefficient(CalculationItem calculationItem)
		{
			calculationItem.Coefficient = 0.0m;

			// With the Zero method, a negative rate leaves the coefficient at 0, so the item
			// accrues no interest.
			if (Configuration.MethodFoCalculationForNegativeRate == MethodFoCalculationForNegativeRate.Zero && calculationItem.Rate < 0)
			{
				return;
			}

			int totalDaysInMonth = GetTotalDaysInMonth(calculationItem.StartDate.Year, calculationItem.StartDate.Month);

			DateTime janFirst1994 = new DateTime(1994, 1, 1);
			DateTime janTwentyThird1994 = new DateTime(1994, 1, 23);
			// Items lying wholly within 1 to 23 January 1994 divide by 23 instead of the month
			// length, e.g. 10 days gives 10/23.
			if (calculationItem.StartDate >= janFirst1994 && calculationItem.EndDate <= janTwentyThird1994)
			{
				totalDaysInMonth = 23;
			}

			switch (Configuration.Method)
			{
				case CalculationMethod.CounjunctiveCalculation:
					// Compound share of the rate for the period, computed in double: rate 12 over
					// 15 of 30 days gives 1.12^0.5 - 1 ≈ 0.0583.
					calculationItem.Coefficient = (decimal)Math.Pow((double)(1 + (calculationItem.Rate / 100)), (double)((decimal)calculationItem.Days / totalDaysInMonth)) - 1.0m;
					break;
				case CalculationMethod.CotinuousCalculation:
					break;
				case CalculationMethod.TrioDecimalCalculation:
					// Linear share of the rate: 12/100 * 15/30 = 0.06.
					calculationItem.Coefficient = (calculationItem.Rate / 100) * ((decimal)calculationItem.Days / (decimal)totalDaysInMonth);
					break;
			}
			
			calculationItem.Coefficient = Math.Round(calculationItem.Coefficient, CoefficientMaxNumberOfDecimals);
		}
		protected override void CalculateInterest(CalculationItem calculationItem)
		{
			CalculationItem lastCalculationItem = Items.LastOrDefault();
			decimal lastPrincipal = lastCalculationItem != null ? lastCalculationItem.Principal : 0.0m;
			decimal lastTotalInterest = lastCalculationItem != null ? lastCalculationItem.TotalInterest : 0.0m;

			switch (Configuration.Method)
			{
				case CalculationMethod.CounjunctiveCalculation:
					// Interest is charged on principal plus all earlier interest, so it compounds
					// from item to item, e.g. (1000 + 50) * 0.06 = 63.00.
					calculationItem.AccruedInterest = (lastPrincipal + lastTotalInterest) * calculationItem.Coefficient;
					calculationItem.AccruedInterest = Math.Round(calculationItem.AccruedInterest, NumberOfDecimals);
					break;
				case CalculationMethod.CotinuousCalculation:
					break;
				case CalculationMethod.TrioDecimalCalculation:
					// Interest is charged on principal alone, e.g. 1000 * 0.06 = 60.00.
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

			// Any payment left over from the previous row is set against principal. If the result
			// is zero or more, that leftover counts as paid. Otherwise principal drops to 0 and
			// the excess carries forward, e.g. 100 + 0 - 150 gives paid 100 and a leftover of 50.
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

			decimal rest = lastPrincipal + debit - lastPaymentRest;
			// Here principal may turn negative and no leftover is carried. E.g. previous -30 plus
			// debit 50 gives principal 20 and paid 30. A negative result stays as principal, with
			// the debit counted as paid.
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
		protected override void CalculateDenomination(CalculationItem calculationItem)
		{
			// With no previous row or no denomination, nothing is done. Otherwise the previous
			// row's total interest, principal, debt and leftover payment are divided by the
			// divisor, e.g. 10000 / 100 = 100.
			if (Items.Count == 0)
			{
				return;
			}

			if (!calculationItem.Denomination.HasValue)
			{
                return;
			}

			CalculationItem item = Items.Last();
			calculationItem.TotalInterest = item.TotalInterest / calculationItem.Denomination.Value;
			calculationItem.Principal = item.Principal / calculationItem.Denomination.Value;
			calculationItem.Debt = item.Debt / calculationItem.Denomination.Value;
			calculationItem.PaymentRest = item.PaymentRest / calculationItem.Denomination.Value;
		}
		#endregion

		#region Private Methods
		private void splitIntervalsByDenominations()
		{
			List<CalculationInterval> intervals = new List<CalculationInterval>();
			// Table listed in ascending date order; Date is matched against interval bounds and
			// Value becomes the marker's divisor.
			List<CalculationDenomination> denominations = new List<CalculationDenomination>
			{
				new CalculationDenomination {Date = new DateTime(1965,8, 1), Value = 100},
				new CalculationDenomination {Date = new DateTime(1990, 1, 1), Value = 10000},
				new CalculationDenomination {Date = new DateTime(1992, 7, 1), Value = 10},
				new CalculationDenomination {Date = new DateTime(1993,10, 1), Value = 1000000},
				new CalculationDenomination {Date = new DateTime(1994, 1, 1), Value = 1000000000},
				new CalculationDenomination {Date = new DateTime(1994, 1,24), Value = 13000000}
			};

			CalculationInterval lastActiveInterval = null;
			foreach (CalculationInterval interval in Intervals)
			{
				// A calculation-change interval that starts exactly on a listed date is kept. It
				// gets a marker before it only if an interval came before it and that one was not
				// a change.
				if (interval.IsCalculationChange && denominations.Any(x => x.Date == interval.From))
				{
					CalculationDenomination denomination = denominations.First(x => x.Date == interval.From);
					if (lastActiveInterval != null && !lastActiveInterval.IsCalculationChange)
					{
						intervals.Add(new CalculationInterval
						{
							Rate = interval.Rate,
							From = denomination.Date,
							To = null,
							Debit = null,
							Payment = null,
							Denomination = denomination.Value
						});
					}

					intervals.Add(interval);
				}
				else
				{
					if (denominations.Any(x => x.Date >= interval.From && x.Date <= interval.To))
					{
						// Takes the earliest listed date inside the interval, because the table is
						// in ascending order. Any later date in the same interval is not handled.
						CalculationDenomination denomination = denominations.First(x => x.Date >= interval.From && x.Date <= interval.To);
						if (denomination.Date == interval.From)
						{
							if (lastActiveInterval != null && !lastActiveInterval.IsCalculationChange)
							{
								intervals.Add(new CalculationInterval
								{
									Rate = interval.Rate,
									From = denomination.Date,
									To = null,
									Debit = null,
									Payment = null,
									Denomination = denomination.Value
								});
							}

							// An interval ending at Configuration.To is kept only when interest is
							// calculated on the last day.
							if (interval.To != Configuration.To)
							{
								intervals.Add(interval);
							}
							else
							{
								if (interval.IsInterestCalculatedOnLastDay)
								{
									intervals.Add(interval);
								}
							}
						}
						else
						{
							// The interval is split into the part before the date, a marker row,
							// and the part from the date on; debit and payment stay on the first
							// part only.
							intervals.Add(new CalculationInterval
							{
								Rate = interval.Rate,
								From = interval.From,
								To = denomination.Date.AddDays(-1),
								Debit = interval.Debit,
								Payment = interval.Payment,
								Denomination = interval.Denomination
							});

							intervals.Add(new CalculationInterval
							{
								Rate = interval.Rate,
								From = denomination.Date,
								To = null,
								Debit = null,
								Payment = null,
								Denomination = denomination.Value
							});

							intervals.Add(new CalculationInterval
							{
								Rate = interval.Rate,
								From = denomination.Date,
								To = interval.To,
								Debit = null,
								Payment = null,
								Denomination = interval.Denomination
							});

						}
					}
					else
					{
						// If the final interval excludes its last day, a copy ending one day
						// earlier takes its place, e.g. 1–31 May becomes 1–30 May. With one
						// change, it is dropped only when it starts on Configuration.To; otherwise
						// it is dropped unless From is before To. The copy carries no debit or
						// payment.
						if (interval.To != Configuration.To)
						{
							intervals.Add(interval);
						}
						else
						{
							if (interval.IsInterestCalculatedOnLastDay)
							{
								intervals.Add(interval);
							}
							else
							{
								if (Configuration.Changes.Count == 1)
								{
									if (interval.From != Configuration.To)
									{
										intervals.Add(new CalculationInterval
										{
											Rate = interval.Rate,
											From = interval.From,
											To = interval.To.Value.AddDays(-1),
											Debit = null,
											Payment = null
										});
									}
								}
								else
								{
									if (interval.From < interval.To)
									{
										intervals.Add(new CalculationInterval
										{
											Rate = interval.Rate,
											From = interval.From,
											To = interval.To.Value.AddDays(-1),
											Debit = null,
											Payment = null
										});
									}
								}
							}
						}
					}
				}

				// Tracks the source interval, not the pieces added in its place, for the next
				// marker check.
				lastActiveInterval = interval;
			}

			Intervals = intervals;
		}
		#endregion
	}
}
