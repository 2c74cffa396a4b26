/*
 * Entity of a user-defined rate table: its name, its MyRateType and its dated values.
 */
using System.Collections.Generic;
using System.Linq;
using Zalnodor.Interest.Model.ViewModels.Rates;

namespace Zalnodor.Interest.Model.DomainModels
{
    /// <summary>
    /// A rate table of the user's own.
    /// </summary>
    public class MyRate
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public MyRateType Type { get; set; }

        public virtual List<MyRateValue> Values { get; set; }

        public MyRate()
        {
            // Starts with an empty list, so Values is never null on a new entity.
            Values = new List<MyRateValue>();
        }

        public MyRate(MyRateViewModel viewModel)
        {
            Name = viewModel.RateName;
            Type = viewModel.RateType;
            // Rows without a date are dropped first, because the MyRateValue constructor reads
            // Date.Value; a null Rates list throws.
            Values = viewModel.Rates.Where(x => x.Date.HasValue).Select(x => new MyRateValue(x)).ToList();
        }
    }
}
