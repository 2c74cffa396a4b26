// Stand-in for the maintenance library's version check (Zalnodor.Interest.Maintenance, not in this repo): nothing here
// says where a newer version is published, so the newest version is the one given in the App's config
// (appSettings "NewestProgramVersion"); without it there is no newer version.
namespace Zalnodor.Interest.Maintenance
{
    using System;
    using System.Configuration;

    public class ApplicationVersionValidation
    {
        private static ApplicationVersionValidation _instance;

        private ApplicationVersionValidation() { }

        public static ApplicationVersionValidation Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new ApplicationVersionValidation();

                return _instance;
            }
        }

        public bool IsNewProgrameVersionAvailable(string productVersion)
        {
            string newestVersion = ConfigurationManager.AppSettings["NewestProgramVersion"];

            // The SDK build appends "+<commit>" to the product version.
            return newestVersion != null && new Version(newestVersion) > new Version(productVersion.Split('+')[0]);
        }
    }
}
