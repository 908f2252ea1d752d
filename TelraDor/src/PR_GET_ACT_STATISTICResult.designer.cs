namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	public partial class PR_GET_ACT_STATISTICResult
	{
		
		private long _ActID;
		
		private System.Nullable<System.DateTime> _ActDateDocument;
		
		private string _Jurisdiction;
		
		private System.Nullable<long> _PersType;
		
		private string _PersShortName;
		
		private string _MinistryStatus;
		
		private string _Disput;
		
		private string _ActDemand;
		
		private string _ActStatus;
		
		private string _FirstInsCourtName;
		
		private System.Nullable<long> _ChronologyType;
		
		private System.Nullable<System.DateTime> _ChronologyDate;
		
		private string _ChronologyResult;
		
		private string _FIRes;
		
		private string _APRes;
		
		private string _CARes;
		
		private string _WSRes;
		
		private string _WRFRes;
		
		private string _ExecDoc;
		
		private System.Nullable<System.DateTime> _ExecDate;
		
		private string _ExecInfo;
		
		private string _MajExecName;
		
		private string _MajExecSurName;
		
		private string _MajExecPatr;
		
		private System.Nullable<System.DateTime> _ClaimDate;
		
		private string _ClaimCardMemorandumNumber;
		
		private string _ExecDoc1;
		
		private System.Nullable<System.DateTime> _ExecDate1;
		
		private System.Nullable<System.DateTime> _ExecPoliceLetterDate;
		
		private string _ExecPoliceLetterNumber;
		
		private System.Nullable<System.DateTime> _ExecProcessResolutionDate;
		
		private string _ExecProcessResolutionNumber;
		
		public PR_GET_ACT_STATISTICResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActID", DbType="BigInt NOT NULL")]
		public long ActID
		{
			get
			{
				return this._ActID;
			}
			set
			{
				if ((this._ActID != value))
				{
					this._ActID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActDateDocument", DbType="DateTime")]
		public System.Nullable<System.DateTime> ActDateDocument
		{
			get
			{
				return this._ActDateDocument;
			}
			set
			{
				if ((this._ActDateDocument != value))
				{
					this._ActDateDocument = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Jurisdiction", DbType="VarChar(MAX)")]
		public string Jurisdiction
		{
			get
			{
				return this._Jurisdiction;
			}
			set
			{
				if ((this._Jurisdiction != value))
				{
					this._Jurisdiction = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PersType", DbType="BigInt")]
		public System.Nullable<long> PersType
		{
			get
			{
				return this._PersType;
			}
			set
			{
				if ((this._PersType != value))
				{
					this._PersType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PersShortName", DbType="VarChar(MAX)")]
		public string PersShortName
		{
			get
			{
				return this._PersShortName;
			}
			set
			{
				if ((this._PersShortName != value))
				{
					this._PersShortName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinistryStatus", DbType="VarChar(MAX)")]
		public string MinistryStatus
		{
			get
			{
				return this._MinistryStatus;
			}
			set
			{
				if ((this._MinistryStatus != value))
				{
					this._MinistryStatus = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Disput", DbType="VarChar(MAX)")]
		public string Disput
		{
			get
			{
				return this._Disput;
			}
			set
			{
				if ((this._Disput != value))
				{
					this._Disput = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActDemand", DbType="VarChar(MAX)")]
		public string ActDemand
		{
			get
			{
				return this._ActDemand;
			}
			set
			{
				if ((this._ActDemand != value))
				{
					this._ActDemand = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActStatus", DbType="VarChar(65)")]
		public string ActStatus
		{
			get
			{
				return this._ActStatus;
			}
			set
			{
				if ((this._ActStatus != value))
				{
					this._ActStatus = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirstInsCourtName", DbType="VarChar(MAX)")]
		public string FirstInsCourtName
		{
			get
			{
				return this._FirstInsCourtName;
			}
			set
			{
				if ((this._FirstInsCourtName != value))
				{
					this._FirstInsCourtName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChronologyType", DbType="BigInt")]
		public System.Nullable<long> ChronologyType
		{
			get
			{
				return this._ChronologyType;
			}
			set
			{
				if ((this._ChronologyType != value))
				{
					this._ChronologyType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChronologyDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ChronologyDate
		{
			get
			{
				return this._ChronologyDate;
			}
			set
			{
				if ((this._ChronologyDate != value))
				{
					this._ChronologyDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChronologyResult", DbType="VarChar(50)")]
		public string ChronologyResult
		{
			get
			{
				return this._ChronologyResult;
			}
			set
			{
				if ((this._ChronologyResult != value))
				{
					this._ChronologyResult = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FIRes", DbType="VarChar(MAX)")]
		public string FIRes
		{
			get
			{
				return this._FIRes;
			}
			set
			{
				if ((this._FIRes != value))
				{
					this._FIRes = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_APRes", DbType="VarChar(MAX)")]
		public string APRes
		{
			get
			{
				return this._APRes;
			}
			set
			{
				if ((this._APRes != value))
				{
					this._APRes = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CARes", DbType="VarChar(MAX)")]
		public string CARes
		{
			get
			{
				return this._CARes;
			}
			set
			{
				if ((this._CARes != value))
				{
					this._CARes = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WSRes", DbType="VarChar(MAX)")]
		public string WSRes
		{
			get
			{
				return this._WSRes;
			}
			set
			{
				if ((this._WSRes != value))
				{
					this._WSRes = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WRFRes", DbType="VarChar(MAX)")]
		public string WRFRes
		{
			get
			{
				return this._WRFRes;
			}
			set
			{
				if ((this._WRFRes != value))
				{
					this._WRFRes = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExecDoc", DbType="VarChar(MAX)")]
		public string ExecDoc
		{
			get
			{
				return this._ExecDoc;
			}
			set
			{
				if ((this._ExecDoc != value))
				{
					this._ExecDoc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExecDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ExecDate
		{
			get
			{
				return this._ExecDate;
			}
			set
			{
				if ((this._ExecDate != value))
				{
					this._ExecDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExecInfo", DbType="VarChar(MAX)")]
		public string ExecInfo
		{
			get
			{
				return this._ExecInfo;
			}
			set
			{
				if ((this._ExecInfo != value))
				{
					this._ExecInfo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MajExecName", DbType="VarChar(MAX)")]
		public string MajExecName
		{
			get
			{
				return this._MajExecName;
			}
			set
			{
				if ((this._MajExecName != value))
				{
					this._MajExecName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MajExecSurName", DbType="VarChar(MAX)")]
		public string MajExecSurName
		{
			get
			{
				return this._MajExecSurName;
			}
			set
			{
				if ((this._MajExecSurName != value))
				{
					this._MajExecSurName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MajExecPatr", DbType="VarChar(MAX)")]
		public string MajExecPatr
		{
			get
			{
				return this._MajExecPatr;
			}
			set
			{
				if ((this._MajExecPatr != value))
				{
					this._MajExecPatr = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClaimDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ClaimDate
		{
			get
			{
				return this._ClaimDate;
			}
			set
			{
				if ((this._ClaimDate != value))
				{
					this._ClaimDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClaimCardMemorandumNumber", DbType="VarChar(MAX)")]
		public string ClaimCardMemorandumNumber
		{
			get
			{
				return this._ClaimCardMemorandumNumber;
			}
			set
			{
				if ((this._ClaimCardMemorandumNumber != value))
				{
					this._ClaimCardMemorandumNumber = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExecDoc1", DbType="VarChar(MAX)")]
		public string ExecDoc1
		{
			get
			{
				return this._ExecDoc1;
			}
			set
			{
				if ((this._ExecDoc1 != value))
				{
					this._ExecDoc1 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExecDate1", DbType="DateTime")]
		public System.Nullable<System.DateTime> ExecDate1
		{
			get
			{
				return this._ExecDate1;
			}
			set
			{
				if ((this._ExecDate1 != value))
				{
					this._ExecDate1 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExecPoliceLetterDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ExecPoliceLetterDate
		{
			get
			{
				return this._ExecPoliceLetterDate;
			}
			set
			{
				if ((this._ExecPoliceLetterDate != value))
				{
					this._ExecPoliceLetterDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExecPoliceLetterNumber", DbType="VarChar(MAX)")]
		public string ExecPoliceLetterNumber
		{
			get
			{
				return this._ExecPoliceLetterNumber;
			}
			set
			{
				if ((this._ExecPoliceLetterNumber != value))
				{
					this._ExecPoliceLetterNumber = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExecProcessResolutionDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ExecProcessResolutionDate
		{
			get
			{
				return this._ExecProcessResolutionDate;
			}
			set
			{
				if ((this._ExecProcessResolutionDate != value))
				{
					this._ExecProcessResolutionDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExecProcessResolutionNumber", DbType="VarChar(MAX)")]
		public string ExecProcessResolutionNumber
		{
			get
			{
				return this._ExecProcessResolutionNumber;
			}
			set
			{
				if ((this._ExecProcessResolutionNumber != value))
				{
					this._ExecProcessResolutionNumber = value;
				}
			}
		}
	}

}
