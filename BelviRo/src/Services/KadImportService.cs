/*
 * Reads and writes the single KAD import configuration row, which is the first row of
 * T_KAD_IMPORT_CONFIG. GetSynchronisationParameters turns that row into SynchronisationParameters,
 * using a context supplied by the caller. SaveKadImportConfiguration opens its own context, copies
 * the settings view model into the row and submits. The view model is built from the loaded
 * parameters and calls the save on each change, so the two methods mirror each other over the four
 * flags, the local-time flag and the time zone id.
 */
using System;
using System.Linq;
using BelviRo.KadImportSettings.ViewModels;
using JudKadActSynchronisation;
using BelleLor;

namespace BelviRo.Services
{
    class KadImportService
    {
        public SynchronisationParameters GetSynchronisationParameters(TelraDor.VeltatecDataContext dataContext)
        {
            try
            {
                if (dataContext == null)
                    throw new ArgumentNullException(nameof(dataContext));

                // Only the first row is read; with no row at all, every option keeps its
                // SynchronisationParameters default.
                var kadImportConfig = dataContext.T_KAD_IMPORT_CONFIGs.FirstOrDefault();

                var synchronisationParameters = new SynchronisationParameters();

                if (kadImportConfig != null)
                {
                    // A null stored flag counts as false, which means the item is imported.
                    synchronisationParameters.DoNotCreateDisputTypes = (kadImportConfig.DoNotCreateDisputTypes != null) ? (bool)kadImportConfig.DoNotCreateDisputTypes : false;
                    synchronisationParameters.DoNotImportCasePrice = (kadImportConfig.DoNotImportCasePrice != null) ? (bool)kadImportConfig.DoNotImportCasePrice : false;
                    synchronisationParameters.DoNotImportActIssue = (kadImportConfig.DoNotImportActIssue != null) ? (bool)kadImportConfig.DoNotImportActIssue : false;
                    synchronisationParameters.DoNotImportActPersons = (kadImportConfig.DoNotImportActPersons != null) ? (bool)kadImportConfig.DoNotImportActPersons : false;
                    synchronisationParameters.UseLocalDateTimeOffset = kadImportConfig.UseLocalDateTimeOffset;
                    synchronisationParameters.TimeZoneId = kadImportConfig.TimeZoneId;
                }

                return synchronisationParameters;
            }
            catch (Exception ex)
            {
                // Failures are logged and rethrown unchanged, so callers still see the original
                // exception.
                L.Exception(ex);
                throw;
            }
        }

        internal void SaveKadImportConfiguration(KadImportSettingsViewModel kadImportSettingsViewModel)
        {
            try
            {
                if (kadImportSettingsViewModel == null)
                    throw new ArgumentNullException(nameof(kadImportSettingsViewModel));

                using (var dc = new TelraDor.VeltatecDataContext(BelleLor.WELVOLORSettings.DataBaseSettings.Default.ConnectionString))
                {
                    // Uses the same first-row rule as loading. A missing row is inserted, so later
                    // saves update that row instead of adding new ones.
                    var kadImportConfig = dc.T_KAD_IMPORT_CONFIGs.FirstOrDefault();

                    if (kadImportConfig == null)
                    {
                        kadImportConfig = new TelraDor.T_KAD_IMPORT_CONFIG();
                        dc.T_KAD_IMPORT_CONFIGs.InsertOnSubmit(kadImportConfig);
                    }

                    // The view model's positive switches are stored inverted: ImportActIssue =
                    // false saves DoNotImportActIssue = true.
                    kadImportConfig.DoNotCreateDisputTypes = !kadImportSettingsViewModel.ImportDisputTypes;
                    kadImportConfig.DoNotImportCasePrice = !kadImportSettingsViewModel.ImportCasePrice;
                    kadImportConfig.DoNotImportActIssue = !kadImportSettingsViewModel.ImportActIssue;
                    kadImportConfig.DoNotImportActPersons = !kadImportSettingsViewModel.ImportActPersons;
                    kadImportConfig.UseLocalDateTimeOffset = kadImportSettingsViewModel.IsLocalTimeZone;

                    // With local time chosen, or with no zone selected, the id is cleared, so a
                    // zone picked earlier is not kept once local time is on.
                    if (kadImportSettingsViewModel.IsLocalTimeZone || kadImportSettingsViewModel.SelectedTimeZoneInfo == null)
                    {
                        kadImportConfig.TimeZoneId = null;
                    }
                    else
                    {
                        kadImportConfig.TimeZoneId = kadImportSettingsViewModel.SelectedTimeZoneInfo.Id;
                    }

                    dc.SubmitChanges();
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                throw;
            }
        }
    }
}
