/*
 * Up adds an integer column to CalculationConfigurations and Down drops it, so the two reverse
 * each other.
 */
namespace Zalnodor.Interest.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AddAgreedRateFixedApplicationOfInterestBeforeStartPeriodOfConvergementColumnToCalculationConfigurationTable : DbMigration
    {
        public override void Up()
        {
            // There is no nullable: false here, so the column allows NULL and existing rows need
            // no default value.
            AddColumn("dbo.CalculationConfigurations", "AgreedRateFixedApplicationOfInterestBeforeStartPeriodOfConvergement", c => c.Int());
        }
        
        public override void Down()
        {
            DropColumn("dbo.CalculationConfigurations", "AgreedRateFixedApplicationOfInterestBeforeStartPeriodOfConvergement");
        }
    }
}
