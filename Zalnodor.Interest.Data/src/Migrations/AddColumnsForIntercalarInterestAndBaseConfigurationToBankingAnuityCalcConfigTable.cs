/*
 * Up adds eight non-nullable columns to BankingAnnuitiesCalculationConfigurations (two dates, four
 * integers, a boolean and a decimal), and Down drops them in reverse order.
 */
namespace Zalnodor.Interest.Data.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddColumnsForIntercalarInterestAndBaseConfigurationToBankingAnuityCalcConfigTable : DbMigration
    {
        public override void Up()
        {
            // Every column here is non-nullable and has no default given, so on a table that
            // already has rows the generated SQL must supply a default for each.
            AddColumn("dbo.BankingAnnuitiesCalculationConfigurations", "CreditStartDate", c => c.DateTime(nullable: false));
            AddColumn("dbo.BankingAnnuitiesCalculationConfigurations", "AnuityPaymentDay", c => c.Int(nullable: false));
            AddColumn("dbo.BankingAnnuitiesCalculationConfigurations", "CalculationCalendarMethod", c => c.Int(nullable: false));
            AddColumn("dbo.BankingAnnuitiesCalculationConfigurations", "ConvergementStartDate", c => c.DateTime(nullable: false));
            AddColumn("dbo.BankingAnnuitiesCalculationConfigurations", "UseIntercalarInterest", c => c.Boolean(nullable: false));
            AddColumn("dbo.BankingAnnuitiesCalculationConfigurations", "IntercalarInterestRateCalculationOption", c => c.Int(nullable: false));
            AddColumn("dbo.BankingAnnuitiesCalculationConfigurations", "PostingOfIntercalarInterest", c => c.Int(nullable: false));
            // Scale 2 keeps two digits after the decimal point, so a rate such as 3.125 cannot be
            // held exactly.
            AddColumn("dbo.BankingAnnuitiesCalculationConfigurations", "IntercalarFixedRate", c => c.Decimal(nullable: false, precision: 18, scale: 2));
        }
        
        public override void Down()
        {
            // Dropping a column discards its data, so running Down and then Up leaves these
            // columns with fresh defaults, not their old values.
            DropColumn("dbo.BankingAnnuitiesCalculationConfigurations", "IntercalarFixedRate");
            DropColumn("dbo.BankingAnnuitiesCalculationConfigurations", "PostingOfIntercalarInterest");
            DropColumn("dbo.BankingAnnuitiesCalculationConfigurations", "IntercalarInterestRateCalculationOption");
            DropColumn("dbo.BankingAnnuitiesCalculationConfigurations", "UseIntercalarInterest");
            DropColumn("dbo.BankingAnnuitiesCalculationConfigurations", "ConvergementStartDate");
            DropColumn("dbo.BankingAnnuitiesCalculationConfigurations", "CalculationCalendarMethod");
            DropColumn("dbo.BankingAnnuitiesCalculationConfigurations", "AnuityPaymentDay");
            // A later migration removes AnuityPaymentDay, and that migration's Down must restore
            // it before this drop can succeed.
            DropColumn("dbo.BankingAnnuitiesCalculationConfigurations", "CreditStartDate");
        }
    }
}
