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
            DropForeignKey("dbo.RegulationLocals", "ValidType_Id", "dbo.RegulationValidTypeLocals");
            DropForeignKey("dbo.MyRateValues", "Rate_Id", "dbo.MyRates");
            DropForeignKey("dbo.JurisprudenceLocals", "Type_Id", "dbo.JurisprudenceTypeLocals");
            DropForeignKey("dbo.Letters", "CreditorId", "dbo.Creditors");
            DropForeignKey("dbo.Rates", "BankingAnnuitiesCalculationConfiguration_Id", "dbo.BankingAnnuitiesCalculationConfigurations");
            DropForeignKey("dbo.CalculationDebitors", "Id", "dbo.CalculationConfigurations");
            DropForeignKey("dbo.CalculationCreditors", "Id", "dbo.CalculationConfigurations");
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
            DropTable("dbo.Rates");
            DropTable("dbo.CalculationDebitors");
            DropTable("dbo.CalculationCreditors");
            DropTable("dbo.CalculationChanges");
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
