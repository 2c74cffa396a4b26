namespace Zalnodor.Interest.Model.Calculations
{
    /// <summary>
    /// The rate table a calculation reads. Files spell the same table differently, and the
    /// agreed rate calculations name some tables after what they calculate with them; those
    /// names share the table's value.
    /// </summary>
    public enum CalculationRateType
    {
        InterestRs = 0,
        INTEREST_RS = 0,
        INTEREST_RATE_INTERST_RS = 0,
        DEFAULT_INTEREST_PERFORMER = 0,
        AgreedRateFixed = 0,
        ArticleFourInterestRs = 1,
        ARTICLE_FOUR_INTEREST_RS = 1,
        DEFAULT_INTEREST_DEBITOR = 1,
        ConsumerPriceIndex = 2,
        CONSUMER_PRICE_INDEX = 2,
        PUBLIC_REVENUE_REVALUATION = 2,
        AgreedRateFixedWithRevaluationMwG = 2,
        ConsumerPriceIndexBg = 3,
        CONSUMER_PRICE_INDEX_BG = 3,
        INTEREST_RATE_CPI_BG = 3,
        DEFAULT_INTEREST_REVALUATION = 3,
        AgreedRateFixedWithRevaluationMwB = 3,
        ReferenceNbs = 4,
        REFERENCE_NBS = 4,
        Eskont = 5,
        ESKONT = 5,
        Jp = 6,
        JP = 6,
        PUBLIC_REVENUE = 6,
        AgreedRateFixedWithPublicRevenues = 6,
        Dem = 7,
        DEM = 7,
        DEM_RATE = 7,
        Ecb = 8,
        ECB = 8,
        Usd = 9,
        USD = 9,
        Chf = 10,
        CHF = 10,
        EuroInterestRs = 11,
        EURO_INTEREST_RS = 11,
        Zero = 11,
        UsdInterestRs = 12,
        USD_INTEREST_RS = 12,
        ChfInterestRs = 13,
        CHF_INTEREST_RS = 13,
        EURIBOR = 14,
        EUR = 14,
        Euribor = 14,
        RequiredReserves = 14,
        BankingAnnuities3m = 14,
        LIBOR_CHF = 15,
        LiborCHF = 15,
        RequiredReservesContinus = 15,
        BankingAnnuities6m = 15,
        FixedRate = 16,
        MyRate = 17
    }
}
