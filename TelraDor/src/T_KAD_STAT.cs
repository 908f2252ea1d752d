/*
 * Maps rows of dbo.T_KAD_STAT for LINQ to SQL, holding an identity key, an optional date, two
 * optional strings and four counters. It has no associations to other tables. Each setter does
 * nothing on an unchanged value; otherwise it raises PropertyChanging, writes the field, then
 * raises PropertyChanged with the property's name.
 */
namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_KAD_STAT")]
	public class T_KAD_STAT : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// A single args object with an empty name is reused for every PropertyChanging raise, so
		/// announcing a change allocates nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private long _ID;

		private System.Nullable<System.DateTime> _StatDate;

		private string _LicenceKey;

		private string _ComputerName;

		private long _SyncButtonCounter;

		private long _NewImportCounter;

		private long _NewImportWebRequestsCounter;

		private long _SyncWebRequestsCounter;

    public T_KAD_STAT()
		{
		}

		/// <summary>
		/// The database fills this identity column, and AutoSync.OnInsert reads it back into _ID
		/// after the insert, so a new object holds 0 until then.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StatDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> StatDate
		{
			get
			{
				return this._StatDate;
			}
			set
			{
				// Nullable comparison: null against null counts as equal and raises nothing, while
				// null against a date, or one date against another, raises both events.
				if ((this._StatDate != value))
				{
					this.SendPropertyChanging();
					this._StatDate = value;
					this.SendPropertyChanged("StatDate");
				}
			}
		}

		/// <summary>
		/// This column may be null; string != compares contents, so assigning equal text raises no
		/// events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LicenceKey", DbType="VarChar(MAX)")]
		public string LicenceKey
		{
			get
			{
				return this._LicenceKey;
			}
			set
			{
				if ((this._LicenceKey != value))
				{
					this.SendPropertyChanging();
					this._LicenceKey = value;
					this.SendPropertyChanged("LicenceKey");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ComputerName", DbType="VarChar(MAX)")]
		public string ComputerName
		{
			get
			{
				return this._ComputerName;
			}
			set
			{
				if ((this._ComputerName != value))
				{
					this.SendPropertyChanging();
					this._ComputerName = value;
					this.SendPropertyChanged("ComputerName");
				}
			}
		}

		/// <summary>
		/// The four counters are NOT NULL and start at 0 on a new object; nothing here increments
		/// them, so callers set each new total.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SyncButtonCounter", DbType="BigInt NOT NULL")]
		public long SyncButtonCounter
		{
			get
			{
				return this._SyncButtonCounter;
			}
			set
			{
				if ((this._SyncButtonCounter != value))
				{
					this.SendPropertyChanging();
					this._SyncButtonCounter = value;
					this.SendPropertyChanged("SyncButtonCounter");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NewImportCounter", DbType="BigInt NOT NULL")]
		public long NewImportCounter
		{
			get
			{
				return this._NewImportCounter;
			}
			set
			{
				if ((this._NewImportCounter != value))
				{
					this.SendPropertyChanging();
					this._NewImportCounter = value;
					this.SendPropertyChanged("NewImportCounter");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NewImportWebRequestsCounter", DbType="BigInt NOT NULL")]
		public long NewImportWebRequestsCounter
		{
			get
			{
				return this._NewImportWebRequestsCounter;
			}
			set
			{
				if ((this._NewImportWebRequestsCounter != value))
				{
					this.SendPropertyChanging();
					this._NewImportWebRequestsCounter = value;
					this.SendPropertyChanged("NewImportWebRequestsCounter");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SyncWebRequestsCounter", DbType="BigInt NOT NULL")]
		public long SyncWebRequestsCounter
		{
			get
			{
				return this._SyncWebRequestsCounter;
			}
			set
			{
				if ((this._SyncWebRequestsCounter != value))
				{
					this.SendPropertyChanging();
					this._SyncWebRequestsCounter = value;
					this.SendPropertyChanged("SyncWebRequestsCounter");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This is raised before the field changes, and the empty name tells listeners only that
		/// some property of this row is about to change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
					if ((this.PropertyChanging != null))
					{
						this.PropertyChanging(this, emptyChangingEventArgs);
					}
		}
		
		/// <summary>
		/// This is raised after the write and names the changed property; a new args object is
		/// built on each call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
					if ((this.PropertyChanged != null))
					{
						this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
					}
		}
	}
}
