namespace Zalnodor.Interest.Model.Calculations
{
    /// <summary>
    /// Marks the settings of a calculation that a calculation screen edits and saves.
    /// </summary>
    public interface ICalculationConfiguration
    {
    }
}
