using System;

namespace Zalnodor.Interest.Model.ViewModels.Rates
{
    /// <summary>
    /// One row of a rate table: the date it applies from and its value.
    /// </summary>
    public class RateViewModel
    {
        public bool Delete { get; set; }
        public int Id { get; set; }
        public DateTime? Date { get; set; }
        public decimal Rate { get; set; }

        public RateViewModel()
        {
        }

        public RateViewModel(DateTime date)
        {
            Date = date;
        }
    }
}
