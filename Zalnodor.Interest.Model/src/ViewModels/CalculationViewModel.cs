namespace Zalnodor.Interest.Model.ViewModels
{
    /// <summary>
    /// Wizard of a calculation: one model per step (debits and payments, method, saving and
    /// printing).
    /// </summary>
    public class CalculationViewModel : IViewModel
    {
        public IViewModel[] Steps { get; set; }

        public CalculationViewModel()
        {
            Steps = new IViewModel[3];
        }
    }
}
