/*
 * Sets MethodOfCalculatingInterest to 0 on every CalculationConfigurations row; Down leaves the
 * values as they are.
 */
namespace Zalnodor.Interest.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class PopulateMethodOfCalculatingInterestColumnWithDefaultData : DbMigration
    {
        public override void Up()
        {
            Sql("Update CalculationConfigurations set MethodOfCalculatingInterest = 0");
        }
        
        public override void Down()
        {
        }
    }
}
