/*
 * One dated value of a user-defined rate table, linked back to its MyRate.
 */
using System;
using Zalnodor.Interest.Model.ViewModels.Rates;

namespace Zalnodor.Interest.Model.DomainModels
{
    public class MyRateValue
    {
        public int Id { get; set; }

        public DateTime Date { get; set; }

        public decimal Value { get; set; }

        public virtual MyRate Rate { get; set; }

        public MyRateValue()
        {
        }

        public MyRateValue(RateViewModel viewModel)
        {
            // Date.Value throws InvalidOperationException on an undated row; MyRate filters those
            // rows out before calling here.
            Date = viewModel.Date.Value;
            Value = viewModel.Rate;
        }
    }
}
