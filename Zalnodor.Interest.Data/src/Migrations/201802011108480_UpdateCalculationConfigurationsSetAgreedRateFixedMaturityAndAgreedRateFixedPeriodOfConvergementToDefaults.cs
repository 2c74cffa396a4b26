/*
 * Sets both agreed-rate-fixed integer columns to 0 on agreed-rate-fixed rows; other rows keep
 * their values.
 */
namespace Zalnodor.Interest.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class UpdateCalculationConfigurationsSetAgreedRateFixedMaturityAndAgreedRateFixedPeriodOfConvergementToDefaults : DbMigration
    {
        public override void Up()
        {
            // LIKE here has no wildcard characters, so it matches only that exact discriminator
            // value.
            Sql("Update CalculationConfigurations set AgreedRateFixedMaturity = 0, AgreedRateFixedPeriodOfConvergement = 0 WHERE Discriminator LIKE 'AgreedRateFixedCalculationConfiguration'");
        }
        
        public override void Down()
        {
        }
    }
}
