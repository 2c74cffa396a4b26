/*
 * Carries one licence row as RegistrationHelper uses it: looked up by GID, given a control and
 * registration key pair and a one-year validity window, and checked for AlowedDownloads.
 */
using System;

namespace Zalnodor.Interest.Registration
{
    public class AppLicence
    {
        public int Id { get; set; }
        public int SaleId { get; set; }
        public int UserInstance { get; set; }
        public string UserName { get; set; }
        public string GID { get; set; }
        public string CtrlKey { get; set; }
        public string RegKey { get; set; }
        public DateTime? ValidFrom { get; set; }
        public DateTime ? ValudUntil { get; set; }
        public bool AlowedDownloads { get; set; }
        public byte[] Version { get; set; }

    }
}
