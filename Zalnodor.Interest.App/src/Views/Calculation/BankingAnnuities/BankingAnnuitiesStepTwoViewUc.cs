/*
 * A view typed to BankingAnnuitiesStepTwoViewModel, with an empty constructor and no members of
 * its own.
 */
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Model.ViewModels.Calculation.BankingAnnuities;

namespace Zalnodor.Interest.App.Views.Calculation.BankingAnnuities
{
    public class BankingAnnuitiesStepTwoViewUC : View<BankingAnnuitiesStepTwoViewModel>
    {

        public BankingAnnuitiesStepTwoViewUC()
        {
            
        }
        
    }
}
