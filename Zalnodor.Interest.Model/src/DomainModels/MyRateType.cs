namespace Zalnodor.Interest.Model.DomainModels
{
    /// <summary>
    /// How a rate is given: per day, month or year, or as a predefined rate (plus the agreed
    /// fixed part). Files spell the same value differently, so these names share values.
    /// </summary>
    public enum MyRateType
    {
        Basic = 0,
        MyRateInXtt = 0,
        Monthly = 1,
        MyRateInXttM = 1,
        Annual = 2,
        MyRateInXttG = 2,
        Combined = 3,
        PREDEFINED = 3,
        DefaultInterest = 3,
        EuroRate = 4,
        CUSTOM = 5
    }
}
