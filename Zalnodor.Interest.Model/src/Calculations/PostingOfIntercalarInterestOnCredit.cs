/*
 * The only member is 1, so an unset value (0) matches no named member.
 */
namespace Zalnodor.Interest.Model.Calculations
{
    public enum PostingOfIntercalarInterestOnCredit
    {
        YesAdditional = 1
    }
}
