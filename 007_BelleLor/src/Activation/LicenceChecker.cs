using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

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
        /// An activation string is valid only when it carries the vendor's signature for this
        /// machine's HardwareID. The vendor's verification key is not part of this program, so no
        /// activation string verifies: every one is refused.
        /// </summary>
        public static bool VerifyActivationString(string activationString)
        {
            L.Warn("Activation string refused: the vendor's verification key is not available");
            return false;
        }
    }
}
