/*
 * Entity Framework migration that builds the application's whole database from nothing and can
 * remove it again. Up creates the calculation, rate, letter, document and settings tables with
 * their keys and indexes. Down drops foreign keys, then indexes, then tables. The
 * IMigrationMetadata members supply the migration's Id and the stored target model that Entity
 * Framework uses when it decides which migrations are pending. Every foreign key column gets its
 * own index, and only the key from changes to configurations cascades deletes.
 */
namespace Zalnodor.Interest.Data.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class Initial : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Looks up resources named after this type's full name, so the embedded resource file must
        /// keep matching this class's name and namespace.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(Initial));
        
        /// <summary>
        /// Creates the schema that Down() drops, in the reverse order: each table with its primary
        /// key, foreign keys and the indexes on them.
        /// </summary>
        public override void Up()
        {
            // Every kind of calculation configuration shares this one table. The required
            // Discriminator column, up to 128 characters, is where Entity Framework records each
            // row's concrete type, while nullable columns such as PersonsRelationType, MyRateId
            // and FixedRate can stay empty. The Sums_ columns hold a calculation's totals as
            // decimal(22,4), up to 18 digits before the point and four after. FixedRate is
            // decimal(18,2) and keeps only two decimals, so a value like 12.345 cannot be stored
            // exactly.
            CreateTable(
                "dbo.CalculationConfigurations",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CalculationType = c.Int(nullable: false),
                        From = c.DateTime(nullable: false),
                        To = c.DateTime(nullable: false),
                        Date = c.DateTime(),
                        Designation = c.String(),
                        AuthorizedPerson = c.String(),
                        ReportNote = c.String(),
                        Location = c.String(),
                        Method = c.Int(nullable: false),
                        Mode = c.Int(nullable: false),
                        PaymentMethod = c.Int(nullable: false),
                        RateType = c.Int(nullable: false),
                        MyRateType = c.Int(nullable: false),
                        MyRateId = c.Int(),
                        FixedRate = c.Decimal(precision: 18, scale: 2),
                        ApplicationOfPenaltyInterestRate = c.Int(nullable: false),
                        ApplicationRateOfRetailPrice = c.Int(nullable: false),
                        TransferOfEquityAtCombinedMethod = c.Int(nullable: false),
                        MethodFoCalculationForNegativeRate = c.Int(nullable: false),
                        Sums_TotalDebit = c.Decimal(nullable: false, precision: 22, scale: 4),
                        Sums_TotalPayment = c.Decimal(nullable: false, precision: 22, scale: 4),
                        Sums_TotalInterest = c.Decimal(nullable: false, precision: 22, scale: 4),
                        Sums_RemaingInterest = c.Decimal(nullable: false, precision: 22, scale: 4),
                        Sums_RemaingPrincipal = c.Decimal(nullable: false, precision: 22, scale: 4),
                        Sums_TotalDebt = c.Decimal(nullable: false, precision: 22, scale: 4),
                        PersonsRelationType = c.Int(),
                        Discriminator = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => t.Id);

            // Debits and payments of a calculation, one row each with type, date and amount.
            // Configuration_Id is required and its key cascades, so deleting a configuration also
            // deletes all of its change rows.
            CreateTable(
                "dbo.CalculationChanges",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Type = c.Int(nullable: false),
                        Date = c.DateTime(nullable: false),
                        Amount = c.Decimal(nullable: false, precision: 22, scale: 4),
                        AccountDate = c.DateTime(),
                        AccountNumber = c.String(),
                        Configuration_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CalculationConfigurations", t => t.Configuration_Id, cascadeDelete: true)
                .Index(t => t.Configuration_Id);

            // Id is not an identity column. It is both the primary key and the foreign key to
            // dbo.CalculationConfigurations, so a row takes its configuration's Id and a
            // configuration has at most one creditor row. The key does not cascade, so this row
            // has to be deleted before its configuration can be.
            CreateTable(
                "dbo.CalculationCreditors",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Name = c.String(),
                        Adress = c.String(),
                        Email = c.String(),
                        Telephone = c.String(),
                        Rest = c.String(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CalculationConfigurations", t => t.Id)
                .Index(t => t.Id);

            // Same shape as dbo.CalculationCreditors: at most one debtor row per configuration,
            // sharing its Id and blocking that configuration's deletion while it exists.
            CreateTable(
                "dbo.CalculationDebitors",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Name = c.String(),
                        Adress = c.String(),
                        Email = c.String(),
                        Telephone = c.String(),
                        Rest = c.String(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CalculationConfigurations", t => t.Id)
                .Index(t => t.Id);

            // Base rows for the predefined rate series, each with a required start date and a
            // decimal(22,4) value. BankingAnnuitiesCalculationConfiguration_Id is nullable, so a
            // rate may stand alone or belong to one banking annuities configuration, which can own
            // many rates.
            CreateTable(
                "dbo.Rates",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        FromDate = c.DateTime(nullable: false),
                        Value = c.Decimal(nullable: false, precision: 22, scale: 4),
                        BankingAnnuitiesCalculationConfiguration_Id = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BankingAnnuitiesCalculationConfigurations", t => t.BankingAnnuitiesCalculationConfiguration_Id)
                .Index(t => t.BankingAnnuitiesCalculationConfiguration_Id);

            // Settings of a banking annuities calculation. CreditAmount and
            // AnnualInterestRateDepended are decimal(18,2) and keep two decimals, not the four
            // kept for rate values. StartDateOfGracePeriod and DurationOfGracePeriod are nullable,
            // while UseGracePeriod is a separate required flag.
            CreateTable(
                "dbo.BankingAnnuitiesCalculationConfigurations",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CreditAmount = c.Decimal(nullable: false, precision: 18, scale: 2),
                        RepaymentCreditInMonths = c.Int(nullable: false),
                        StartDateOfCreditRepayment = c.DateTime(nullable: false),
                        ApplicationOfInterestBeforeStartPeriodOfConvergement = c.Int(nullable: false),
                        Method = c.Int(nullable: false),
                        RateMode = c.Int(nullable: false),
                        AnnualInterestRateDepended = c.Decimal(precision: 18, scale: 2),
                        SelectedCalculationRateTypeDepended = c.Int(nullable: false),
                        SelectedMonthDepended = c.Int(nullable: false),
                        SelectedPeriodOfConvergement = c.Int(nullable: false),
                        UseGracePeriod = c.Boolean(nullable: false),
                        StartDateOfGracePeriod = c.DateTime(),
                        DurationOfGracePeriod = c.Int(),
                    })
                .PrimaryKey(t => t.Id);

            // Stand-alone creditor records with a generated Id, which dbo.Letters can reference.
            CreateTable(
                "dbo.Creditors",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                        Adress = c.String(),
                        Telephone = c.String(),
                        Location = c.String(),
                        Account = c.String(),
                        AuthorizedPerson = c.String(),
                    })
                .PrimaryKey(t => t.Id);

            // Letter texts and the apply-creditor flag. CreditorId is nullable, so a letter may
            // have no creditor. While a creditor is referenced here, deleting it fails because the
            // key does not cascade.
            CreateTable(
                "dbo.Letters",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ApplyCreditorInformation = c.Boolean(nullable: false),
                        IntroductoryText = c.String(),
                        ExplantationText = c.String(),
                        WarningText = c.String(),
                        CreditorId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Creditors", t => t.CreditorId)
                .Index(t => t.CreditorId);

            // One row per start date holding one-, three- and six-month values; all three are
            // required, so a date cannot be stored with one of the terms missing.
            CreateTable(
                "dbo.EuriborRateLocals",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        FromDate = c.DateTime(nullable: false),
                        OneMonthRate = c.Decimal(nullable: false, precision: 22, scale: 4),
                        ThreeMonthsRate = c.Decimal(nullable: false, precision: 22, scale: 4),
                        SixMonthsRate = c.Decimal(nullable: false, precision: 22, scale: 4),
                    })
                .PrimaryKey(t => t.Id);

            // Header and footer texts with three required flags for where the letterhead applies;
            // the table has no column for the images.
            CreateTable(
                "dbo.Headings",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        HeaderText = c.String(),
                        FooterText = c.String(),
                        ApplyingHeadingConfigurationForCalculation = c.Boolean(nullable: false),
                        ApplyingHeadingConfigurationForLetter = c.Boolean(nullable: false),
                        ApplyingHeadingConfigurationForDebitorsList = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id);

            // Id has no identity, so every insert must bring its own Id, and a repeated Id fails
            // the primary key. Text and Version are binary columns, and Deleted is a required flag
            // kept on the row itself.
            CreateTable(
                "dbo.HelpLocals",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Name = c.String(),
                        Text = c.Binary(),
                        Deleted = c.Boolean(nullable: false),
                        Version = c.Binary(),
                    })
                .PrimaryKey(t => t.Id);

            // Same layout as dbo.HelpLocals: an Id supplied by the caller, binary Text and
            // Version, and a required Deleted flag.
            CreateTable(
                "dbo.InterpretationLocals",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Name = c.String(),
                        Text = c.Binary(),
                        Deleted = c.Boolean(nullable: false),
                        Version = c.Binary(),
                    })
                .PrimaryKey(t => t.Id);

            // Like dbo.HelpLocals with a court type and a release date added. Type_Id is an
            // optional link to dbo.JurisprudenceTypeLocals, and a type still referenced here
            // cannot be deleted.
            CreateTable(
                "dbo.JurisprudenceLocals",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Name = c.String(),
                        CourtType = c.String(),
                        ReleaseDate = c.DateTime(),
                        Text = c.Binary(),
                        Deleted = c.Boolean(nullable: false),
                        Version = c.Binary(),
                        Type_Id = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.JurisprudenceTypeLocals", t => t.Type_Id)
                .Index(t => t.Type_Id);

            // Jurisprudence types, again with an Id supplied by the caller rather than generated.
            CreateTable(
                "dbo.JurisprudenceTypeLocals",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Name = c.String(),
                        Deleted = c.Boolean(nullable: false),
                        Version = c.Binary(),
                    })
                .PrimaryKey(t => t.Id);

            // Same shape as dbo.EuriborRateLocals: one row per start date with three required term
            // values.
            CreateTable(
                "dbo.LiborCHFRateLocals",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        FromDate = c.DateTime(nullable: false),
                        OneMonthRate = c.Decimal(nullable: false, precision: 22, scale: 4),
                        ThreeMonthsRate = c.Decimal(nullable: false, precision: 22, scale: 4),
                        SixMonthsRate = c.Decimal(nullable: false, precision: 22, scale: 4),
                    })
                .PrimaryKey(t => t.Id);

            // User-defined rate tables, each with a name and a required Type number; their values
            // live in dbo.MyRateValues.
            CreateTable(
                "dbo.MyRates",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                        Type = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);

            // Dated values of a user rate table. Rate_Id is nullable and its key does not cascade,
            // so deleting a dbo.MyRates row fails while any value still points to it, and those
            // values must be deleted or unlinked first.
            CreateTable(
                "dbo.MyRateValues",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Date = c.DateTime(nullable: false),
                        Value = c.Decimal(nullable: false, precision: 22, scale: 4),
                        Rate_Id = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.MyRates", t => t.Rate_Id)
                .Index(t => t.Rate_Id);

            // A single required date column holding when the rates were last updated.
            CreateTable(
                "dbo.PromptnessInformations",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        RatesDatabaseUpdatedAt = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id);

            // Registration data as three optional strings: control key, registration key and
            // customer name.
            CreateTable(
                "dbo.Registrations",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ControlKey = c.String(),
                        RegistrationKey = c.String(),
                        CustomerName = c.String(),
                    })
                .PrimaryKey(t => t.Id);

            // Like dbo.HelpLocals plus an OfficialGazette text. ValidType_Id optionally links to
            // dbo.RegulationValidTypeLocals, and a validity type still in use there cannot be
            // deleted.
            CreateTable(
                "dbo.RegulationLocals",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Name = c.String(),
                        OfficialGazette = c.String(),
                        Text = c.Binary(),
                        Deleted = c.Boolean(nullable: false),
                        Version = c.Binary(),
                        ValidType_Id = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.RegulationValidTypeLocals", t => t.ValidType_Id)
                .Index(t => t.ValidType_Id);

            // Regulation validity types, with an Id supplied by the caller.
            CreateTable(
                "dbo.RegulationValidTypeLocals",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Name = c.String(),
                        Deleted = c.Boolean(nullable: false),
                        Version = c.Binary(),
                    })
                .PrimaryKey(t => t.Id);

            // Value is a required boolean, so every setting is either on or off. Key has no unique
            // constraint, so two rows can carry the same key.
            CreateTable(
                "dbo.Settings",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Key = c.String(),
                        Value = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id);

            // This table and the thirteen after it hold only an Id that is both the primary key
            // and a foreign key to dbo.Rates. A row's date and value therefore live in the
            // dbo.Rates row with the same Id, and the table a row sits in tells the series apart.
            // That Id must already exist in dbo.Rates before the row can be inserted.
            CreateTable(
                "dbo.ArticleFourInterestRSRateLocals",
                c => new
                    {
                        Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Rates", t => t.Id)
                .Index(t => t.Id);

            CreateTable(
                "dbo.CHFInterestRSRateLocals",
                c => new
                    {
                        Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Rates", t => t.Id)
                .Index(t => t.Id);

            CreateTable(
                "dbo.CHFRateLocals",
                c => new
                    {
                        Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Rates", t => t.Id)
                .Index(t => t.Id);

            CreateTable(
                "dbo.ConsumerPriceIndexBGRateLocals",
                c => new
                    {
                        Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Rates", t => t.Id)
                .Index(t => t.Id);

            CreateTable(
                "dbo.ConsumerPriceIndexRateLocals",
                c => new
                    {
                        Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Rates", t => t.Id)
                .Index(t => t.Id);

            CreateTable(
                "dbo.DEMRateLocals",
                c => new
                    {
                        Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Rates", t => t.Id)
                .Index(t => t.Id);

            CreateTable(
                "dbo.ECBRateLocals",
                c => new
                    {
                        Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Rates", t => t.Id)
                .Index(t => t.Id);

            CreateTable(
                "dbo.EskontRateLocals",
                c => new
                    {
                        Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Rates", t => t.Id)
                .Index(t => t.Id);

            CreateTable(
                "dbo.EuroInterestRSRateLocals",
                c => new
                    {
                        Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Rates", t => t.Id)
                .Index(t => t.Id);

            CreateTable(
                "dbo.InterestRSRateLocals",
                c => new
                    {
                        Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Rates", t => t.Id)
                .Index(t => t.Id);

            CreateTable(
                "dbo.JPRateLocals",
                c => new
                    {
                        Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Rates", t => t.Id)
                .Index(t => t.Id);

            CreateTable(
                "dbo.ReferenceNBSRateLocals",
                c => new
                    {
                        Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Rates", t => t.Id)
                .Index(t => t.Id);

            CreateTable(
                "dbo.USDInterestRSRateLocals",
                c => new
                    {
                        Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Rates", t => t.Id)
                .Index(t => t.Id);

            // Besides its primary key, Id gets a separate index here, as every foreign key column
            // in the schema does.
            CreateTable(
                "dbo.USDRateLocals",
                c => new
                    {
                        Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Rates", t => t.Id)
                .Index(t => t.Id);
        }
        
        /// <summary>
        /// Reverses the schema in a fixed order: foreign keys first, then their indexes, then the
        /// tables. This way no drop is blocked by a constraint that still references the table.
        /// </summary>
        public override void Down()
        {
            // Each rate-local table shares its Id with a row in dbo.Rates. These keys must be
            // removed before dbo.Rates can be dropped.
            DropForeignKey("dbo.USDRateLocals", "Id", "dbo.Rates");
            DropForeignKey("dbo.USDInterestRSRateLocals", "Id", "dbo.Rates");
            DropForeignKey("dbo.ReferenceNBSRateLocals", "Id", "dbo.Rates");
            DropForeignKey("dbo.JPRateLocals", "Id", "dbo.Rates");
            DropForeignKey("dbo.InterestRSRateLocals", "Id", "dbo.Rates");
            DropForeignKey("dbo.EuroInterestRSRateLocals", "Id", "dbo.Rates");
            DropForeignKey("dbo.EskontRateLocals", "Id", "dbo.Rates");
            DropForeignKey("dbo.ECBRateLocals", "Id", "dbo.Rates");
            DropForeignKey("dbo.DEMRateLocals", "Id", "dbo.Rates");
            DropForeignKey("dbo.ConsumerPriceIndexRateLocals", "Id", "dbo.Rates");
            DropForeignKey("dbo.ConsumerPriceIndexBGRateLocals", "Id", "dbo.Rates");
            DropForeignKey("dbo.CHFRateLocals", "Id", "dbo.Rates");
            DropForeignKey("dbo.CHFInterestRSRateLocals", "Id", "dbo.Rates");
            DropForeignKey("dbo.ArticleFourInterestRSRateLocals", "Id", "dbo.Rates");
            // The keys between the remaining tables follow. Once they are dropped, nothing
            // references RegulationValidTypeLocals, MyRates, JurisprudenceTypeLocals, Creditors,
            // BankingAnnuitiesCalculationConfigurations or CalculationConfigurations.
            DropForeignKey("dbo.RegulationLocals", "ValidType_Id", "dbo.RegulationValidTypeLocals");
            DropForeignKey("dbo.MyRateValues", "Rate_Id", "dbo.MyRates");
            DropForeignKey("dbo.JurisprudenceLocals", "Type_Id", "dbo.JurisprudenceTypeLocals");
            DropForeignKey("dbo.Letters", "CreditorId", "dbo.Creditors");
            DropForeignKey("dbo.Rates", "BankingAnnuitiesCalculationConfiguration_Id", "dbo.BankingAnnuitiesCalculationConfigurations");
            DropForeignKey("dbo.CalculationDebitors", "Id", "dbo.CalculationConfigurations");
            DropForeignKey("dbo.CalculationCreditors", "Id", "dbo.CalculationConfigurations");
            // Dropping this key also removes its cascade rule, the last link from changes to
            // configurations.
            DropForeignKey("dbo.CalculationChanges", "Configuration_Id", "dbo.CalculationConfigurations");
            // Indexes on the former foreign key columns are dropped after their keys and before
            // their tables.
            DropIndex("dbo.USDRateLocals", new[] { "Id" });
            DropIndex("dbo.USDInterestRSRateLocals", new[] { "Id" });
            DropIndex("dbo.ReferenceNBSRateLocals", new[] { "Id" });
            DropIndex("dbo.JPRateLocals", new[] { "Id" });
            DropIndex("dbo.InterestRSRateLocals", new[] { "Id" });
            DropIndex("dbo.EuroInterestRSRateLocals", new[] { "Id" });
            DropIndex("dbo.EskontRateLocals", new[] { "Id" });
            DropIndex("dbo.ECBRateLocals", new[] { "Id" });
            DropIndex("dbo.DEMRateLocals", new[] { "Id" });
            DropIndex("dbo.ConsumerPriceIndexRateLocals", new[] { "Id" });
            DropIndex("dbo.ConsumerPriceIndexBGRateLocals", new[] { "Id" });
            DropIndex("dbo.CHFRateLocals", new[] { "Id" });
            DropIndex("dbo.CHFInterestRSRateLocals", new[] { "Id" });
            DropIndex("dbo.ArticleFourInterestRSRateLocals", new[] { "Id" });
            // DropIndex names the same table and columns that Index used in Up, so each call finds
            // the index that Up created.
            DropIndex("dbo.RegulationLocals", new[] { "ValidType_Id" });
            DropIndex("dbo.MyRateValues", new[] { "Rate_Id" });
            DropIndex("dbo.JurisprudenceLocals", new[] { "Type_Id" });
            DropIndex("dbo.Letters", new[] { "CreditorId" });
            DropIndex("dbo.Rates", new[] { "BankingAnnuitiesCalculationConfiguration_Id" });
            DropIndex("dbo.CalculationDebitors", new[] { "Id" });
            DropIndex("dbo.CalculationCreditors", new[] { "Id" });
            DropIndex("dbo.CalculationChanges", new[] { "Configuration_Id" });
            // All foreign keys are already gone at this point, so the table drops no longer depend
            // on parent-child order.
            DropTable("dbo.USDRateLocals");
            DropTable("dbo.USDInterestRSRateLocals");
            DropTable("dbo.ReferenceNBSRateLocals");
            DropTable("dbo.JPRateLocals");
            DropTable("dbo.InterestRSRateLocals");
            DropTable("dbo.EuroInterestRSRateLocals");
            DropTable("dbo.EskontRateLocals");
            DropTable("dbo.ECBRateLocals");
            DropTable("dbo.DEMRateLocals");
            DropTable("dbo.ConsumerPriceIndexRateLocals");
            DropTable("dbo.ConsumerPriceIndexBGRateLocals");
            DropTable("dbo.CHFRateLocals");
            DropTable("dbo.CHFInterestRSRateLocals");
            DropTable("dbo.ArticleFourInterestRSRateLocals");
            // Each DropTable removes the table with all its rows, so running Down also loses the
            // user's own rate tables, letters, headings, registration and settings.
            DropTable("dbo.Settings");
            DropTable("dbo.RegulationValidTypeLocals");
            DropTable("dbo.RegulationLocals");
            DropTable("dbo.Registrations");
            DropTable("dbo.PromptnessInformations");
            DropTable("dbo.MyRateValues");
            DropTable("dbo.MyRates");
            DropTable("dbo.LiborCHFRateLocals");
            DropTable("dbo.JurisprudenceTypeLocals");
            DropTable("dbo.JurisprudenceLocals");
            DropTable("dbo.InterpretationLocals");
            DropTable("dbo.HelpLocals");
            DropTable("dbo.Headings");
            DropTable("dbo.EuriborRateLocals");
            DropTable("dbo.Letters");
            DropTable("dbo.Creditors");
            DropTable("dbo.BankingAnnuitiesCalculationConfigurations");
            // With its fourteen shared-Id tables dropped above, nothing still points into
            // dbo.Rates.
            DropTable("dbo.Rates");
            DropTable("dbo.CalculationDebitors");
            DropTable("dbo.CalculationCreditors");
            DropTable("dbo.CalculationChanges");
            // dbo.CalculationConfigurations goes last, after its change, creditor and debtor
            // tables, which leaves the database with none of the tables Up created.
            DropTable("dbo.CalculationConfigurations");
        }
        
        /// <summary>
        /// Entity Framework orders migrations by this Id and records it in the migration history
        /// table. The timestamp prefix fixes its place, so it must not change once the migration
        /// has been applied.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "201509230759421_Initial"; }
        }
        
        string IMigrationMetadata.Source
        {
            // No source model snapshot is supplied for this migration.
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            // Returns the target model snapshot stored under "Target" in the embedded resources,
            // which Entity Framework compares with the current model.
            get { return Resources.GetString("Target"); }
        }
    }
}
