/*
 * Subclass of BankingAnnuitiesRate without members; only its type tells it apart.
 */
namespace Zalnodor.Interest.Model.DomainModels
{
    public class EuriborRateLocal : BankingAnnuitiesRate
    {
    }
}
