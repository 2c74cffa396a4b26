// Stand-in (stubs/Sqlite) for what SQL Server Compact brought to Entity Framework: the configuration that the
// config files name in <entityFramework codeConfigurationType="...">. It registers the SQLite migration SQL
// generator and the reading of the one SQL Server Compact statement the code sends, so the project's own
// Migrations/Configuration class stays as it is.
using System.Data.Entity;

namespace Zalnodor.Interest.Stubs.Sqlite
{
    public class SqliteDbConfiguration : DbConfiguration
    {
        public SqliteDbConfiguration()
        {
            SetMigrationSqlGenerator("System.Data.SQLite", () => new SqliteMigrationSqlGenerator());
            SetMigrationSqlGenerator("System.Data.SQLite.EF6", () => new SqliteMigrationSqlGenerator());
            AddInterceptor(new SqliteIdentitySeedInterceptor());
        }
    }
}
