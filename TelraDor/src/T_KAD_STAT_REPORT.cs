/*
 * Maps rows of dbo.T_KAD_STAT_REPORTS for LINQ to SQL: an identity key, an optional report date
 * and an optional GUID, each behind a setter that raises change events only when the value
 * differs.
 */
namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_KAD_STAT_REPORTS")]
	public class T_KAD_STAT_REPORT : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private long _ID;

		private System.Nullable<System.DateTime> _ReportDate;

		private System.Nullable<System.Guid> _ReportGuid;

    public T_KAD_STAT_REPORT()
		{
		}

		/// <summary>
		/// The database fills this identity column on insert, and AutoSync.OnInsert reads it back
		/// into _ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ReportDate
		{
			get
			{
				return this._ReportDate;
			}
			set
			{
				if ((this._ReportDate != value))
				{
					this.SendPropertyChanging();
					this._ReportDate = value;
					this.SendPropertyChanged("ReportDate");
				}
			}
		}

		/// <summary>
		/// Nothing in this class creates a GUID, so ReportGuid stays null until a caller assigns
		/// one; assigning the same GUID again raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportGuid", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> ReportGuid
		{
			get
			{
				return this._ReportGuid;
			}
			set
			{
				if ((this._ReportGuid != value))
				{
					this.SendPropertyChanging();
					this._ReportGuid = value;
					this.SendPropertyChanged("ReportGuid");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// One empty-name args object is shared by all raises, announcing that the row is about to
		/// change before any field is written.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
					if ((this.PropertyChanging != null))
					{
						this.PropertyChanging(this, emptyChangingEventArgs);
					}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
					if ((this.PropertyChanged != null))
					{
						this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
					}
		}
	}
}
