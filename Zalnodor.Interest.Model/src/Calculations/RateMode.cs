namespace Zalnodor.Interest.Model.Calculations
{
    /// <summary>
    /// Annuity rates given by the user (independent) or taken from Euribor / Libor (dependent).
    /// </summary>
    public enum RateMode
    {
        Independet = 0,
        INDEPENDENT = 0,
        Dependet = 1
    }
}
