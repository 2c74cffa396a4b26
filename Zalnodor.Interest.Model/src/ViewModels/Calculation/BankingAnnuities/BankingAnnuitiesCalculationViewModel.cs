/*
 * Calculation view model for banking annuities, adding nothing to CalculationViewModel.
 */
namespace Zalnodor.Interest.Model.ViewModels.Calculation.BankingAnnuities
{
    public class BankingAnnuitiesCalculationViewModel : CalculationViewModel
    {
    }
}
