/*
 * Checks that Synchronizer copies data from the rates server into the local RatesDbContext, and
 * imports data from the previous local database (InterestDbContext). Each test first fills the
 * server, the old database, or both, through the Server and OldDatabase helpers. It then calls one
 * Synchronizer method and opens a new RatesDbContext to read what arrived. The constructor
 * rebuilds all three database files before every test, so rows never carry over between tests. The
 * registration import also writes license.psc in the current folder.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Xunit;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Registration;
using Zalnodor.Interest.Stubs.RatesServer;
using Zalnodor.Interest.Synchronization;

namespace Zalnodor.Interest.Tests
{
    // Each test starts from a new local database, an empty stand-in rates server and no previous-version database,
    // in the files the test config names (|DataDirectory|).
    [Collection("Database")]
    public class SynchronizerTests
    {
        /// <summary>
        /// Uses the DataDirectory the test host sets, or the base directory when none is set, so
        /// the files deleted here are the ones the contexts open.
        /// </summary>
        private static string Folder => AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// A fixed base date. Tests add the row index to it in days, so every row gets a date that
        /// can be told apart from the others.
        /// </summary>
        private static readonly DateTime Date = new DateTime(2020, 3, 1);

        /// <summary>
        /// xUnit creates a new instance for each test, so this reset runs before every test.
        /// Deletion comes first; then the server and local databases are created again.
        /// InterestDb.sdf is left deleted, so each import finds no old database unless the test
        /// calls OldDatabase.
        /// </summary>
        public SynchronizerTests()
        {
            File.Delete(Path.Combine(Folder, "RatesDb.sdf"));
            File.Delete(Path.Combine(Folder, "InterestDb.sdf"));
            File.Delete(Path.Combine(Folder, "RatesServer.db"));
            RatesServerDatabase.Create(Path.Combine(Folder, "RatesServer.db"));
            // force: true makes EF run the context's initializer again, even though an earlier
            // test in the same process already initialised RatesDbContext.
            new RatesDbContext().Database.Initialize(true);
        }

        /// <summary>
        /// Lets a test add or change server rows, saves them all with one SaveChanges, and closes
        /// the context.
        /// </summary>
        private static void Server(Action<InterestRatesEntities> fill)
        {
            using (var remote = new InterestRatesEntities()) { fill(remote); remote.SaveChanges(); }
        }

        /// <summary>
        /// Makes an empty SQLite file, then runs automatic migrations so the tables match
        /// InterestDbContext's current model before any rows are added.
        /// </summary>
        private static void OldDatabase(Action<InterestDbContext> fill)
        {
            SQLiteConnection.CreateFile(Path.Combine(Folder, "InterestDb.sdf"));
            new DbMigrator(new DbMigrationsConfiguration<InterestDbContext> { AutomaticMigrationsEnabled = true }).Update();
            using (var old = new InterestDbContext()) { fill(old); old.SaveChanges(); }
        }

        /// <summary>
        /// Each name plus "Rate" must be the exact name of an entity type in the Synchronizer
        /// assembly, and plus "Rates" the exact name of a RatesDbContext property. A name that
        /// doesn't match gives null and the test fails. Euribor and LiborCHF have three rate
        /// columns, so they are filled separately.
        /// </summary>
        private static readonly string[] RateTables = { "ArticleFourInterestRS", "CHFInterestRS", "CHF", "ConsumerPriceIndexBG", "ConsumerPriceIndex", "DEM", "ECB", "Eskont", "EuroInterestRS", "InterestRS", "JP", "ReferenceNBS", "USDInterestRS", "USD" };

        [Fact]
        public void SyncRatesCopiesEveryRateTable()
        {
            Server(remote =>
            {
                // Row i is dated Date plus i days with rate i + 0.25. For example, index 2 (CHF)
                // gets Date+2 and 2.25, so a value copied into the wrong table shows up.
                for (int i = 0; i < RateTables.Length; i++)
                {
                    // dynamic lets the loop set FromDate and Rate on whichever type the name
                    // resolves to.
                    dynamic rate = Activator.CreateInstance(typeof(Synchronizer).Assembly.GetType("Zalnodor.Interest.Synchronization." + RateTables[i] + "Rate"));
                    rate.FromDate = Date.AddDays(i);
                    rate.Rate = i + 0.25m;
                    remote.Set(rate.GetType()).Add(rate);
                }
                remote.EuriborRates.Add(new EuriborRate { FromDate = Date, OneMonthRate = 1, ThreeMonthsRate = 3, SixMonthsRate = 6 });
                remote.LiborCHFRates.Add(new LiborCHFRate { FromDate = Date, OneMonthRate = 2, ThreeMonthsRate = 4, SixMonthsRate = 7 });
            });

            Synchronizer.Instance.SyncRates();

            using (var local = new RatesDbContext())
            {
                for (int i = 0; i < RateTables.Length; i++)
                {
                    // Each local set is read as IQueryable<Rate>, where the server's Rate property
                    // arrives as Value. Single also checks that the sync added exactly one row to
                    // each table.
                    var rate = ((IQueryable<Rate>)typeof(RatesDbContext).GetProperty(RateTables[i] + "Rates").GetValue(local)).Single();
                    Assert.Equal(new object[] { Date.AddDays(i), i + 0.25m }, new object[] { rate.FromDate, rate.Value });
                }
                var euribor = local.EuriborRates.Single();
                var libor = local.LiborCHFRates.Single();
                Assert.Equal(new[] { 1m, 3m, 6m, 2m, 4m, 7m }, new[] { euribor.OneMonthRate, euribor.ThreeMonthsRate, euribor.SixMonthsRate, libor.OneMonthRate, libor.ThreeMonthsRate, libor.SixMonthsRate });
            }
        }

        /// <summary>
        /// The first sync copies all three kinds of document. Then the server changes the
        /// interpretation's Version, and only the regulation's name. The second sync must take the
        /// interpretation's new name and leave the regulation as it was.
        /// </summary>
        [Fact]
        public void SyncUsefulDocumentsAddsDocumentsAndReplacesThoseOfANewVersion()
        {
            Server(remote =>
            {
                // The regulation and jurisprudence come with related type rows, so the test also
                // checks that their names arrive through the local navigation properties.
                remote.Regulations.Add(new Regulation { Name = "Zakon o obligacionim odnosima", OfficialGazette = "Sl. list SFRJ 29/78", Text = new byte[] { 1 }, Version = new byte[] { 1 }, RegulationValidType = new RegulationValidType { Name = "Važeći", Version = new byte[] { 1 } } });
                remote.Jurisprudences.Add(new Jurisprudence { Name = "Presuda", CourtType = "Vrhovni sud", ReleacedDate = Date, Text = new byte[] { 2 }, Version = new byte[] { 1 }, JurisprudenceType = new JurisprudenceType { Name = "Sudska praksa", Version = new byte[] { 1 } } });
                remote.Interpretations.Add(new Interpretation { Name = "Tumačenje", Text = new byte[] { 3 }, Version = new byte[] { 1 } });
            });
            Synchronizer.Instance.SyncUsefulDocuments();
            Server(remote =>
            {
                remote.Interpretations.Single().Name = "Novo tumačenje";
                remote.Interpretations.Single().Version = new byte[] { 2 };
                remote.Regulations.Single().Name = "Bez nove verzije";
            });

            // The second sync of the run goes table by table, as the documents screen's update does.
            using (var local = new RatesDbContext()) { Synchronizer.Instance.SyncRegulations(local); Synchronizer.Instance.SyncInterpretations(local); }

            using (var local = new RatesDbContext())
            {
                // Include loads the related type rows along with the documents, so their names can
                // be compared.
                var regulation = local.Regulations.Include(x => x.ValidType).Single();
                var jurisprudence = local.Jurisprudences.Include(x => x.Type).Single();
                Assert.Equal(new[] { "Zakon o obligacionim odnosima", "Sl. list SFRJ 29/78", "Važeći" }, new[] { regulation.Name, regulation.OfficialGazette, regulation.ValidType.Name });
                Assert.Equal(new[] { "Presuda", "Vrhovni sud", "Sudska praksa" }, new[] { jurisprudence.Name, jurisprudence.CourtType, jurisprudence.Type.Name });
                // The server's ReleacedDate arrives as the local ReleaseDate.
                Assert.Equal(Date, jurisprudence.ReleaseDate);
                Assert.Equal("Novo tumačenje", local.Interpretations.Single().Name);
            }
        }

        [Fact]
        public void SyncHelpReplacesTheLocalHelpOfAnOlderVersion()
        {
            // The local copy came from a server row that has since been replaced by one with another id.
            using (var local = new RatesDbContext())
            {
                // The local help row has the same name as a server article but an older Version.
                local.Help.Add(new HelpLocal { Id = 9, Name = "PomocV6", Text = new byte[] { 1 }, Version = new byte[] { 1 } });
                local.SaveChanges();
            }
            Server(remote =>
            {
                remote.AdditionalArticles.Add(new AdditionalArticle { Name = "PomocV6", Text = new byte[] { 2 }, Version = new byte[] { 2 } });
                remote.AdditionalArticles.Add(new AdditionalArticle { Name = "Ostalo", Text = new byte[] { 3 }, Version = new byte[] { 1 } });
            });

            // Single below means the old row was replaced rather than kept next to the new one,
            // and that the server's other article was not added to Help.
            Synchronizer.Instance.SyncHelp();

            using (var local = new RatesDbContext())
                Assert.Equal(new byte[] { 2 }, local.Help.Single().Text);
        }

        [Fact]
        public void ImportRegistrationsWritesTheOldRegistrationToLicenseFile()
        {
            // The old database holds one registration.
            OldDatabase(old => old.Registrations.Add(new Model.DomainModels.Registration { CustomerName = "Kupac", ControlKey = "BCDETVGAIJKLMNRQWFZU", RegistrationKey = "UZFWQRNMLKJIAGVTEDCB" }));

            Synchronizer.Instance.ImportRegistrations();

            // The file is deleted before the assertion, so it is removed even when the assertion
            // fails.
            var registration = RegistrationHelper.Instance.GetRegistration();
            File.Delete("license.psc");
            Assert.Equal(new[] { "Kupac", "BCDETVGAIJKLMNRQWFZU", "UZFWQRNMLKJIAGVTEDCB" }, new[] { registration.CustomerName, registration.ControlKey, registration.RegistrationKey });
        }

        /// <summary>
        /// ToList runs the query first, so the formatted strings are built in memory. Single
        /// requires each rate to have exactly one value. The Id is part of each string, so a
        /// renumbered row no longer compares equal.
        /// </summary>
        private static string[] MyRates(IQueryable<MyRate> rates) => rates.Include(x => x.Values).OrderBy(x => x.Id).ToList()
            .Select(x => $"{x.Id} {x.Name} {x.Type} {x.Values.Single().Date:d} {x.Values.Single().Value}").ToArray();

        [Fact]
        public void ImportMyRatesKeepsTheOldIds()
        {
            // Three rates, each with one value: rate i is dated Date plus i days with value i +
            // 0.5.
            OldDatabase(old => old.MyRates.AddRange(new[] { "Prva", "Druga", "Treća" }.Select((name, i) => new MyRate { Name = name, Type = MyRateType.Annual, Values = { new MyRateValue { Date = Date.AddDays(i), Value = i + 0.5m } } })));
            string[] oldRates;
            using (var old = new InterestDbContext())
            {
                // The ids left start above 1, where a new table would start.
                old.MyRates.Remove(old.MyRates.OrderBy(x => x.Id).First());
                old.SaveChanges();
                // The snapshot is taken after the removal, so it holds ids 2 and 3.
                oldRates = MyRates(old.MyRates);
            }

            Synchronizer.Instance.ImportMyRates();

            // Equal strings mean the import kept ids 2 and 3, and did not number the rows again
            // from 1.
            using (var local = new RatesDbContext())
                Assert.Equal(oldRates, MyRates(local.MyRates));
        }

        [Fact]
        public void ImportLetterSettingsReplacesTheLetters()
        {
            OldDatabase(old => old.Letters.Add(new Letter { ApplyCreditorInformation = true, IntroductoryText = "Uvod", ExplantationText = "Obrazloženje", WarningText = "Upozorenje", Creditor = new Creditor { Name = "Poverilac d.o.o.", Adress = "Knez Mihailova 1", Account = "160-123-45" } }));

            Synchronizer.Instance.ImportLetterSettings();

            using (var local = new RatesDbContext())
            {
                // A new local database already has one letter (the state captured in the last test
                // reads it with Single), so Single here means the import replaced it.
                var letter = local.Letters.Include(x => x.Creditor).Single();
                Assert.Equal(new object[] { true, "Uvod", "Obrazloženje", "Upozorenje", "Poverilac d.o.o.", "Knez Mihailova 1", "160-123-45" },
                    new object[] { letter.ApplyCreditorInformation, letter.IntroductoryText, letter.ExplantationText, letter.WarningText, letter.Creditor.Name, letter.Creditor.Adress, letter.Creditor.Account });
            }
        }

        [Fact]
        public void ImportHeadingSettingsReplacesTheHeadings()
        {
            OldDatabase(old => old.Headings.Add(new Heading { HeaderText = "Zaglavlje", FooterText = "Podnožje", ApplyingHeadingConfigurationForLetter = true }));

            Synchronizer.Instance.ImportHeadingSettings();

            using (var local = new RatesDbContext())
            {
                var heading = local.Headings.Single();
                // The old heading sets only the letter flag. The other two flags are expected to
                // come across as false.
                Assert.Equal(new object[] { "Zaglavlje", "Podnožje", false, true, false },
                    new object[] { heading.HeaderText, heading.FooterText, heading.ApplyingHeadingConfigurationForCalculation, heading.ApplyingHeadingConfigurationForLetter, heading.ApplyingHeadingConfigurationForDebitorsList });
            }
        }

        [Fact]
        public void ImportArchiveCopiesTheCalculationsOfEveryKind()
        {
            // The seven configuration types. After import they are read back together through
            // Set<CalculationConfiguration>.
            var types = new[] { typeof(AgreedRateFixedCalculationConfiguration), typeof(AgreedRateVariableCalculationConfiguration), typeof(DefaultInterestCalculationConfiguration), typeof(DiscountRateCalculationConfiguration), typeof(ForeignCurrencyCalculationConfiguration), typeof(PublicRevenuesCalculationConfiguration), typeof(RevaluationCalculationConfiguration) };
            OldDatabase(old =>
            {
                foreach (var type in types)
                {
                    var configuration = (CalculationConfiguration)Activator.CreateInstance(type);
                    // Each configuration's Designation is set to its type name, so it can be found
                    // after the import.
                    configuration.Designation = type.Name;
                    configuration.From = configuration.To = Date;
                    configuration.Debitor = new CalculationDebitor { Name = "Dužnik" };
                    configuration.Creditor = new CalculationCreditor { Name = "Poverilac" };
                    configuration.Changes.Add(new CalculationChange { Date = Date, Amount = 100m });
                    old.Set(type).Add(configuration);
                }
                // The annuities configuration is added and checked through its own set.
                old.BankingAnnuitiesCalculationConfigurations.Add(new BankingAnnuitiesCalculationConfiguration { CreditAmount = 5000m, RepaymentCreditInMonths = 12 });
            });

            Synchronizer.Instance.ImportArchive();

            using (var local = new RatesDbContext())
            {
                var configurations = local.Set<CalculationConfiguration>().Include(x => x.Debitor).Include(x => x.Creditor).Include(x => x.Changes).OrderBy(x => x.Designation).ToList();
                Assert.Equal(types.Select(x => x.Name).OrderBy(x => x), configurations.Select(x => x.Designation));
                // Every configuration must bring its debtor, its creditor and its single change.
                Assert.All(configurations, x => Assert.Equal(new object[] { "Dužnik", "Poverilac", Date, 100m }, new object[] { x.Debitor.Name, x.Creditor.Name, x.Changes.Single().Date, x.Changes.Single().Amount }));
                var annuities = local.BankingAnnuitiesCalculationConfigurations.Single();
                Assert.Equal(new object[] { 5000m, 12 }, new object[] { annuities.CreditAmount, annuities.RepaymentCreditInMonths });
            }
        }

        [Fact]
        public void ImportWithoutOldDatabaseLeavesTheNewOneAsItIs()
        {
            // Captures the ids of the single letter and the single heading, plus the row counts,
            // as one string. If the import replaced a row or added one, the string changes.
            Func<string> state = () =>
            {
                using (var local = new RatesDbContext())
                    return $"{local.Letters.Single().Id} {local.Headings.Single().Id} {local.MyRates.Count()} {local.Set<CalculationConfiguration>().Count()} {local.BankingAnnuitiesCalculationConfigurations.Count()}";
            };
            var before = state();
            File.Delete("license.psc");

            // The constructor deleted InterestDb.sdf, so each import runs with no old database
            // present.
            Synchronizer.Instance.ImportRegistrations();
            Synchronizer.Instance.ImportMyRates();
            Synchronizer.Instance.ImportLetterSettings();
            Synchronizer.Instance.ImportHeadingSettings();
            Synchronizer.Instance.ImportArchive();

            Assert.Equal(before, state());
            Assert.False(File.Exists("license.psc"));
        }
    }
}
