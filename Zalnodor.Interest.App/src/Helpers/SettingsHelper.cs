/*
 * Keeps two boolean settings in memory and mirrors each change to the Settings table through one
 * RatesDbContext, owned by a single lazily created, lock-guarded instance. Construction only sets
 * defaults (archive not imported, automatic updates on) without reading the database. Init must be
 * called to replace those defaults with any stored rows. Each property setter updates the field,
 * then updates the matching row or adds one, and saves at once, so every assignment is a database
 * write.
 */
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.DomainModels;
using System.Linq;

namespace Zalnodor.Interest.App.Helpers
{
    /// <summary>
    /// Kelas yang berfungsi untuk membaca pengaturan dari/Write database.
    /// </summary>
    public class SettingsHelper
    {
        #region Konstanta
        public const string ArchiveImportedSettingKey = "__ArchiveImported__";
        public const string AutomaticUpdatesEnabledSettingKey = "__AutomaticUpdatesEnabled__";
        #endregion

        #region Properties

        private bool _isArchiveImported;
        /// <summary>
        /// Properties yang digunakan untuk menentukan apakah arsip sudah
        /// melewati proses impor atau bukan.
        /// </summary>
        public bool IsArchiveImported
        {
            get { return _isArchiveImported; }
            set
            {
                _isArchiveImported = value;

                // Ambil pengaturan
                if (_dbContextLocal.Settings.Any(x => x.Key == ArchiveImportedSettingKey))
                {
                    // Any followed by First runs two queries, and if several rows share the key
                    // only the first one is updated.
                    var setting = _dbContextLocal.Settings.First(x => x.Key == ArchiveImportedSettingKey);
                    setting.Value = value;
                }
                else
                {
                    // The key has no row yet, so the first assignment of this setting creates it.
                    _dbContextLocal.Settings.Add(new Setting(ArchiveImportedSettingKey, value));
                }

                // Simpan perubahan
                _dbContextLocal.SaveChanges();
            }
        }

        private bool _isAutomaticUpdatesEnabled;
        /// <summary>
        /// Properties yang digunakan untuk menentukan apakah pembaruan otomatis
        /// diaktifkan atau tidak.
        /// </summary>
        public bool IsAutomaticUpdatesEnabled
        {
            get { return _isAutomaticUpdatesEnabled; }
            set
            {
                _isAutomaticUpdatesEnabled = value;

                // Ambil pengaturan
                if (_dbContextLocal.Settings.Any(x => x.Key == AutomaticUpdatesEnabledSettingKey))
                {
                    var setting = _dbContextLocal.Settings.First(x => x.Key == AutomaticUpdatesEnabledSettingKey);
                    setting.Value = value;
                }
                else
                {
                    _dbContextLocal.Settings.Add(new Setting(AutomaticUpdatesEnabledSettingKey, value));
                }

                // Simpan perubahan
                _dbContextLocal.SaveChanges();
            }
        }

        #endregion

        #region Singleton

        private static readonly object _locker = new object();
        private static SettingsHelper _instance = null;

        /// <summary>
        /// Properties yang akan mengembalikan singleton dari kelas
        /// ini.
        /// </summary>
        public static SettingsHelper Instance
        {
            get
            {
                // The lock makes the null check and the creation one step, so concurrent first
                // callers all get the same instance and context.
                lock (_locker)
                {
                    if (_instance == null)
                    {
                        _instance = new SettingsHelper();
                    }
                    return _instance;
                }
            }
        }

        #endregion

        /// <summary>
        /// This one context lives as long as the singleton and serves both the reads in Init and
        /// the writes in the setters.
        /// </summary>
        protected readonly RatesDbContext _dbContextLocal;

        /// <summary>
        /// Konstruktor untuk kelas ini.
        /// </summary>
        private SettingsHelper()
        {
            _dbContextLocal = new RatesDbContext();

            // Set default properties
            _isArchiveImported = false;
            // These defaults stay until Init finds a stored row; with no row for the key,
            // automatic updates remain true.
            _isAutomaticUpdatesEnabled = true;
        }

        /// <summary>
        /// Inisialisasi pengaturan.
        /// </summary>
        public void Init()
        {
            // Set IsArchiveImported properties
            if (_dbContextLocal.Settings.Any(x => x.Key == ArchiveImportedSettingKey))
            {
                // Assigns the field directly instead of using the setter, so loading neither
                // writes the value back nor calls SaveChanges.
                _isArchiveImported = _dbContextLocal.Settings
                    .First(x => x.Key == ArchiveImportedSettingKey).Value;
            }

            // Set IsAutomaticUpdatesEnabled properties
            if (_dbContextLocal.Settings.Any(x => x.Key == AutomaticUpdatesEnabledSettingKey))
            {
                _isAutomaticUpdatesEnabled = _dbContextLocal.Settings
                    .First(x => x.Key == AutomaticUpdatesEnabledSettingKey).Value;
            }
        }
    }
}
