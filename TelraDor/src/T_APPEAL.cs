/*
 * Maps one row of dbo.T_APPEAL for LINQ to SQL. The row has a required link to a T_INSTANCE row,
 * an optional link to a T_APPEAL_RESULT row through INSTANCE_RESULT, and plain columns for
 * amounts, dates and text. The association setters keep each key column, its EntityRef and the
 * parent's T_APPEALs collection in step, and the key setters throw once the matching reference is
 * loaded or assigned. Every setter compares first and raises PropertyChanging and PropertyChanged
 * only when the value actually changes. This class has no base type and no save hook.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace TelraDor
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_APPEAL")]
	public class T_APPEAL : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// This is shared by all instances, so every PropertyChanging event of an appeal carries an
		/// empty property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		/// <summary>
		/// This is non-nullable to match the BigInt NOT NULL column, so an unset instance key reads
		/// as 0.
		/// </summary>
		private long _INSTANCE;
		
		/// <summary>
		/// This holds the key of the linked T_APPEAL_RESULT row despite its INSTANCE prefix; the
		/// T_APPEAL_RESULT association below uses it as ThisKey.
		/// </summary>
		private System.Nullable<long> _INSTANCE_RESULT;

		private System.Nullable<decimal> _DEBT_RECOVERY;
		
		private System.Nullable<decimal> _STATE_DUTY;
		
		private string _STATE_DUTY_DOC;
		
		private System.Nullable<System.DateTime> _DT_START;
		
		private string _ADDITION_INFO;
		
		private string _NUMBER;
		
		private System.Nullable<System.DateTime> _STATE_DUTY_DATE;
		
		private string _APPEL_NAME;
		
		private System.Nullable<System.DateTime> _APPEL_DATA;
		
		private string _APPEL_NUMBER;
		
		private EntityRef<T_APPEAL_RESULT> _T_APPEAL_RESULT;
		
		private EntityRef<T_INSTANCE> _T_INSTANCE;
		
		public T_APPEAL()
		{
			// Both references start unloaded, so the first assignment to either association passes
			// its change check even when it assigns null.
			this._T_APPEAL_RESULT = default(EntityRef<T_APPEAL_RESULT>);
			this._T_INSTANCE = default(EntityRef<T_INSTANCE>);
		}
		
		/// <summary>
		/// The key is an identity column filled by the database on insert and copied back by
		/// AutoSync.OnInsert.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INSTANCE", DbType="BigInt NOT NULL")]
		public long INSTANCE
		{
			get
			{
				return this._INSTANCE;
			}
			set
			{
				if ((this._INSTANCE != value))
				{
					// After T_INSTANCE is set to an instance with ID 42, writing 5 here throws
					// ForeignKeyReferenceAlreadyHasValueException, while writing 42 is skipped by
					// the equality check above.
					if (this._T_INSTANCE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._INSTANCE = value;
					this.SendPropertyChanged("INSTANCE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INSTANCE_RESULT", DbType="BigInt")]
		public System.Nullable<long> INSTANCE_RESULT
		{
			get
			{
				return this._INSTANCE_RESULT;
			}
			set
			{
				if ((this._INSTANCE_RESULT != value))
				{
					// This guard checks the T_APPEAL_RESULT reference, since that association owns
					// this key.
					if (this._T_APPEAL_RESULT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._INSTANCE_RESULT = value;
					this.SendPropertyChanged("INSTANCE_RESULT");
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,2) holds up to 18 digits with 2 after the point, and the nullable type lets
		/// the column stay NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DEBT_RECOVERY", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> DEBT_RECOVERY
		{
			get
			{
				return this._DEBT_RECOVERY;
			}
			set
			{
				if ((this._DEBT_RECOVERY != value))
				{
					this.SendPropertyChanging();
					this._DEBT_RECOVERY = value;
					this.SendPropertyChanged("DEBT_RECOVERY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STATE_DUTY", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> STATE_DUTY
		{
			get
			{
				return this._STATE_DUTY;
			}
			set
			{
				if ((this._STATE_DUTY != value))
				{
					this.SendPropertyChanging();
					this._STATE_DUTY = value;
					this.SendPropertyChanged("STATE_DUTY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STATE_DUTY_DOC", DbType="VarChar(MAX)")]
		public string STATE_DUTY_DOC
		{
			get
			{
				return this._STATE_DUTY_DOC;
			}
			set
			{
				// String inequality compares by value, so an equal string raises no events, while
				// null and an empty string count as different and do.
				if ((this._STATE_DUTY_DOC != value))
				{
					this.SendPropertyChanging();
					this._STATE_DUTY_DOC = value;
					this.SendPropertyChanged("STATE_DUTY_DOC");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DT_START", DbType="DateTime")]
		public System.Nullable<System.DateTime> DT_START
		{
			get
			{
				return this._DT_START;
			}
			set
			{
				// The lifted comparison treats null as equal only to null, so moving between null
				// and any date raises both events.
				if ((this._DT_START != value))
				{
					this.SendPropertyChanging();
					this._DT_START = value;
					this.SendPropertyChanged("DT_START");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADDITION_INFO", DbType="VarChar(MAX)")]
		public string ADDITION_INFO
		{
			get
			{
				return this._ADDITION_INFO;
			}
			set
			{
				if ((this._ADDITION_INFO != value))
				{
					this.SendPropertyChanging();
					this._ADDITION_INFO = value;
					this.SendPropertyChanged("ADDITION_INFO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NUMBER", DbType="VarChar(MAX)")]
		public string NUMBER
		{
			get
			{
				return this._NUMBER;
			}
			set
			{
				if ((this._NUMBER != value))
				{
					this.SendPropertyChanging();
					this._NUMBER = value;
					this.SendPropertyChanged("NUMBER");
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STATE_DUTY_DATE", DbType="DateTime")]
		public System.Nullable<System.DateTime> STATE_DUTY_DATE
		{
			get
			{
				return this._STATE_DUTY_DATE;
			}
			set
			{
				if ((this._STATE_DUTY_DATE != value))
				{
					this.SendPropertyChanging();
					this._STATE_DUTY_DATE = value;
					this.SendPropertyChanged("STATE_DUTY_DATE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_APPEL_NAME", DbType="VarChar(MAX)")]
		public string APPEL_NAME
		{
			get
			{
				return this._APPEL_NAME;
			}
			set
			{
				if ((this._APPEL_NAME != value))
				{
					this.SendPropertyChanging();
					this._APPEL_NAME = value;
					this.SendPropertyChanged("APPEL_NAME");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_APPEL_DATA", DbType="DateTime")]
		public System.Nullable<System.DateTime> APPEL_DATA
		{
			get
			{
				return this._APPEL_DATA;
			}
			set
			{
				if ((this._APPEL_DATA != value))
				{
					this.SendPropertyChanging();
					this._APPEL_DATA = value;
					this.SendPropertyChanged("APPEL_DATA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_APPEL_NUMBER", DbType="VarChar(MAX)")]
		public string APPEL_NUMBER
		{
			get
			{
				return this._APPEL_NUMBER;
			}
			set
			{
				if ((this._APPEL_NUMBER != value))
				{
					this.SendPropertyChanging();
					this._APPEL_NUMBER = value;
					this.SendPropertyChanged("APPEL_NUMBER");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_APPEAL_RESULT_T_APPEAL", Storage="_T_APPEAL_RESULT", ThisKey="INSTANCE_RESULT", OtherKey="ID", IsForeignKey=true)]
		public T_APPEAL_RESULT T_APPEAL_RESULT
		{
			get
			{
				return this._T_APPEAL_RESULT.Entity;
			}
			set
			{
				T_APPEAL_RESULT previousValue = this._T_APPEAL_RESULT.Entity;
				// This runs on a real change, or on the first assignment when nothing has been
				// loaded or assigned yet.
				if (((previousValue != value) 
							|| (this._T_APPEAL_RESULT.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_APPEAL_RESULT.Entity = null;
						// The reference is cleared before this appeal leaves the old result's
						// T_APPEALs, so it never points at a parent it is being removed from.
						previousValue.T_APPEALs.Remove(this);
					}
					this._T_APPEAL_RESULT.Entity = value;
					if ((value != null))
					{
						value.T_APPEALs.Add(this);
						// This writes the key field directly, bypassing the INSTANCE_RESULT setter
						// and its guard, so only T_APPEAL_RESULT is announced.
						this._INSTANCE_RESULT = value.ID;
					}
					else
					{
						// The nullable key is reset to null when the result is cleared.
						this._INSTANCE_RESULT = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_APPEAL_RESULT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_T_APPEAL", Storage="_T_INSTANCE", ThisKey="INSTANCE", OtherKey="ID", IsForeignKey=true)]
		public T_INSTANCE T_INSTANCE
		{
			get
			{
				return this._T_INSTANCE.Entity;
			}
			set
			{
				T_INSTANCE previousValue = this._T_INSTANCE.Entity;
				if (((previousValue != value) 
							|| (this._T_INSTANCE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_INSTANCE.Entity = null;
						previousValue.T_APPEALs.Remove(this);
					}
					this._T_INSTANCE.Entity = value;
					if ((value != null))
					{
						value.T_APPEALs.Add(this);
						// The key mirrors the new instance's ID, so INSTANCE and T_INSTANCE cannot
						// disagree after this setter returns.
						this._INSTANCE = value.ID;
					}
					else
					{
						// The column cannot hold NULL, so clearing T_INSTANCE sets INSTANCE to 0
						// instead. For example, an appeal detached from instance 42 reads INSTANCE
						// as 0 until another instance is assigned.
						this._INSTANCE = default(long);
					}
					this.SendPropertyChanged("T_INSTANCE");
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
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new args object carries the property name, so changed handlers can tell which
				// property moved.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
