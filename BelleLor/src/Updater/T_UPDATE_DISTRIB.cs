/*
 * Maps each row of the dbo.T_UPDATE_DISTRIB table to one object for LINQ to SQL: an identity key,
 * a binary payload, nullable major/minor/revision numbers and a startup executable name. Every
 * property setter follows the same order: it returns if the value is unchanged, calls the partial
 * OnXChanging hook, raises PropertyChanging, stores the field, raises PropertyChanged with the
 * property name, then calls OnXChanged. PropertyChanging is raised before the field is written, so
 * a DataContext tracking this object gets the notice while the old value is still in place.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.ComponentModel;
using System.Data.Common;

namespace BelleLor.Updater
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_UPDATE_DISTRIB")]
	public partial class T_UPDATE_DISTRIB : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every instance and every setter; the empty property name tells
		/// PropertyChanging listeners that the object is changing without naming which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private System.Data.Linq.Binary _Distrib;
		
		private System.Nullable<int> _Major;
		
		private System.Nullable<int> _Minor;
		
		private System.Nullable<int> _Revision;
		
		private string _StartupExe;

		#region Extensibility Method Definitions
		/// <summary>
		/// Partial hooks for other parts of this class; a hook with no implementation anywhere
		/// makes its calls do nothing.
		/// </summary>
		partial void OnCreated();
		partial void OnIDChanging(long value);
		partial void OnIDChanged();
		partial void OnDistribChanging(System.Data.Linq.Binary value);
		partial void OnDistribChanged();
		partial void OnMajorChanging(System.Nullable<int> value);
		partial void OnMajorChanged();
		partial void OnMinorChanging(System.Nullable<int> value);
		partial void OnMinorChanged();
		partial void OnRevisionChanging(System.Nullable<int> value);
		partial void OnRevisionChanged();
		partial void OnStartupExeChanging(string value);
		partial void OnStartupExeChanged();
		#endregion

		public T_UPDATE_DISTRIB()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Database-generated identity key; AutoSync.OnInsert makes LINQ to SQL read the generated
		/// value back into _ID after an insert.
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this large binary column out of the optimistic concurrency
		/// comparison when a row is updated.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Distrib", DbType="VarBinary(MAX)", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Distrib
		{
			get
			{
				return this._Distrib;
			}
			set
			{
				if ((this._Distrib != value))
				{
					this.OnDistribChanging(value);
					this.SendPropertyChanging();
					this._Distrib = value;
					this.SendPropertyChanged("Distrib");
					this.OnDistribChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Major", DbType="Int")]
		public System.Nullable<int> Major
		{
			get
			{
				return this._Major;
			}
			set
			{
				// Nullable comparison: null versus null counts as equal and is skipped, while null
				// versus a number counts as a change.
				if ((this._Major != value))
				{
					this.OnMajorChanging(value);
					this.SendPropertyChanging();
					this._Major = value;
					this.SendPropertyChanged("Major");
					this.OnMajorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Minor", DbType="Int")]
		public System.Nullable<int> Minor
		{
			get
			{
				return this._Minor;
			}
			set
			{
				if ((this._Minor != value))
				{
					this.OnMinorChanging(value);
					this.SendPropertyChanging();
					this._Minor = value;
					this.SendPropertyChanged("Minor");
					this.OnMinorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Revision", DbType="Int")]
		public System.Nullable<int> Revision
		{
			get
			{
				return this._Revision;
			}
			set
			{
				if ((this._Revision != value))
				{
					this.OnRevisionChanging(value);
					this.SendPropertyChanging();
					this._Revision = value;
					this.SendPropertyChanged("Revision");
					this.OnRevisionChanged();
				}
			}
		}
		
		/// <summary>
		/// The setter does no length check; the 50-character limit belongs to the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartupExe", DbType="VarChar(50)")]
		public string StartupExe
		{
			get
			{
				return this._StartupExe;
			}
			set
			{
				if ((this._StartupExe != value))
				{
					this.OnStartupExeChanging(value);
					this.SendPropertyChanging();
					this._StartupExe = value;
					this.SendPropertyChanged("StartupExe");
					this.OnStartupExeChanged();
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
		/// Unlike SendPropertyChanging, this allocates new event args per call so that the property
		/// name can be passed.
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
