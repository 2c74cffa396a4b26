/*
 * An Entity Framework 6 code-first context that maps rate series, legal data, letters, creditors,
 * settings and calculation configurations to one database. Constructing a context registers an
 * initializer that applies pending migrations from the Migrations Configuration class, so the
 * schema is brought up to date on first use before any query runs. OnModelCreating builds the
 * model that those migrations must match. It pins table names for the interest-rate entities,
 * gives every money or rate column a precision of 22 and a scale of 4, and makes deleting a
 * calculation configuration also delete its changes.
 */
using Zalnodor.Interest.Data.Migrations;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.DomainModels;
using System.Data.Entity;

namespace Zalnodor.Interest.Data
{
    public class RatesDbContext : DbContext
    {
        /// <summary>
        /// EF6 reads the string as the name of a connection string in the application config. If no
        /// entry has that name, it uses the string as the database name on the default connection
        /// factory.
        /// </summary>
        public RatesDbContext()
            : base("RatesDbContextConnection")
        {
            // SetInitializer is a static setting for the context type, so each construction
            // registers the same initializer again. It runs once per AppDomain, on the first use
            // of a context.
            Database.SetInitializer(new MigrateDatabaseToLatestVersion<RatesDbContext, Configuration>()); //when the changes to the code first are made, the MigrateDatabaseToLatestVersion migrate them
            // This applies only to this instance. Entities with invalid annotated values are sent
            // to the database as they are, and any rejection comes back as a database update error
            // rather than an entity validation error.
            Configuration.ValidateOnSaveEnabled = false; //if this property is set to true, data entities are validated before save changes is called, in our case this valition is not required and is turned off
        }

        #region DbSets

        #region My Rates

        /// <summary>
        /// These are user-defined rates and their values. MyRateValue.Value is stored with
        /// precision 22 and scale 4, set in OnModelCreating.
        /// </summary>
        public DbSet<MyRate> MyRates { get; set; }

        public DbSet<MyRateValue> MyRateValues { get; set; }

        #endregion

        #region Interest Rates

        /// <summary>
        /// Each interest-rate set below has an explicit table name in OnModelCreating. Renaming one
        /// of these entity classes therefore keeps its table name instead of following the new
        /// class name.
        /// </summary>
        public DbSet<ArticleFourInterestRSRateLocal> ArticleFourInterestRSRates { get; set; }

        public DbSet<CHFInterestRSRateLocal> CHFInterestRSRates { get; set; }

        public DbSet<CHFRateLocal> CHFRates { get; set; }

        public DbSet<ConsumerPriceIndexBGRateLocal> ConsumerPriceIndexBGRates { get; set; }

        public DbSet<ConsumerPriceIndexRateLocal> ConsumerPriceIndexRates { get; set; }

        public DbSet<DEMRateLocal> DEMRates { get; set; }

        public DbSet<ECBRateLocal> ECBRates { get; set; }

        public DbSet<EskontRateLocal> EskontRates { get; set; }

        public DbSet<EuroInterestRSRateLocal> EuroInterestRSRates { get; set; }

        public DbSet<InterestRSRateLocal> InterestRSRates { get; set; }

        public DbSet<JPRateLocal> JPRates { get; set; }

        public DbSet<ReferenceNBSRateLocal> ReferenceNBSRates { get; set; }

        public DbSet<USDInterestRSRateLocal> USDInterestRSRates { get; set; }

        public DbSet<USDRateLocal> USDRates { get; set; }

        #endregion

        #region Banking Annuities

        /// <summary>
        /// Both annuity rate sets store a one-month, three-month and six-month rate per row, each
        /// at precision 22 and scale 4.
        /// </summary>
        public DbSet<EuriborRateLocal> EuriborRates { get; set; }

        public DbSet<LiborCHFRateLocal> LiborCHFRates { get; set; }

        #endregion

        #region LegalData

        public DbSet<RegulationValidTypeLocal> RegulationValidTypes { get; set; }

        public DbSet<JurisprudenceTypeLocal> JurisprudenceTypes { get; set; }

        public DbSet<RegulationLocal> Regulations { get; set; }

        public DbSet<JurisprudenceLocal> Jurisprudences { get; set; }

        public DbSet<InterpretationLocal> Interpretations { get; set; }

        #endregion

        public DbSet<Letter> Letters { get; set; }

        public DbSet<Creditor> Creditors { get; set; }

        public DbSet<Heading> Headings { get; set; }

        public DbSet<PromptnessInformation> PromptnessInformations { get; set; }

        public DbSet<HelpLocal> Help { get; set; }

        /// <summary>
        /// The property name is the EF pluralization of the type name.
        /// </summary>
        public DbSet<DatabaseImportExportInfo> DatabaseImportExportInfoes { get; set; }

        #region Calculations
        /// <summary>
        /// The precision rules and the cascade rule in OnModelCreating are set on
        /// CalculationConfiguration. They reach these configuration types only through their
        /// mapping to that type.
        /// </summary>
        public DbSet<AgreedRateFixedCalculationConfiguration> AgreedRateFixedCalculationConfigurations { get; set; }

        public DbSet<AgreedRateVariableCalculationConfiguration> AgreedRateVariableCalculationConfigurations { get; set; }

        public DbSet<BankingAnnuitiesCalculationConfiguration> BankingAnnuitiesCalculationConfigurations { get; set; }

        public DbSet<DefaultInterestCalculationConfiguration> DefaultInterestCalculationConfigurations { get; set; }

        public DbSet<DiscountRateCalculationConfiguration> DiscountRateCalculationConfigurations { get; set; }

        public DbSet<ForeignCurrencyCalculationConfiguration> ForeignCurrencyCalculationConfigurations { get; set; }

        public DbSet<PublicRevenuesCalculationConfiguration> PublicRevenuesCalculationConfigurations { get; set; }

        public DbSet<RevaluationCalculationConfiguration> RevaluationCalculationConfigurations { get; set; }

        public DbSet<CalculationDebitor> CalculationDebitors { get; set; }

        public DbSet<CalculationCreditor> CalculationCreditors { get; set; }

        /// <summary>
        /// Each change belongs to exactly one calculation configuration and is removed when that
        /// configuration is deleted.
        /// </summary>
        public DbSet<CalculationChange> CalculationChanges { get; set; }

        #endregion

        public DbSet<Setting> Settings { get; set; }

        #endregion// DbSets

        #region Setting properties precision and scale for financial fields

        /// <summary>
        /// EF calls this when it first builds the model for this context type and then caches the
        /// result. Any change made here alters the model, so it needs a matching migration before
        /// the initializer in the constructor can bring the schema in line.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            //creates new table
            modelBuilder.Entity<ArticleFourInterestRSRateLocal>()
                        .ToTable("ArticleFourInterestRSRateLocals");

            //creates new table
            modelBuilder.Entity<CHFInterestRSRateLocal>()
                        .ToTable("CHFInterestRSRateLocals");

            //creates new table
            modelBuilder.Entity<CHFRateLocal>()
                        .ToTable("CHFRateLocals");

            //creates new table
            modelBuilder.Entity<ConsumerPriceIndexBGRateLocal>()
                        .ToTable("ConsumerPriceIndexBGRateLocals");

            //creates new table
            modelBuilder.Entity<ConsumerPriceIndexRateLocal>()
                        .ToTable("ConsumerPriceIndexRateLocals");

            //creates new table
            modelBuilder.Entity<DEMRateLocal>()
                        .ToTable("DEMRateLocals");

            //creates new table
            modelBuilder.Entity<ECBRateLocal>()
                        .ToTable("ECBRateLocals");

            //creates new table
            modelBuilder.Entity<EskontRateLocal>()
                        .ToTable("EskontRateLocals");

            //creates new table
            modelBuilder.Entity<EuroInterestRSRateLocal>()
                        .ToTable("EuroInterestRSRateLocals");

            //creates new table
            modelBuilder.Entity<InterestRSRateLocal>()
                        .ToTable("InterestRSRateLocals");

            //creates new table
            modelBuilder.Entity<JPRateLocal>()
                        .ToTable("JPRateLocals");

            //creates new table
            modelBuilder.Entity<ReferenceNBSRateLocal>()
                        .ToTable("ReferenceNBSRateLocals");

            //creates new table
            modelBuilder.Entity<USDInterestRSRateLocal>()
                        .ToTable("USDInterestRSRateLocals");

            //creates new table
            modelBuilder.Entity<USDRateLocal>()
                        .ToTable("USDRateLocals");

            // Precision 22 with scale 4 allows 18 digits before the decimal point and 4 after. For
            // example, a rate of 3.14159 keeps only 3.1416 or 3.1415 in the database, depending on
            // how the extra digit is handled. The same rule is repeated for each rate entity
            // below.
            modelBuilder.Entity<MyRateValue>()
                        .Property(x => x.Value)
                        .HasPrecision(22, 4);

            // The explicit table mappings above do not set column types, so every Value column
            // needs its own precision rule.
            modelBuilder.Entity<ArticleFourInterestRSRateLocal>()
                        .Property(x => x.Value)
                        .HasPrecision(22, 4);

            modelBuilder.Entity<CHFInterestRSRateLocal>()
                        .Property(x => x.Value)
                        .HasPrecision(22, 4);

            modelBuilder.Entity<CHFRateLocal>()
                        .Property(x => x.Value)
                        .HasPrecision(22, 4);

            modelBuilder.Entity<ConsumerPriceIndexBGRateLocal>()
                        .Property(x => x.Value)
                        .HasPrecision(22, 4);

            modelBuilder.Entity<ConsumerPriceIndexRateLocal>()
                        .Property(x => x.Value)
                        .HasPrecision(22, 4);

            modelBuilder.Entity<DEMRateLocal>()
                        .Property(x => x.Value)
                        .HasPrecision(22, 4);

            modelBuilder.Entity<ECBRateLocal>()
                        .Property(x => x.Value)
                        .HasPrecision(22, 4);

            modelBuilder.Entity<EskontRateLocal>()
                        .Property(x => x.Value)
                        .HasPrecision(22, 4);

            modelBuilder.Entity<EuroInterestRSRateLocal>()
                        .Property(x => x.Value)
                        .HasPrecision(22, 4);

            modelBuilder.Entity<InterestRSRateLocal>()
                        .Property(x => x.Value)
                        .HasPrecision(22, 4);

            modelBuilder.Entity<JPRateLocal>()
                        .Property(x => x.Value)
                        .HasPrecision(22, 4);

            modelBuilder.Entity<ReferenceNBSRateLocal>()
                        .Property(x => x.Value)
                        .HasPrecision(22, 4);

            modelBuilder.Entity<USDInterestRSRateLocal>()
                        .Property(x => x.Value)
                        .HasPrecision(22, 4);

            modelBuilder.Entity<USDRateLocal>()
                        .Property(x => x.Value)
                        .HasPrecision(22, 4);

            // The common base of the Euribor and Libor CHF rows is no table of its own; each keeps
            // its rows in its own table.
            modelBuilder.Ignore<BankingAnnuitiesRate>();

            // Each tenor column is set separately because HasPrecision configures one property at
            // a time.
            modelBuilder.Entity<EuriborRateLocal>()
                        .Property(x => x.OneMonthRate)
                        .HasPrecision(22, 4);

            modelBuilder.Entity<EuriborRateLocal>()
                        .Property(x => x.ThreeMonthsRate)
                        .HasPrecision(22, 4);

            modelBuilder.Entity<EuriborRateLocal>()
                        .Property(x => x.SixMonthsRate)
                        .HasPrecision(22, 4);

            modelBuilder.Entity<LiborCHFRateLocal>()
                        .Property(x => x.OneMonthRate)
                        .HasPrecision(22, 4);

            modelBuilder.Entity<LiborCHFRateLocal>()
                        .Property(x => x.ThreeMonthsRate)
                        .HasPrecision(22, 4);

            modelBuilder.Entity<LiborCHFRateLocal>()
                        .Property(x => x.SixMonthsRate)
                        .HasPrecision(22, 4);

            // Amount is the money value of a single calculation change. It uses the same 22,4
            // precision as the totals below, so sums over changes and stored totals keep the same
            // scale.
            modelBuilder.Entity<CalculationChange>()
                        .Property(x => x.Amount)
                        .HasPrecision(22, 4);

            // Sums is navigated as a complex property, and by EF's convention its fields become
            // columns on the configuration's table named Sums_ followed by the field name, such as
            // Sums_TotalDebit. The property names RemaingInterest and RemaingPrincipal become
            // column names exactly as spelled.
            modelBuilder.Entity<CalculationConfiguration>()
                        .Property(x => x.Sums.TotalDebit)
                        .HasPrecision(22, 4);

            modelBuilder.Entity<CalculationConfiguration>()
                        .Property(x => x.Sums.TotalPayment)
                        .HasPrecision(22, 4);

            modelBuilder.Entity<CalculationConfiguration>()
                        .Property(x => x.Sums.TotalInterest)
                        .HasPrecision(22, 4);

            modelBuilder.Entity<CalculationConfiguration>()
                        .Property(x => x.Sums.RemaingInterest)
                        .HasPrecision(22, 4);

            modelBuilder.Entity<CalculationConfiguration>()
                        .Property(x => x.Sums.RemaingPrincipal)
                        .HasPrecision(22, 4);

            modelBuilder.Entity<CalculationConfiguration>()
                        .Property(x => x.Sums.TotalDebt)
                        .HasPrecision(22, 4);

            // WithRequired makes the foreign key on CalculationChange non-nullable, so a change
            // cannot exist without a configuration. With cascade on, deleting a configuration
            // removes its change rows in the database, and EF also marks any tracked changes of
            // that configuration as deleted.
            modelBuilder.Entity<CalculationConfiguration>()
                        .HasMany(x => x.Changes)
                        .WithRequired(x => x.Configuration)
                        .WillCascadeOnDelete(true);

            // The base implementation is called last, after the rules above are registered.
            base.OnModelCreating(modelBuilder);
        }

        #endregion//Setting properties precision and scale for financial fields
    }
}
