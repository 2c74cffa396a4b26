// Stand-in (stubs/Sqlite) for SQL Server Compact's identity reseed: reads the one such statement the code sends,
// "ALTER TABLE MyRates ALTER COLUMN Id IDENTITY (n,1)" (Synchronizer.ImportMyRates), and on SQLite makes the next
// id of that table n through sqlite_sequence (the table's key is INTEGER PRIMARY KEY AUTOINCREMENT).
using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;
using System.Data.SQLite;
using System.Text.RegularExpressions;

namespace Zalnodor.Interest.Stubs.Sqlite
{
    public class SqliteIdentitySeedInterceptor : DbCommandInterceptor
    {
        private static readonly Regex IdentitySeed = new Regex(@"^\s*ALTER\s+TABLE\s+(\w+)\s+ALTER\s+COLUMN\s+\w+\s+IDENTITY\s*\(\s*(-?\d+)\s*,\s*1\s*\)\s*$", RegexOptions.IgnoreCase);

        public override void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext)
        {
            Match match = IdentitySeed.Match(command.CommandText);
            if (!match.Success || !(command is SQLiteCommand))
                return;

            command.CommandText = "UPDATE sqlite_sequence SET seq = @seq WHERE name = @name; "
                + "INSERT INTO sqlite_sequence (name, seq) SELECT @name, @seq WHERE NOT EXISTS (SELECT 1 FROM sqlite_sequence WHERE name = @name)";
            command.Parameters.Add(new SQLiteParameter("@name", match.Groups[1].Value));
            command.Parameters.Add(new SQLiteParameter("@seq", long.Parse(match.Groups[2].Value) - 1));
        }
    }
}
