namespace Zalnodor.Interest.Model.Calculations
{
    /// <summary>
    /// The period the intervals are cut into: month or year. Each calculator spells the values
    /// in its own way.
    /// </summary>
    public enum CalculationCrossSectionType
    {
        Monthly = 0,
        ByDays = 0,
        Month = 0,
        Yearly = 1,
        Annual = 1,
        ByYears = 1,
        Year = 1,
        Combined = 2,
        Daily = 2,
        Day = 2
    }
}
