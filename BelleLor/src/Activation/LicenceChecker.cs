using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BelleLor
{
    /// <summary>
    /// Licence data of this machine: the licence server's address, the hardware id the server
    /// binds an activation to, and the check of a stored activation.
    /// </summary>
    public static class LicenceChecker
    {
        /// <summary>
        /// Set by the control that shows the licence (ClientInfoControl) so it is told when the
        /// licence changes; while nothing is registered WELVOLORSettingsExt.GetVelue applies its
        /// fallback.
        /// </summary>
        public static Action m_LicenceChangedNotifier;

        /// <summary>
        /// Base address of the licence and update server, from the settings (LicenceServerUrl).
        /// </summary>
        public static string ServerUrl
        {
            get { return (Properties.Settings.Default.LicenceServerUrl ?? "").TrimEnd('/'); }
        }

        private static string m_HardwareID;

        /// <summary>
        /// Identifies this machine: the first 32 hex digits of the SHA-256 of its name, processor
        /// count and the MAC addresses of its network adapters (sorted, loopback left out).
        /// </summary>
        public static string HardwareID
        {
            get
            {
                if (m_HardwareID == null)
                {
                    string macs = string.Join(",", NetworkInterface.GetAllNetworkInterfaces()
                        .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                        .Select(n => n.GetPhysicalAddress().ToString())
                        .Where(a => !string.IsNullOrEmpty(a))
                        .OrderBy(a => a, StringComparer.Ordinal));
                    string source = Environment.MachineName + "|" + Environment.ProcessorCount + "|" + macs;
                    using (SHA256 sha = SHA256.Create())
                    {
                        byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(source));
                        m_HardwareID = string.Concat(hash.Take(16).Select(b => b.ToString("X2")));
                    }
                }
                return m_HardwareID;
            }
        }

        /// <summary>
        /// Name of the embedded resource that holds the vendor's public key (RSA, XML form). The
        /// vendor builds it into the program; it is not part of this repository, so this build has
        /// no key.
        /// </summary>
        private const string VendorKeyResource = "BelleLor.Activation.VendorKey.xml";

        /// <summary>
        /// An activation string is the JSON of ActivationFileStructV2 issued for one machine: its
        /// HardwareId must be this machine's, and its Signature (base64) must be the vendor's RSA
        /// SHA-256 signature of the same JSON without the Signature field. Without the vendor's
        /// key nothing can be verified, so every activation is refused.
        /// </summary>
        public static bool VerifyActivationString(string activationString)
        {
            JObject activation;
            try
            {
                activation = JObject.Parse(activationString ?? "");
            }
            catch (JsonException)
            {
                L.Warn("Activation string refused: not an activation record");
                return false;
            }

            if (!string.Equals((string)activation["HardwareId"], HardwareID, StringComparison.OrdinalIgnoreCase))
            {
                L.Warn("Activation string refused: issued for another machine");
                return false;
            }

            string signature = (string)activation["Signature"];
            if (string.IsNullOrEmpty(signature))
            {
                L.Warn("Activation string refused: not signed");
                return false;
            }
            activation.Remove("Signature");

            string vendorKey = null;
            using (Stream key = typeof(LicenceChecker).Assembly.GetManifestResourceStream(VendorKeyResource))
            {
                if (key != null)
                    vendorKey = new StreamReader(key).ReadToEnd();
            }
            if (vendorKey == null)
            {
                L.Warn("Activation string refused: the vendor's verification key is not in this build");
                return false;
            }

            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(vendorKey);
                try
                {
                    return rsa.VerifyData(Encoding.UTF8.GetBytes(activation.ToString(Formatting.None)), "SHA256", Convert.FromBase64String(signature));
                }
                catch (FormatException)
                {
                    L.Warn("Activation string refused: the signature is not base64");
                    return false;
                }
            }
        }
    }
}
