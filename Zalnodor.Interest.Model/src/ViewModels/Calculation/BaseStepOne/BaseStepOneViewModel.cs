using System;
using System.Collections.Generic;
using System.Linq;
using Zalnodor.Interest.Model.Calculations;

namespace Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepOne
{
    /// <summary>
    /// Step one of a calculation: the debits and payments and the date interest runs up to. A new
    /// model holds one empty debit row and one empty payment row.
    /// </summary>
    public class BaseStepOneViewModel : IViewModel
    {
        public string Title { get; set; }
        public List<DebitViewModel> Debits { get; set; }
        public List<PaymentViewModel> Payments { get; set; }
        public DateTime PerformCalculationUpToDate { get; set; }
        public bool IsInterestCalculatedOnLastDay { get; set; }
        public bool ShowAccountNumberAndDate { get; set; }
        public DateTime? RateOldestDate { get; set; }

        public BaseStepOneViewModel()
        {
            Debits = new List<DebitViewModel> { new DebitViewModel() };
            Payments = new List<PaymentViewModel> { new PaymentViewModel() };
            PerformCalculationUpToDate = DateTime.Today;
            IsInterestCalculatedOnLastDay = true;
        }

        /// <summary>
        /// Carries the entered debits and payments over to another calculator.
        /// </summary>
        public BaseStepOneViewModel(BaseStepOneViewModel source)
        {
            Debits = source.Debits;
            Payments = source.Payments;
            PerformCalculationUpToDate = source.PerformCalculationUpToDate;
            IsInterestCalculatedOnLastDay = source.IsInterestCalculatedOnLastDay;
            ShowAccountNumberAndDate = source.ShowAccountNumberAndDate;
        }

        /// <summary>
        /// Takes the debits and payments of a stored calculation from its changes.
        /// </summary>
        public BaseStepOneViewModel(CalculationConfiguration configuration)
        {
            Debits = configuration.Changes.Where(a => a.Debit.HasValue)
                .Select(a => new DebitViewModel { Date = a.Date, Amount = a.Amount, AccountDate = a.AccountDate, AccountNumber = a.AccountNumber })
                .ToList();
            Payments = configuration.Changes.Where(a => !a.Debit.HasValue)
                .Select(a => new PaymentViewModel { Date = a.Date, Amount = a.Amount })
                .ToList();
            PerformCalculationUpToDate = configuration.To;
            IsInterestCalculatedOnLastDay = configuration.IsInterestCalculatedOnLastDay.Value;
            ShowAccountNumberAndDate = Debits.Any(a => a.AccountDate.HasValue || !string.IsNullOrEmpty(a.AccountNumber));
        }
    }
}
