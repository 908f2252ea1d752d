/*
 * Holds one row of a result set that LINQ to SQL fills in, with one property per column. Each
 * ColumnAttribute names a private field as Storage, so the mapper can write that field directly
 * instead of calling the setter. The setters assign only when the value differs and raise no
 * change events, so the class is a plain data holder with no change tracking.
 */
namespace TelraDor
{
    using System;
    using System.Data;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data.SqlClient;



public class PR_GET_NOTICESResult
{
		
		/// <summary>
		/// The DbType says NOT NULL, which matches the non-nullable DateTime, so this mapping
		/// expects the column never to hold NULL.
		/// </summary>
		private System.DateTime _NoticeDate;
		
		private string _ActNumber;
		
		private string _NoticeText;
		
		private string _InstanceName;
		
		private string _WhoApply;
		
		private System.Nullable<bool> _IsApply;
		
		private long _ActID;
		
		private int _NoticeID;
		
    /// <summary>
    /// LINQ to SQL needs this parameterless constructor so it can create the object before it fills
    /// the columns.
    /// </summary>
    public PR_GET_NOTICESResult()
    {
    }
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NoticeDate", DbType="DateTime NOT NULL")]
		public System.DateTime NoticeDate
		{
			get
			{
				return this._NoticeDate;
			}
			set
			{
				if ((this._NoticeDate != value))
				{
					this._NoticeDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActNumber", DbType="VarChar(50)")]
		public string ActNumber
		{
			get
			{
				return this._ActNumber;
			}
			set
			{
				if ((this._ActNumber != value))
				{
					this._ActNumber = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NoticeText", DbType="VarChar(MAX)")]
		public string NoticeText
		{
			get
			{
				return this._NoticeText;
			}
			set
			{
				if ((this._NoticeText != value))
				{
					this._NoticeText = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InstanceName", DbType="VarChar(MAX)")]
		public string InstanceName
		{
			get
			{
				return this._InstanceName;
			}
			set
			{
				if ((this._InstanceName != value))
				{
					this._InstanceName = value;
				}
			}
		}
		
		/// <summary>
		/// NChar(30) is fixed-length, so SQL Server returns shorter stored values padded with
		/// trailing spaces up to 30 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WhoApply", DbType="NChar(30)")]
		public string WhoApply
		{
			get
			{
				return this._WhoApply;
			}
			set
			{
				if ((this._WhoApply != value))
				{
					this._WhoApply = value;
				}
			}
		}
		
		/// <summary>
		/// The nullable bool keeps all three states of a nullable Bit column: true, false and NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsApply", DbType="Bit")]
		public System.Nullable<bool> IsApply
		{
			get
			{
				return this._IsApply;
			}
			set
			{
				// The != on Nullable<bool> treats null and false as different, so setting false
				// over null still assigns.
				if ((this._IsApply != value))
				{
					this._IsApply = value;
				}
			}
		}
		
		/// <summary>
		/// BigInt maps to long here, while NoticeID's Int maps to int.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NoticeID", DbType="Int NOT NULL")]
		public int NoticeID
		{
			get
			{
				return this._NoticeID;
			}
			set
			{
				if ((this._NoticeID != value))
				{
					this._NoticeID = value;
				}
			}
		}
	}
}
