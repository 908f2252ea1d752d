/*
 * Holds six boolean switches named after error-report parts; all default to true except
 * SystemInfo, which starts false.
 */
using System.Windows;
using System.Windows.Threading;


namespace BelleLor.ExceptionsHandling
{
    public class ErrorReportSettings
    {
        public bool SystemInfo { get; set; }

        public bool AppLog { get; set; } = true;

        public bool ScreenShot { get; set; } = true;

        public bool SQLLog { get; set; } = true;
        
        public bool SoftwareInfo { get; set; } = true;

        public bool SettingsFile { get; set; } = true;        
    }
}
