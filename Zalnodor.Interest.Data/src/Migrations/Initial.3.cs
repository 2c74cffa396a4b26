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
                "dbo.Concepto",
                c => new
                    {
                        ConceptoId = c.Int(nullable: false, identity: true),
                        FechaRegistro = c.DateTime(nullable: false),
                        MontoFijo = c.Decimal(nullable: false, precision: 22, scale: 4),
                        Tasa = c.Int(),
                    })
                .PrimaryKey(t => t.ConceptoId);
            
            CreateTable(
                "dbo.IntereseDeudas",
                c => new
                    {
                        ConceptoId = c.Int(nullable: false, identity: true),
                        Interes = c.Decimal(nullable: false, precision: 18, scale: 2),
                        FechaAplicacion = c.DateTime(nullable: false),
                        Atraso = c.Int(nullable: false),
                        Tasa = c.Int(nullable: false),
                        Dias = c.Int(nullable: false),
                        Abono = c.Decimal(precision: 18, scale: 2),
                        PosicionId = c.Int(nullable: false),
                        IngresoReferenciaId = c.Int(nullable: false),
                        ConceptoReferenciaId = c.Int(nullable: false),
                        Aplicado = c.Boolean(nullable: false),
                        FechaPago = c.DateTime(),
                        Deuda_ConceptoId = c.Int(),
                    })
                .PrimaryKey(t => t.ConceptoId);
            
            CreateTable(
                "dbo.Entidades",
                c => new
                    {
                        EntidadId = c.Int(nullable: false, identity: true),
                        Nombre = c.String(maxLength: 4000),
                        Direccion = c.String(maxLength: 4000),
                        Telefono = c.String(maxLength: 4000),
                        Clave = c.String(maxLength: 4000),
                        Ciudad = c.String(maxLength: 4000),
                        Estado = c.String(maxLength: 4000),
                    })
                .PrimaryKey(t => t.EntidadId);
            
            CreateTable(
                "dbo.Deudas",
                c => new
                    {
                        ConceptoId = c.Int(nullable: false),
                        PosicionId = c.Int(nullable: false),
                        Pagada = c.Boolean(nullable: false),
                        ClienteId = c.String(maxLength: 4000),
                        SucursalId = c.String(maxLength: 4000),
                        UsuarioId = c.String(maxLength: 4000),
                    })
                .PrimaryKey(t => t.ConceptoId)
                .ForeignKey("dbo.Concepto", t => t.ConceptoId)
                .Index(t => t.ConceptoId);
            
            CreateTable(
                "dbo.Pagos",
                c => new
                    {
                        PagoId = c.Int(nullable: false, identity: true),
                        FechaPago = c.DateTime(nullable: false),
                        Monto = c.Decimal(nullable: false, precision: 22, scale: 4),
                        Capital = c.Decimal(nullable: false, precision: 22, scale: 4),
                        Interes = c.Decimal(nullable: false, precision: 22, scale: 4),
                    })
                .PrimaryKey(t => t.PagoId);
            
            CreateTable(
                "dbo.TipoIngresoes",
                c => new
                    {
                        TipoIngresoId = c.Int(nullable: false, identity: true),
                        Clave = c.String(maxLength: 4000),
                        Nombre = c.String(maxLength: 4000),
                        IngresoReferenciaId = c.Int(nullable: false),
                        ConceptoReferenciaId = c.Int(nullable: false),
                        PosicionId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.TipoIngresoId);
            
            CreateTable(
                "dbo.Sucursales",
                c => new
                    {
                        SucursalId = c.Int(nullable: false, identity: true),
                        Nombre = c.String(maxLength: 4000),
                        Activo = c.Boolean(nullable: false),
                        Logo = c.Binary(),
                        Version = c.Binary(maxLength: 8),
                    })
                .PrimaryKey(t => t.SucursalId);
            
            CreateTable(
                "dbo.Usuarios",
                c => new
                    {
                        UsuarioId = c.Int(nullable: false, identity: true),
                        Nombre = c.String(maxLength: 4000),
                        Firma = c.Binary(),
                        Activo = c.Boolean(nullable: false),
                        Version = c.Binary(maxLength: 8),
                    })
                .PrimaryKey(t => t.UsuarioId);
            
            CreateTable(
                "dbo.Clientes",
                c => new
                    {
                        ClienteId = c.Int(nullable: false, identity: true),
                        Nombre = c.String(maxLength: 4000),
                        Direccion = c.String(maxLength: 4000),
                        Foto = c.Binary(),
                        Activo = c.Boolean(nullable: false),
                        Version = c.Binary(maxLength: 8),
                        FechaBaja = c.DateTime(),
                        Entidad_EntidadId = c.Int(),
                    })
                .PrimaryKey(t => t.ClienteId);
            
            CreateTable(
                "dbo.Monedas",
                c => new
                    {
                        MonedaId = c.Int(nullable: false, identity: true),
                        Nombre = c.String(maxLength: 4000),
                        Activo = c.Boolean(nullable: false),
                        Version = c.Binary(maxLength: 8),
                    })
                .PrimaryKey(t => t.MonedaId);
            
            CreateTable(
                "dbo.Facturas",
                c => new
                    {
                        FacturaId = c.Int(nullable: false, identity: true),
                        FechaRegistro = c.DateTime(nullable: false),
                        Subtotal = c.Decimal(nullable: false, precision: 22, scale: 4),
                        Iva = c.Decimal(nullable: false, precision: 22, scale: 4),
                        Total = c.Decimal(nullable: false, precision: 22, scale: 4),
                    })
                .PrimaryKey(t => t.FacturaId);
            
            CreateTable(
                "dbo.ConceptosDeuda",
                c => new
                    {
                        ConceptosDeudaId = c.Int(nullable: false, identity: true),
                        Descripcion = c.String(maxLength: 4000),
                        Orden = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ConceptosDeudaId);
            
            CreateTable(
                "dbo.Creditos",
                c => new
                    {
                        CreditoId = c.Int(nullable: false, identity: true),
                        FechaRegistro = c.DateTime(nullable: false),
                        Monto = c.Decimal(nullable: false, precision: 22, scale: 4),
                        Plazo = c.Int(),
                    })
                .PrimaryKey(t => t.CreditoId);
            
        }
        
        public override void Down()
        {
            DropIndex("dbo.Deudas", new[] { "ConceptoId" });
            DropForeignKey("dbo.Deudas", "ConceptoId", "dbo.Concepto");
            DropTable("dbo.Usuarios");
            DropTable("dbo.TipoIngresoes");
            DropTable("dbo.Sucursales");
            DropTable("dbo.Pagos");
            DropTable("dbo.Monedas");
            DropTable("dbo.IntereseDeudas");
            DropTable("dbo.Facturas");
            DropTable("dbo.Entidades");
            DropTable("dbo.Deudas");
            DropTable("dbo.Creditos");
            DropTable("dbo.ConceptosDeuda");
            DropTable("dbo.Concepto");
            DropTable("dbo.Clientes");
        }
    }
}
