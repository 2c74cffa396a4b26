namespace Zalnodor.Interest.App.Views.Calculation.DiscountRate
{
    using System.Windows.Forms;
    using Zalnodor.Interest.App.Views.Shared;
    using Zalnodor.Interest.Model.ViewModels;

    /// <summary>
    /// Muestra la segunda etapa del cálculo de la tasa de descuento
    /// </summary>
    public class DiscountRateStepTwoViewUC : View<DiscountRateStepTwoViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DiscountRateStepTwoViewUC"/> class
        /// </summary>
        public DiscountRateStepTwoViewUC()
        {
        }
    }
}
