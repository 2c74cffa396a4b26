/*
 * Schema migration adding seven columns, six to CalculationConfigurations and one to
 * BankingAnnuitiesCalculationConfigurations; Down drops the same seven, so the two methods must be
 * kept in step.
 */
namespace Zalnodor.Interest.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddedNewPropertiesToCalculationConfigurationTable : DbMigration
    {
        public override void Up()
        {
            // Nullable, so existing rows start as NULL until the
            // PopulateIsInterestCalculatedOnLastDayColumn migration sets them to 1.
            AddColumn("dbo.CalculationConfigurations", "IsInterestCalculatedOnLastDay", c => c.Boolean());
            // Unlike its neighbours this column is not nullable; the later
            // PopulateMethodOfCalculatingInterestColumnWithDefaultData migration writes 0 into
            // every row.
            AddColumn("dbo.CalculationConfigurations", "MethodOfCalculatingInterest", c => c.Int(nullable: false));
            AddColumn("dbo.CalculationConfigurations", "IsReductedFixedPartForNegativeRates", c => c.Boolean());
            // Both nullable; a later migration sets them to 0 only on rows whose discriminator is
            // AgreedRateFixedCalculationConfiguration.
            AddColumn("dbo.CalculationConfigurations", "AgreedRateFixedMaturity", c => c.Int());
            AddColumn("dbo.CalculationConfigurations", "AgreedRateFixedPeriodOfConvergement", c => c.Int());
            AddColumn("dbo.CalculationConfigurations", "AgreedRateFixedPeriodOfConvergementStartDate", c => c.DateTime());
            // Same column name as one added above, but on a separate table and not nullable.
            AddColumn("dbo.BankingAnnuitiesCalculationConfigurations", "IsReductedFixedPartForNegativeRates", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.CalculationConfigurations", "IsInterestCalculatedOnLastDay");
            DropColumn("dbo.BankingAnnuitiesCalculationConfigurations", "IsReductedFixedPartForNegativeRates");
            DropColumn("dbo.CalculationConfigurations", "AgreedRateFixedPeriodOfConvergementStartDate");
            DropColumn("dbo.CalculationConfigurations", "AgreedRateFixedPeriodOfConvergement");
            DropColumn("dbo.CalculationConfigurations", "AgreedRateFixedMaturity");
            DropColumn("dbo.CalculationConfigurations", "IsReductedFixedPartForNegativeRates");
            DropColumn("dbo.CalculationConfigurations", "MethodOfCalculatingInterest");
        }
    }
}
