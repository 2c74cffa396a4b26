/*
 * Collects the user's rate tables, the table being edited, and the rate types offered in a combo
 * box.
 */
using System.Collections.Generic;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels.Shared;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.Model.ViewModels.Rates.MyRates
{
    /// <summary>
    /// The user's own rate tables, one tab each, up to MAXIMUM_TABS_COUNT tables.
    /// </summary>
    public class MyRatesViewModel : IViewModel
    {
        /// <summary>
        /// This is an instance field, not a const, so each view model carries its own copy of the
        /// limit. Nothing in this class checks MyRates against it.
        /// </summary>
        public readonly int MAXIMUM_TABS_COUNT = 10;

        public List<MyRateViewModel> MyRates { get; set; }
        public MyRateViewModel CurrentRate { get; set; }
        public ComboBoxViewModel RateTypes { get; set; }

        public MyRatesViewModel()
        {
            MyRates = new List<MyRateViewModel>();
            RateTypes = new ComboBoxViewModel();
            // Each combo Value is a MyRateType cast to int, so a selected Value casts straight
            // back to the enum. The entries appear in daily, monthly, annual order.
            RateTypes.DataSource.Add(new ComboBoxItemViewModel { Value = (int)MyRateType.MyRateInXtt, Display = Strings.MY_RATE_TYPE_DAILY });
            RateTypes.DataSource.Add(new ComboBoxItemViewModel { Value = (int)MyRateType.MyRateInXttM, Display = Strings.MY_RATE_TYPE_MONTHLY });
            RateTypes.DataSource.Add(new ComboBoxItemViewModel { Value = (int)MyRateType.MyRateInXttG, Display = Strings.MY_RATE_TYPE_ANNUAL });
        }
    }
}
