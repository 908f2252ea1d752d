using System.Linq;
using BelleLor;
using TelraDor;

namespace BelviRo
{
    /// <summary>
    /// Program settings kept in the database for every user (the first row of T_SETTING).
    /// </summary>
    public static class CommonSettings
    {
        private static readonly object _Lock = new object();
        private static bool _FsspApiKeyLoaded;
        private static string _FsspApiKey;

        /// <summary>
        /// Read from the database once; a value set here is kept in memory (ApiSettingsViewModel
        /// writes it to T_SETTING itself).
        /// </summary>
        public static string FsspApiKey
        {
            get
            {
                lock (_Lock)
                {
                    if (!_FsspApiKeyLoaded)
                    {
                        using (var dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                            _FsspApiKey = dc.T_SETTINGs.Select(x => x.FsspApiKey).FirstOrDefault();
                        _FsspApiKeyLoaded = true;
                    }
                    return _FsspApiKey;
                }
            }
            set
            {
                lock (_Lock)
                {
                    _FsspApiKey = value;
                    _FsspApiKeyLoaded = true;
                }
            }
        }

        /// <summary>
        /// Largest file, in megabytes, that is stored in the database rather than linked.
        /// </summary>
        public static int MaxFileSizeMb
        {
            get
            {
                using (var dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                    return dc.T_SETTINGs.Select(x => x.MaxFileSizeMb).FirstOrDefault();
            }
        }
    }
}
