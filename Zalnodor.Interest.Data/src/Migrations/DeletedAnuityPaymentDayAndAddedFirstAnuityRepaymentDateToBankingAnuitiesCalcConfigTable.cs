/*
 * Up swaps the integer AnuityPaymentDay column of BankingAnnuitiesCalculationConfigurations for a
 * non-nullable FirstAnuityRepaymentDate date column, and Down reverses the swap.
 */
namespace Zalnodor.Interest.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class DeletedAnuityPaymentDayAndAddedFirstAnuityRepaymentDateToBankingAnuitiesCalcConfigTable : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.BankingAnnuitiesCalculationConfigurations", "FirstAnuityRepaymentDate", c => c.DateTime(nullable: false));
            // Old AnuityPaymentDay values are dropped, not converted into the new date, so Down
            // cannot bring them back.
            DropColumn("dbo.BankingAnnuitiesCalculationConfigurations", "AnuityPaymentDay");
        }
        
        public override void Down()
        {
            AddColumn("dbo.BankingAnnuitiesCalculationConfigurations", "AnuityPaymentDay", c => c.Int(nullable: false));
            DropColumn("dbo.BankingAnnuitiesCalculationConfigurations", "FirstAnuityRepaymentDate");
        }
    }
}
