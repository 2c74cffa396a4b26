namespace Zalnodor.Interest.App.Views.Calculation.DefaultInterest
{
    public partial class DefaultInterestStepTwoView
    {
        private void buttonRepaymentMethodOnlyPrincipal_Click(object sender, System.EventArgs e)
        {
            labelRepaymentMethod.Text = ((Zalnodor.Interest.Model.ViewModels.BaseStepTwoViewModel)Model).DescriptionForRepaymentMethodOnlyPrincipal;
            buttonRepaymentMethodInterest.Image = Resources.Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            buttonRepaymentMethodInterest.Tag = false;
            buttonRepaymentMethodPrincipal.Image = Resources.Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            buttonRepaymentMethodPrincipal.Tag = false;
            buttonRepaymentMethodOnlyPrincipal.Image = Resources.Icons.SUBMENU_HEXAGON_GRAY_FULL;
            buttonRepaymentMethodOnlyPrincipal.Tag = true;
            ((Zalnodor.Interest.Model.ViewModels.BaseStepTwoViewModel)Model).PaymentMethod = Zalnodor.Interest.Model.Calculations.CalculationPaymentMethod.PrincipalOnly;
        }


        private void buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest_Click(object sender, System.EventArgs e)
        {
            labelTransferOfEquityAtCombinedMethod.Text = Model.DescriptionForTransferOfEquityAtCombinedMethodWithPostingOfInterest;
            buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest.Image = Resources.Icons.SUBMENU_HEXAGON_GRAY_FULL;
            buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest.Tag = true;
            buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.Image = Resources.Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.Tag = false;
            Model.TransferOfEquityAtCombinedMethod = Zalnodor.Interest.Model.Calculations.TransferOfEquityAtCombinedMethod.WithPostingOfInterest;
        }
        
        private void buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest_Click(object sender, System.EventArgs e)
        {
            labelTransferOfEquityAtCombinedMethod.Text = Model.DescriptionForTransferOfEquityAtCombinedMethodWithoutPostingOfInterest;
            buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest.Image = Resources.Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            buttonTransferOfEquityAtCombinedMethodWithPostingOfInterest.Tag = false;
            buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.Image = Resources.Icons.SUBMENU_HEXAGON_GRAY_FULL;
            buttonTransferOfEquityAtCombinedMethodWithoutPostingOfInterest.Tag = true;
            Model.TransferOfEquityAtCombinedMethod = Zalnodor.Interest.Model.Calculations.TransferOfEquityAtCombinedMethod.WithoutPostingOfInterest;
        }
        
        private void buttonApplicationOfPenaltyInterestRatePursuantToArticleFour_Click(object sender, System.EventArgs e)
        {
            labelApplicationOfPenaltyInterestRateArticleFour.Text = Model.DescriptionForApplicationOfPenaltyInterestRatePursuantToArticleFour;
            buttonApplicationOfPenaltyInterestRatePursuantToArticleFour.Image = Resources.Icons.SUBMENU_HEXAGON_GRAY_FULL;
            buttonApplicationOfPenaltyInterestRatePursuantToArticleFour.Tag = true;
            buttonApplicationOfPenaltyInterestRateWithoutApplicationOfArticleFour.Image = Resources.Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            buttonApplicationOfPenaltyInterestRateWithoutApplicationOfArticleFour.Tag = false;
            Model.ApplicationOfPenaltyInterestRate = Zalnodor.Interest.Model.Calculations.ApplicationOfPenaltyInterestRate.PursuantToArticleFour;
        }
        
        private void buttonApplicationOfPenaltyInterestRateWithoutApplicationOfArticleFour_Click(object sender, System.EventArgs e)
        {
            labelApplicationOfPenaltyInterestRateArticleFour.Text = Model.DescriptionForApplicationOfPenaltyInterestRateWithoutApplicationOfArticleFour;
            buttonApplicationOfPenaltyInterestRatePursuantToArticleFour.Image = Resources.Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            buttonApplicationOfPenaltyInterestRatePursuantToArticleFour.Tag = false;
            buttonApplicationOfPenaltyInterestRateWithoutApplicationOfArticleFour.Image = Resources.Icons.SUBMENU_HEXAGON_GRAY_FULL;
            buttonApplicationOfPenaltyInterestRateWithoutApplicationOfArticleFour.Tag = true;
            Model.ApplicationOfPenaltyInterestRate = Zalnodor.Interest.Model.Calculations.ApplicationOfPenaltyInterestRate.WitoutApplicationOfArticleFour;
        }
        
        private void buttonApplicationRateOfRetailPriceWithApplicationRateRC_Click(object sender, System.EventArgs e)
        {
            labelApplicationRateOfRetailPrice.Text = Model.DescriptionForApplicationRateOfRetailPriceWithApplicationRateRC;
            buttonApplicationRateOfRetailPriceWithApplicationRateRC.Image = Resources.Icons.SUBMENU_HEXAGON_GRAY_FULL;
            buttonApplicationRateOfRetailPriceWithApplicationRateRC.Tag = true;
            buttonApplicationRateOfRetailPriceWithoutApplicationRateRC.Image = Resources.Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            buttonApplicationRateOfRetailPriceWithoutApplicationRateRC.Tag = false;
            Model.ApplicationRateOfRetailPrice = Zalnodor.Interest.Model.Calculations.ApplicationRateOfRetailPrice.WithApplicationRateRC;
        }

        private void buttonApplicationRateOfRetailPriceWithoutApplicationRateRC_Click(object sender, System.EventArgs e)
        {
            labelApplicationRateOfRetailPrice.Text = Model.DescriptionForApplicationRateOfRetailPriceWithoutApplicationRateRC;
            buttonApplicationRateOfRetailPriceWithApplicationRateRC.Image = Resources.Icons.SUBMENU_HEXAGON_GRAY_EMPTY;
            buttonApplicationRateOfRetailPriceWithApplicationRateRC.Tag = false;
            buttonApplicationRateOfRetailPriceWithoutApplicationRateRC.Image = Resources.Icons.SUBMENU_HEXAGON_GRAY_FULL;
            buttonApplicationRateOfRetailPriceWithoutApplicationRateRC.Tag = true;
            Model.ApplicationRateOfRetailPrice = Zalnodor.Interest.Model.Calculations.ApplicationRateOfRetailPrice.WithoutApplicationRateRC;
        }

        #region Windows フォーム デザイナによって生成されたコード

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
