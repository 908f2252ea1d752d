/*
 * Holds one row of act data with change notification through ModelBase, plus computed properties
 * read from other members. Most values live in backing fields, but several getters hide them.
 * While ActCreated is false, the text fields return an empty string and SumDispute returns null;
 * the stored values remain and reappear once ActCreated is true. Court, instance name, instance
 * number and result are read through the Instance sub-element rather than stored here, and
 * ActNumber folds the instance number into its text. HighLightColorCode maps ActState to a colour
 * code through GetColorCode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using TelraDor;

namespace BelviRo
{
    public class ElementAct : ModelBase<ElementAct>
    {
        /// <summary>
        /// Yields 0 (UInt32.MinValue) when ActState is null; otherwise it yields the code from
        /// GetColorCode, so ActState 3 gives 0xFFFFB6C1.
        /// </summary>
        [Description("BackgroundColorCode")]
        public UInt32 HighLightColorCode
        {
            get
            {
                if (ActState.HasValue)
                    return GetColorCode(ActState.Value);
                else
                    return UInt32.MinValue;
            }
        }

        /// <summary>
        /// States 1, 2 and 3 have their own cases. Any other value, including 0 or a negative
        /// number, falls to default, which returns the same code as state 1.
        /// </summary>
        public static UInt32 GetColorCode(long state)
        {
            switch (state)
            {
                case 1:
                    return 0xFFFFFFFF;
                case 2:
                    return 0xFFD3D3D3;
                case 3:
                    return 0xFFFFB6C1;
                default:
                    return 0xFFFFFFFF;
            }
        }
        
        private long _Id;
        public long Id
        {
            get { return _Id; }
            set { _Id = value; OnPropertyChanged("Id"); }
        }
        private string _ClaimNumber;
        public string ClaimNumber
        {
            get { return _ClaimNumber; }
            set { _ClaimNumber = value; OnPropertyChanged("ClaimNumber"); }
        }
        private DateTime? _ClaimDate;
        public DateTime? ClaimDate
        {
            get { return _ClaimDate; }
            set { _ClaimDate = value; OnPropertyChanged("ClaimDate"); }
        }
        private string _ActNumber;
        public string ActNumber
        {
            // Appends the instance number in parentheses when it is non-blank and differs from the
            // stored number. For example, 'A-12' with instance number 'A-12/2' reads 'A-12
            // (A-12/2)', while a matching or blank instance number leaves 'A-12'. ToString returns
            // this decorated form.
            get 
            {
                if (!string.IsNullOrWhiteSpace(InstanceNumber)
                    && _ActNumber != InstanceNumber)
                    return string.Format("{0} ({1})", _ActNumber, InstanceNumber); 
            
                return _ActNumber;
            }
            // The raw value is stored without raising PropertyChanged, unlike the other
            // field-backed setters.
            set 
            { 
                _ActNumber = value; 
            }
        }
        
        /// <summary>
        /// Like NameCourt, InstanceName and Result, this reads through Instance and returns null
        /// while Instance is null. It raises no change notification of its own, and neither does
        /// the Instance auto-property.
        /// </summary>
        public string InstanceNumber
        {
            get { return Instance != null?Instance.InstanceNumber:null; }
        }
        
        /// <summary>
        /// Plain holder for instance data with no change notification. Its NextCourtSession and
        /// LastChronology are separate from the same-named properties on ElementAct.
        /// </summary>
        public class InstanceSubElement
        {
            public string Name { get; set; }
            public string CourtName { get; set; }
            public DateTime? NextCourtSession { get; set; }
            public string Result { get; set; }

            public DateTime? LastChronology { get; set; }

            public string InstanceNumber { get; set; }
        }
        
        public InstanceSubElement Instance { get; set; }
        
        private string _NameHeadPerson;
        public string NameHeadPerson
        {
            // Gated on ActCreated: the stored name is returned only when it is true, otherwise an
            // empty string. NameDisput, NameState, ActStatus, Defendants and BancruptcyCaseStatus
            // follow the same pattern.
            get { return ActCreated ? _NameHeadPerson : string.Empty; }
            set { _NameHeadPerson = value; OnPropertyChanged("NameHeadPerson"); }
        }
        private string _NameDisput;
        public string NameDisput
        {
            get { return ActCreated ? _NameDisput : string.Empty; }
            set { _NameDisput = value; OnPropertyChanged("NameDisput"); }
        }

        public string NameCourt
        {
            get { return Instance!=null?Instance.CourtName:null; }
        }

        private string _NameState;
        public string NameState
        {
            get { return ActCreated ? _NameState : string.Empty; }
            set { _NameState = value; OnPropertyChanged("NameState"); }
        }
        private System.Nullable<Int64> _ActState;
        public System.Nullable<Int64> ActState
        {
            get { return _ActState; }
            set { _ActState = value; OnPropertyChanged("ActState"); }
        }
        private string _ActStatus;
        public string ActStatus
        {
            get { return ActCreated ? _ActStatus : string.Empty; }
            set { _ActStatus = value; OnPropertyChanged("ActStatus"); }
        }
        private bool _ActCreated;
        public bool ActCreated
        {
            get { return _ActCreated; }
            set { _ActCreated = value; OnPropertyChanged("ActCreated"); }
        }
        private string _MainExecutor;
        public string MainExecutor
        {
            get { return _MainExecutor; }
            set { _MainExecutor = value; OnPropertyChanged("MainExecutor"); }
        }
        private string _Defendants;
        public string Defendants
        {
            get { return ActCreated ? _Defendants : string.Empty; }
            set { _Defendants = value; OnPropertyChanged("Defendants"); }
        }
        private System.Nullable<decimal> _SumDispute;
        public System.Nullable<decimal> SumDispute
        {
            // Returns null rather than zero while ActCreated is false; the cast gives both
            // branches the type decimal?.
            get { return ActCreated ? _SumDispute : (decimal?)null; }
            set { _SumDispute = value; OnPropertyChanged("SumDispute"); }
        }
        private DateTime? _LastChronology;
        public DateTime? LastChronology
        {
            get { return _LastChronology; }
            set { _LastChronology = value; OnPropertyChanged("LastChronology"); }
        }
        private DateTime? _NextCourtSession;
        public DateTime? NextCourtSession
        {
            get { return _NextCourtSession; }
            set { _NextCourtSession = value; OnPropertyChanged("NextCourtSession"); }
        }

        public string InstanceName
        {
            get { return Instance != null ? Instance.Name : null; }
        }

        /// <summary>
        /// Replacing the whole dictionary raises PropertyChanged, but adding or changing entries
        /// inside it does not.
        /// </summary>
        private Dictionary<string, PropertyElement.Value> _PropertyValues;
        public Dictionary<string, PropertyElement.Value> PropertyValues
        {
            get { return _PropertyValues; }
            set { _PropertyValues = value; OnPropertyChanged("PropertyValues"); }
        }

        /// <summary>
        /// This and the remaining auto-properties store values without raising PropertyChanged.
        /// </summary>
        public string ActIssue
        {
            get;
            set;
        }

        public string MainExecutorDepartment
        {
            get;
            set;
        }

        public object Result
        {
            get { return Instance != null ? Instance.Result : null; }
        }

        public object OurStatus
        {get; set;}
        public override string ToString()
        {
            return ActNumber;
        }
        public decimal? PaymentsBalance
        {
            get; set;
        }
        public long? MainExecutorUserId
        {
            get; set;
        }
        
        public object NewNameHeadPerson
        {
            get; set;
        }
        public object NewDefendants
        {
            get; set;
        }
        public object NewNameCourt
        {
            get; set;
        }
        public object NewInstanceName
        {
            get; set;
        }
        public object IsBancruptcy
        {
            get; set;
        }

        private string _BancruptcyCaseStatus;
        public string BancruptcyCaseStatus
        {
            get { return ActCreated ? _BancruptcyCaseStatus : string.Empty; }
            set 
            { 
                _BancruptcyCaseStatus = value; 
                OnPropertyChanged("BancruptcyCaseStatus");
            }
        }
    }
}
