/*
 * Maps one row of dbo.T_LICENCE for LINQ to SQL, holding a database-generated ID, a hardware id, a
 * computer name and a licence key. Each setter acts only when the new value differs from the
 * stored one. It raises PropertyChanging before storing and PropertyChanged after, so the data
 * context's change tracker can note the old state and record the edit.
 */
namespace BelleLor.Activation
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_LICENCE")]
	public class T_LICENCE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One reused args object with an empty property name, so PropertyChanging never says which
		/// property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _HardwareId;
		
		private string _ComputerName;

		private string _LicenceKey;

		public T_LICENCE() 
		{
		}

		/// <summary>
		/// ID is an identity primary key: the database assigns it on insert, and AutoSync.OnInsert
		/// copies the value back into this object.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HardwareId", DbType="VarChar(50)")]
		public string HardwareId
		{
			get
			{
				return this._HardwareId;
			}
			set
			{
				// String inequality compares contents, so assigning an equal string raises no
				// events.
				if ((this._HardwareId != value))
				{
					this.SendPropertyChanging();
					this._HardwareId = value;
					this.SendPropertyChanged("HardwareId");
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

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// A fresh args object is built per call because it carries the property name.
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
