// Stand-in (stubs/RatesServer) for the maker's rates server (InterestRatesEntities, a SQL Server that can't be had here):
// creates an empty SQLite database file with the server's tables, as InterestRatesEntities.ssdl beside this file describes them.
using System.Data.SQLite;

namespace Zalnodor.Interest.Stubs.RatesServer
{
    public static class RatesServerDatabase
    {
        /// <summary>
        /// SQLite gives decimal(18,4) NUMERIC affinity and may keep fractional rates as floating
        /// point, where SQL Server keeps exact decimals.
        /// </summary>
        private const string Tables = @"
CREATE TABLE AdditionalArticles (Id INTEGER PRIMARY KEY, Name nvarchar, Text blob, Version blob, Deleted bit NOT NULL);
CREATE TABLE ArticleFourInterestRSRates (Id INTEGER PRIMARY KEY, FromDate datetime NOT NULL, Rate decimal(18,4) NOT NULL);
CREATE TABLE CHFInterestRSRates (Id INTEGER PRIMARY KEY, FromDate datetime NOT NULL, Rate decimal(18,4) NOT NULL);
CREATE TABLE CHFRates (Id INTEGER PRIMARY KEY, FromDate datetime NOT NULL, Rate decimal(18,4) NOT NULL);
CREATE TABLE ConsumerPriceIndexBGRates (Id INTEGER PRIMARY KEY, FromDate datetime NOT NULL, Rate decimal(18,4) NOT NULL);
CREATE TABLE ConsumerPriceIndexRates (Id INTEGER PRIMARY KEY, FromDate datetime NOT NULL, Rate decimal(18,4) NOT NULL);
CREATE TABLE DEMRates (Id INTEGER PRIMARY KEY, FromDate datetime NOT NULL, Rate decimal(18,4) NOT NULL);
CREATE TABLE ECBRates (Id INTEGER PRIMARY KEY, FromDate datetime NOT NULL, Rate decimal(18,4) NOT NULL);
CREATE TABLE EskontRates (Id INTEGER PRIMARY KEY, FromDate datetime NOT NULL, Rate decimal(18,4) NOT NULL);
CREATE TABLE EuriborRates (Id INTEGER PRIMARY KEY, FromDate datetime NOT NULL, OneMonthRate decimal(18,4) NOT NULL, ThreeMonthsRate decimal(18,4) NOT NULL, SixMonthsRate decimal(18,4) NOT NULL);
CREATE TABLE EuroInterestRSRates (Id INTEGER PRIMARY KEY, FromDate datetime NOT NULL, Rate decimal(18,4) NOT NULL);
CREATE TABLE InterestRSRates (Id INTEGER PRIMARY KEY, FromDate datetime NOT NULL, Rate decimal(18,4) NOT NULL);
CREATE TABLE Interpretations (Id INTEGER PRIMARY KEY, Name nvarchar, Text blob, Deleted bit NOT NULL, Version blob);
CREATE TABLE JPRates (Id INTEGER PRIMARY KEY, FromDate datetime NOT NULL, Rate decimal(18,4) NOT NULL);
CREATE TABLE Jurisprudences (Id INTEGER PRIMARY KEY, TypeId int, CourtType nvarchar, Name nvarchar, ReleacedDate datetime, Text blob, Deleted bit NOT NULL, Version blob);
CREATE TABLE JurisprudenceTypes (Id INTEGER PRIMARY KEY, Name nvarchar, Deleted bit NOT NULL, Version blob);
CREATE TABLE LiborCHFRates (Id INTEGER PRIMARY KEY, FromDate datetime NOT NULL, OneMonthRate decimal(18,4) NOT NULL, ThreeMonthsRate decimal(18,4) NOT NULL, SixMonthsRate decimal(18,4) NOT NULL);
CREATE TABLE ReferenceNBSRates (Id INTEGER PRIMARY KEY, FromDate datetime NOT NULL, Rate decimal(18,4) NOT NULL);
CREATE TABLE Regulations (Id INTEGER PRIMARY KEY, ValidTypeId int, OfficialGazette nvarchar, Name nvarchar, Text blob, Deleted bit NOT NULL, Version blob);
CREATE TABLE RegulationValidTypes (Id INTEGER PRIMARY KEY, Name nvarchar, Deleted bit NOT NULL, Version blob);
CREATE TABLE UpdateTablePriorities (Id INTEGER PRIMARY KEY, Priority int, TableName nvarchar);
CREATE TABLE USDInterestRSRates (Id INTEGER PRIMARY KEY, FromDate datetime NOT NULL, Rate decimal(18,4) NOT NULL);
CREATE TABLE USDRates (Id INTEGER PRIMARY KEY, FromDate datetime NOT NULL, Rate decimal(18,4) NOT NULL);
";

        public static void Create(string fileName)
        {
            using (var connection = new SQLiteConnection("Data Source=" + fileName))
            {
                connection.Open();
                using (var command = new SQLiteCommand(Tables, connection))
                    command.ExecuteNonQuery();
            }
        }
    }
}
