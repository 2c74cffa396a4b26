/*
 * Declares the step-one banking annuities view, typed to its view model through the generic View
 * base.
 */
namespace Zalnodor.Interest.App.Views.Calculation.BankingAnnuities
{
    using Model.ViewModels;
    using Shared;

    public class BankingAnnuitiesStepOneViewUC : View<BankingAnnuitiesStepOneViewModel>
    {
        /// <summary>
        /// Adds no setup beyond what the base constructor does.
        /// </summary>
        public BankingAnnuitiesStepOneViewUC()
        {
        }
    }
}
