/*
 * Checks the local RatesDb.sdf through RatesDbContext. NewDatabase deletes the file and forces the
 * context's initializer to build it again, and most tests start from it. They write through one
 * context and read back through a second, so the values come from the file and not from entities
 * the first context still tracks. The tests cover the applied migrations and the schema, the
 * seeded rows, a configuration saved with its related rows, rate subtypes in their own tables, and
 * reseeding an identity column. The Database collection keeps them from running in parallel with
 * other tests in that collection.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Linq;
using Xunit;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.DomainModels;

namespace Zalnodor.Interest.Tests
{
    // RatesDb.sdf lies in the output folder: the tests that use it run one at a time.
    [Collection("Database")]
    public class RatesDbContextTests
    {
        /// <summary>
        /// Deletes the database file and lets RatesDbContext's initializer build a new one, as at
        /// the program's first start.
        /// </summary>
        public static RatesDbContext NewDatabase()
        {
            // File.Delete does nothing if the file is already missing, so this works on the first
            // run too.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RatesDb.sdf"));
            var context = new RatesDbContext();
            // true forces the initializer to run even if it already ran in this AppDomain, so the
            // deleted file is rebuilt now.
            context.Database.Initialize(true);
            // The caller owns the returned context and must dispose it.
            return context;
        }

        [Fact]
        public void NewDatabaseMigratesToLatestVersionOnce()
        {
            using (var context = NewDatabase())
            {
                // The migration ids begin with a timestamp, so ordering by id gives the order in
                // which they apply.
                var history = context.Database.SqlQuery<string>("SELECT MigrationId FROM __MigrationHistory ORDER BY MigrationId").ToList();
                Assert.Equal(new[]
                {
                    "201509230759421_Initial",
                    "201801311413285_AddedNewPropertiesToCalculationConfigurationTable",
                    "201801311422446_PopulateIsInterestCalculatedOnLastDayColumn",
                    "201801311425276_PopulateMethodOfCalculatingInterestColumnWithDefaultData",
                    "201802011108480_UpdateCalculationConfigurationsSetAgreedRateFixedMaturityAndAgreedRateFixedPeriodOfConvergementToDefaults",
                    "201805231040383_AddColumnsForIntercalarInterestAndBaseConfigurationToBankingAnuityCalcConfigTable",
                    "201805250957061_DeletedAnuityPaymentDayAndAddedFirstAnuityRepaymentDateToBankingAnuitiesCalcConfigTable",
                    "201806061155208_AddAgreedRateFixedApplicationOfInterestBeforeStartPeriodOfConvergementColumnToCalculationConfigurationTable",
                }, history);

                // Every table and column that the model maps is there, but DatabaseImportExportInfoes,
                // which no migration creates and nothing reads.
                var storeTables = ((IObjectContextAdapter)context).ObjectContext.MetadataWorkspace
                    .GetItems<EntityContainer>(DataSpace.SSpace).Single().BaseEntitySets.OfType<EntitySet>();
                // For every store table the model maps, except the one named here, the database
                // must have a column for each mapped property.
                foreach (EntitySet table in storeTables.Where(x => x.Table != "DatabaseImportExportInfoes"))
                {
                    // Lists the names of the table's columns in the database file.
                    var columns = context.Database.SqlQuery<string>("SELECT name FROM pragma_table_info(@p0)", table.Table).ToList();
                    // The mapped property names must all be among the columns; extra columns in
                    // the database are allowed.
                    Assert.Subset(new HashSet<string>(columns), new HashSet<string>(table.ElementType.Properties.Select(x => x.Name)));
                }
            }
            using (var context = new RatesDbContext())
            {
                // Forcing the initializer again on an existing database must apply no migration a
                // second time, so the history still holds eight rows.
                context.Database.Initialize(true);
                Assert.Equal(8, context.Database.SqlQuery<int>("SELECT COUNT(*) FROM __MigrationHistory").Single());
            }
        }

        [Fact]
        public void SeedGivesDefaultLetterAndHeading()
        {
            using (NewDatabase())
            using (var context = new RatesDbContext())
            {
                // Seeding creates exactly one letter and one heading row.
                Assert.Single(context.Letters);
                Assert.Single(context.Headings);
            }
        }

        [Fact]
        public void ConfigurationIsSavedWithItsDebitorCreditorAndChanges()
        {
            using (var context = NewDatabase())
            {
                context.DefaultInterestCalculationConfigurations.Add(new DefaultInterestCalculationConfiguration
                {
                    From = new DateTime(2018, 1, 1),
                    To = new DateTime(2018, 12, 31),
                    Sums = new CalculationSums { TotalDebit = 1000.1234m },
                    Debitor = new CalculationDebitor { Name = "Petar Petrović" },
                    Creditor = new CalculationCreditor { Name = "Banka a.d." },
                    Changes = new List<CalculationChange>
                    {
                        new CalculationChange { Type = CalculationChangeType.Debit, Date = new DateTime(2018, 1, 1), Amount = 1000.1234m },
                        new CalculationChange { Type = CalculationChangeType.Payment, Date = new DateTime(2018, 6, 1), Amount = 400m },
                    }
                });
                // A single SaveChanges stores the configuration together with its debitor,
                // creditor and both changes.
                context.SaveChanges();
            }
            using (var context = new RatesDbContext())
            {
                // Include loads the related rows in the same query, so the asserts do not depend
                // on lazy loading.
                var configuration = context.DefaultInterestCalculationConfigurations.Include(x => x.Debitor).Include(x => x.Creditor).Include(x => x.Changes).Single();
                Assert.Equal(new DateTime(2018, 12, 31), configuration.To);
                // 1000.1234 round-trips unchanged, so the column keeps at least four decimal
                // places.
                Assert.Equal(1000.1234m, configuration.Sums.TotalDebit);
                Assert.Equal("Petar Petrović", configuration.Debitor.Name);
                Assert.Equal("Banka a.d.", configuration.Creditor.Name);
                // Sorted by date because the order in which the changes come back is not fixed.
                Assert.Equal(new[] { 1000.1234m, 400m }, configuration.Changes.OrderBy(x => x.Date).Select(x => x.Amount));
                // Saving a default-interest configuration adds nothing to the agreed-rate-fixed
                // configurations.
                Assert.Empty(context.AgreedRateFixedCalculationConfigurations);
            }
        }

        [Fact]
        public void RatesOfTwoKindsAreSavedInTheirOwnTables()
        {
            using (var context = NewDatabase())
            {
                context.InterestRSRates.Add(new InterestRSRateLocal { FromDate = new DateTime(2018, 1, 1), Value = 10.25m });
                context.CHFRates.Add(new CHFRateLocal { FromDate = new DateTime(2018, 2, 1), Value = 117.1234m });
                context.SaveChanges();
            }
            using (var context = new RatesDbContext())
            {
                Assert.Equal(10.25m, context.InterestRSRates.Single().Value);
                Assert.Equal(new DateTime(2018, 2, 1), context.CHFRates.Single().FromDate);
                // The counts show one table per type: Rates holds both rows (2), each subtype
                // table holds its own row (1 each), and the unused subtype table stays empty (0).
                Assert.Equal(new[] { 2, 1, 1, 0 }, new[] { "Rates", "InterestRSRateLocals", "CHFRateLocals", "EskontRateLocals" }
                    .Select(table => context.Database.SqlQuery<int>("SELECT COUNT(*) FROM " + table).Single()));
            }
        }

        [Fact]
        public void IdentityStatementSetsNextMyRateId()
        {
            using (var context = NewDatabase())
            {
                // Reseeds MyRates.Id to start at 7 with a step of 1, so the next inserted row gets
                // 7.
                context.Database.ExecuteSqlCommand("ALTER TABLE MyRates ALTER COLUMN Id IDENTITY (7,1)");
                var rate = new MyRate { Name = "Moja stopa" };
                context.MyRates.Add(rate);
                context.SaveChanges();
                Assert.Equal(7, rate.Id);
            }
        }
    }
}
