namespace Zalnodor.Interest.Model.ViewModels
{
    /// <summary>
    /// Menu item types. The values are the Type numbers the main menu gives its items; the
    /// upper-case and the Pascal-case names of one item share its value.
    /// </summary>
    public enum MainMenuItemType
    {
        Calculations = 0,
        CALCULATIONS = Calculations,
        CalculationType1 = 1,
        CalculationDefaultInterest = CalculationType1,
        CalculationType2 = 2,
        CalculationRevaluation = CalculationType2,
        CalculationType4 = 3,
        CalculationForeignCurrencyDepreciation = CalculationType4,
        CalculationType5 = 4,
        CalculationDiscountRate = CalculationType5,
        CalculationType6 = 5,
        CalculationPublicFinanceRevenue = CalculationType6,
        CalculationType7 = 6,
        CalculationAgreedRateFixed = CalculationType7,
        CalculationType8 = 7,
        CalculationAgreedRateVariable = CalculationType8,
        CalculationType9 = 8,
        CalculationType10 = 9,
        Archives = 10,
        ARCHIVES = Archives,
        RATE_TABLES = 11,
        Rates = 12,
        MyRates = 13,
        USEFUL_DOCUMENTS = 14,
        UsefulDocumentsInterpretations = 15,
        UsefulDocumentsAct = 16,
        UsefulDocumentsOpinions = 17,
        SETTINGS = 18,
        LetterSettings = 19,
        LetterHeadSettings = 20,
        ArchivingAndUpdatingSettings = 21,
        UpdatesSettings = 22,
        Contact = 23,
        CONTACT = Contact,
        CourtFeesCalculator = 24,
        COURT_FEES_CALCULATOR = CourtFeesCalculator
    }
}
