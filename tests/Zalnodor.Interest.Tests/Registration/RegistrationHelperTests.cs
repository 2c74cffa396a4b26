using System.IO;
using Xunit;
using Zalnodor.Interest.Registration;

namespace Zalnodor.Interest.Tests
{
    // license.psc lies in the current folder and the Synchronizer's import writes it too: one at a time with the database tests.
    [Collection("Database")]
    public class RegistrationHelperTests
    {
        // Well-formed keys of the licence alphabet, which the test does not make valid.
        private const string ControlKey = "BCDETVGAIJKLMNRQWFZU";
        private const string RegistrationKey = "UZFWQRNMLKJIAGVTEDCB";

        [Fact]
        public void LocalRegistrationRefusesShortAndNotMatchingKeys()
        {
            Assert.Null(RegistrationHelper.Instance.LocalRegistration(ControlKey, "BCDETVGAIJ", "Kupac"));
            Assert.Null(RegistrationHelper.Instance.LocalRegistration(ControlKey, RegistrationKey, "Kupac"));
        }

        [Fact]
        public void KeysThatCantBeDecodedDontMatch()
        {
            // This machine's control key is empty (no WMI under Mono), as is the phone form's; the last key is outside the alphabet.
            Assert.False(RegistrationHelper.Instance.IsUserRegistred(ControlKey, RegistrationKey));
            Assert.Null(RegistrationHelper.Instance.LocalRegistration("", "XBCDETVGAIJKLMNRQWFZ", "Kupac"));
            Assert.Null(RegistrationHelper.Instance.LocalRegistration(ControlKey, "xbcdetvgaijklmnrqwfz", "Kupac"));
        }

        [Fact]
        public void RegistrationIsSavedToAndReadFromLicenseFile()
        {
            File.Delete("license.psc");
            Assert.Null(RegistrationHelper.Instance.GetRegistration());

            RegistrationHelper.Instance.SaveRegistration(new Model.DomainModels.Registration { CustomerName = "Kupac", ControlKey = ControlKey, RegistrationKey = RegistrationKey });
            var back = RegistrationHelper.Instance.GetRegistration();
            File.Delete("license.psc");

            Assert.Equal(new[] { "Kupac", ControlKey, RegistrationKey }, new[] { back.CustomerName, back.ControlKey, back.RegistrationKey });
        }

        [Fact]
        public void RefusingLicenceServerGivesNoAccessAndNoDownloadRights()
        {
            RegistrationHelper.Instance.SaveRegistration(new Model.DomainModels.Registration { CustomerName = "Kupac", ControlKey = ControlKey, RegistrationKey = RegistrationKey });
            Assert.False(RegistrationHelper.Instance.HasDatabaseAccess());
            Assert.False(RegistrationHelper.Instance.IsUserHaveDownloadRights(ControlKey, RegistrationKey));
            Assert.False(RegistrationHelper.Instance.IsUserHaveDownloadRights());
            File.Delete("license.psc");
        }
    }
}
