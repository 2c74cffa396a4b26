namespace Zalnodor.Interest.Model.ViewModels.Calculation.BaseStepThree
{
    /// <summary>
    /// How an edited calculation is stored: Update replaces the stored record (the new one is
    /// added and the old one deleted), SaveNew adds it beside the old one. Each calculator names
    /// the two choices in its own words; the values follow what its save code does with them.
    /// </summary>
    public enum StoringMode
    {
        Update,
        SaveNew,

        ConfigurationUpdate = Update,
        NewConfiguration = SaveNew,

        Overwrite = Update,
        Add = SaveNew,
        AddAsNew = SaveNew,
        SaveAsNew = SaveNew,

        EditStoringModeViewModel = Update,
        AddStoringModeViewModel = SaveNew,

        ReplaceExisting = Update,
        AddNew = SaveNew,

        ADD = Update,
        DELETE_AND_SAVE = SaveNew
    }
}
