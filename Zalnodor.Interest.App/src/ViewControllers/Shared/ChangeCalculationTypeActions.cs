namespace Zalnodor.Interest.App.ViewControllers.Shared
{
    /// <summary>
    /// Enumeration of actions
    /// that are performed when calculation type changes
    /// </summary>
    public enum ChangeCalculationTypeActions
    {
        /// <summary>
        /// Represents action: StartNew
        /// </summary>
        StartNew,

        /// <summary>
        /// Represents action: StartNewAndCarryPaymentsAndDebits
        /// </summary>
        StartNewAndCarryPaymentsAndDebits,

        /// <summary>
        /// Represents action: StayHere
        /// </summary>
        StayHere
    }
}
