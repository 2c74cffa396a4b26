/*
 * Editable form of one user rate table. It is built either empty or from a stored MyRate, whose
 * dated values become RateViewModel rows.
 */
using System.Collections.Generic;
using System.Linq;
using Zalnodor.Interest.Model.DomainModels;

namespace Zalnodor.Interest.Model.ViewModels.Rates
{
    /// <summary>
    /// A rate table of the user's own.
    /// </summary>
    public class MyRateViewModel
    {
        public int Id { get; set; }
        public string RateName { get; set; }
        public MyRateType RateType { get; set; }
        public List<RateViewModel> Rates { get; set; }
        public bool IsUsedForArchive { get; set; }

        /// <summary>
        /// A new table starts as MyRateInXttG with no rows.
        /// </summary>
        public MyRateViewModel()
        {
            RateType = MyRateType.MyRateInXttG;
            Rates = new List<RateViewModel>();
        }

        public MyRateViewModel(MyRate myRate)
        {
            Id = myRate.Id;
            RateName = myRate.Name;
            RateType = myRate.Type;
            // Each stored value becomes one row carrying its date and value. IsUsedForArchive is
            // not copied and stays false.
            Rates = myRate.Values.Select(a => new RateViewModel(a.Date) { Rate = a.Value }).ToList();
        }
    }
}
