/*
 * Holds the KAD import options for a settings screen: four import switches, a local-time flag and
 * a chosen system time zone. The constructor fills the fields from saved synchronisation
 * parameters and inverts each DoNot flag, without raising change notifications or saving. After
 * that, every property setter stores the value, raises a change notification and writes the whole
 * current state back through KadImportService, so the stored configuration follows each edit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using BelviRo.Services;

namespace BelviRo.KadImportSettings.ViewModels
{
    public class KadImportSettingsViewModel : ViewModelBase<KadImportSettingsViewModel>
    {
        /// <summary>
        /// Filled once in the constructor from the machine's system time zones; a loaded
        /// SelectedTimeZoneInfo is taken from this same list.
        /// </summary>
        private readonly IEnumerable<TimeZoneInfo> _TimeZoneInfoList;
        private TimeZoneInfo _SelectedTimeZoneInfo;
        
        /// <summary>
        /// The true default is overwritten by the constructor, which sets this field from the
        /// parameters unconditionally.
        /// </summary>
        private bool _ImportDisputTypes = true;
        public bool ImportDisputTypes
        {
            get { return _ImportDisputTypes; }
            // Unlike IsLocalTimeZone, this setter has no equality check, so assigning the same
            // value again still raises a notification and saves the configuration.
            set
            {
                _ImportDisputTypes = value;
                OnPropertyChanged(x => x.ImportDisputTypes);
                new KadImportService().SaveKadImportConfiguration(this);
            }
        }

        private bool _ImportCasePrice = true;
        public bool ImportCasePrice
        {
            get { return _ImportCasePrice; }
            set
            {
                _ImportCasePrice = value;
                OnPropertyChanged(x => x.ImportCasePrice);
                new KadImportService().SaveKadImportConfiguration(this);
            }
        }
        private bool _ImportActIssue = true;
        public bool ImportActIssue
        {
            get { return _ImportActIssue; }
            set
            {
                _ImportActIssue = value;
                OnPropertyChanged(x => x.ImportActIssue);
                new KadImportService().SaveKadImportConfiguration(this);
            }
        }
        private bool _ImportActPersons = true;
        public bool ImportActPersons
        {
            get { return _ImportActPersons; }
            set
            {
                _ImportActPersons = value;
                OnPropertyChanged(x => x.ImportActPersons);
                new KadImportService().SaveKadImportConfiguration(this);
            }
        }

        public override string Title
        {
            get { return "Настройки импорта из kad.arbitr.ru"; }
            set { /*nop*/ }
        }

        public KadImportSettingsViewModel(JudKadActSynchronisation.SynchronisationParameters synchronisationParameters)
        {
            // The stored flags are negative and the view model's are positive:
            // DoNotImportCasePrice = true gives ImportCasePrice = false. Fields are set directly,
            // so loading raises no notifications and does not save.
            this._ImportDisputTypes = !synchronisationParameters.DoNotCreateDisputTypes;
            this._ImportCasePrice = !synchronisationParameters.DoNotImportCasePrice;
            this._ImportActIssue = !synchronisationParameters.DoNotImportActIssue;
            this._ImportActPersons = !synchronisationParameters.DoNotImportActPersons;
            this._IsLocalTimeZone = synchronisationParameters.UseLocalDateTimeOffset;

            this._TimeZoneInfoList = TimeZoneInfo.GetSystemTimeZones();
            // An empty or whitespace id, or an id that matches no system zone (FirstOrDefault
            // gives null), leaves no zone selected, and a later save then stores a null
            // TimeZoneId.
            if (!string.IsNullOrWhiteSpace(synchronisationParameters.TimeZoneId))
            {
                this._SelectedTimeZoneInfo = _TimeZoneInfoList.Where(x => x.Id == synchronisationParameters.TimeZoneId).FirstOrDefault();
            }
        }

        private bool _IsLocalTimeZone = false;
        public bool IsLocalTimeZone
        {
            get { return _IsLocalTimeZone; }
            set
            {
                // Saves only on a real change, not on every assignment.
                if (_IsLocalTimeZone != value)
                {
                    _IsLocalTimeZone = value;
                    OnPropertyChanged(x => x.IsLocalTimeZone);
                    new KadImportService().SaveKadImportConfiguration(this);
                }
            }
        }

        public IEnumerable<TimeZoneInfo> TimeZoneInfoList { get { return _TimeZoneInfoList; } }
        /// <summary>
        /// The selection is stored as its Id only while IsLocalTimeZone is false; with local time
        /// chosen it stays here but is saved as a null TimeZoneId.
        /// </summary>
        public TimeZoneInfo SelectedTimeZoneInfo
        {
            get { return _SelectedTimeZoneInfo; }
            set
            {
                if (_SelectedTimeZoneInfo != value)
                {
                    _SelectedTimeZoneInfo = value;
                    OnPropertyChanged(x => x.SelectedTimeZoneInfo);
                    new KadImportService().SaveKadImportConfiguration(this);
                }
            }
        }
    }
}
