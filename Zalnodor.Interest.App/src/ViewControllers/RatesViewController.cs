/*
 * Manages the rate tables screen. It builds one editable list for each stored rate table from the
 * local rates database. It writes back either the single table the user edited, on save, or every
 * table by downloading them. RatesFactoryHelper converts between stored rows and view models, and
 * it is given the same database context this controller edits, so reads and writes go through one
 * context. Both the save path and the download path end by stamping the rates-updated time in the
 * first PromptnessInformation row and asking the shared header controller to reload it.
 */
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.App.Views;
using Zalnodor.Interest.App.Views.CustomControls;
using Zalnodor.Interest.App.Views.Shared;
using Zalnodor.Interest.Base;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.Calculations;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Model.ViewModels;
using Zalnodor.Interest.Model.ViewModels.Rates;
using Zalnodor.Interest.Registration;
using Zalnodor.Interest.Resources;
using Zalnodor.Interest.Synchronization;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;

namespace Zalnodor.Interest.App.ViewControllers
{
    /// <summary>
    /// Model.PredefinedRates is the list the view edits. Each entry carries a PredefinedRateType,
    /// which View_SaveClicked uses to choose the table to overwrite.
    /// </summary>
    public class RatesViewController : ViewController<IRatesView, PredefinedRatesViewModel>, IViewController
    {
        #region Fields

        /// <summary>
        /// Equals the number of rate lists built in initModel and the number of tables downloaded
        /// in SynchronizeRates.
        /// </summary>
        private const int RATE_TABLES_COUNT = 16;
        /// <summary>
        /// One context lives as long as the controller. initModel, every save and SynchronizeRates
        /// all read and write through it.
        /// </summary>
        protected readonly RatesDbContext _dbContextLocal = new RatesDbContext();
        #endregion

        #region Constructors
        public RatesViewController(IRatesView view) : base(view)
        { }

        public RatesViewController(IRatesView view, PredefinedRatesViewModel model) : base(view, model)
        { }
        #endregion

        #region Methods

        /// <summary>
        /// Subscribes the two view events after the base handlers. Both handlers work on
        /// _dbContextLocal.
        /// </summary>
        protected override void initHandlers()
        {
            base.initHandlers();
            View.SaveClicked += View_SaveClicked;
            View.UpdateAllRatesClicked += View_UpdateAllRatesClicked;
        }

        /// <summary>
        /// Rebuilds the list from scratch on each call, so calling it again after a download
        /// replaces every entry with data read from the context. The helper's context is set first
        /// so that its initialize methods use the same context as this controller. The order of the
        /// sixteen Add calls fixes the order of the entries in the list.
        /// </summary>
        protected override void initModel()
        {
            base.initModel();
            RatesFactoryHelper.Instance.DbContextLocal = _dbContextLocal;
            Model.PredefinedRates = new List<PredefinedRateViewModel>();
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeInterestRSRate(_dbContextLocal.InterestRSRates));
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeArticleFourInterestRSRate(_dbContextLocal.ArticleFourInterestRSRates));
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeConsumerPriceIndexRate(_dbContextLocal.ConsumerPriceIndexRates));
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeConsumerPriceIndexBGRate(_dbContextLocal.ConsumerPriceIndexBGRates));
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeReferenceNBSRate(_dbContextLocal.ReferenceNBSRates));
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeEskontRate(_dbContextLocal.EskontRates));
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeJPRate(_dbContextLocal.JPRates));
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeDEMRate(_dbContextLocal.DEMRates));
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeECBRate(_dbContextLocal.ECBRates));
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeUSDRate(_dbContextLocal.USDRates));
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeCHFRate(_dbContextLocal.CHFRates));
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeEuroInterestRSRate(_dbContextLocal.EuroInterestRSRates));
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeUSDInterestRSRate(_dbContextLocal.USDInterestRSRates));
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeCHFInterestRSRate(_dbContextLocal.CHFInterestRSRates));
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeEuriborRates(_dbContextLocal.EuriborRates));
            Model.PredefinedRates.Add(RatesFactoryHelper.Instance.initializeLiborCHFRates(_dbContextLocal.LiborCHFRates));
        }

        /// <summary>
        /// Overwrites the whole table of type T with rows built from the edited view model. Every
        /// existing row is removed and that deletion is saved; then the new rows are added and
        /// saved in a second call. Because the two saves are separate, the table holds no rows
        /// between them.
        /// </summary>
        private void UpdateRates<T>(PredefinedRateViewModel viewModelForUpdate) where T: Rate, new()
        {
            DbSet<T> rates = _dbContextLocal.Set<T>();
            foreach (T rate in rates)
            {
                rates.Remove(rate);
            }
            _dbContextLocal.SaveChanges();
            foreach (T rate in RatesFactoryHelper.Instance.initializePredefineRateDomainModel<T>(viewModelForUpdate))
            {
                rates.Add(rate);
            }
            _dbContextLocal.SaveChanges();
        }

        /// <summary>
        /// Keeps the article-four table in step with the base rates outside a middle period. Rows
        /// dated on or before the first cutoff, or on or after the second, are deleted from the
        /// article-four table. They are replaced by copies (date and value) of the base-rate rows
        /// in the same ranges. Article-four rows between the cutoffs stay untouched. For example, a
        /// base rate starting after the second cutoff is copied across, while one starting between
        /// the cutoffs is not, and the article-four row for that period stays as it was.
        /// </summary>
        private void UpdateArticleFourInterestRSRates(DbSet<InterestRSRateLocal> rates)
        {
            List<ArticleFourInterestRSRateLocal> articleFourRates = _dbContextLocal.ArticleFourInterestRSRates.Where(a =>
                    a.FromDate <= new DateTime(2001, 3, 3)
                || (a.FromDate >= new DateTime(2012, 12, 24))).ToList();
            foreach (ArticleFourInterestRSRateLocal rate in articleFourRates)
            {
                _dbContextLocal.ArticleFourInterestRSRates.Remove(rate);
            }
            List<InterestRSRateLocal> oldRates = rates.Where(a =>
                    a.FromDate <= new DateTime(2001, 3, 3)
                || (a.FromDate >= new DateTime(2012, 12, 24))).ToList();
            // Reads the base-rate table after UpdateRates has already saved it, so the copies
            // carry the values just entered.
            foreach (InterestRSRateLocal rate in oldRates)
            {
                ArticleFourInterestRSRateLocal newRate = new ArticleFourInterestRSRateLocal
                {
                    FromDate = rate.FromDate,
                    Value = rate.Value
                };
                _dbContextLocal.ArticleFourInterestRSRates.Add(newRate);
            }
            _dbContextLocal.ArticleFourInterestRSRates.OrderBy(a => a.FromDate);
            // The removals and the additions reach the database together in this single save.
            _dbContextLocal.SaveChanges();
        }

        /// <summary>
        /// Same delete, save, add, save cycle as UpdateRates, for tables whose rows derive from
        /// BankingAnnuitiesRate and are built by a separate factory method.
        /// </summary>
        private void UpdateBankingAnnuitiesRates<T>(PredefinedRateViewModel viewModelForUpdate) where T : BankingAnnuitiesRate, new()
        {
            DbSet<T> rates = _dbContextLocal.Set<T>();
            rates.RemoveRange(rates);
            _dbContextLocal.SaveChanges();
            rates.AddRange(RatesFactoryHelper.Instance.initializeBankingAnnuitiesDomainModel<T>(viewModelForUpdate));
            _dbContextLocal.SaveChanges();
        }

        /// <summary>
        /// Writes the one table shown in the edited view model, then records the update time.
        /// e.Arguments[0] must be a PredefinedRateViewModel or null. When it is null, no table
        /// changes, but the timestamp is still updated.
        /// </summary>
        private void View_SaveClicked(object sender, ViewEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            var predefinedRate = (PredefinedRateViewModel)e.Arguments[0];
            if (predefinedRate != null)
            {
                switch (predefinedRate.PredefinedRateType)
                {
                    // The base rate table is followed by the article-four refresh, so saving base
                    // rates also rewrites the article-four rows outside the cutoff window.
                    case CalculationRateType.INTEREST_RS:
                        this.UpdateRates<InterestRSRateLocal>(predefinedRate);
                        UpdateArticleFourInterestRSRates(_dbContextLocal.InterestRSRates);
                        break;
                    case CalculationRateType.ARTICLE_FOUR_INTEREST_RS:
                        this.UpdateRates<ArticleFourInterestRSRateLocal>(predefinedRate);
                        break;
                    case CalculationRateType.CONSUMER_PRICE_INDEX_BG:
                        this.UpdateRates<ConsumerPriceIndexBGRateLocal>(predefinedRate);
                        break;
                    case CalculationRateType.CONSUMER_PRICE_INDEX:
                        this.UpdateRates<ConsumerPriceIndexRateLocal>(predefinedRate);
                        break;
                    case CalculationRateType.REFERENCE_NBS:
                        this.UpdateRates<ReferenceNBSRateLocal>(predefinedRate);
                        break;
                    case CalculationRateType.ESKONT:
                        this.UpdateRates<EskontRateLocal>(predefinedRate);
                        break;
                    case CalculationRateType.JP:
                        this.UpdateRates<JPRateLocal>(predefinedRate);
                        break;
                    case CalculationRateType.DEM:
                        this.UpdateRates<DEMRateLocal>(predefinedRate);
                        break;
                    case CalculationRateType.ECB:
                        this.UpdateRates<ECBRateLocal>(predefinedRate);
                        break;
                    case CalculationRateType.USD:
                        this.UpdateRates<USDRateLocal>(predefinedRate);
                        break;
                    case CalculationRateType.CHF:
                        this.UpdateRates<CHFRateLocal>(predefinedRate);
                        break;
                    case CalculationRateType.EURO_INTEREST_RS:
                        this.UpdateRates<EuroInterestRSRateLocal>(predefinedRate);
                        break;
                    case CalculationRateType.USD_INTEREST_RS:
                        this.UpdateRates<USDInterestRSRateLocal>(predefinedRate);
                        break;
                    case CalculationRateType.CHF_INTEREST_RS:
                        this.UpdateRates<CHFInterestRSRateLocal>(predefinedRate);
                        break;
                    // Both banking-annuity types go through UpdateBankingAnnuitiesRates instead of
                    // UpdateRates.
                    case CalculationRateType.EURIBOR:
                        this.UpdateBankingAnnuitiesRates<EuriborRateLocal>(predefinedRate);
                        break;
                    case CalculationRateType.LIBOR_CHF:
                        this.UpdateBankingAnnuitiesRates<LiborCHFRateLocal>(predefinedRate);
                        break;
                    // A type not listed here throws before any timestamp is written.
                    default:
                        throw new Exception();
                }
            }
            // Only the first PromptnessInformation row is used to hold the timestamp. If no row
            // exists, one is created with the current time, and the save below stores it.
            if (_dbContextLocal.PromptnessInformations.Count() > 0)
            {
                PromptnessInformation information = _dbContextLocal.PromptnessInformations.ToList().ElementAt(0);
                information.RatesDatabaseUpdatedAt = DateTime.Now;
                _dbContextLocal.SaveChanges();
            }
            else
            {
                _dbContextLocal.PromptnessInformations.Add(new PromptnessInformation(DateTime.Now));
            }
            _dbContextLocal.SaveChanges();
            // The header controller reads the timestamp through its own context, so it is
            // refreshed only after the save has completed.
            HeaderViewController.Instance.Refresh();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Downloads all rates only when there is an internet connection, database access, a stored
        /// registration and download rights for its keys. Each failed check shows its own message
        /// and changes nothing. The connection check and the database check both run under the wait
        /// cursor before any branching.
        /// </summary>
        private void View_UpdateAllRatesClicked(object sender, ViewEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            Boolean hasInternet = InternetConnectionHelper.HasInternetConnection();
            bool hasDatabaseAccess = RegistrationHelper.Instance.HasDatabaseAccess();
            Cursor.Current = Cursors.Default;
            if (hasInternet)
            {
                if (hasDatabaseAccess)
                {
                    // Any exception from the registration lookup, the download or the saves lands
                    // in the catch below and is reported as an inaccessible database.
                    try
                    {
                        Model.DomainModels.Registration registration = RegistrationHelper.Instance.GetRegistration();
                        if (registration != null
                            && RegistrationHelper.Instance.IsUserHaveDownloadRights(
                                registration.ControlKey, registration.RegistrationKey))
                        {
                            // The timestamp is stamped the same way as in View_SaveClicked, after
                            // all tables have synchronized.
                            Cursor.Current = Cursors.WaitCursor;
                            SynchronizeRates();
                            if (_dbContextLocal.PromptnessInformations.Count() > 0)
                            {
                                PromptnessInformation information = _dbContextLocal.PromptnessInformations.ToList().ElementAt(0);
                                information.RatesDatabaseUpdatedAt = DateTime.Now;
                                _dbContextLocal.SaveChanges();
                            }
                            else
                            {
                                _dbContextLocal.PromptnessInformations.Add(new PromptnessInformation(DateTime.Now));
                            }
                            _dbContextLocal.SaveChanges();
                            HeaderViewController.Instance.Refresh();
                            Cursor.Current = Cursors.Default;
                            new InformationMessageForm(Strings.RATES_IS_SUCCESSFULLY_UPDATED, Strings.DOWNLOAD_RATES_INFO_CAPTION).ShowDialog();
                        }
                        else
                        {
                            new InformationMessageForm(Strings.LICENCE_EXPIRED_INFORMATION_MESSAGE, Strings.LICENCE_EXPIRED_INFORMATION_MESSAGE_CAPTION).ShowDialog();
                        }                        
                    }
                    catch
                    {
                        new InformationMessageForm(Strings.DATABASE_NOT_ACCESSIBLE, Strings.DEFAULT_INFO_CAPTION).ShowDialog();
                    }
                }
                else
                {
                    new InformationMessageForm(Strings.DATABASE_NOT_ACCESSIBLE, Strings.DEFAULT_INFO_CAPTION).ShowDialog();
                }
            }
            else
            {
                new InformationMessageForm(Strings.NO_INTERNET_CONNECTION_MESSAGE, Strings.DEFAULT_INFO_CAPTION).ShowDialog();
            }
        }

        /// <summary>
        /// Runs the sixteen table synchronizations one after another in a fixed order and reports
        /// progress after each one. index counts the finished tables, so the view receives 6, 12
        /// and so on up to 96. Afterwards the model is rebuilt from the local context and the view
        /// is redrawn, so the lists show the downloaded values.
        /// </summary>
        private void SynchronizeRates()
        {
            int index = 0;
            index++;
            Synchronizer.Instance.SyncInterestRSRates();
            ReportUpdateProgress(index);
            index++;
            Synchronizer.Instance.SyncConsumerPriceIndexRates();
            ReportUpdateProgress(index);
            index++;
            Synchronizer.Instance.SyncReferenceNBSRates();
            ReportUpdateProgress(index);
            index++;
            Synchronizer.Instance.SyncEskontRates();
            ReportUpdateProgress(index);
            index++;
            Synchronizer.Instance.SyncJPRates();
            ReportUpdateProgress(index);
            index++;
            Synchronizer.Instance.SyncECBRates();
            ReportUpdateProgress(index);
            index++;
            Synchronizer.Instance.SyncEuroInterestRSRates();
            ReportUpdateProgress(index);
            index++;
            Synchronizer.Instance.SyncUSDRates();
            ReportUpdateProgress(index);
            index++;
            Synchronizer.Instance.SyncUSDInterestRSRates();
            ReportUpdateProgress(index);
            index++;
            Synchronizer.Instance.SyncDEMRates();
            ReportUpdateProgress(index);
            index++;
            Synchronizer.Instance.SyncCHFRates();
            ReportUpdateProgress(index);
            index++;
            Synchronizer.Instance.SyncCHFInterestRSRates();
            ReportUpdateProgress(index);
            index++;
            Synchronizer.Instance.SyncArticleFourInterestRSRates();
            ReportUpdateProgress(index);
            index++;
            Synchronizer.Instance.SyncConsumerPriceIndexBGRates();
            ReportUpdateProgress(index);
            index++;
            Synchronizer.Instance.SyncEuriborRates();
            ReportUpdateProgress(index);
            index++;
            Synchronizer.Instance.SyncLiborCHFRates();
            ReportUpdateProgress(index);
            initModel();
            View.RefreshUI();
        }

        /// <summary>
        /// Turns a count of finished tables into a progress value of six per table: the ninth table
        /// gives 54, the sixteenth gives 96.
        /// </summary>
        private void ReportUpdateProgress(int index)
        {
            View.ReportProgress(6 * index);
        }
        #endregion
    }
}
