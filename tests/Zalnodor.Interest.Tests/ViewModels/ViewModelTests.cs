/*
 * Checks that step and rate view models are filled from stored domain objects and convert back to
 * them. Also checks that report rows mark denominations and that step-two descriptions get their
 * default texts.
 */
using System;
using System.Collections.Generic;
using Xunit;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.ViewModels.Calculation;
using Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepOne;
using Zalnodor.Interest.Model.ViewModels.Rates;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.Tests
{
    public class ViewModelTests
    {
        [Fact]
        public void StepTwoDefaultDescriptionsComeFromStrings()
        {
            var model = new AgreedRateStepTwoViewModel();

            model.PopulateDescriptionsWithDefaultValues();

            Assert.Equal(Strings.METHODS_OF_CALCULATION_SIMPLE_DESCRIPTION, model.DescriptionForMethodsOfCalculationSimple);
            Assert.Equal(Strings.REPAYMENT_METHOD_ONLY_PRINCIPAL_DESCRIPTION, model.DescriptionForRepaymentMethodOnlyPrincipal);
            // Only checks that this description is not empty; it is not compared with a particular
            // string.
            Assert.False(string.IsNullOrEmpty(model.DescriptionForMethodOfCalculatingInterestWithNegative));
        }

        [Fact]
        public void StoredCalculationOpensWithItsDebitsAndPaymentsAndSavesThemBack()
        {
            // A stored calculation that does not count its last day, with one debit that has an
            // account number and one payment.
            var configuration = new DiscountRateCalculationConfiguration { To = new DateTime(2021, 3, 31), IsInterestCalculatedOnLastDay = false };
            configuration.Changes.Add(new CalculationChange { Type = CalculationChangeType.Debit, Date = new DateTime(2021, 1, 10), Amount = 1000m, AccountNumber = "160-1" });
            configuration.Changes.Add(new CalculationChange { Type = CalculationChangeType.Payment, Date = new DateTime(2021, 2, 1), Amount = 300m });

            // The view model sorts the stored changes by type into its Debits and Payments lists.
            var stepOne = new BaseStepOneViewModel(configuration);

            Assert.Equal(1000m, Assert.Single(stepOne.Debits).Amount);
            Assert.Equal(new DateTime(2021, 2, 1), Assert.Single(stepOne.Payments).Date);
            // Expected to be true here, where the debit has an account number.
            Assert.True(stepOne.ShowAccountNumberAndDate);
            Assert.False(stepOne.IsInterestCalculatedOnLastDay);
            Assert.Equal(new DateTime(2021, 3, 31), stepOne.PerformCalculationUpToDate);

            // Converting back keeps the debit's type and account number.
            var debit = new CalculationChange(stepOne.Debits[0]);
            Assert.Equal(CalculationChangeType.Debit, debit.Type);
            Assert.Equal("160-1", debit.AccountNumber);
        }

        [Fact]
        public void DefaultInterestStoredForTheDebitorReopensAsThePerformerRate()
        {
            var configuration = new AgreedRateFixedCalculationConfiguration
            {
                To = new DateTime(2021, 3, 31),
                IsInterestCalculatedOnLastDay = true,
                MyRateType = MyRateType.PREDEFINED,
                RateType = CalculationRateType.DEFAULT_INTEREST_DEBITOR,
                FixedRate = 2m
            };

            // The debtor's default-interest rate type is expected to open as the performer's
            // predefined rate, and FixedRate becomes RateValue.
            var stepOne = new AgreedRateFixedStepOneViewModel(configuration);

            Assert.Equal(CalculationRateType.DEFAULT_INTEREST_PERFORMER, stepOne.SelectedPredefinedRate.PredefinedRateType);
            Assert.Equal(2m, stepOne.RateValue);
        }

        [Fact]
        public void MyRateTableConvertsToItsViewModelAndBack()
        {
            var myRate = new MyRate { Id = 4, Name = "Moja", Type = MyRateType.MyRateInXttM };
            myRate.Values.Add(new MyRateValue { Date = new DateTime(2020, 1, 1), Value = 1.5m });

            var viewModel = new MyRateViewModel(myRate);
            var rate = Assert.Single(viewModel.Rates);
            Assert.Equal(new DateTime(2020, 1, 1), rate.Date);
            Assert.Equal(1.5m, rate.Rate);

            viewModel.Rates.Add(new RateViewModel());
            var back = new MyRate(viewModel);
            Assert.Equal("Moja", back.Name);
            Assert.Equal(MyRateType.MyRateInXttM, back.Type);
            Assert.Equal(1.5m, Assert.Single(back.Values).Value);
        }

        [Fact]
        public void DenominationRowIsMarkedForTheReport()
        {
            // A row with a denomination amount is shown as "D"; a row with only a debit has no
            // mark.
            Assert.Equal("D", new CalculationItemViewModel(new CalculationItem { Denomination = 10000m }).Denomination);
            Assert.Null(new CalculationItemViewModel(new CalculationItem { Debit = 5m }).Denomination);
        }
    }
}
