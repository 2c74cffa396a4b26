/*
 * Builds display view models from rate tables loaded through Entity Framework, and turns edited
 * view models back into lists of entity objects. One shared instance holds a RatesDbContext that
 * is created when the instance is built and can be swapped through DbContextLocal. Each
 * predefined-rate initializer sets a title, an abbreviation and a description from resource
 * strings, plus a CalculationRateType tag. It then copies each row of the given DbSet into the
 * view model, one output row per stored row. The two generic methods run that mapping in reverse,
 * producing new entity instances from the view model's row lists.
 */
using System;
using System.Collections.Generic;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels;
using System.Data.Entity;
using Zalnodor.Interest.Model.ViewModels.Rates;
using Zalnodor.Interest.Resources;

namespace Zalnodor.Interest.Data
{
    /// <summary>
    /// Creates view models for both kinds of rate row: single-value rows (Id, FromDate, Value) in
    /// Rates, and three-tenor rows in BankingAnnuitiesRates. It also converts both kinds back into
    /// entities. Only initializeMyRates reads the held context; the predefined-rate methods read
    /// only the DbSet they are given.
    /// </summary>
    public class RatesFactoryHelper
    {
        #region - DATABASE - //

        /// <summary>
        /// The context that initializeMyRates queries. It is set once in the private constructor
        /// and can be replaced through DbContextLocal.
        /// </summary>
        private RatesDbContext ctx;

        /// <summary>
        /// Assigning a new context changes which database initializeMyRates reads on the very next
        /// call, because the method reads ctx directly rather than caching anything. The previous
        /// context is simply dropped from this field.
        /// </summary>
        public RatesDbContext DbContextLocal
        {
            get => ctx;
            set => ctx = value;
        }

        #endregion

        #region - SINGLETON - //

        /// <summary>
        /// A static readonly initializer runs once per AppDomain, when the type is first used. So
        /// the constructor and its context creation happen a single time, and every caller of
        /// Instance shares that one context.
        /// </summary>
        private static readonly RatesFactoryHelper _instance = new RatesFactoryHelper();

        /// <summary>
        /// Private so that Instance is the only way to reach the helper. That keeps all callers on
        /// the same context.
        /// </summary>
        private RatesFactoryHelper()
        {
            DbContextLocal = new RatesDbContext();
        }

        /// <summary>
        /// Returns the one instance built by the static initializer; no lazy creation or locking
        /// happens here.
        /// </summary>
        public static RatesFactoryHelper Instance
        {
            get { return _instance; }
        }

        #endregion
        #region - USE CASES - //

        # region - PREDEFINED RATE - //

        /// <summary>
        /// Enumerating the DbSet in the foreach runs a query against its context on every call.
        /// Because there is no OrderBy, rows arrive in whatever order the store returns them. An
        /// empty table yields a view model with its metadata filled in and no rows. Rows are
        /// appended to the Rates list that PredefinedRateViewModel supplies, since none is created
        /// here.
        /// </summary>
        public PredefinedRateViewModel initializeInterestRSRate(DbSet<InterestRSRateLocal> InterestRsRates)
        {
            var interestRsRateViewModel = new PredefinedRateViewModel();

            interestRsRateViewModel.RateTitle = Strings.INTEREST_RS_RATE_TITLE;
            interestRsRateViewModel.RateAbbreviation = Strings.INTEREST_RS_RATE_ABBREVIATION;
            interestRsRateViewModel.RateDescription = Strings.INTEREST_RS_RATE_DESCRIPTION;
            // The CalculationRateType tag is what tells apart view models that otherwise share the
            // same class.
            interestRsRateViewModel.PredefinedRateType = CalculationRateType.INTEREST_RS;   

            foreach (var rate in InterestRsRates)
            {
                // Each entity becomes one RateViewModel. FromDate is carried into Date and Value
                // into Rate, and Id is kept so the row can be matched again when the edited model
                // is converted back.
                var rateViewModel = new RateViewModel()
                {
                    Id = rate.Id,
                    Date = rate.FromDate,
                    Rate = rate.Value
                };

                interestRsRateViewModel.Rates.Add(rateViewModel);
            }

            return interestRsRateViewModel;
        }

        /// <summary>
        /// The same single-value mapping as initializeInterestRSRate, but with the Article Four
        /// resource strings and its own CalculationRateType. Each row's Id, FromDate and Value are
        /// copied into Rates in the order the query returns them.
        /// </summary>
        public PredefinedRateViewModel initializeArticleFourInterestRSRate(
            DbSet<ArticleFourInterestRSRateLocal> rates)
        {
            var articleFourInterestRsRatePredefinedViewModel = new PredefinedRateViewModel();

            articleFourInterestRsRatePredefinedViewModel.RateTitle = Strings.ARTICLE_FOUR_INTEREST_RS_RATE_TITLE;
            articleFourInterestRsRatePredefinedViewModel.RateAbbreviation =
                Strings.ARTICLE_FOUR_INTEREST_RS_RATE_ABBREVIATION;
            articleFourInterestRsRatePredefinedViewModel.RateDescription =
                Strings.ARTICLE_FOUR_INTEREST_RS_RATE_DESCRIPTION;
            articleFourInterestRsRatePredefinedViewModel.PredefinedRateType = CalculationRateType.ARTICLE_FOUR_INTEREST_RS;
            foreach (var rate in rates)
            {
                var rateViewModel = new RateViewModel()
                {
                    Id = rate.Id,
                    Date = rate.FromDate,
                    Rate = rate.Value,
                };

                articleFourInterestRsRatePredefinedViewModel.Rates.Add(rateViewModel);
            }

            return articleFourInterestRsRatePredefinedViewModel;
        }

        /// <summary>
        /// The single-value mapping for the consumer price index table. Metadata comes from the
        /// CONSUMER_PRICE_INDEX resource keys, and every row adds one RateViewModel to Rates.
        /// </summary>
        public PredefinedRateViewModel initializeConsumerPriceIndexRate(
            DbSet<ConsumerPriceIndexRateLocal> rates)
        {
            var consumerPriceIndexRatePredefinedViewModel = new PredefinedRateViewModel();

            consumerPriceIndexRatePredefinedViewModel.RateTitle = Strings.CONSUMER_PRICE_INDEX_RATE_TITLE;
            consumerPriceIndexRatePredefinedViewModel.RateAbbreviation = Strings.CONSUMER_PRICE_INDEX_RATE_ABBREVIATION;
            consumerPriceIndexRatePredefinedViewModel.RateDescription = Strings.CONSUMER_PRICE_INDEX_RATE_DESCRIPTION;
            consumerPriceIndexRatePredefinedViewModel.PredefinedRateType = CalculationRateType.CONSUMER_PRICE_INDEX;
            foreach (var rate in rates)
            {
                var rateViewModel = new RateViewModel()
                {
                    Id = rate.Id,
                    Date = rate.FromDate,
                    Rate = rate.Value,
                };

                consumerPriceIndexRatePredefinedViewModel.Rates.Add(rateViewModel);
            }

            return consumerPriceIndexRatePredefinedViewModel;
        }

        /// <summary>
        /// The same as initializeConsumerPriceIndexRate, but reading the BG table. It uses the
        /// CONSUMER_PRICE_INDEX_BG strings and rate type, so the two index models stay separate.
        /// </summary>
        public PredefinedRateViewModel initializeConsumerPriceIndexBGRate(
            DbSet<ConsumerPriceIndexBGRateLocal> rates)
        {
            PredefinedRateViewModel consumerPriceIndexbgRatePredefinedViewModel = new PredefinedRateViewModel();

            consumerPriceIndexbgRatePredefinedViewModel.RateTitle = Strings.CONSUMER_PRICE_INDEX_BG_RATE_TITLE;
            consumerPriceIndexbgRatePredefinedViewModel.RateAbbreviation = Strings.CONSUMER_PRICE_INDEX_BG_RATE_ABBREVIATION;
            consumerPriceIndexbgRatePredefinedViewModel.RateDescription = Strings.CONSUMER_PRICE_INDEX_BG_RATE_DESCRIPTION;
            consumerPriceIndexbgRatePredefinedViewModel.PredefinedRateType = CalculationRateType.CONSUMER_PRICE_INDEX_BG;
            foreach (var rate in rates)
            {
                var rateViewModel = new RateViewModel()
                {
                    Id = rate.Id,
                    Date = rate.FromDate,
                    Rate = rate.Value,
                };

                consumerPriceIndexbgRatePredefinedViewModel.Rates.Add(rateViewModel);
            }

            return consumerPriceIndexbgRatePredefinedViewModel;
        }

        /// <summary>
        /// The single-value mapping for the NBS reference rate table, tagged
        /// CalculationRateType.REFERENCE_NBS.
        /// </summary>
        public PredefinedRateViewModel initializeReferenceNBSRate(DbSet<ReferenceNBSRateLocal> ReferenceRates)
        {
            var ReferenceRateViewModel = new PredefinedRateViewModel();

            ReferenceRateViewModel.RateTitle = Strings.REFERENCE_NBS_RATE_TITLE;
            ReferenceRateViewModel.RateAbbreviation = Strings.REFERENCE_NBS_RATE_ABBREVIATION;
            ReferenceRateViewModel.RateDescription = Strings.REFERENCE_NBS_RATE_DESCRIPTION;
            ReferenceRateViewModel.PredefinedRateType = CalculationRateType.REFERENCE_NBS;

            foreach (var rate in ReferenceRates)
            {
                var rateViewModel = new RateViewModel()
                {
                    Id = rate.Id,
                    Date = rate.FromDate,
                    Rate = rate.Value
                };

                ReferenceRateViewModel.Rates.Add(rateViewModel);
            }

            return ReferenceRateViewModel;
        }

        /// <summary>
        /// The single-value mapping for the Eskont table. An empty DbSet gives a model whose Rates
        /// stays empty.
        /// </summary>
        public PredefinedRateViewModel initializeEskontRate(DbSet<EskontRateLocal> EskontRates)
        {
            var EskontRateViewModel = new PredefinedRateViewModel();

            EskontRateViewModel.RateTitle = Strings.ESKONT_RATE_TITLE;
            EskontRateViewModel.RateAbbreviation = Strings.ESKONT_RATE_ABBREVIATION;
            EskontRateViewModel.RateDescription = Strings.ESKONT_RATE_DESCRIPTION;
            EskontRateViewModel.PredefinedRateType = CalculationRateType.ESKONT;

            foreach (var rate in EskontRates)
            {
                var rateViewModel = new RateViewModel()
                {
                    Id = rate.Id,
                    Date = rate.FromDate,
                    Rate = rate.Value
                };

                EskontRateViewModel.Rates.Add(rateViewModel);
            }

            return EskontRateViewModel;
        }

        /// <summary>
        /// The single-value mapping for the JP table, tagged CalculationRateType.JP.
        /// </summary>
        public PredefinedRateViewModel initializeJPRate(DbSet<JPRateLocal> JPRates)
        {
            var JPRateViewModel = new PredefinedRateViewModel();

            JPRateViewModel.RateTitle = Strings.JP_RATE_TITLE;
            JPRateViewModel.RateAbbreviation = Strings.JP_RATE_ABBREVIATION;
            JPRateViewModel.RateDescription = Strings.JP_RATE_DESCRIPTION;
            JPRateViewModel.PredefinedRateType = CalculationRateType.JP;

            foreach (var rate in JPRates)
            {
                var rateViewModel = new RateViewModel()
                {
                    Id = rate.Id,
                    Date = rate.FromDate,
                    Rate = rate.Value
                };

                JPRateViewModel.Rates.Add(rateViewModel);
            }

            return JPRateViewModel;
        }
        
        /// <summary>
        /// The single-value mapping for the DEM table. Note that its rate type is DEM_RATE, not
        /// DEM.
        /// </summary>
        public PredefinedRateViewModel initializeDEMRate(DbSet<DEMRateLocal> DEMRates)
        {
            var DEMRateViewModel = new PredefinedRateViewModel();

            DEMRateViewModel.RateTitle = Strings.DEM_RATE_TITLE;
            DEMRateViewModel.RateAbbreviation = Strings.DEM_RATE_ABBREVIATION;
            DEMRateViewModel.RateDescription = Strings.DEM_RATE_DESCRIPTION;
            DEMRateViewModel.PredefinedRateType = CalculationRateType.DEM_RATE;

            foreach (var rate in DEMRates)
            {
                var rateViewModel = new RateViewModel()
                {
                    Id = rate.Id,
                    Date = rate.FromDate,
                    Rate = rate.Value
                };

                DEMRateViewModel.Rates.Add(rateViewModel);
            }

            return DEMRateViewModel;
        }
        
        /// <summary>
        /// The single-value mapping for the ECB table, tagged CalculationRateType.ECB.
        /// </summary>
        public PredefinedRateViewModel initializeECBRate(DbSet<ECBRateLocal> ECBRates)
        {
            var ECBRateViewModel = new PredefinedRateViewModel();

            ECBRateViewModel.RateTitle = Strings.ECB_RATE_TITLE;
            ECBRateViewModel.RateAbbreviation = Strings.ECB_RATE_ABBREVIATION;
            ECBRateViewModel.RateDescription = Strings.ECB_RATE_DESCRIPTION;
            ECBRateViewModel.PredefinedRateType = CalculationRateType.ECB;

            foreach (var rate in ECBRates)
            {
                var rateViewModel = new RateViewModel()
                {
                    Id = rate.Id,
                    Date = rate.FromDate,
                    Rate = rate.Value
                };

                ECBRateViewModel.Rates.Add(rateViewModel);
            }

            return ECBRateViewModel;
        }
        
        /// <summary>
        /// The single-value mapping for the USD table. This is distinct from
        /// initializeUSDInterestRSRate, which reads a different entity set.
        /// </summary>
        public PredefinedRateViewModel initializeUSDRate(DbSet<USDRateLocal> USDRates)
        {
            var USDRateViewModel = new PredefinedRateViewModel();

            USDRateViewModel.RateTitle = Strings.USD_RATE_TITLE;
            USDRateViewModel.RateAbbreviation = Strings.USD_RATE_ABBREVIATION;
            USDRateViewModel.RateDescription = Strings.USD_RATE_DESCRIPTION;
            USDRateViewModel.PredefinedRateType = CalculationRateType.USD;

            foreach (var rate in USDRates)
            {
                var rateViewModel = new RateViewModel()
                {
                    Id = rate.Id,
                    Date = rate.FromDate,
                    Rate = rate.Value
                };

                USDRateViewModel.Rates.Add(rateViewModel);
            }

            return USDRateViewModel;
        }


        /// <summary>
        /// The single-value mapping for the CHF table. It is distinct from
        /// initializeCHFInterestRSRate and initializeLiborCHFRates, which read other tables.
        /// </summary>
        public PredefinedRateViewModel initializeCHFRate(DbSet<CHFRateLocal> rates)
        {
            var CHFRateViewModel = new PredefinedRateViewModel();

            CHFRateViewModel.RateTitle = Strings.CHF_RATE_TITLE;
            CHFRateViewModel.RateAbbreviation = Strings.CHF_RATE_ABBREVIATION;
            CHFRateViewModel.RateDescription = Strings.CHF_RATE_DESCRIPTION;
            CHFRateViewModel.PredefinedRateType = CalculationRateType.CHF;

            foreach (var rate in rates)
            {
                var rateViewModel = new RateViewModel()
                {
                    Id = rate.Id,
                    Date = rate.FromDate,
                    Rate = rate.Value
                };

                CHFRateViewModel.Rates.Add(rateViewModel);
            }

            return CHFRateViewModel;
        }

        /// <summary>
        /// The single-value mapping for the euro interest table, tagged EURO_INTEREST_RS.
        /// </summary>
        public PredefinedRateViewModel initializeEuroInterestRSRate(
            DbSet<EuroInterestRSRateLocal> EuroInterestRSRates)
        {
            var EuroInterestRSViewModel = new PredefinedRateViewModel();

            EuroInterestRSViewModel.RateTitle = Strings.EURO_INTEREST_RS_RATE_TITLE;
            EuroInterestRSViewModel.RateAbbreviation = Strings.EURO_INTEREST_RS_RATE_ABBREVIATION;
            EuroInterestRSViewModel.RateDescription = Strings.EURO_INTEREST_RS_RATE_DESCRIPTION;
            EuroInterestRSViewModel.PredefinedRateType = CalculationRateType.EURO_INTEREST_RS;

            foreach (var rate in EuroInterestRSRates)
            {
                var rateViewModel = new RateViewModel()
                {
                    Id = rate.Id,
                    Date = rate.FromDate,
                    Rate = rate.Value
                };

                EuroInterestRSViewModel.Rates.Add(rateViewModel);
            }

            return EuroInterestRSViewModel;
        }

        /// <summary>
        /// The single-value mapping for the USD interest table, tagged USD_INTEREST_RS.
        /// </summary>
        public PredefinedRateViewModel initializeUSDInterestRSRate(
            DbSet<USDInterestRSRateLocal> USDInterestRSRates)
        {
            var USDInterestRSViewModel = new PredefinedRateViewModel();

            USDInterestRSViewModel.RateTitle = Strings.USD_INTEREST_RS_RATE_TITLE;
            USDInterestRSViewModel.RateAbbreviation = Strings.USD_INTEREST_RS_RATE_ABBREVIATION;
            USDInterestRSViewModel.RateDescription = Strings.USD_INTEREST_RS_RATE_DESCRIPTION;
            USDInterestRSViewModel.PredefinedRateType = CalculationRateType.USD_INTEREST_RS;

            foreach (var rate in USDInterestRSRates)
            {
                var rateViewModel = new RateViewModel()
                {
                    Id = rate.Id,
                    Date = rate.FromDate,
                    Rate = rate.Value
                };

                USDInterestRSViewModel.Rates.Add(rateViewModel);
            }

            return USDInterestRSViewModel;
        }

        /// <summary>
        /// The single-value mapping for the CHF interest table, tagged CHF_INTEREST_RS.
        /// </summary>
        public PredefinedRateViewModel initializeCHFInterestRSRate(DbSet<CHFInterestRSRateLocal> rates)
        {
            var CHFInterestRSViewModel = new PredefinedRateViewModel();

            CHFInterestRSViewModel.RateTitle = Strings.CHF_INTEREST_RS_RATE_TITLE;
            CHFInterestRSViewModel.RateAbbreviation = Strings.CHF_INTEREST_RS_RATE_ABBREVIATION;
            CHFInterestRSViewModel.RateDescription = Strings.CHF_INTEREST_RS_RATE_DESCRIPTION;
            CHFInterestRSViewModel.PredefinedRateType = CalculationRateType.CHF_INTEREST_RS;

            foreach (var rate in rates)
            {
                var rateViewModel = new RateViewModel()
                {
                    Id = rate.Id,
                    Date = rate.FromDate,
                    Rate = rate.Value
                };

                CHFInterestRSViewModel.Rates.Add(rateViewModel);
            }

            return CHFInterestRSViewModel;
        }

        /// <summary>
        /// Unlike the single-value initializers, this fills BankingAnnuitiesRates and leaves Rates
        /// untouched. Each stored row carries three tenors, so a row with one-, three- and
        /// six-month values of 1, 2 and 3 becomes one BankingAnnuitiesRateViewModel holding all
        /// three.
        /// </summary>
        public PredefinedRateViewModel initializeEuriborRates(DbSet<EuriborRateLocal> rates)
        {
            var euriborRatesViewModel = new PredefinedRateViewModel();

            euriborRatesViewModel.RateTitle = Strings.EURIBOR_RATE_TITLE;
            euriborRatesViewModel.RateAbbreviation = Strings.EURIBOR_RATE_ABBREVIATION;
            euriborRatesViewModel.RateDescription = Strings.EURIBOR_RATE_DESCRIPTION;
            euriborRatesViewModel.PredefinedRateType = CalculationRateType.EURIBOR;

            foreach (var rate in rates)
            {
                // All three tenor columns are copied side by side under one Id and Date, so a
                // single view row stands for a whole stored row.
                var bankingAnnuitiesRateViewModel = new BankingAnnuitiesRateViewModel()
                {
                    Id = rate.Id,
                    Date = rate.FromDate,
                    OneMonthRate = rate.OneMonthRate,
                    ThreeMonthsRate = rate.ThreeMonthsRate,
                    SixMonthsRate = rate.SixMonthsRate
                };

                euriborRatesViewModel.BankingAnnuitiesRates.Add(bankingAnnuitiesRateViewModel);
            }

            return euriborRatesViewModel;
        }

        /// <summary>
        /// The same three-tenor mapping as initializeEuriborRates, but reading the Libor CHF table
        /// with its own strings and CalculationRateType.LIBOR_CHF. The results go into
        /// BankingAnnuitiesRates.
        /// </summary>
        public PredefinedRateViewModel initializeLiborCHFRates(DbSet<LiborCHFRateLocal> rates)
        {
            var liborCHFRatesViewModel = new PredefinedRateViewModel();

            liborCHFRatesViewModel.RateTitle = Strings.LIBOR_CHF_RATE_TITLE;
            liborCHFRatesViewModel.RateAbbreviation = Strings.LIBOR_CHF_ABBREVIATION;
            liborCHFRatesViewModel.RateDescription = Strings.LIBOR_CHF_DESCRIPTION;
            liborCHFRatesViewModel.PredefinedRateType = CalculationRateType.LIBOR_CHF;

            foreach (var rate in rates)
            {
                var bankingAnnuitiesRateViewModel = new BankingAnnuitiesRateViewModel()
                {
                    Id = rate.Id,
                    Date = rate.FromDate,
                    OneMonthRate = rate.OneMonthRate,
                    ThreeMonthsRate = rate.ThreeMonthsRate,
                    SixMonthsRate = rate.SixMonthsRate
                };

                liborCHFRatesViewModel.BankingAnnuitiesRates.Add(bankingAnnuitiesRateViewModel);
            }

            return liborCHFRatesViewModel;
        }

        #endregion

        # region - MY RATE - //
        
        /// <summary>
        /// Returns one MyRateViewModel per user-defined rate. The rows are read from the MyRates
        /// set of the helper's own context, so they reflect whichever context DbContextLocal holds
        /// at call time.
        /// </summary>
        public List<MyRateViewModel> initializeMyRates(DbSet<MyRate> rates)
        {
            var myRatesViewModel = new List<MyRateViewModel>();

            // This query goes through ctx, which is the context shared by every user of the
            // singleton instance.
            foreach (var myRate in ctx.MyRates)
            {
                // MyRateViewModel is built straight from the entity; its Rates list is whatever
                // that constructor fills in.
                var myRateViewModel = new MyRateViewModel(myRate);
                // Every returned custom rate has at least one row. A MyRate with no rows gets one
                // default RateViewModel, so it comes out with Rates.Count equal to 1 instead of 0.
                if (myRateViewModel.Rates.Count == 0)
                {
                    // The added row has only default values. Callers that read Date from it get no
                    // date.
                    myRateViewModel.Rates.Add(new RateViewModel());
                }

                myRatesViewModel.Add(myRateViewModel);
            }

            return myRatesViewModel;
        }

        #endregion

        #endregion

        #region - DOMAIN MODELS - //

        /// <summary>
        /// Turns each entry of viewModel.Rates into a new T and ignores BankingAnnuitiesRates. For
        /// example, a row with Id 5 and Rate 3.5 becomes a T with Id 5 and Value 3.5. Because Date
        /// is cast from a nullable value, any row without a date throws InvalidOperationException,
        /// and no list is returned at all. An empty Rates list gives an empty result.
        /// </summary>
        public List<T> initializePredefineRateDomainModel<T>(PredefinedRateViewModel viewModel) where T : Rate, new()
        {
            var domainModels = new List<T>();
            // The output keeps the order of the view model's rows, one entity per row, with
            // duplicates kept as they are.
            foreach (var rate in viewModel.Rates)
            {
                // The new() constraint allows a fresh instance to be built for any Rate subtype.
                // Id is copied unchanged, so each entity keeps the key of the row it came from.
                T domainModel = new T()
                {
                    Id = rate.Id, FromDate = (DateTime) rate.Date, Value = rate.Rate
                };
                domainModels.Add(domainModel);
            }

            return domainModels;
        }

        /// <summary>
        /// Same as initializePredefineRateDomainModel, but for the three-tenor rows in
        /// BankingAnnuitiesRates. The plain Rates list is never read here. The date is cast from a
        /// nullable value, so a row without a date throws InvalidOperationException and the whole
        /// conversion fails.
        /// </summary>
        public List<T> initializeBankingAnnuitiesDomainModel<T>(PredefinedRateViewModel viewModel)
            where T : BankingAnnuitiesRate, new()
        {
            var domainModels = new List<T>();
            // Rows are converted in list order. An empty BankingAnnuitiesRates list returns an
            // empty list.
            foreach (var rate in viewModel.BankingAnnuitiesRates)
            {
                // All three tenor values go straight across with no conversion. Only Date needs
                // the cast.
                T domainModel = new T()
                {
                    Id = rate.Id,
                    FromDate = (DateTime) rate.Date,
                    OneMonthRate = rate.OneMonthRate,
                    ThreeMonthsRate = rate.ThreeMonthsRate,
                    SixMonthsRate = rate.SixMonthsRate
                };
                domainModels.Add(domainModel);
            }

            return domainModels;
        }

        #endregion
    }
}
