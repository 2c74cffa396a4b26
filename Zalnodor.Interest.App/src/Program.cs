/*
 * Starts the desktop application. If the entity package exists, it launches a separate resolver
 * executable instead, and it refuses to run while another instance is running. Otherwise, behind a
 * splash screen, it protects the connection strings, sets up the database and settings, and runs
 * one-time imports. It then checks the stored registration: registered users go through internet,
 * database, download-rights and version checks, and others must complete the registration form.
 * StartProgram does the optional synchronisation and opens the main form, and the shared splash
 * screen is closed before each dialog and shown again afterwards.
 */
using Zalnodor.Interest.App.Helpers;
using Zalnodor.Interest.Maintenance;
using Zalnodor.Interest.App.Views.Registration;
using Zalnodor.Interest.App.ViewControllers.Shared;
using Zalnodor.Interest.Base.Helpers;
using Zalnodor.Interest.Data;
using Zalnodor.Interest.Model.DomainModels;
using Zalnodor.Interest.Registration;
using Zalnodor.Interest.Synchronization;
using Zalnodor.Interest.WordVisualizer;
using System;
using System.Linq;
using System.Windows.Forms;
using Zalnodor.Interest.Resources;
using System.Diagnostics;
using System.Data.Entity;
using Zalnodor.Interest.App.ViewControllers.SplashScreen;
using Zalnodor.Interest.App.Views.SplashScreen;
using Zalnodor.Interest.App.Views.CustomControls;
using System.IO;
using System.Configuration;

namespace Zalnodor.Interest.App
{
    static class Program
    {
        /// <summary>
        /// Relative path, so File.Exists resolves it against the current working directory, unlike
        /// the entity package, which Main combines with Application.StartupPath.
        /// </summary>
        private const String UPDATE_APPLICATION_FILE_PATH = "update.psc";
        private const String ZIP_FILE_PATH = "entity.zip";

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

            String entityPackagePath = Application.StartupPath + "\\" + ZIP_FILE_PATH;

            if (File.Exists(entityPackagePath))
            {
                SplashScreenViewController.Close();

                Application.Exit();
                Process.Start("Zalnodor.Interest.EntityResolver.exe");
                return;
            }

            String applicationName = Process.GetCurrentProcess().ProcessName;
            // The count includes this process, so a value above one means another process with the
            // same name is running; two such processes give 2 and the message is shown.
            int numberOfInstances = Process.GetProcesses().Count(p => p.ProcessName == applicationName);
            if (numberOfInstances > 1) 
            {
                new InformationMessageForm(Strings.APPLICATION_ALREADY_RUNNING_INFO_TEKST, Strings.APPLICATION_NAME).ShowDialog();
                return;
            }

			SplashScreenViewController.Show(typeof(SplashScreenForm));
            SplashScreenViewController.Status = Strings.PLEASE_WAIT;

            // Runs before any database work in Main, so the connectionStrings section is written
            // back protected on first start.
            Program.EncryptConnectionString();

			// Entity Framework needs the initializer registered before a RatesDbContext is first
			// used, so it comes before the imports and the contexts created below.
			Database.SetInitializer(new RatesDbContextInitializer());
			SettingsHelper.Instance.Init();

			// The flag is set only after all five imports return, so if one of them throws, every
			// import runs again on the next start.
			if (!SettingsHelper.Instance.IsArchiveImported)
			{
				Synchronizer.Instance.ImportRegistrations();
				Synchronizer.Instance.ImportMyRates();
				Synchronizer.Instance.ImportLetterSettings();
				Synchronizer.Instance.ImportHeadingSettings();
				Synchronizer.Instance.ImportArchive();
				SettingsHelper.Instance.IsArchiveImported = true;
			}

			Zalnodor.Interest.Model.DomainModels.Registration registration = RegistrationHelper.Instance.GetRegistration();

            SplashScreenViewController.Status = Strings.RESOLVING_REGISTRATION;

            var dbContext = new RatesDbContext();

            // A missing registration or an empty key leads straight to the registration form in
            // the outer else branch.
            if (registration != null && !string.IsNullOrEmpty(registration.ControlKey) && !string.IsNullOrEmpty(registration.RegistrationKey))
            {
                if (RegistrationHelper.Instance.IsUserRegistred(registration.ControlKey, registration.RegistrationKey))
                {
                    SplashScreenViewController.Status = Strings.CHECK_INTERNET_CONNECTION;
                    
                    // Without an internet connection or database access, the remaining checks are
                    // skipped but startup still falls through to StartProgram.
                    if (Base.InternetConnectionHelper.HasInternetConnection()) 
                    {
                        SplashScreenViewController.Status = Strings.CHECK_DATABASE_ACCESS;

                        if (RegistrationHelper.Instance.HasDatabaseAccess())
                        {
                            SplashScreenViewController.Status = Strings.CHECK_DOWNLOAD_RIGHTS;

							if (RegistrationHelper.Instance.IsUserHaveDownloadRights(registration.ControlKey, registration.RegistrationKey))
                            {
                                SplashScreenViewController.Status = Strings.CHECK_APP_VERSION;

                                // In the registered branch, this is the only path that returns
                                // without StartProgram; it leaves the application and starts the
                                // maintenance executable.
                                if (ApplicationVersionValidation.Instance.IsNewProgrameVersionAvailable(Application.ProductVersion))
                                {
                                    SplashScreenViewController.Close();

                                    Application.Exit();
                                    Process.Start("Zalnodor.Interest.Maintenance.exe");
                                    return;
                                }
                            }
                            else
                            {
                                // An expired licence is only reported: the splash screen is closed
                                // for the dialog, reopened, and startup continues into
                                // StartProgram.
                                SplashScreenViewController.Close();

                                new InformationMessageForm(Strings.LICENCE_EXPIRED_INFORMATION_MESSAGE, Strings.LICENCE_EXPIRED_INFORMATION_MESSAGE_CAPTION).ShowDialog();
                                SplashScreenViewController.Show(typeof(SplashScreenForm));
                            }
                        }
                    }

					StartProgram(registration.ControlKey, registration.RegistrationKey);
                }
                else
                {
                    SplashScreenViewController.Close();

					// If the registration form is cancelled, Main ends without opening the main
					// form; after OK the registration is read again, so StartProgram gets the
					// newly stored keys.
					if (new RegistrationForm().ShowDialog() == DialogResult.OK)
					{
						registration = RegistrationHelper.Instance.GetRegistration();
						SplashScreenViewController.Show(typeof(SplashScreenForm));
						StartProgram(registration.ControlKey, registration.RegistrationKey);
					}
                }
            }
            else
            {
                SplashScreenViewController.Close();

                if (new RegistrationForm().ShowDialog() == DialogResult.OK) 
                {
					registration = RegistrationHelper.Instance.GetRegistration();
                    SplashScreenViewController.Show(typeof(SplashScreenForm));
					StartProgram(registration.ControlKey, registration.RegistrationKey);
                }
            }
        }

		/// <summary>
		/// Synchronises when possible, builds the main form and its controller, shows a pending
		/// update notice, and then runs the message loop, returning only when that loop ends.
		/// </summary>
		private static void StartProgram(String controlKey, String registrationKey)
		{
            var dbContext = new RatesDbContext();
			WordDocumentDisplayRenderer.StartupPath = Application.StartupPath;

			if (Base.InternetConnectionHelper.HasInternetConnection())
            {
                // Any exception from the checks or the synchronisation is discarded, so a failed
                // sync still leads to the main form.
                try
                {
                    // Synchronisation needs database access and download rights, and it runs only
                    // when automatic updates are enabled in settings.
                    if (RegistrationHelper.Instance.HasDatabaseAccess() && RegistrationHelper.Instance.IsUserHaveDownloadRights(controlKey, registrationKey))
                    {
                        if (SettingsHelper.Instance.IsAutomaticUpdatesEnabled) 
                        {
                            SplashScreenViewController.Status = Strings.SPLASH_SCREEN_SYNC_RATES_INFO;
                            Synchronizer.Instance.SyncRates();

                            // Records when rates were last updated: the first existing row gets
                            // the new time, or a new row is added when the table is empty, and
                            // SaveChanges persists either case.
                            if (dbContext.PromptnessInformations.Any())
                            {
                                var pi = dbContext.PromptnessInformations.FirstOrDefault();
                                pi.RatesDatabaseUpdatedAt = DateTime.Now;
                            }
                            else
                            {
                                dbContext.PromptnessInformations.Add(new PromptnessInformation(System.DateTime.Now));
                            }

                            dbContext.SaveChanges();

                            SplashScreenViewController.Status = Strings.SPLASH_SCREEN_SYNC_DOCUMENTS_INFO;
							Synchronizer.Instance.SyncUsefulDocuments();
                            Synchronizer.Instance.SyncHelp();
                        }
                    }
                }
                catch
                { }
            }

			// The controller's constructor runs before the splash screen closes.
			var form = new MainForm();
			var controller = new MainViewController(form);

            SplashScreenViewController.Status = Strings.SPLASH_SCREEN_LOAD_APP_INFO;
            SplashScreenViewController.Close();

            // When ShowMesage in this file is 1, the success dialog is shown once; the flag is
            // then reset to 0, the text cleared and the file rewritten, so the dialog does not
            // appear on later starts.
            if (File.Exists(UPDATE_APPLICATION_FILE_PATH))
            {
                UpdateApplicationHelper newMessage = XMLObjectSerializer<UpdateApplicationHelper>.XmlDeserialize(UPDATE_APPLICATION_FILE_PATH);

                if (newMessage.ShowMesage == 1)
                {
                    new ApplicationUpdateSuccessForm().ShowDialog();
                    newMessage.ShowMesage = 0;
                    newMessage.Text = "";
                    SaveApplicationUpdateFile(newMessage);
                }
            }

			Application.Run(form);
		}

        private static void SaveApplicationUpdateFile(UpdateApplicationHelper updateAppHelper)
        {
            XMLObjectSerializer<UpdateApplicationHelper>.XmlSerialize(UPDATE_APPLICATION_FILE_PATH, updateAppHelper);
        }

        /// <summary>
        /// Protects the connectionStrings section of the executable's configuration with the DPAPI
        /// provider and saves it. It does nothing when the section is missing, read-only or already
        /// protected, so later starts leave it untouched.
        /// </summary>
        private static void EncryptConnectionString()
        {
            System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration("Zalnodor.Interest.App.exe");
            ConfigurationSection section = config.GetSection("connectionStrings");

            if (section == null)
                return;

            if (section.IsReadOnly())
                return;

            if (section.SectionInformation.IsProtected)
                return;

            section.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
            // ForceSave with the Full save mode makes sure the section is written even though only
            // its protection changed.
            section.SectionInformation.ForceSave = true;
            config.Save(ConfigurationSaveMode.Full);
        }

        /// <summary>
        /// The reverse of EncryptConnectionString: it removes the protection and saves, returning
        /// early when the section is missing, read-only or not protected.
        /// </summary>
        private static void DecryptConnectionString()
        {
            System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration("Zalnodor.Interest.App.exe");
            ConfigurationSection section = config.GetSection("connectionStrings");

            if (section == null)
                return;

            if (section.IsReadOnly())
                return;

            if (!section.SectionInformation.IsProtected)
                return;

            section.SectionInformation.UnprotectSection();
            section.SectionInformation.ForceSave = true;
            config.Save(ConfigurationSaveMode.Full);
        }
    }
}
