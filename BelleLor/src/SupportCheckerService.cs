/*
 * Decides from the stored activation string whether update support covers a given date, and
 * reports when that support ends. Both members follow one path: an empty string, a failed
 * verification, a JSON result that throws or is null, or a missing end date each settles the
 * answer before any date comparison.
 */
using Newtonsoft.Json;
using BelleLor.Properties;
using System;

namespace BelleLor
{
    public static class SupportCheckerService
    {
        public static bool IsUpdateSupportValid(DateTime? dt)
        {
            // A /showsupportexpiredlabel switch anywhere in the command line forces an expired
            // result before the activation string is read.
            if (System.Environment.CommandLine.Contains("/showsupportexpiredlabel"))
                return false;

            // No activation string counts as supported here, while UpdateSupportEndDate reports
            // null for the same case.
            if (string.IsNullOrWhiteSpace(Settings.Default.ActivationFile))
                return true;

            if (!LicenceChecker.VerifyActivationString(Settings.Default.ActivationFile))
                return false;

            ActivationFileStructV2 afs = null;

            try
            {
                afs = JsonConvert.DeserializeObject<ActivationFileStructV2>(Settings.Default.ActivationFile);
                if (afs == null)
                {
                    //backwards compatibility 
                    return true;
                }
            }
            catch
            {
                return false;
            }

            var endDate = afs.Product.UpdatesToDateTime;
            if (!endDate.HasValue)
                return true;

            // The end date itself still counts as supported, since only a strictly later dt
            // returns false; dt must be non-null once an end date exists.
            if (dt.Value > endDate.Value)
                return false;

            return true;
        }

        public static DateTime? UpdateSupportEndDate
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Settings.Default.ActivationFile))
                    return null;

                if (!LicenceChecker.VerifyActivationString(Settings.Default.ActivationFile))
                    return null;

                ActivationFileStructV2 afs = null;

                try
                {
                    afs = JsonConvert.DeserializeObject<ActivationFileStructV2>(Settings.Default.ActivationFile);
                    if (afs == null)
                    {
                        //backwards compatibility 
                        return null;
                    }
                }
                catch
                {
                    return null;
                }

                return afs.Product.UpdatesToDateTime;
            }
        }
    }
}
