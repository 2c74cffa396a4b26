/*
 * Copies data into the database behind RatesDbContext in two ways, all through Entity Framework
 * contexts. The Import methods copy calculation configurations, one registration, custom rates,
 * letter settings and heading settings from the database behind InterestDbContext. The Sync
 * methods refresh local rate tables, legal documents and help text from the server context
 * InterestRatesEntities. Rate tables are wiped and refilled, while documents and help are upserted
 * by Id and skipped when their Version bytes match. The bulk copies share one counter field and
 * call SaveChanges every MaxNumberOfBatchRows added entities, and SyncUsefulDocuments relies on
 * its type syncs being saved before the rows that refer to them.
 */
using System.Collections.Generic;
using System.Linq;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.Calculations.Configurations;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Registration;
namespace Zalnodor.Interest.Synchronization {
  public class Synchronizer {
    /// <summary>
    /// Number of added entities after which a bulk copy calls SaveChanges. With 250 source rows,
    /// saves happen after rows 100 and 200, and each method's closing check saves the last 50.
    /// </summary>
    private const int MaxNumberOfBatchRows = 100;
    /// <summary>
    /// Created lazily by Instance. The constructor is private, so Instance is the only way to
    /// obtain an object.
    /// </summary>
    private static Synchronizer _instance = null;
    private static readonly object _locker = new object();

    /// <summary>
    /// Shared by every bulk copy method rather than kept per method. Each method adds to it, saves
    /// and zeroes it on reaching 100, and zeroes it again after its final save, so a method that
    /// finishes normally hands 0 to the next one. If a method throws mid-loop, the leftover count
    /// carries over: a leftover 40 makes the next method's first save happen after 60 rows.
    /// </summary>
    protected int _numberOfInsertedRows;
    /// <summary>
    /// A new context on every read, so each sync compares with the server's current rows rather
    /// than entities that an earlier sync in this run has cached.
    /// </summary>
    protected InterestRatesEntities _dbContextRemote => new InterestRatesEntities();

    /// <summary>
    /// The null check and the creation both happen inside the lock, so two threads reading Instance
    /// at the same moment get the same object.
    /// </summary>
    public static Synchronizer Instance {
      get {
        lock (_locker) {
          if (_instance == null)
            _instance = new Synchronizer();
          return _instance;
        }
      }
    }

    private Synchronizer() {
      _numberOfInsertedRows = 0;
    }

    /// <summary>
    /// Opens one context on the source database and hands it to all eight configuration imports in
    /// turn. Each import checks that this database exists and creates its own RatesDbContext, so a
    /// missing source database turns every step into a no-op.
    /// </summary>
    public void ImportArchive() {
      InterestDbContext dbContextOld = new InterestDbContext();

      importAgreedRateFixedCalculationConfigurations(dbContextOld);
      importAgreedRateVariableCalculationConfigurations(dbContextOld);
      importBankingAnnuitiesCalculationConfigurations(dbContextOld);
      importDefaultInterestCalculationConfigurations(dbContextOld);
      importDiscountRateCalculationConfigurations(dbContextOld);
      importForeignCurrencyCalculationConfigurations(dbContextOld);
      importPublicRevenuesCalculationConfigurations(dbContextOld);
      importRevaluationCalculationConfigurations(dbContextOld);
    }

    /// <summary>
    /// Copies only the first registration row of the source database, if there is one, through
    /// RegistrationHelper.SaveRegistration; any further rows are ignored. A fresh Registration is
    /// built from three fields instead of passing the source entity, which stays tracked by the
    /// source context.
    /// </summary>
    public void ImportRegistrations() {
      InterestDbContext dbContextOld = new InterestDbContext();

      if (dbContextOld.Database.Exists()) {
        RatesDbContext dbContextNew = new RatesDbContext();
        dbContextNew.Configuration.AutoDetectChangesEnabled = false;
        dbContextNew.Configuration.ValidateOnSaveEnabled = false;

        if (dbContextOld.Registrations.Any()) {
          Model.DomainModels.Registration oldRegistration = dbContextOld.Registrations.FirstOrDefault();
          RegistrationHelper.Instance.SaveRegistration(new Model.DomainModels.Registration() {
            ControlKey = oldRegistration.ControlKey,
            RegistrationKey = oldRegistration.RegistrationKey,
            CustomerName = oldRegistration.CustomerName
          });
        }
        dbContextNew.SaveChanges();
      }
    }

    /// <summary>
    /// Copies each custom rate with its values in ascending Id order, saving once per rate so that
    /// each insert uses the identity seed set just before it. It returns early when the source has
    /// no rates, and nothing here removes rates that already exist in the target table.
    /// </summary>
    public void ImportMyRates() {
      InterestDbContext dbContextOld = new InterestDbContext();

      if (dbContextOld.Database.Exists()) {
        if (!dbContextOld.MyRates.Any()) {
          return;
        }
        RatesDbContext dbContextNew = new RatesDbContext();
        dbContextNew.Configuration.AutoDetectChangesEnabled = false;
        dbContextNew.Configuration.ValidateOnSaveEnabled = false;

        // Ordering by Id makes the reseeds rise from row to row: source Ids 3 and 7 set the seed
        // first to 3 and then to 7.
        foreach (MyRate rate in dbContextOld.MyRates.OrderBy(x => x.Id)) {
          int id = rate.Id;
          // A source Id of zero or below becomes a seed of 0, so the reseed never receives a
          // negative value.
          if (id <= 0) {
            id = 0;
          }
          // Reseeds the MyRates identity column to start at the source row's Id with step 1, so
          // the copy inserted below gets that Id. For example, source Id 7 produces IDENTITY
          // (7,1). The value comes from an int, so the formatted command contains only digits and
          // an optional sign.
          dbContextNew.Database.ExecuteSqlCommand(string.Format("ALTER TABLE MyRates ALTER COLUMN Id IDENTITY ({0},1)", id));
          dbContextNew.SaveChanges();

          // Only Name and Type are copied, and the Id is left to the reseeded identity. The source
          // entity itself stays attached to the source context.
          MyRate newRate = new MyRate() { Name = rate.Name, Type = rate.Type };
          dbContextNew.MyRates.Add(newRate);
          foreach (MyRateValue value in rate.Values) {
            MyRateValue newValue = new MyRateValue() { Date = value.Date, Value = value.Value };
            // Linking each value through Rate lets EF insert the rate first and fill each value's
            // foreign key from the new Id within the same SaveChanges.
            newValue.Rate = newRate;
            dbContextNew.MyRateValues.Add(newValue);
          }
          // Saving inside the loop is required: the next iteration reseeds the identity, and any
          // rows still pending would be inserted under the later seed.
          dbContextNew.SaveChanges();
        }

        dbContextNew.SaveChanges();
      }
    }

    /// <summary>
    /// Replaces all letters in the target with copies of the source letters, but only when the
    /// source has at least one. Otherwise the early return keeps the existing target letters as
    /// they are.
    /// </summary>
    public void ImportLetterSettings() {
      InterestDbContext dbContextOld = new InterestDbContext();

      if (dbContextOld.Database.Exists()) {
        if (!dbContextOld.Letters.Any()) {
          return;
        }
        RatesDbContext dbContextNew = new RatesDbContext();
        dbContextNew.Configuration.AutoDetectChangesEnabled = false;
        dbContextNew.Configuration.ValidateOnSaveEnabled = false;

        // Remove marks each existing letter as Deleted even with change detection off. These
        // deletes and the inserts below are written by the single SaveChanges at the end, so the
        // replacement is committed as one unit.
        foreach (Letter letter in dbContextNew.Letters) {
          dbContextNew.Letters.Remove(letter);
        }
        foreach (Letter letter in dbContextOld.Letters) {
          Letter newLetter = new Letter() {
            ApplyCreditorInformation = letter.ApplyCreditorInformation,
            IntroductoryText = letter.IntroductoryText,
            ExplantationText = letter.ExplantationText,
            WarningText = letter.WarningText
          };
          // A letter without a creditor is copied without one. Otherwise a new Creditor is built
          // from the source values, so no entity tracked by the source context is added to the
          // target context.
          if (letter.Creditor != null) {
            newLetter.Creditor = new Creditor() {
              Name = letter.Creditor.Name,
              Adress = letter.Creditor.Adress,
              Telephone = letter.Creditor.Telephone,
              Location = letter.Creditor.Location,
              Account = letter.Creditor.Account,
              AuthorizedPerson = letter.Creditor.AuthorizedPerson
            };
          }
          dbContextNew.Letters.Add(newLetter);
        }

        dbContextNew.SaveChanges();
      }
    }

    /// <summary>
    /// Uses the same replace-all pattern as ImportLetterSettings, applied to Headings. It is
    /// skipped when the source has no headings; otherwise existing headings are removed and each
    /// source heading is copied field by field, all in one SaveChanges.
    /// </summary>
    public void ImportHeadingSettings() {
      InterestDbContext dbContextOld = new InterestDbContext();

      if (dbContextOld.Database.Exists()) {
        if (!dbContextOld.Headings.Any()) {
          return;
        }
        RatesDbContext dbContextNew = new RatesDbContext();
        dbContextNew.Configuration.AutoDetectChangesEnabled = false;
        dbContextNew.Configuration.ValidateOnSaveEnabled = false;

        foreach (Heading heading in dbContextNew.Headings) {
          dbContextNew.Headings.Remove(heading);
        }
        foreach (Heading heading in dbContextOld.Headings) {
          Heading newHeading = new Heading() {
            HeaderText = heading.HeaderText,
            FooterText = heading.FooterText,
            ApplyingHeadingConfigurationForCalculation = heading.ApplyingHeadingConfigurationForCalculation,
            ApplyingHeadingConfigurationForLetter = heading.ApplyingHeadingConfigurationForLetter,
            ApplyingHeadingConfigurationForDebitorsList = heading.ApplyingHeadingConfigurationForDebitorsList
          };
          dbContextNew.Headings.Add(newHeading);
        }
        dbContextNew.SaveChanges();
      }
    }

    /// <summary>
    /// Copies every fixed agreed-rate configuration. The configuration entity itself is reused
    /// after it is detached from the source context, while its debitor, creditor and change list
    /// are rebuilt as new objects, so the target context inserts fresh rows for them.
    /// </summary>
    private void importAgreedRateFixedCalculationConfigurations(InterestDbContext oldDbContext) {
      if (oldDbContext.Database.Exists()) {
        RatesDbContext dbContextNew = new RatesDbContext();
        // With change detection off, Add still marks the whole graph as Added, but EF no longer
        // scans every tracked entity on each call, which keeps bulk inserts fast. Edits to
        // entities that are already tracked would go unnoticed, and this method never relies on
        // them; SaveChanges also skips validation.
        dbContextNew.Configuration.AutoDetectChangesEnabled = false;
        dbContextNew.Configuration.ValidateOnSaveEnabled = false;

        // The loop streams from the source context and detaches each entity inside the loop, only
        // after its related data has been read.
        foreach (AgreedRateFixedCalculationConfiguration configuration in oldDbContext.AgreedRateFixedCalculationConfigurations) {
          // Debitor
          CalculationDebitor newDebitor = new CalculationDebitor() {
            Name = configuration.Debitor.Name,
            Adress = configuration.Debitor.Adress,
            Email = configuration.Debitor.Email,
            Telephone = configuration.Debitor.Telephone,
            Rest = configuration.Debitor.Rest
          };

          // Creditor
          CalculationCreditor newCreditor= new CalculationCreditor() {
            Name = configuration.Creditor.Name,
            Adress = configuration.Creditor.Adress,
            Email = configuration.Creditor.Email,
            Telephone = configuration.Creditor.Telephone,
            Rest = configuration.Creditor.Rest
          };

          // Changes
          List<CalculationChange> newChanges = new List<CalculationChange>();
          // The changes are read here, before Detach, while the source context still tracks the
          // configuration and can supply its related rows.
          foreach (var change in configuration.Changes) {
            newChanges.Add(new CalculationChange() {
              Type = change.Type,
              Date = change.Date,
              Amount = change.Amount,
              AccountDate = change.AccountDate,
              AccountNumber = change.AccountNumber
            });
          }
          // Detach is needed because one entity can't be tracked by two contexts, and without it
          // the Add below would fail. Detaching also drops the source context's links, which is
          // why the navigation properties are then set to the new copies.
          oldDbContext.ObjectContext.Detach(configuration);
          configuration.Debitor = newDebitor;
          configuration.Creditor = newCreditor;
          configuration.Changes = newChanges;
          // Add marks the configuration together with its new debitor, creditor and changes as
          // Added, so all of them are inserted on the next save.
          dbContextNew.AgreedRateFixedCalculationConfigurations.Add(configuration);
          // optimize SQL Inserts
          _numberOfInsertedRows++;
          // The equality test works because the counter is zeroed at every save, so it runs from 1
          // to 100 and then starts again.
          if (_numberOfInsertedRows == MaxNumberOfBatchRows) {
            _numberOfInsertedRows = 0;
            dbContextNew.SaveChanges(); 
          }
        }
        // Writes the rest of the last partial batch. With exactly 200 configurations the count is
        // already 0 here, so no extra save runs.
        if (_numberOfInsertedRows > 0) {
          _numberOfInsertedRows = 0;
          dbContextNew.SaveChanges();
        }
      }
    }

    /// <summary>
    /// Applies the same steps as the fixed agreed-rate import to variable agreed-rate
    /// configurations: rebuild the debitor, creditor and changes, detach, add, and save in batches
    /// of MaxNumberOfBatchRows.
    /// </summary>
    private void importAgreedRateVariableCalculationConfigurations(InterestDbContext oldDbContext) {
      if (oldDbContext.Database.Exists()) {
        RatesDbContext dbContextNew = new RatesDbContext();
        dbContextNew.Configuration.AutoDetectChangesEnabled = false;
        dbContextNew.Configuration.ValidateOnSaveEnabled = false;

        foreach (AgreedRateVariableCalculationConfiguration configuration in oldDbContext.AgreedRateVariableCalculationConfigurations) {
          // Debitor
          CalculationDebitor newDebitor = new CalculationDebitor() {
            Name = configuration.Debitor.Name,
            Adress = configuration.Debitor.Adress,
            Email = configuration.Debitor.Email,
            Telephone = configuration.Debitor.Telephone,
            Rest = configuration.Debitor.Rest
          };

          // Creditor
          CalculationCreditor newCreditor = new CalculationCreditor() {
            Name = configuration.Creditor.Name,
            Adress = configuration.Creditor.Adress,
            Email = configuration.Creditor.Email,
            Telephone = configuration.Creditor.Telephone,
            Rest = configuration.Creditor.Rest
          };

          // Changes
          List<CalculationChange> newChanges = new List<CalculationChange>();
          foreach (var change in configuration.Changes) {
            newChanges.Add(new CalculationChange() {
              Type = change.Type,
              Date = change.Date,
              Amount = change.Amount,
              AccountDate = change.AccountDate,
              AccountNumber = change.AccountNumber
            });
          }
          // The new debitor, creditor and changes are assigned only after Detach, so the source
          // context does not track these assignments.
          oldDbContext.ObjectContext.Detach(configuration);
          configuration.Debitor = newDebitor;
          configuration.Creditor = newCreditor;
          configuration.Changes = newChanges;
          dbContextNew.AgreedRateVariableCalculationConfigurations.Add(configuration);
          // optimize SQL Inserts
          _numberOfInsertedRows++;
          if (_numberOfInsertedRows == MaxNumberOfBatchRows) {
            _numberOfInsertedRows = 0;
            dbContextNew.SaveChanges();
          }
        }
        if (_numberOfInsertedRows > 0) {
          _numberOfInsertedRows = 0;
          dbContextNew.SaveChanges();
        }
      }
    }

    /// <summary>
    /// Banking annuity configurations are moved without rebuilding any related objects. Unlike the
    /// other seven imports, each entity is simply detached and added as it stands.
    /// </summary>
    private void importBankingAnnuitiesCalculationConfigurations(InterestDbContext oldDbContext) {
      if (oldDbContext.Database.Exists()) {
        RatesDbContext dbContextNew = new RatesDbContext();
        dbContextNew.Configuration.AutoDetectChangesEnabled = false;
        dbContextNew.Configuration.ValidateOnSaveEnabled = false;

        foreach (BankingAnnuitiesCalculationConfiguration configuration in oldDbContext.BankingAnnuitiesCalculationConfigurations) {
          // Detaching before Add is what lets the same object leave the source context and be
          // tracked by the target context.
          oldDbContext.ObjectContext.Detach(configuration);
          dbContextNew.BankingAnnuitiesCalculationConfigurations.Add(configuration);
          // optimize SQL Inserts
          _numberOfInsertedRows++;
          if (_numberOfInsertedRows == MaxNumberOfBatchRows) {
            _numberOfInsertedRows = 0;
            dbContextNew.SaveChanges();
          }
        }
        if (_numberOfInsertedRows > 0) {
          _numberOfInsertedRows = 0;
          dbContextNew.SaveChanges();
        }
      }
    }

    /// <summary>
    /// Default interest configurations go through the same rebuild, detach, add and batch steps as
    /// the agreed-rate imports.
    /// </summary>
    private void importDefaultInterestCalculationConfigurations(InterestDbContext oldDbContext) {
      if (oldDbContext.Database.Exists()) {
        RatesDbContext dbContextNew = new RatesDbContext();
        dbContextNew.Configuration.AutoDetectChangesEnabled = false;
        dbContextNew.Configuration.ValidateOnSaveEnabled = false;

        foreach (DefaultInterestCalculationConfiguration configuration in oldDbContext.DefaultInterestCalculationConfigurations) {
          // Debitor
          CalculationDebitor newDebitor = new CalculationDebitor() {
            Name = configuration.Debitor.Name,
            Adress = configuration.Debitor.Adress,
            Email = configuration.Debitor.Email,
            Telephone = configuration.Debitor.Telephone,
            Rest = configuration.Debitor.Rest
          };

          // Creditor
          CalculationCreditor newCreditor = new CalculationCreditor() {
            Name = configuration.Creditor.Name,
            Adress = configuration.Creditor.Adress,
            Email = configuration.Creditor.Email,
            Telephone = configuration.Creditor.Telephone,
            Rest = configuration.Creditor.Rest
          };

          // Changes
          List<CalculationChange> newChanges = new List<CalculationChange>();
          foreach (var change in configuration.Changes) {
            newChanges.Add(new CalculationChange() {
              Type = change.Type,
              Date = change.Date,
              Amount = change.Amount,
              AccountDate = change.AccountDate,
              AccountNumber = change.AccountNumber
            });
          }
          // The related objects were copied above. Once the entity is detached, its navigation
          // properties are no longer served by the source context.
          oldDbContext.ObjectContext.Detach(configuration);
          configuration.Debitor = newDebitor;
          configuration.Creditor = newCreditor;
          configuration.Changes = newChanges;
          dbContextNew.DefaultInterestCalculationConfigurations.Add(configuration);
          // optimize SQL Inserts
          _numberOfInsertedRows++;
          // A save here writes up to 100 configurations together with their debitors, creditors
          // and changes, so one batch can hold well over 100 database rows.
          if (_numberOfInsertedRows == MaxNumberOfBatchRows) {
            _numberOfInsertedRows = 0;
            dbContextNew.SaveChanges();
          }
        }
        if (_numberOfInsertedRows > 0) {
          _numberOfInsertedRows = 0;
          dbContextNew.SaveChanges();
        }
      }
    }

    /// <summary>
    /// Discount-rate configurations use the identical copy pattern; only the source and target sets
    /// differ.
    /// </summary>
    private void importDiscountRateCalculationConfigurations(InterestDbContext oldDbContext) {
      if (oldDbContext.Database.Exists()) {
        RatesDbContext dbContextNew = new RatesDbContext();
        dbContextNew.Configuration.AutoDetectChangesEnabled = false;
        dbContextNew.Configuration.ValidateOnSaveEnabled = false;

        foreach (DiscountRateCalculationConfiguration configuration in oldDbContext.DiscountRateCalculationConfigurations) {
          // Debitor
          CalculationDebitor newDebitor = new CalculationDebitor() {
            Name = configuration.Debitor.Name,
            Adress = configuration.Debitor.Adress,
            Email = configuration.Debitor.Email,
            Telephone = configuration.Debitor.Telephone,
            Rest = configuration.Debitor.Rest
          };

          // Creditor
          CalculationCreditor newCreditor = new CalculationCreditor() {
            Name = configuration.Creditor.Name,
            Adress = configuration.Creditor.Adress,
            Email = configuration.Creditor.Email,
            Telephone = configuration.Creditor.Telephone,
            Rest = configuration.Creditor.Rest
          };

          // Changes
          List<CalculationChange> newChanges = new List<CalculationChange>();
          foreach (var change in configuration.Changes) {
            newChanges.Add(new CalculationChange() {
              Type = change.Type,
              Date = change.Date,
              Amount = change.Amount,
              AccountDate = change.AccountDate,
              AccountNumber = change.AccountNumber
            });
          }
          oldDbContext.ObjectContext.Detach(configuration);
          configuration.Debitor = newDebitor;
          configuration.Creditor = newCreditor;
          configuration.Changes = newChanges;
          dbContextNew.DiscountRateCalculationConfigurations.Add(configuration);
          // optimize SQL Inserts
          _numberOfInsertedRows++;
          if (_numberOfInsertedRows == MaxNumberOfBatchRows) {
            _numberOfInsertedRows = 0;
            dbContextNew.SaveChanges();
          }
        }
        // This handles the final partial batch. For example, 130 configurations give one save
        // inside the loop at 100 and one save here for the remaining 30.
        if (_numberOfInsertedRows > 0) {
          _numberOfInsertedRows = 0;
          dbContextNew.SaveChanges();
        }
      }
    }

    /// <summary>
    /// Foreign currency configurations follow the same pattern: the related objects are copied,
    /// then the entity is detached, added and saved in batches.
    /// </summary>
    private void importForeignCurrencyCalculationConfigurations(InterestDbContext oldDbContext) {
      if (oldDbContext.Database.Exists()) {
        RatesDbContext dbContextNew = new RatesDbContext();
        dbContextNew.Configuration.AutoDetectChangesEnabled = false;
        dbContextNew.Configuration.ValidateOnSaveEnabled = false;

        foreach (ForeignCurrencyCalculationConfiguration configuration in oldDbContext.ForeignCurrencyCalculationConfigurations) {
          // Debitor
          CalculationDebitor newDebitor = new CalculationDebitor() {
            Name = configuration.Debitor.Name,
            Adress = configuration.Debitor.Adress,
            Email = configuration.Debitor.Email,
            Telephone = configuration.Debitor.Telephone,
            Rest = configuration.Debitor.Rest
          };

          // Creditor
          CalculationCreditor newCreditor = new CalculationCreditor() {
            Name = configuration.Creditor.Name,
            Adress = configuration.Creditor.Adress,
            Email = configuration.Creditor.Email,
            Telephone = configuration.Creditor.Telephone,
            Rest = configuration.Creditor.Rest
          };

          // Changes
          List<CalculationChange> newChanges = new List<CalculationChange>();
          foreach (var change in configuration.Changes) {
            newChanges.Add(new CalculationChange() {
              Type = change.Type,
              Date = change.Date,
              Amount = change.Amount,
              AccountDate = change.AccountDate,
              AccountNumber = change.AccountNumber
            });
          }
          // The same ordering applies here: the related data is read first, then the entity is
          // detached, and only then are the copies assigned.
          oldDbContext.ObjectContext.Detach(configuration);
          configuration.Debitor = newDebitor;
          configuration.Creditor = newCreditor;
          configuration.Changes = newChanges;
          dbContextNew.ForeignCurrencyCalculationConfigurations.Add(configuration);
          // optimize SQL Inserts
          _numberOfInsertedRows++;
          if (_numberOfInsertedRows == MaxNumberOfBatchRows) {
            _numberOfInsertedRows = 0;
            dbContextNew.SaveChanges();
          }
        }
        if (_numberOfInsertedRows > 0) {
          _numberOfInsertedRows = 0;
          dbContextNew.SaveChanges();
        }
      }
    }

    /// <summary>
    /// Public revenue configurations follow the same rebuild, detach, add and batch steps as the
    /// other configuration imports.
    /// </summary>
    private void importPublicRevenuesCalculationConfigurations(InterestDbContext oldDbContext) {
      if (oldDbContext.Database.Exists()) {
        RatesDbContext dbContextNew = new RatesDbContext();
        dbContextNew.Configuration.AutoDetectChangesEnabled = false;
        dbContextNew.Configuration.ValidateOnSaveEnabled = false;

        foreach (PublicRevenuesCalculationConfiguration configuration in oldDbContext.PublicRevenuesCalculationConfigurations) {
          // Debitor
          CalculationDebitor newDebitor = new CalculationDebitor() {
            Name = configuration.Debitor.Name,
            Adress = configuration.Debitor.Adress,
            Email = configuration.Debitor.Email,
            Telephone = configuration.Debitor.Telephone,
            Rest = configuration.Debitor.Rest
          };

          // Creditor
          CalculationCreditor newCreditor = new CalculationCreditor() {
            Name = configuration.Creditor.Name,
            Adress = configuration.Creditor.Adress,
            Email = configuration.Creditor.Email,
            Telephone = configuration.Creditor.Telephone,
            Rest = configuration.Creditor.Rest
          };

          // Changes
          List<CalculationChange> newChanges = new List<CalculationChange>();
          foreach (var change in configuration.Changes) {
            newChanges.Add(new CalculationChange() {
              Type = change.Type,
              Date = change.Date,
              Amount = change.Amount,
              AccountDate = change.AccountDate,
              AccountNumber = change.AccountNumber
            });
          }
          oldDbContext.ObjectContext.Detach(configuration);
          configuration.Debitor = newDebitor;
          configuration.Creditor = newCreditor;
          configuration.Changes = newChanges;
          dbContextNew.PublicRevenuesCalculationConfigurations.Add(configuration);
          // optimize SQL Inserts
          _numberOfInsertedRows++;
          if (_numberOfInsertedRows == MaxNumberOfBatchRows) {
            _numberOfInsertedRows = 0;
            dbContextNew.SaveChanges();
          }
        }
        if (_numberOfInsertedRows > 0) {
          _numberOfInsertedRows = 0;
          dbContextNew.SaveChanges();
        }
      }
    }

    /// <summary>
    /// This is the last of the eight imports that ImportArchive runs. Like the others, it leaves
    /// the shared counter at 0 when it completes without an exception.
    /// </summary>
    private void importRevaluationCalculationConfigurations(InterestDbContext oldDbContext) {
      if (oldDbContext.Database.Exists()) {
        RatesDbContext dbContextNew = new RatesDbContext();
        dbContextNew.Configuration.AutoDetectChangesEnabled = false;
        dbContextNew.Configuration.ValidateOnSaveEnabled = false;

        foreach (RevaluationCalculationConfiguration configuration in oldDbContext.RevaluationCalculationConfigurations) {
          // Debitor
          CalculationDebitor newDebitor = new CalculationDebitor() {
            Name = configuration.Debitor.Name,
            Adress = configuration.Debitor.Adress,
            Email = configuration.Debitor.Email,
            Telephone = configuration.Debitor.Telephone,
            Rest = configuration.Debitor.Rest
          };

          // Creditor
          CalculationCreditor newCreditor = new CalculationCreditor() {
            Name = configuration.Creditor.Name,
            Adress = configuration.Creditor.Adress,
            Email = configuration.Creditor.Email,
            Telephone = configuration.Creditor.Telephone,
            Rest = configuration.Creditor.Rest
          };

          // Changes
          List<CalculationChange> newChanges = new List<CalculationChange>();
          foreach (var change in configuration.Changes) {
            newChanges.Add(new CalculationChange() {
              Type = change.Type,
              Date = change.Date,
              Amount = change.Amount,
              AccountDate = change.AccountDate,
              AccountNumber = change.AccountNumber
            });
          }
          oldDbContext.ObjectContext.Detach(configuration);
          configuration.Debitor = newDebitor;
          configuration.Creditor = newCreditor;
          configuration.Changes = newChanges;
          dbContextNew.RevaluationCalculationConfigurations.Add(configuration);
          // optimize SQL Inserts
          _numberOfInsertedRows++;
          if (_numberOfInsertedRows == MaxNumberOfBatchRows) {
            _numberOfInsertedRows = 0;
            dbContextNew.SaveChanges();
          }
        }
        if (_numberOfInsertedRows > 0) {
          _numberOfInsertedRows = 0;
          dbContextNew.SaveChanges();
        }
      }
    }

    /// <summary>
    /// Refreshes sixteen local rate tables from the server, one after another. Each call wipes and
    /// refills its own table through its own local context, so a failure in one leaves the earlier
    /// tables already replaced and the later ones untouched.
    /// </summary>
    public void SyncRates() {
      SyncInterestRSRates();
      SyncConsumerPriceIndexRates();
      SyncReferenceNBSRates();
      SyncEskontRates();
      SyncJPRates();
      SyncECBRates();
      SyncEuroInterestRSRates();
      SyncUSDRates();
      SyncUSDInterestRSRates();
      SyncDEMRates();
      SyncCHFRates();
      SyncCHFInterestRSRates();
      SyncArticleFourInterestRSRates();
      SyncConsumerPriceIndexBGRates();
      SyncEuriborRates();
      SyncLiborCHFRates();
    }

    /// <summary>
    /// One local context is shared by the five steps. Types come first because SyncRegulations
    /// and SyncJurisprudences skip any row whose type is not yet in the local database.
    /// </summary>
    public void SyncUsefulDocuments() {
      // This context keeps the default change detection, which the update branches of the steps
      // need because they edit tracked entities by setting their properties rather than through
      // Add.
      RatesDbContext dbContextLocal = new RatesDbContext();
      SyncRegulationValidTypes(dbContextLocal);
      SyncJurisprudenceTypes(dbContextLocal);
      SyncRegulations(dbContextLocal);
      SyncJurisprudences(dbContextLocal);
      SyncInterpretations(dbContextLocal);
    }

    public void SyncHelp() {
      syncHelpFile();
    }

    /// <summary>
    /// Replaces every local InterestRS rate with the server's rows, keeping the server Ids and
    /// mapping the server's Rate to the local Value.
    /// </summary>
    public void SyncInterestRSRates() {
      RatesDbContext dbContextLocal = new RatesDbContext();
      dbContextLocal.Configuration.AutoDetectChangesEnabled = false;
      dbContextLocal.Configuration.ValidateOnSaveEnabled = false;

      // The DELETE runs immediately, outside SaveChanges, so the table is empty before any insert.
      // If the copy fails part way, the batches already saved remain and the rest are missing
      // until the next sync.
      dbContextLocal.Database.ExecuteSqlCommand("DELETE FROM InterestRSRateLocals");
      // _dbContextRemote is evaluated once for this foreach, so the whole loop reads from one new
      // server context.
      foreach (var rate in _dbContextRemote.InterestRSRates) {
        dbContextLocal.InterestRSRates.Add(new InterestRSRateLocal() { Id = rate.Id, FromDate = rate.FromDate, Value = rate.Rate });
        // optimize SQL Inserts
        _numberOfInsertedRows++;
        if (_numberOfInsertedRows == MaxNumberOfBatchRows) {
          _numberOfInsertedRows = 0;
          dbContextLocal.SaveChanges(); 
        }
      }
      if (_numberOfInsertedRows > 0) {
        _numberOfInsertedRows = 0;
        dbContextLocal.SaveChanges();
      }
    }

    /// <summary>
    /// Performs the same wipe-and-refill as SyncInterestRSRates for the consumer price index table,
    /// with the server's Id, FromDate and Rate copied to Id, FromDate and Value.
    /// </summary>
    public void SyncConsumerPriceIndexRates() {
      RatesDbContext dbContextLocal = new RatesDbContext();
      dbContextLocal.Configuration.AutoDetectChangesEnabled = false;
      dbContextLocal.Configuration.ValidateOnSaveEnabled = false;

      dbContextLocal.Database.ExecuteSqlCommand("DELETE FROM ConsumerPriceIndexRateLocals");
      foreach (var rate in _dbContextRemote.ConsumerPriceIndexRates) {
        dbContextLocal.ConsumerPriceIndexRates.Add(new ConsumerPriceIndexRateLocal() { Id = rate.Id, FromDate = rate.FromDate, Value = rate.Rate });
        // optimize SQL Inserts
        _numberOfInsertedRows++;
        if (_numberOfInsertedRows == MaxNumberOfBatchRows) {
          _numberOfInsertedRows = 0;
          dbContextLocal.SaveChanges();
        }
      }
      if (_numberOfInsertedRows > 0) {
        _numberOfInsertedRows = 0;
        dbContextLocal.SaveChanges();
      }
    }

    /// <summary>
    /// Reference rates are refilled in batches of 100. A server table of exactly 100 rows is saved
    /// entirely inside the loop, and the closing check then finds 0.
    /// </summary>
    public void SyncReferenceNBSRates() {
      RatesDbContext dbContextLocal = new RatesDbContext();
      dbContextLocal.Configuration.AutoDetectChangesEnabled = false;
      dbContextLocal.Configuration.ValidateOnSaveEnabled = false;

      dbContextLocal.Database.ExecuteSqlCommand("DELETE FROM ReferenceNBSRateLocals");
      foreach (var rate in _dbContextRemote.ReferenceNBSRates) {
        dbContextLocal.ReferenceNBSRates.Add(new ReferenceNBSRateLocal() { Id = rate.Id, FromDate = rate.FromDate, Value = rate.Rate });
        // optimize SQL Inserts
        _numberOfInsertedRows++;
        if (_numberOfInsertedRows == MaxNumberOfBatchRows) {
          _numberOfInsertedRows = 0;
          dbContextLocal.SaveChanges();
        }
      }
      if (_numberOfInsertedRows > 0) {
        _numberOfInsertedRows = 0;
        dbContextLocal.SaveChanges();
      }
    }

    /// <summary>
    /// Eskont rates are cleared with raw SQL and then copied row by row with the server's Id, so
    /// the local Ids follow the server.
    /// </summary>
    public void SyncEskontRates() {
      RatesDbContext dbContextLocal = new RatesDbContext();
      dbContextLocal.Configuration.AutoDetectChangesEnabled = false;
      dbContextLocal.Configuration.ValidateOnSaveEnabled = false;

      dbContextLocal.Database.ExecuteSqlCommand("DELETE FROM EskontRateLocals");
      foreach (var rate in _dbContextRemote.EskontRates) {
        dbContextLocal.EskontRates.Add(new EskontRateLocal() { Id = rate.Id, FromDate = rate.FromDate, Value = rate.Rate });
        // optimize SQL Inserts
        _numberOfInsertedRows++;
        if (_numberOfInsertedRows == MaxNumberOfBatchRows) {
          _numberOfInsertedRows = 0;
          dbContextLocal.SaveChanges();
        }
      }
      if (_numberOfInsertedRows > 0) {
        _numberOfInsertedRows = 0;
        dbContextLocal.SaveChanges();
      }
    }

    /// <summary>
    /// Performs the same wipe-and-refill for JP rates. An empty server table leaves the local table
    /// empty, because the DELETE has already run.
    /// </summary>
    public void SyncJPRates() {
      RatesDbContext dbContextLocal = new RatesDbContext();
      dbContextLocal.Configuration.AutoDetectChangesEnabled = false;
      dbContextLocal.Configuration.ValidateOnSaveEnabled = false;

      dbContextLocal.Database.ExecuteSqlCommand("DELETE FROM JPRateLocals");
      foreach (var rate in _dbContextRemote.JPRates) {
        dbContextLocal.JPRates.Add(new JPRateLocal() { Id = rate.Id, FromDate = rate.FromDate, Value = rate.Rate });
        // optimize SQL Inserts
        _numberOfInsertedRows++;
        if (_numberOfInsertedRows == MaxNumberOfBatchRows) {
          _numberOfInsertedRows = 0;
          dbContextLocal.SaveChanges();
        }
      }
      if (_numberOfInsertedRows > 0) {
        _numberOfInsertedRows = 0;
        dbContextLocal.SaveChanges();
      }
    }

    /// <summary>
    /// ECB rates are copied with the same batching. For example, 340 rows are saved in three
    /// batches of 100 inside the loop and one batch of 40 at the end.
    /// </summary>
    public void SyncECBRates() {
      RatesDbContext dbContextLocal = new RatesDbContext();
      dbContextLocal.Configuration.AutoDetectChangesEnabled = false;
      dbContextLocal.Configuration.ValidateOnSaveEnabled = false;

      dbContextLocal.Database.ExecuteSqlCommand("DELETE FROM ECBRateLocals");
      foreach (var rate in _dbContextRemote.ECBRates) {
        dbContextLocal.ECBRates.Add(new ECBRateLocal() { Id = rate.Id, FromDate = rate.FromDate, Value = rate.Rate });
        // optimize SQL Inserts
        _numberOfInsertedRows++;
        if (_numberOfInsertedRows == MaxNumberOfBatchRows) {
          _numberOfInsertedRows = 0;
          dbContextLocal.SaveChanges();
        }
      }
      if (_numberOfInsertedRows > 0) {
        _numberOfInsertedRows = 0;
        dbContextLocal.SaveChanges();
      }
    }

    /// <summary>
    /// Euro InterestRS rates are fully replaced. Local rows that are missing on the server
    /// disappear, because the whole table is deleted first.
    /// </summary>
    public void SyncEuroInterestRSRates() {
      RatesDbContext dbContextLocal = new RatesDbContext();
      dbContextLocal.Configuration.AutoDetectChangesEnabled = false;
      dbContextLocal.Configuration.ValidateOnSaveEnabled = false;

      dbContextLocal.Database.ExecuteSqlCommand("DELETE FROM EuroInterestRSRateLocals");
      foreach (var rate in _dbContextRemote.EuroInterestRSRates) {
        dbContextLocal.EuroInterestRSRates.Add(new EuroInterestRSRateLocal() { Id = rate.Id, FromDate = rate.FromDate, Value = rate.Rate });
        // optimize SQL Inserts
        _numberOfInsertedRows++;
        if (_numberOfInsertedRows == MaxNumberOfBatchRows) {
          _numberOfInsertedRows = 0;
          dbContextLocal.SaveChanges();
        }
      }
      if (_numberOfInsertedRows > 0) {
        _numberOfInsertedRows = 0;
        dbContextLocal.SaveChanges();
      }
    }

    /// <summary>
    /// USD rates follow the same delete-then-copy steps. Change detection is off because rows are
    /// only added here.
    /// </summary>
    public void SyncUSDRates() {
      RatesDbContext dbContextLocal = new RatesDbContext();
      dbContextLocal.Configuration.AutoDetectChangesEnabled = false;
      dbContextLocal.Configuration.ValidateOnSaveEnabled = false;

      dbContextLocal.Database.ExecuteSqlCommand("DELETE FROM USDRateLocals");
      foreach (var rate in _dbContextRemote.USDRates) {
        dbContextLocal.USDRates.Add(new USDRateLocal() { Id = rate.Id, FromDate = rate.FromDate, Value = rate.Rate });
        // optimize SQL Inserts
        _numberOfInsertedRows++;
        if (_numberOfInsertedRows == MaxNumberOfBatchRows) {
          _numberOfInsertedRows = 0;
          dbContextLocal.SaveChanges();
        }
      }
      if (_numberOfInsertedRows > 0) {
        _numberOfInsertedRows = 0;
        dbContextLocal.SaveChanges();
      }
    }

    /// <summary>
    /// USD InterestRS rates are refilled the same way, with Rate mapped to Value.
    /// </summary>
    public void SyncUSDInterestRSRates() {
      RatesDbContext dbContextLocal = new RatesDbContext();
      dbContextLocal.Configuration.AutoDetectChangesEnabled = false;
      dbContextLocal.Configuration.ValidateOnSaveEnabled = false;

      dbContextLocal.Database.ExecuteSqlCommand("DELETE FROM USDInterestRSRateLocals");
      foreach (var rate in _dbContextRemote.USDInterestRSRates) {
        dbContextLocal.USDInterestRSRates.Add(new USDInterestRSRateLocal() { Id = rate.Id, FromDate = rate.FromDate, Value = rate.Rate });
        // optimize SQL Inserts
        _numberOfInsertedRows++;
        if (_numberOfInsertedRows == MaxNumberOfBatchRows) {
          _numberOfInsertedRows = 0;
          dbContextLocal.SaveChanges();
        }
      }
      if (_numberOfInsertedRows > 0) {
        _numberOfInsertedRows = 0;
        dbContextLocal.SaveChanges();
      }
    }

    /// <summary>
    /// DEM rates are refilled the same way. The counter is zero on entry when the previous sync
    /// finished normally.
    /// </summary>
    public void SyncDEMRates() {
      RatesDbContext dbContextLocal = new RatesDbContext();
      dbContextLocal.Configuration.AutoDetectChangesEnabled = false;
      dbContextLocal.Configuration.ValidateOnSaveEnabled = false;

      dbContextLocal.Database.ExecuteSqlCommand("DELETE FROM DEMRateLocals");
      foreach (var rate in _dbContextRemote.DEMRates) {
        dbContextLocal.DEMRates.Add(new DEMRateLocal() { Id = rate.Id, FromDate = rate.FromDate, Value = rate.Rate });
        // optimize SQL Inserts
        _numberOfInsertedRows++;
        if (_numberOfInsertedRows == MaxNumberOfBatchRows) {
          _numberOfInsertedRows = 0;
          dbContextLocal.SaveChanges();
        }
      }
      if (_numberOfInsertedRows > 0) {
        _numberOfInsertedRows = 0;
        dbContextLocal.SaveChanges();
      }
    }

    /// <summary>
    /// CHF rates are replaced in full, using the same batch size and final flush as the other rate
    /// syncs.
    /// </summary>
    public void SyncCHFRates() {
      RatesDbContext dbContextLocal = new RatesDbContext();
      dbContextLocal.Configuration.AutoDetectChangesEnabled = false;
      dbContextLocal.Configuration.ValidateOnSaveEnabled = false;

      dbContextLocal.Database.ExecuteSqlCommand("DELETE FROM CHFRateLocals");
      foreach (var rate in _dbContextRemote.CHFRates) {
        dbContextLocal.CHFRates.Add(new CHFRateLocal() { Id = rate.Id, FromDate = rate.FromDate, Value = rate.Rate });
        // optimize SQL Inserts
        _numberOfInsertedRows++;
        if (_numberOfInsertedRows == MaxNumberOfBatchRows) {
          _numberOfInsertedRows = 0;
          dbContextLocal.SaveChanges();
        }
      }
      if (_numberOfInsertedRows > 0) {
        _numberOfInsertedRows = 0;
        dbContextLocal.SaveChanges();
      }
    }

    /// <summary>
    /// CHF InterestRS rates are replaced in full, with server Ids kept.
    /// </summary>
    public void SyncCHFInterestRSRates() {
      RatesDbContext dbContextLocal = new RatesDbContext();
      dbContextLocal.Configuration.AutoDetectChangesEnabled = false;
      dbContextLocal.Configuration.ValidateOnSaveEnabled = false;

      dbContextLocal.Database.ExecuteSqlCommand("DELETE FROM CHFInterestRSRateLocals");
      foreach (var rate in _dbContextRemote.CHFInterestRSRates) {
        dbContextLocal.CHFInterestRSRates.Add(new CHFInterestRSRateLocal() { Id = rate.Id, FromDate = rate.FromDate, Value = rate.Rate });
        // optimize SQL Inserts
        _numberOfInsertedRows++;
        if (_numberOfInsertedRows == MaxNumberOfBatchRows) {
          _numberOfInsertedRows = 0;
          dbContextLocal.SaveChanges();
        }
      }
      if (_numberOfInsertedRows > 0) {
        _numberOfInsertedRows = 0;
        dbContextLocal.SaveChanges();
      }
    }

    /// <summary>
    /// Article-four InterestRS rates go through the same DELETE followed by batched inserts.
    /// </summary>
    public void SyncArticleFourInterestRSRates() {
      RatesDbContext dbContextLocal = new RatesDbContext();
      dbContextLocal.Configuration.AutoDetectChangesEnabled = false;
      dbContextLocal.Configuration.ValidateOnSaveEnabled = false;

      dbContextLocal.Database.ExecuteSqlCommand("DELETE FROM ArticleFourInterestRSRateLocals");
      foreach (var rate in _dbContextRemote.ArticleFourInterestRSRates) {
        dbContextLocal.ArticleFourInterestRSRates.Add(new ArticleFourInterestRSRateLocal() { Id = rate.Id, FromDate = rate.FromDate, Value = rate.Rate });
        // optimize SQL Inserts
        _numberOfInsertedRows++;
        if (_numberOfInsertedRows == MaxNumberOfBatchRows) {
          _numberOfInsertedRows = 0;
          dbContextLocal.SaveChanges();
        }
      }
      if (_numberOfInsertedRows > 0) {
        _numberOfInsertedRows = 0;
        dbContextLocal.SaveChanges();
      }
    }

    /// <summary>
    /// Consumer price index BG rates are replaced in full with the server's rows.
    /// </summary>
    public void SyncConsumerPriceIndexBGRates() {
      RatesDbContext dbContextLocal = new RatesDbContext();
      dbContextLocal.Configuration.AutoDetectChangesEnabled = false;
      dbContextLocal.Configuration.ValidateOnSaveEnabled = false;

      dbContextLocal.Database.ExecuteSqlCommand("DELETE FROM ConsumerPriceIndexBGRateLocals");
      foreach (var rate in _dbContextRemote.ConsumerPriceIndexBGRates) {
        dbContextLocal.ConsumerPriceIndexBGRates.Add(new ConsumerPriceIndexBGRateLocal() { Id = rate.Id, FromDate = rate.FromDate, Value = rate.Rate });
        // optimize SQL Inserts
        _numberOfInsertedRows++;
        if (_numberOfInsertedRows == MaxNumberOfBatchRows) {
          _numberOfInsertedRows = 0;
          dbContextLocal.SaveChanges();
        }
      }
      if (_numberOfInsertedRows > 0) {
        _numberOfInsertedRows = 0;
        dbContextLocal.SaveChanges();
      }
    }

    /// <summary>
    /// Unlike the single-value rate tables, each Euribor row carries one-, three- and six-month
    /// rates, which are copied field by field together with Id and FromDate.
    /// </summary>
    public void SyncEuriborRates() {
      RatesDbContext dbContextLocal = new RatesDbContext();
      dbContextLocal.Configuration.AutoDetectChangesEnabled = false;
      dbContextLocal.Configuration.ValidateOnSaveEnabled = false;

      dbContextLocal.Database.ExecuteSqlCommand("DELETE FROM EuriborRateLocals");
      foreach (var rate in _dbContextRemote.EuriborRates) {
        dbContextLocal.EuriborRates.Add(new EuriborRateLocal() {
          Id = rate.Id,
          FromDate = rate.FromDate,
          OneMonthRate = rate.OneMonthRate,
          ThreeMonthsRate = rate.ThreeMonthsRate,
          SixMonthsRate = rate.SixMonthsRate
        });
        // optimize SQL Inserts
        _numberOfInsertedRows++;
        if (_numberOfInsertedRows == MaxNumberOfBatchRows) {
          _numberOfInsertedRows = 0;
          dbContextLocal.SaveChanges();
        }
      }
      if (_numberOfInsertedRows > 0) {
        _numberOfInsertedRows = 0;
        dbContextLocal.SaveChanges();
      }
    }

    /// <summary>
    /// LIBOR CHF rows carry the same three tenors as Euribor and use the same wipe-and-refill and
    /// batching.
    /// </summary>
    public void SyncLiborCHFRates() {
      RatesDbContext dbContextLocal = new RatesDbContext();
      dbContextLocal.Configuration.AutoDetectChangesEnabled = false;
      dbContextLocal.Configuration.ValidateOnSaveEnabled = false;

      dbContextLocal.Database.ExecuteSqlCommand("DELETE FROM LiborCHFRateLocals");
      foreach (var rate in _dbContextRemote.LiborCHFRates) {
        dbContextLocal.LiborCHFRates.Add(new LiborCHFRateLocal() {
          Id = rate.Id,
          FromDate = rate.FromDate,
          OneMonthRate = rate.OneMonthRate,
          ThreeMonthsRate = rate.ThreeMonthsRate,
          SixMonthsRate = rate.SixMonthsRate
        });
        // optimize SQL Inserts
        _numberOfInsertedRows++;
        if (_numberOfInsertedRows == MaxNumberOfBatchRows) {
          _numberOfInsertedRows = 0;
          dbContextLocal.SaveChanges();
        }
      }
      if (_numberOfInsertedRows > 0) {
        _numberOfInsertedRows = 0;
        dbContextLocal.SaveChanges();
      }
    }

    /// <summary>
    /// Upserts regulation validity types by Id: unknown Ids are added, and known ones are rewritten
    /// only when the server's Version bytes differ. Nothing here removes local rows; Deleted is
    /// copied across as ordinary data.
    /// </summary>
    public void SyncRegulationValidTypes(RatesDbContext dbContextLocal) {
      foreach (var type in _dbContextRemote.RegulationValidTypes) {
        // FirstOrDefault queries the local database, so rows added earlier in this loop are not
        // found until the SaveChanges after the loop.
        var localType = dbContextLocal.RegulationValidTypes.FirstOrDefault(x => x.Id == type.Id);
        if (localType == null) {
          localType = new RegulationValidTypeLocal() { Id = type.Id };
          dbContextLocal.RegulationValidTypes.Add(localType);
        } else if (localType.Version.SequenceEqual(type.Version)) { // jos nije promjenjen sloj u bazi podataka
          continue; 
        }
        // New types and changed types both fall through to here, so the field copy is written once
        // for both cases.
        localType.Name = type.Name;
        localType.Deleted = type.Deleted;
        localType.Version = type.Version;
      }
      // A single SaveChanges writes every added and updated type together.
      dbContextLocal.SaveChanges();
    }

    /// <summary>
    /// Applies the same Id and Version upsert as SyncRegulationValidTypes to jurisprudence types.
    /// </summary>
    public void SyncJurisprudenceTypes(RatesDbContext dbContextLocal) {
      foreach (var type in _dbContextRemote.JurisprudenceTypes) {
        var localType = dbContextLocal.JurisprudenceTypes.FirstOrDefault(x => x.Id == type.Id);
        if (localType == null) {
          localType = new JurisprudenceTypeLocal() { Id = type.Id };
          dbContextLocal.JurisprudenceTypes.Add(localType);
        } else if (localType.Version.SequenceEqual(type.Version)) { // jos nije promjenjen sloj u bazi podataka
          continue;
        }
        localType.Name = type.Name;
        localType.Deleted = type.Deleted;
        localType.Version = type.Version;
      }
      dbContextLocal.SaveChanges();
    }

    /// <summary>
    /// Upserts regulations by Id, skipping any whose ValidTypeId has no local type. Each regulation
    /// that is written is linked to the tracked local type object rather than to the server one.
    /// </summary>
    public void SyncRegulations(RatesDbContext dbContextLocal) {
      foreach (var regulation in _dbContextRemote.Regulations) {
        // A regulation skipped here stays absent or out of date locally until a later sync finds
        // its type.
        var localType = dbContextLocal.RegulationValidTypes.FirstOrDefault(x => x.Id == regulation.ValidTypeId);
        if (localType == null) {
          continue;
        }
        var localRegulation = dbContextLocal.Regulations.FirstOrDefault(x => x.Id == regulation.Id);
        if (localRegulation == null) {
          localRegulation = new RegulationLocal() { Id = regulation.Id };
          dbContextLocal.Regulations.Add(localRegulation);
        } else if (localRegulation.Version.SequenceEqual(regulation.Version)) { // jos nije promjenjen sloj u bazi podataka
          continue;
        }
        localRegulation.Name = regulation.Name;
        localRegulation.OfficialGazette = regulation.OfficialGazette;
        localRegulation.Text = regulation.Text;
        localRegulation.Deleted = regulation.Deleted;
        localRegulation.Version = regulation.Version;
        // Assigning the tracked local type sets the relation without creating a new type row.
        localRegulation.ValidType = localType;
      }
      dbContextLocal.SaveChanges();
    }

    /// <summary>
    /// Upserts jurisprudences the same way as SyncRegulations, requiring a local type whose Id
    /// equals the server's TypeId.
    /// </summary>
    public void SyncJurisprudences(RatesDbContext dbContextLocal) {
      foreach (var jurisprudence in _dbContextRemote.Jurisprudences) {
        var localType = dbContextLocal.JurisprudenceTypes.FirstOrDefault(x => x.Id == jurisprudence.TypeId);
        if (localType == null) {
          continue;
        }
        var localJurisprudence = dbContextLocal.Jurisprudences.FirstOrDefault(x => x.Id == jurisprudence.Id);
        if (localJurisprudence == null) {
          localJurisprudence = new JurisprudenceLocal() { Id = jurisprudence.Id };
          dbContextLocal.Jurisprudences.Add(localJurisprudence);
        } else if (localJurisprudence.Version.SequenceEqual(jurisprudence.Version)) { // jos nije promjenjen sloj u bazi podataka
          continue;
        }
        localJurisprudence.Name = jurisprudence.Name;
        localJurisprudence.CourtType = jurisprudence.CourtType;
        localJurisprudence.Text = jurisprudence.Text;
        localJurisprudence.Deleted = jurisprudence.Deleted;
        localJurisprudence.Version = jurisprudence.Version;
        localJurisprudence.ReleaseDate = jurisprudence.ReleacedDate;
        localJurisprudence.Type = localType;
      }
      dbContextLocal.SaveChanges();
    }

    /// <summary>
    /// Upserts interpretations by Id with the same Version check but no type lookup, so every
    /// server row is either added or compared.
    /// </summary>
    public void SyncInterpretations(RatesDbContext dbContextLocal) {
      foreach (var interpretation in _dbContextRemote.Interpretations) {
        var localInterpretation = dbContextLocal.Interpretations.FirstOrDefault(x => x.Id == interpretation.Id);
        if (localInterpretation == null) {
          localInterpretation = new InterpretationLocal() { Id = interpretation.Id };
          dbContextLocal.Interpretations.Add(localInterpretation);
        } else if (localInterpretation.Version.SequenceEqual(interpretation.Version)) { // jos nije promjenjen sloj u bazi podataka
          continue;
        }
        localInterpretation.Name = interpretation.Name;
        localInterpretation.Text = interpretation.Text;
        localInterpretation.Deleted = interpretation.Deleted;
        localInterpretation.Version = interpretation.Version;
      }
      dbContextLocal.SaveChanges();
    }

    /// <summary>
    /// Only server articles whose name is "PomocV6" are handled; all other names fall through the
    /// switch untouched. The local row is found by that name rather than by Id, and a newly added
    /// row takes the server article's Id.
    /// </summary>
    private void syncHelpFile() {
      RatesDbContext dbContextLocal = new RatesDbContext();
      // Change detection stays on here, unlike in the rate syncs, so property edits to the tracked
      // help row are picked up by SaveChanges.
      dbContextLocal.Configuration.ValidateOnSaveEnabled = false;

      foreach (AdditionalArticle article in _dbContextRemote.AdditionalArticles) {
        // The lookup is repeated for every article. After the first matching article is saved, a
        // second article with the same name finds that row and updates it instead of adding
        // another. SingleOrDefault throws if the local table holds more than one row with this
        // name.
        HelpLocal help = dbContextLocal.Help.SingleOrDefault(x => x.Name == "PomocV6");
        switch (article.Name) {
          case "PomocV6":
            if (help == null) {
              dbContextLocal.Help.Add(new HelpLocal() { Id = article.Id, Name = article.Name, Text = article.Text, Version = article.Version, Deleted = article.Deleted });
            } else {
              // The Version bytes decide the update: equal bytes leave the row unchanged, although
              // the SaveChanges below still runs.
              if (!help.Version.SequenceEqual(article.Version)) {
                help.Name = article.Name;
                help.Text = article.Text;
                help.Version = article.Version;
                help.Deleted = article.Deleted;
              }
            }
            dbContextLocal.SaveChanges();
            break;
        }
      }
    }
  }
}
