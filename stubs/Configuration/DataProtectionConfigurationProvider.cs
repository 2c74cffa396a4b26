// Stand-in for the Windows DPAPI provider (DpapiProtectedConfigurationProvider) that Program.EncryptConnectionString
// names as "DataProtectionConfigurationProvider": Mono lacks it, and saving a section protected with it empties the
// .config. App.config registers this class under that name; it encrypts with ProtectedData, which Mono has.
namespace Zalnodor.Interest.Stubs.Configuration
{
    using System;
    using System.Configuration;
    using System.Security.Cryptography;
    using System.Text;
    using System.Xml;

    public class DataProtectionConfigurationProvider : ProtectedConfigurationProvider
    {
        public override XmlNode Encrypt(XmlNode node)
        {
            byte[] cipher = ProtectedData.Protect(Encoding.UTF8.GetBytes(node.OuterXml), null, DataProtectionScope.CurrentUser);
            return Load("<EncryptedData><CipherData><CipherValue>" + Convert.ToBase64String(cipher) + "</CipherValue></CipherData></EncryptedData>");
        }

        public override XmlNode Decrypt(XmlNode encryptedNode)
        {
            byte[] cipher = Convert.FromBase64String(encryptedNode.SelectSingleNode("//CipherValue").InnerText);
            return Load(Encoding.UTF8.GetString(ProtectedData.Unprotect(cipher, null, DataProtectionScope.CurrentUser)));
        }

        private static XmlNode Load(string xml)
        {
            var document = new XmlDocument { PreserveWhitespace = true };
            document.LoadXml(xml);
            return document.DocumentElement;
        }
    }
}
