/*
 * Sets IsInterestCalculatedOnLastDay to 1 on every CalculationConfigurations row; Down leaves the
 * values as they are.
 */
namespace Zalnodor.Interest.Data.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class PopulateIsInterestCalculatedOnLastDayColumn : DbMigration
    {
        public override void Up()
        {
            Sql("Update CalculationConfigurations set IsInterestCalculatedOnLastDay = 1");
        }
        
        public override void Down()
        {
        }
    }
}
