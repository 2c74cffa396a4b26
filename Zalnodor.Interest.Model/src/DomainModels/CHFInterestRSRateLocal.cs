/*
 * Subclass of Rate without members; only its type tells this table apart.
 */
namespace Zalnodor.Interest.Model.DomainModels
{
    public class CHFInterestRSRateLocal : Rate
    {
    }
}
