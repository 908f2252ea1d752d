/*
 * Holds one criminal case as a flat set of bindable properties, so that a list can show it as a
 * row and a conductor can select it as an item. The properties are grouped by prefix: MainTab,
 * ProceedingTab, EnforcementTab, HearingTab and DocumentsTab. Each prefix gathers the values of
 * one section of the case. Every setter stores the value and then raises a change notification
 * that names its own property. No setter checks for an unchanged value, so assigning the same
 * value still notifies bound views. No property validates or converts its input.
 */
using BelviRo;
using BelviRo.Validation;
using BelleLor;
using System;
using Caliburn.Micro;
using TelraDor;
using System.Windows;
using System.Windows.Controls;
using BelviRo.Criminal.Services;
using BelviRo.ViewModels;

namespace BelviRo.Criminal.ViewModels
{
    /// <summary>
    /// Instances are the items of CriminalListViewModel's conductor. Its ActiveItem is the selected
    /// row, and its refresh, edit, archive and remove actions pass that row, or the row's Id, to
    /// the repository.
    /// </summary>
    public class CriminalListItemViewModel : ValidatingScreen
    {
        /// <summary>
        /// The backing fields have no initialisers, so strings and dates start as null and the Id
        /// starts at 0 until the code that loads the row assigns them.
        /// </summary>
        private long _Id;
        private string _MainTab_ActName;
        private DateTime? _MainTab_ActDate;
        private string _MainTab_InfoLizing;
        private string _MainTab_Problem;
        private string _ProceedingTab_Number;
        private DateTime? _ProceedingTab_Date;
        private string _ProceedingTab_CrimCode;
        private string _ProceedingTab_Reason;
        private string _ProceedingTab_Basis;
        private string _ProceedingTab_Comment;
        private string _ProceedingTab_More;
        private string _EnforcementTab_Number;
        private DateTime? _EnforcementTab_Date;
        private string _EnforcementTab_CrimCode;
        private string _EnforcementTab_Comment;
        private string _EnforcementTab_More;
        private string _HearingTab_Number;
        private DateTime? _HearingTab_Date;
        private string _HearingTab_Result;
        private string _HearingTab_Resume;
        private string _HearingTab_Comment;
        private string _HearingTab_More;
        private string _DocumentsTab_Comment;
        private string _DocumentsTab_More;

        /// <summary>
        /// Key of the case. CriminalListViewModel saves it before a reload and looks it up
        /// afterwards to select the same case again. It treats 0 as no selection, so a row whose Id
        /// is 0 does not stay selected across a refresh.
        /// </summary>
        public long Id
        {
            get => _Id;
            // The notification uses a lambda, so the property name comes from the expression
            // itself; renaming the property keeps the notification in step with it.
            set
            {
                _Id = value;
                NotifyOfPropertyChange(() => Id);
            }
        }
        public string MainTab_ActName
        {
            get => _MainTab_ActName;
            set
            {
                _MainTab_ActName = value;
                NotifyOfPropertyChange(() => MainTab_ActName);
            }
        }
        /// <summary>
        /// Nullable so that a case can have no act date; null means no date was set and cannot be
        /// mistaken for a real date such as DateTime.MinValue.
        /// </summary>
        public DateTime? MainTab_ActDate
        {
            get => _MainTab_ActDate;
            set
            {
                _MainTab_ActDate = value;
                NotifyOfPropertyChange(() => MainTab_ActDate);
            }
        }
        public string MainTab_InfoLizing
        {
            get => _MainTab_InfoLizing;
            set
            {
                _MainTab_InfoLizing = value;
                NotifyOfPropertyChange(() => MainTab_InfoLizing);
            }
        }
        public string MainTab_Problem
        {
            get => _MainTab_Problem;
            set
            {
                _MainTab_Problem = value;
                NotifyOfPropertyChange(() => MainTab_Problem);
            }
        }
        /// <summary>
        /// Starts the ProceedingTab group. Like the EnforcementTab and HearingTab groups, it pairs
        /// a Number with a nullable Date and follows them with text fields.
        /// </summary>
        public string ProceedingTab_Number
        {
            get => _ProceedingTab_Number;
            set
            {
                _ProceedingTab_Number = value;
                NotifyOfPropertyChange(() => ProceedingTab_Number);
            }
        }
        /// <summary>
        /// Null when no proceeding date was set; the same rule holds for the EnforcementTab and
        /// HearingTab dates.
        /// </summary>
        public DateTime? ProceedingTab_Date
        {
            get => _ProceedingTab_Date;
            set
            {
                _ProceedingTab_Date = value;
                NotifyOfPropertyChange(() => ProceedingTab_Date);
            }
        }
        public string ProceedingTab_CrimCode
        {
            get => _ProceedingTab_CrimCode;
            set
            {
                _ProceedingTab_CrimCode = value;
                NotifyOfPropertyChange(() => ProceedingTab_CrimCode);
            }
        }
        public string ProceedingTab_Reason
        {
            get => _ProceedingTab_Reason;
            set
            {
                _ProceedingTab_Reason = value;
                NotifyOfPropertyChange(() => ProceedingTab_Reason);
            }
        }
        public string ProceedingTab_Basis
        {
            get => _ProceedingTab_Basis;
            set
            {
                _ProceedingTab_Basis = value;
                NotifyOfPropertyChange(() => ProceedingTab_Basis);
            }
        }
        public string ProceedingTab_Comment
        {
            get => _ProceedingTab_Comment;
            set
            {
                _ProceedingTab_Comment = value;
                NotifyOfPropertyChange(() => ProceedingTab_Comment);
            }
        }
        public string ProceedingTab_More
        {
            get => _ProceedingTab_More;
            set
            {
                _ProceedingTab_More = value;
                NotifyOfPropertyChange(() => ProceedingTab_More);
            }
        }
        /// <summary>
        /// The EnforcementTab group repeats the ProceedingTab layout without Reason and Basis. Both
        /// groups have their own CrimCode, so the two values are stored and notified independently
        /// of each other.
        /// </summary>
        public string EnforcementTab_Number
        {
            get => _EnforcementTab_Number;
            set
            {
                _EnforcementTab_Number = value;
                NotifyOfPropertyChange(() => EnforcementTab_Number);
            }
        }
        public DateTime? EnforcementTab_Date
        {
            get => _EnforcementTab_Date;
            set
            {
                _EnforcementTab_Date = value;
                NotifyOfPropertyChange(() => EnforcementTab_Date);
            }
        }
        public string EnforcementTab_CrimCode
        {
            get => _EnforcementTab_CrimCode;
            set
            {
                _EnforcementTab_CrimCode = value;
                NotifyOfPropertyChange(() => EnforcementTab_CrimCode);
            }
        }
        public string EnforcementTab_Comment
        {
            get => _EnforcementTab_Comment;
            set
            {
                _EnforcementTab_Comment = value;
                NotifyOfPropertyChange(() => EnforcementTab_Comment);
            }
        }
        public string EnforcementTab_More
        {
            get => _EnforcementTab_More;
            set
            {
                _EnforcementTab_More = value;
                NotifyOfPropertyChange(() => EnforcementTab_More);
            }
        }
        /// <summary>
        /// The HearingTab group has Result and Resume fields where the other two groups have
        /// CrimCode.
        /// </summary>
        public string HearingTab_Number
        {
            get => _HearingTab_Number;
            set
            {
                _HearingTab_Number = value;
                NotifyOfPropertyChange(() => HearingTab_Number);
            }
        }
        public DateTime? HearingTab_Date
        {
            get => _HearingTab_Date;
            set
            {
                _HearingTab_Date = value;
                NotifyOfPropertyChange(() => HearingTab_Date);
            }
        }
        public string HearingTab_Result
        {
            get => _HearingTab_Result;
            set
            {
                _HearingTab_Result = value;
                NotifyOfPropertyChange(() => HearingTab_Result);
            }
        }
        public string HearingTab_Resume
        {
            get => _HearingTab_Resume;
            set
            {
                _HearingTab_Resume = value;
                NotifyOfPropertyChange(() => HearingTab_Resume);
            }
        }
        public string HearingTab_Comment
        {
            get => _HearingTab_Comment;
            set
            {
                _HearingTab_Comment = value;
                NotifyOfPropertyChange(() => HearingTab_Comment);
            }
        }
        public string HearingTab_More
        {
            get => _HearingTab_More;
            set
            {
                _HearingTab_More = value;
                NotifyOfPropertyChange(() => HearingTab_More);
            }
        }
        /// <summary>
        /// The DocumentsTab group holds only the two strings Comment and More; this class keeps no
        /// document items of its own.
        /// </summary>
        public string DocumentsTab_Comment
        {
            get => _DocumentsTab_Comment;
            set
            {
                _DocumentsTab_Comment = value;
                NotifyOfPropertyChange(() => DocumentsTab_Comment);
            }
        }
        /// <summary>
        /// Like every other setter here, it raises PropertyChanged even when the text is unchanged,
        /// so bindings read the value again on each assignment.
        /// </summary>
        public string DocumentsTab_More
        {
            get => _DocumentsTab_More;
            set
            {
                _DocumentsTab_More = value;
                NotifyOfPropertyChange(() => DocumentsTab_More);
            }
        }
    }
}
