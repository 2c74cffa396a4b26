// Stand-in (stubs/Sqlite) for the migration SQL generator that SQL Server Compact had and the SQLite provider
// (System.Data.SQLite.EF6) lacks: turns the migrations' operations into SQLite DDL. CreateTable (its foreign keys
// go inside the CREATE TABLE, since SQLite can't add one later), AddColumn (a NOT NULL column gets the CLR default
// as its DEFAULT, as SQL Server's generator does), CreateIndex, Sql and the __MigrationHistory inserts.
// DropColumn is left as a no-op: this SQLite can't drop a column, and the column keeps its default.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Sql;
using System.Globalization;
using System.Linq;

namespace Zalnodor.Interest.Stubs.Sqlite
{
    public class SqliteMigrationSqlGenerator : MigrationSqlGenerator
    {
        public override IEnumerable<MigrationStatement> Generate(IEnumerable<MigrationOperation> migrationOperations, string providerManifestToken)
        {
            List<MigrationOperation> operations = migrationOperations.ToList();
            // A foreign key is written only inside the CREATE TABLE of its dependent table in the
            // same batch. One added to a table created earlier yields no SQL at all, where SQL
            // Server Compact's generator emits an ALTER TABLE that adds the constraint.
            List<AddForeignKeyOperation> foreignKeys = operations.OfType<AddForeignKeyOperation>().ToList();
            List<MigrationStatement> statements = new List<MigrationStatement>();

            foreach (MigrationOperation operation in operations)
            {
                // Index names are prefixed with their table, so IX_Date on dbo.Rates becomes
                // Rates_IX_Date, because SQLite index names must be unique across the database.
                // The SQL Server generators use the index name as given.
                if (operation is CreateTableOperation createTable)
                    statements.Add(Statement(CreateTable(createTable, foreignKeys.Where(fk => Name(fk.DependentTable) == Name(createTable.Name)))));
                else if (operation is AddColumnOperation addColumn)
                    statements.Add(Statement(AddColumn(addColumn)));
                else if (operation is CreateIndexOperation createIndex)
                    statements.Add(Statement(string.Format("CREATE {0}INDEX {1} ON {2} ({3})",
                        createIndex.IsUnique ? "UNIQUE " : "", Quote(Name(createIndex.Table) + "_" + createIndex.Name),
                        Quote(Name(createIndex.Table)), string.Join(", ", createIndex.Columns.Select(Quote)))));
                else if (operation is SqlOperation sql)
                    statements.Add(new MigrationStatement { Sql = sql.Sql, SuppressTransaction = sql.SuppressTransaction });
                else if (operation is HistoryOperation history)
                    statements.AddRange(history.CommandTrees.Cast<DbInsertCommandTree>().Select(tree => Statement(Insert(tree))));
                else if (!(operation is AddForeignKeyOperation || operation is DropColumnOperation))
                    throw new NotSupportedException(operation.GetType().Name + " is not supported on SQLite.");
            }
            return statements;
        }

        private static string CreateTable(CreateTableOperation operation, IEnumerable<AddForeignKeyOperation> foreignKeys)
        {
            List<string> columns = operation.Columns.Select(column => ColumnDefinition(column)).ToList();
            // Unlike the SQL Server generators, this writes no named primary key constraint when a
            // column is an identity, because that column already declares itself the key. Any
            // other key gets an unnamed PRIMARY KEY clause.
            if (operation.PrimaryKey != null && !operation.Columns.Any(column => column.IsIdentity))
                columns.Add("PRIMARY KEY (" + string.Join(", ", operation.PrimaryKey.Columns.Select(Quote)) + ")");
            foreach (AddForeignKeyOperation foreignKey in foreignKeys)
            {
                columns.Add(string.Format("FOREIGN KEY ({0}) REFERENCES {1}{2}{3}",
                    string.Join(", ", foreignKey.DependentColumns.Select(Quote)), Quote(Name(foreignKey.PrincipalTable)),
                    foreignKey.PrincipalColumns.Any() ? " (" + string.Join(", ", foreignKey.PrincipalColumns.Select(Quote)) + ")" : "",
                    foreignKey.CascadeDelete ? " ON DELETE CASCADE" : ""));
            }
            return "CREATE TABLE " + Quote(Name(operation.Name)) + " (" + string.Join(", ", columns) + ")";
        }

        private static string AddColumn(AddColumnOperation operation)
        {
            ColumnModel column = operation.Column;
            if (column.IsNullable == false && column.DefaultValue == null && column.DefaultValueSql == null)
                column.DefaultValue = column.ClrDefaultValue;
            return "ALTER TABLE " + Quote(Name(operation.Table)) + " ADD COLUMN " + ColumnDefinition(column);
        }

        private static string ColumnDefinition(ColumnModel column)
        {
            // An identity key is SQLite's rowid; AUTOINCREMENT keeps its next value in sqlite_sequence.
            if (column.IsIdentity)
                return Quote(column.Name) + " INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL";
            string definition = Quote(column.Name) + " " + StoreType(column);
            if (column.IsNullable == false)
                definition += " NOT NULL";
            if (column.DefaultValue != null)
                definition += " DEFAULT " + Literal(column.DefaultValue);
            else if (column.DefaultValueSql != null)
                definition += " DEFAULT (" + column.DefaultValueSql + ")";
            return definition;
        }

        private static string StoreType(ColumnModel column)
        {
            if (!string.IsNullOrEmpty(column.StoreType))
                return column.StoreType;
            switch (column.Type)
            {
                case PrimitiveTypeKind.Boolean: return "bit";
                case PrimitiveTypeKind.Byte: return "tinyint";
                case PrimitiveTypeKind.Int16: return "smallint";
                case PrimitiveTypeKind.Int32: return "int";
                case PrimitiveTypeKind.Int64: return "integer";
                case PrimitiveTypeKind.Decimal: return string.Format("decimal({0},{1})", column.Precision ?? 18, column.Scale ?? 2);
                case PrimitiveTypeKind.Single: return "real";
                case PrimitiveTypeKind.Double: return "float";
                case PrimitiveTypeKind.DateTime: return "datetime";
                case PrimitiveTypeKind.Guid: return "uniqueidentifier";
                case PrimitiveTypeKind.Binary: return "blob";
                case PrimitiveTypeKind.String: return column.MaxLength.HasValue ? "nvarchar(" + column.MaxLength + ")" : "nvarchar";
                default: throw new NotSupportedException(column.Type + " columns are not supported on SQLite.");
            }
        }

        private static string Insert(DbInsertCommandTree tree)
        {
            EntitySetBase table = ((DbScanExpression)tree.Target.Expression).Target;
            List<DbSetClause> values = tree.SetClauses.Cast<DbSetClause>().ToList();
            return string.Format("INSERT INTO {0} ({1}) VALUES ({2})", Quote(table.Table ?? table.Name),
                string.Join(", ", values.Select(value => Quote(((DbPropertyExpression)value.Property).Property.Name))),
                string.Join(", ", values.Select(value => Literal((value.Value as DbConstantExpression)?.Value))));
        }

        private static string Literal(object value)
        {
            if (value == null)
                return "NULL";
            if (value is string text)
                return "'" + text.Replace("'", "''") + "'";
            if (value is bool flag)
                return flag ? "1" : "0";
            if (value is DateTime date)
                return "'" + date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            if (value is byte[] bytes)
                return "X'" + BitConverter.ToString(bytes).Replace("-", "") + "'";
            if (value is Guid)
                return "'" + value + "'";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        // "dbo.Rates" is "Rates": SQLite has no schemas.
        private static string Name(string name)
        {
            return name.Substring(name.LastIndexOf('.') + 1);
        }

        private static string Quote(string name)
        {
            return "\"" + name + "\"";
        }

        private static MigrationStatement Statement(string sql)
        {
            return new MigrationStatement { Sql = sql };
        }
    }
}
