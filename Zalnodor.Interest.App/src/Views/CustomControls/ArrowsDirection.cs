/*
 * Enumerates two arrow directions, left-to-right and right-to-left.
 */
using System.Windows.Forms;
using Zalnodor.Interest.Model.ViewModels.Rates.MyRates;

namespace Zalnodor.Interest.App.Views.CustomControls
{
    public enum ArrowsDirection
    {
        LeftToRight,
        RightToLeft
    }
}
