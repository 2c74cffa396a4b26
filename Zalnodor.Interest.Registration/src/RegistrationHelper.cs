/*
 * Handles licence registration by building Registration domain objects from a control key and a
 * registration key, checking that the two keys match, and storing them either on disk or in the
 * AppLicence table. Web registration generates a fresh key pair through Registration and writes it
 * onto the database row found by its GID, while local registration only validates a pair it is
 * given. The pair that SaveRegistration writes to license.psc is what GetRegistration reads back,
 * and the parameterless download check looks that pair up in the database. The singleton keeps no
 * fields besides itself, and each call opens its own Registration object or database context where
 * it needs one.
 */
using System;
using System.Linq;
using Zalnodor.Interest.Base.Helpers;
using Zalnodor.Interest.Model.DomainModels;
using System.IO;
using System.Data.SqlClient;
using System.Data;

namespace Zalnodor.Interest.Registration
{
    public class RegistrationHelper
    {
        /// <summary>
        /// This is a relative name, so the file is read and written in the process's current
        /// working directory.
        /// </summary>
        protected const string LicenseFileName = "license.psc";

         
        

        private static RegistrationHelper instance = null;

        private RegistrationHelper()
        {
        }

        public static RegistrationHelper Instance
        {
            get
            {
                // The instance is created on first access and reused after that; the private
                // constructor leaves Instance as the only way to obtain one.
                if (instance == null)
                {
                    instance = new RegistrationHelper();
                }
                return instance;
            }
        }

        public string ControlKey
        {
            get
            {
                // Each read builds a new Registration and asks it for the control number again.
                Registration reg = new Registration();
                return reg.GetCntrlNum();
            }
        }

        /// <summary>
        /// Checks regkey against the key that ControlKey produces, not against the controlKey
        /// argument; an empty or null regkey fails before any comparison.
        /// </summary>
        public bool IsUserRegistred(string controlKey, string regkey)
        {
            Registration reg = new Registration();
            if (string.IsNullOrEmpty(regkey)) return false;

            if (KeysMatch(reg, ControlKey, regkey))
            {
                controlKey = ControlKey;
                return true;
            }
            else return false;
                
        }

        public Model.DomainModels.Registration LocalRegistration(string ctrlKey, string regKey, string username)
        {
            Registration reg = new Registration();
            // Keys shorter than 20 characters are turned away before any decoding, so a
            // 19-character key returns null at once.
            if (regKey.Count() < 20) return null;
            // Both the key match and Registration's date check must pass; if either fails, the
            // method returns null.
            if (KeysMatch(reg, ctrlKey, regKey) && reg.CheckRegistrationDate())
            {
                var lic = new Model.DomainModels.Registration();
                lic.CustomerName = username;
                lic.ControlKey = ctrlKey;
                lic.RegistrationKey = regKey;
                return lic;
            }
            return null;
        }

        /// <summary>
        /// Decodes both keys and compares them; a key that can't be decoded (empty, or with
        /// characters outside the key alphabet) doesn't match.
        /// </summary>
        private static bool KeysMatch(Registration reg, string ctrlKey, string regKey)
        {
            try
            {
                return reg.GetOriginal(ctrlKey) == reg.GetOriginalFromReg(regKey);
            }
            catch
            {
                return false;
            }
        }

        public Model.DomainModels.Registration WebRegistration(string username, string gid)
        {
            Registration reg = new Registration();

            // This is a fresh control number and the registration key derived from it; nothing is
            // saved unless a licence row with this gid exists.
            var ctrlKey = reg.GetCntrlNum();
            var registrationKey=reg.GetRegistrationKey(ctrlKey);
            if (AddWebRegister(username, ctrlKey, registrationKey,gid))
            {
                var licence = new Model.DomainModels.Registration();
                licence.CustomerName = username;
                licence.ControlKey = ctrlKey;
                licence.RegistrationKey = registrationKey;
                return licence;
            }
            return null;
        }

       

        public bool AddWebRegister(string userName, string ctrlKey, string regKey,string gid)
        {
            using (var context = new KamDataEntities())
            {
                // SingleOrDefault throws if more than one row shares the gid, and that exception
                // is not caught here.
                var license=context.AppLicence.SingleOrDefault(x=>x.GID==gid);
                if (license == null) return false;
                license.CtrlKey = ctrlKey;
                license.RegKey = regKey;
                // Overwrites any earlier keys on the row and starts a one-year validity window
                // from now.
                license.ValidFrom = DateTime.Now;
                license.ValudUntil = DateTime.Now.AddYears(1);
                license.UserName = userName;
                context.SaveChanges();
                return true;

            }
        }

        public bool IsUserHaveDownloadRights(string controlKey, string registrationKey)
        {
            try
            {
                using (var cont = new KamDataEntities())
                {
                    // Requires a row with exactly this key pair and AlowedDownloads set; any
                    // exception, such as an unreachable database, counts as no rights.
                    if (cont.AppLicence.Any(x => x.CtrlKey == controlKey && x.RegKey == registrationKey && x.AlowedDownloads))
                        return true;
                    else return false;

                }
            }

            catch
            {
                return false;
            }

        }

        public bool IsUserHaveDownloadRights()
        {
            try
            {

                using (var cont = new KamDataEntities())
                {
                    // Reads the pair saved in license.psc; when there is none, both keys are
                    // compared against empty strings, so only rows with empty keys could match.
                    var licence = GetRegistration();
                   
                    if (cont.AppLicence.Any(x => x.CtrlKey == (licence!=null?licence.ControlKey:"") &&
                        x.RegKey == (licence!=null ? licence.RegistrationKey : "") &&
                        x.AlowedDownloads))
                        return true;
                    else return false;

                }
            }

            catch
            {
                return false;
            }

        }

        public bool HasDatabaseAccess()
        {
            try
            {

                var context = new KamDataEntities();
               
                // Opens a plain SqlConnection with the context's connection string to test
                // reachability; only SqlException yields false, and other exceptions propagate.
                SqlConnection conn = new SqlConnection(context.Database.Connection.ConnectionString);

                conn.Open();
                if (conn.State == System.Data.ConnectionState.Open)
                    conn.Close();
                return true;
            }
            catch (SqlException)
            {
                return false;
            }


            
        }

        public Model.DomainModels.Registration GetRegistration()
        {
            Model.DomainModels.Registration retVal = null;
            // A missing file means there is no saved registration, so the method returns null.
            if (!File.Exists(LicenseFileName)) return retVal;

            retVal = XMLObjectSerializer<Model.DomainModels.Registration>.XmlDeserialize(LicenseFileName);

            
            return retVal;
            
        }

        public void SaveRegistration(Model.DomainModels.Registration registration)
        {
            // Writes to the same file that GetRegistration reads, so the parameterless download
            // check sees this pair afterwards.
            XMLObjectSerializer<Model.DomainModels.Registration>.XmlSerialize(LicenseFileName, registration);
        }
    }
}
