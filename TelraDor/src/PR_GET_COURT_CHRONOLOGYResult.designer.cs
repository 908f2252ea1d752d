namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	public partial class PR_GET_COURT_CHRONOLOGYResult
	{
		
		private System.Nullable<System.DateTime> _Chr_date;
		
		private string _Court_Title;
		
		private string _Act_Number;
		
		private string _Result;
		
		private string _MajorName;
		
		private string _MajorSurname;
		
		private string _MajorPatronymic;
		
		private string _ActDemand;
		
		private long _InstanceID;
		
		private long _ActID;
		
		public PR_GET_COURT_CHRONOLOGYResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Chr_date", DbType="DateTime")]
		public System.Nullable<System.DateTime> Chr_date
		{
			get
			{
				return this._Chr_date;
			}
			set
			{
				if ((this._Chr_date != value))
				{
					this._Chr_date = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Court_Title", DbType="VarChar(MAX)")]
		public string Court_Title
		{
			get
			{
				return this._Court_Title;
			}
			set
			{
				if ((this._Court_Title != value))
				{
					this._Court_Title = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Act_Number", DbType="VarChar(50)")]
		public string Act_Number
		{
			get
			{
				return this._Act_Number;
			}
			set
			{
				if ((this._Act_Number != value))
				{
					this._Act_Number = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Result", DbType="VarChar(50)")]
		public string Result
		{
			get
			{
				return this._Result;
			}
			set
			{
				if ((this._Result != value))
				{
					this._Result = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MajorName", DbType="VarChar(MAX)")]
		public string MajorName
		{
			get
			{
				return this._MajorName;
			}
			set
			{
				if ((this._MajorName != value))
				{
					this._MajorName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MajorSurname", DbType="VarChar(MAX)")]
		public string MajorSurname
		{
			get
			{
				return this._MajorSurname;
			}
			set
			{
				if ((this._MajorSurname != value))
				{
					this._MajorSurname = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MajorPatronymic", DbType="VarChar(MAX)")]
		public string MajorPatronymic
		{
			get
			{
				return this._MajorPatronymic;
			}
			set
			{
				if ((this._MajorPatronymic != value))
				{
					this._MajorPatronymic = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InstanceID", DbType="BigInt NOT NULL")]
		public long InstanceID
		{
			get
			{
				return this._InstanceID;
			}
			set
			{
				if ((this._InstanceID != value))
				{
					this._InstanceID = value;
				}
			}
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
	}

}
