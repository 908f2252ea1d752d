using System.Linq;
using System.Windows;
using BelleLor;
using TelraDor;

namespace BelviRo
{
    /// <summary>
    /// Limits of the demo mode (WELVOLORSettings.Default.DemoMode, set at start when no activation
    /// verifies): of each kind of object (cases, claims, inspections, payments) at most
    /// ObjectsLimit may be created.
    /// </summary>
    public static class DemoMode
    {
        public const int ObjectsLimit = 10;

        public static string Message
        {
            get
            {
                return string.Format("Программа работает в демонстрационном режиме: можно создать не более {0} объектов каждого вида. " +
                    "Чтобы снять ограничение, приобретите лицензию (e-mail: {1}, телефон: {2}).",
                    ObjectsLimit, WELVOLORSettings.Default.VendorEmail, WELVOLORSettings.Default.VendorPhone);
            }
        }

        /// <summary>
        /// The program runs in demo mode unless the stored activation verifies for this machine.
        /// </summary>
        internal static void ApplyLicence()
        {
            WELVOLORSettings.Default.DemoMode = !LicenceChecker.VerifyActivationString(BelleLor.Properties.Settings.Default.ActivationFile);
        }

        /// <summary>
        /// JudBootstrapper.CheckDemoLimits: outside demo mode everything may be created; in demo
        /// mode a new object of a limited kind only while fewer than ObjectsLimit exist.
        /// dataContext is the caller's open VeltatecDataContext, or null.
        /// </summary>
        internal static bool CheckLimits(bool showMessage, object dataContext, PropertyObjectType objectType)
        {
            if (!WELVOLORSettings.Default.DemoMode)
                return true;

            int? count;
            var dc = dataContext as VeltatecDataContext;
            if (dc != null)
                count = CountLimitedObjects(dc, objectType);
            else
                using (dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                    count = CountLimitedObjects(dc, objectType);

            if (!IsLimitReached(count))
                return true;
            if (showMessage)
                ShowMessage();
            return false;
        }

        /// <summary>
        /// The objects of the kind that exist, or null for a kind the demo mode does not limit.
        /// </summary>
        internal static int? CountLimitedObjects(VeltatecDataContext dataContext, PropertyObjectType objectType)
        {
            switch (objectType)
            {
                case PropertyObjectType.Case:
                    return dataContext.T_ACTs.Count();
                case PropertyObjectType.Claim:
                    return dataContext.T_CLAIMs.Count();
                case PropertyObjectType.Inspection:
                    return dataContext.T_CASE_INSPECTIONs.Count();
                default:
                    return null;
            }
        }

        /// <summary>
        /// No more may be created once ObjectsLimit exist.
        /// </summary>
        internal static bool IsLimitReached(int? existingCount)
        {
            return existingCount.HasValue && existingCount.Value >= ObjectsLimit;
        }

        internal static void ShowMessage()
        {
            WELVOLORMessageBox.Show(Message, "Демонстрационный режим", MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
