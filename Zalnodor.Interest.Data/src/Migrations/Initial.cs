namespace Zalnodor.Interest.Data.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [GeneratedCode("EntityFramework.Migrations", "6.0.0-20911")]
    public sealed partial class Initial : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                "dbo.AccountLedgers",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Description = c.String(maxLength: 100),
                        Code = c.String(maxLength: 10),
                        AccountLedgerType = c.Byte(nullable: false),
                        Order = c.Byte(nullable: false),
                        IsActive = c.Boolean(nullable: false),
                        ChildSons = c.String(maxLength: 100),
                        ParentID = c.Int(),
                    })
                .PrimaryKey(t => t.ID)
                .ForeignKey("dbo.AccountLedgers", t => t.ParentID)
                .Index(t => t.Code, unique: true)
                .Index(t => t.ParentID);
            
            CreateTable(
                "dbo.AccountSettings",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Key = c.String(maxLength: 100),
                        Value = c.String(maxLength: 100),
                        Description = c.String(maxLength: 100),
                        Unit = c.String(nullable: false, maxLength: 100),
                        TypeValue = c.Byte(nullable: false),
                        Type = c.Int(nullable: false),
                        FieldVisibled = c.Boolean(nullable: false),
                        EditOnCreation = c.Boolean(nullable: false),
                        Required = c.Boolean(nullable: false),
                        AddToDescription = c.Boolean(nullable: false),
                        IsObligated = c.Boolean(nullable: false),
                        ChangeYearlyOnUI = c.Boolean(nullable: false),
                        Language = c.String(),
                        Country = c.String(),
                        Media = c.String(),
                        Mime = c.String(),
                        Extension = c.String(),
                        Visible = c.Boolean(nullable: false),
                        Column = c.String(),
                        Columns = c.Int(),
                        Form = c.String(),
                        Forms = c.Int(),
                        Culture = c.String(),
                        Definition = c.Byte(nullable: false),
                        IsTransactionSetting = c.Boolean(nullable: false),
                        Multiline = c.Boolean(nullable: false),
                        Order = c.Int(nullable: false),
                        LineSpan = c.Int(),
                    })
                .PrimaryKey(t => t.ID)
                .Index(t => t.Key, unique: true);
            
            CreateTable(
                "dbo.AccountSettingValues",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Value = c.String(nullable: false, maxLength: 100),
                        Description = c.String(maxLength: 100),
                        AccountSettingID = c.Int(nullable: false),
                        Account_ID = c.Int(),
                    })
                .PrimaryKey(t => t.ID)
                .ForeignKey("dbo.AccountSettings", t => t.AccountSettingID, cascadeDelete: true)
                .ForeignKey("dbo.Accounts", t => t.Account_ID)
                .Index(t => t.AccountSettingID)
                .Index(t => t.Account_ID);
            
            CreateTable(
                "dbo.Accounts",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Code = c.String(maxLength: 20),
                        Description = c.String(nullable: false, maxLength: 150),
                        SurName = c.String(maxLength: 50),
                        LastName = c.String(maxLength: 50),
                        PhoneNumber = c.String(),
                        FaxNumber = c.String(),
                        Gender = c.Byte(nullable: false),
                        Email = c.String(),
                        Mobile = c.String(),
                        Password = c.String(maxLength: 200),
                        IsAdmin = c.Boolean(nullable: false),
                        IsActive = c.Boolean(nullable: false),
                        AccountType = c.Int(nullable: false),
                        AccountLedgerID = c.Int(nullable: false),
                        PaymentTypeID = c.Int(),
                        BranchID = c.Int(),
                        DepartmentID = c.Int(),
                        CompanyID = c.Int(),
                        RoleID = c.Int(),
                        OffDaysForRent = c.String(maxLength: 100),
                    })
                .PrimaryKey(t => t.ID)
                .ForeignKey("dbo.AccountLedgers", t => t.AccountLedgerID)
                .ForeignKey("dbo.Branches", t => t.BranchID)
                .ForeignKey("dbo.Companies", t => t.CompanyID)
                .ForeignKey("dbo.Departments", t => t.DepartmentID)
                .ForeignKey("dbo.PaymentTypes", t => t.PaymentTypeID)
                .ForeignKey("dbo.Roles", t => t.RoleID)
                .Index(t => t.AccountLedgerID)
                .Index(t => t.PaymentTypeID)
                .Index(t => t.BranchID)
                .Index(t => t.DepartmentID)
                .Index(t => t.CompanyID)
                .Index(t => t.RoleID);
            
            CreateTable(
                "dbo.AccountTypes",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Code = c.String(nullable: false, maxLength: 20),
                        Description = c.String(maxLength: 150),
                    })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                "dbo.PaymentTypes",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Code = c.String(nullable: false, maxLength: 20),
                        Description = c.String(nullable: false, maxLength: 150),
                        Order = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                "dbo.RoleMenuTransactionTypes",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Menu = c.Byte(nullable: false),
                        TransactionTypeID = c.Int(nullable: false),
                        RoleID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ID)
                .ForeignKey("dbo.Roles", t => t.RoleID, cascadeDelete: true)
                .Index(t => t.RoleID);
            
            CreateTable(
                "dbo.Roles",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Code = c.String(nullable: false, maxLength: 20),
                        Description = c.String(nullable: false, maxLength: 150),
                    })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                "dbo.AccountTypeAccountLedgers",
                c => new
                    {
                        AccountType_ID = c.Int(nullable: false),
                        AccountLedger_ID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AccountType_ID, t.AccountLedger_ID })
                .ForeignKey("dbo.AccountTypes", t => t.AccountType_ID, cascadeDelete: true)
                .ForeignKey("dbo.AccountLedgers", t => t.AccountLedger_ID, cascadeDelete: true)
                .Index(t => t.AccountType_ID)
                .Index(t => t.AccountLedger_ID);
            
            CreateTable(
                "dbo.RoleScreens",
                c => new
                    {
                        RoleID = c.Int(nullable: false),
                        ScreenID = c.Int(nullable: false),
                        IsForbidden = c.Boolean(nullable: false),
                        UserPermissionFlag = c.Int(),
                    })
                .PrimaryKey(t => new { t.RoleID, t.ScreenID })
                .ForeignKey("dbo.Roles", t => t.RoleID, cascadeDelete: true)
                .Index(t => t.RoleID);
            
            CreateTable(
                "dbo.Companies",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Description = c.String(nullable: false, maxLength: 150),
                        AccountLedgerID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                "dbo.Departments",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Description = c.String(nullable: false, maxLength: 150),
                        AccountLedgerID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                "dbo.Branches",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Description = c.String(nullable: false, maxLength: 150),
                        AccountLedgerID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                "dbo.SalesPersons",
                c => new
                    {
                        ID = c.Int(nullable: false),
                        CommissionRate1 = c.Double(),
                        CommissionRate2 = c.Double(),
                        CommissionRate3 = c.Double(),
                        CommissionDiscountRate1 = c.Double(),
                        CommissionDiscountRate2 = c.Double(),
                        CommissionDiscountRate3 = c.Double(),
                    })
                .PrimaryKey(t => t.ID)
                .ForeignKey("dbo.Accounts", t => t.ID, cascadeDelete: true)
                .Index(t => t.ID);
            
            CreateTable(
                "dbo.Actions",
                c => new
                    {
                        ID = c.Int(nullable: false),
                        Code = c.String(nullable: false, maxLength: 20),
                        Description = c.String(nullable: false, maxLength: 150),
                        ActionFlags = c.Int(),
                        UserPermissionFlag = c.Int(),
                    })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                "dbo.Transactions",
                c => new
                    {
                        ID = c.Int(nullable: false),
                        State = c.Int(nullable: false),
                        Approved = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.ID)
                .ForeignKey("dbo.TransactionTypes", t => t.ID)
                .Index(t => t.ID);
            
            CreateTable(
                "dbo.TransactionTypes",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Description = c.String(nullable: false, maxLength: 150),
                        TypeCode = c.Int(nullable: false),
                        TransactionGroup = c.Byte(nullable: false),
                        AccountType = c.Byte(nullable: false),
                        State = c.Int(nullable: false),
                        Code1 = c.String(maxLength: 12),
                        Code2 = c.String(maxLength: 12),
                        Code3 = c.String(maxLength: 12),
                        Code4 = c.String(maxLength: 12),
                        Debit1 = c.DateTime(),
                        Debit2 = c.DateTime(),
                        SelectedDebit1 = c.DateTime(),
                        SelectedCredit1 = c.DateTime(),
                        SelectedDebit2 = c.DateTime(),
                        SelectedCredit2 = c.DateTime(),
                    })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                "dbo.RoleActions",
                c => new
                    {
                        ActionID = c.Int(nullable: false),
                        RoleID = c.Int(nullable: false),
                        IsForbidden = c.Boolean(nullable: false),
                        ActionFlags = c.Int(),
                    })
                .PrimaryKey(t => new { t.RoleID, t.ActionID })
                .ForeignKey("dbo.Roles", t => t.RoleID, cascadeDelete: true)
                .Index(t => t.RoleID);
            
            CreateTable(
                "dbo.LogDBActions",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        Date = c.DateTime(nullable: false),
                        UserID = c.Int(nullable: false),
                        EntityID = c.Int(nullable: false),
                        Action = c.Byte(nullable: false),
                        DateFlags = c.Byte(nullable: false),
                        NumberFlags = c.Byte(nullable: false),
                        StringFlags = c.Byte(nullable: false),
                        BoolFlags = c.Byte(nullable: false),
                        RepresentedObject = c.String(),
                        FlagsDate1 = c.DateTime(),
                        FlagsDate2 = c.DateTime(),
                        FlagsDate3 = c.DateTime(),
                        FlagsDate4 = c.DateTime(),
                        FlagsDate5 = c.DateTime(),
                        FlagsDate6 = c.DateTime(),
                        FlagsDate7 = c.DateTime(),
                        FlagsDate8 = c.DateTime(),
                        FlagsDate9 = c.DateTime(),
                        FlagsDate10 = c.DateTime(),
                        FlagsNumber1 = c.Double(),
                        FlagsNumber2 = c.Double(),
                        FlagsNumber3 = c.Double(),
                        FlagsNumber4 = c.Double(),
                        FlagsNumber5 = c.Double(),
                        FlagsNumber6 = c.Double(),
                        FlagsNumber7 = c.Double(),
                        FlagsNumber8 = c.Double(),
                        FlagsNumber9 = c.Double(),
                        FlagsNumber10 = c.Double(),
                        FlagsString1 = c.String(),
                        FlagsString2 = c.String(),
                        FlagsString3 = c.String(),
                        FlagsString4 = c.String(),
                        FlagsString5 = c.String(),
                        FlagsString6 = c.String(),
                        FlagsString7 = c.String(),
                        FlagsString8 = c.String(),
                        FlagsString9 = c.String(),
                        FlagsString10 = c.String(),
                        FlagsBool1 = c.Boolean(),
                        FlagsBool2 = c.Boolean(),
                        FlagsBool3 = c.Boolean(),
                        FlagsBool4 = c.Boolean(),
                        FlagsBool5 = c.Boolean(),
                        FlagsBool6 = c.Boolean(),
                        FlagsBool7 = c.Boolean(),
                        FlagsBool8 = c.Boolean(),
                        FlagsBool9 = c.Boolean(),
                        FlagsBool10 = c.Boolean(),
                    })
                .PrimaryKey(t => t.ID);
            
        }
        
        public override void Down()
        {
            DropIndex("dbo.RoleActions", new[] { "RoleID" });
            DropIndex("dbo.Transactions", new[] { "ID" });
            DropIndex("dbo.SalesPersons", new[] { "ID" });
            DropIndex("dbo.RoleScreens", new[] { "RoleID" });
            DropIndex("dbo.AccountTypeAccountLedgers", new[] { "AccountLedger_ID" });
            DropIndex("dbo.AccountTypeAccountLedgers", new[] { "AccountType_ID" });
            DropIndex("dbo.RoleMenuTransactionTypes", new[] { "RoleID" });
            DropIndex("dbo.Accounts", new[] { "RoleID" });
            DropIndex("dbo.Accounts", new[] { "CompanyID" });
            DropIndex("dbo.Accounts", new[] { "DepartmentID" });
            DropIndex("dbo.Accounts", new[] { "BranchID" });
            DropIndex("dbo.Accounts", new[] { "PaymentTypeID" });
            DropIndex("dbo.Accounts", new[] { "AccountLedgerID" });
            DropIndex("dbo.AccountSettingValues", new[] { "Account_ID" });
            DropIndex("dbo.AccountSettingValues", new[] { "AccountSettingID" });
            DropIndex("dbo.AccountSettings", new[] { "Key" });
            DropIndex("dbo.AccountLedgers", new[] { "ParentID" });
            DropIndex("dbo.AccountLedgers", new[] { "Code" });
            DropForeignKey("dbo.RoleActions", "RoleID", "dbo.Roles");
            DropForeignKey("dbo.Transactions", "ID", "dbo.TransactionTypes");
            DropForeignKey("dbo.SalesPersons", "ID", "dbo.Accounts");
            DropForeignKey("dbo.RoleScreens", "RoleID", "dbo.Roles");
            DropForeignKey("dbo.AccountTypeAccountLedgers", "AccountLedger_ID", "dbo.AccountLedgers");
            DropForeignKey("dbo.AccountTypeAccountLedgers", "AccountType_ID", "dbo.AccountTypes");
            DropForeignKey("dbo.RoleMenuTransactionTypes", "RoleID", "dbo.Roles");
            DropForeignKey("dbo.Accounts", "RoleID", "dbo.Roles");
            DropForeignKey("dbo.Accounts", "CompanyID", "dbo.Companies");
            DropForeignKey("dbo.Accounts", "DepartmentID", "dbo.Departments");
            DropForeignKey("dbo.Accounts", "BranchID", "dbo.Branches");
            DropForeignKey("dbo.Accounts", "PaymentTypeID", "dbo.PaymentTypes");
            DropForeignKey("dbo.Accounts", "AccountLedgerID", "dbo.AccountLedgers");
            DropForeignKey("dbo.AccountSettingValues", "Account_ID", "dbo.Accounts");
            DropForeignKey("dbo.AccountSettingValues", "AccountSettingID", "dbo.AccountSettings");
            DropForeignKey("dbo.AccountLedgers", "ParentID", "dbo.AccountLedgers");
            DropTable("dbo.LogDBActions");
            DropTable("dbo.RoleActions");
            DropTable("dbo.TransactionTypes");
            DropTable("dbo.Transactions");
            DropTable("dbo.Actions");
            DropTable("dbo.SalesPersons");
            DropTable("dbo.Branches");
            DropTable("dbo.Departments");
            DropTable("dbo.Companies");
            DropTable("dbo.RoleScreens");
            DropTable("dbo.AccountTypeAccountLedgers");
            DropTable("dbo.Roles");
            DropTable("dbo.RoleMenuTransactionTypes");
            DropTable("dbo.PaymentTypes");
            DropTable("dbo.AccountTypes");
            DropTable("dbo.Accounts");
            DropTable("dbo.AccountSettingValues");
            DropTable("dbo.AccountSettings");
            DropTable("dbo.AccountLedgers");
        }
    }
}
