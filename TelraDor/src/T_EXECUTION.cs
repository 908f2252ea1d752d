/*
 * Maps dbo.T_EXECUTION rows for LINQ to SQL: an identity ID, a required INSTANCE key to
 * T_INSTANCE, and nullable text, date and decimal columns such as WHO, DOC, NUMBER, the police
 * letter, ExecProcessResolution and penalty document fields, and PenaltySum. Every scalar setter
 * follows one pattern: return if unchanged, raise PropertyChanging, write the field, then raise
 * PropertyChanged with the property name. INSTANCE and T_INSTANCE are two views of one foreign
 * key. The T_INSTANCE setter updates the id and the instance's T_EXECUTIONs collection, while the
 * INSTANCE setter throws once that reference holds a value.
 */
namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_EXECUTION")]
	public class T_EXECUTION : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object with an empty name is reused for every PropertyChanging event,
		/// avoiding an allocation per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private long _INSTANCE;
		
		private string _WHO;
		
		private string _DOC;
		
		private string _NUMBER;
		
		private System.Nullable<System.DateTime> _DT_NUMBER;
		
		private System.Nullable<System.DateTime> _DT_FIRST;
		
		private string _EXECUTION_INFO;
		
		private string _PoliceLetterNumber;
		
		private System.Nullable<System.DateTime> _PoliceLetterDate;
		
		private string _ExecProcessResolutionNumber;
		
		private System.Nullable<System.DateTime> _ExecProcessResolutionDate;
		
		private string _PenaltyDocumentNumber;
		
		private System.Nullable<System.DateTime> _PenaltyDocumentDate;
		
		private System.Nullable<decimal> _PenaltySum;
		
		/// <summary>
		/// Holds the T_INSTANCE row named by _INSTANCE. Its HasLoadedOrAssignedValue flag decides
		/// whether INSTANCE may still be written directly.
		/// </summary>
		private EntityRef<T_INSTANCE> _T_INSTANCE;

		public T_EXECUTION()
		{
			// A default EntityRef starts empty and unassigned, so INSTANCE can be set by number on
			// a new object.
			this._T_INSTANCE = default(EntityRef<T_INSTANCE>);
		}
		
		/// <summary>
		/// The database generates this key, and AutoSync.OnInsert writes the generated value back
		/// here after insert.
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
		
		/// <summary>
		/// Required column. On a new object it reads 0 until it is set directly or through
		/// T_INSTANCE.
		/// </summary>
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
					// With the reference already present, a direct id write would disagree with
					// it, so the only way to move this row to another instance is through
					// T_INSTANCE.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WHO", DbType="VarChar(MAX)")]
		public string WHO
		{
			get
			{
				return this._WHO;
			}
			set
			{
				// String != compares contents, so assigning equal text, or null over null, raises
				// no events and marks nothing changed.
				if ((this._WHO != value))
				{
					this.SendPropertyChanging();
					this._WHO = value;
					this.SendPropertyChanged("WHO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOC", DbType="VarChar(MAX)")]
		public string DOC
		{
			get
			{
				return this._DOC;
			}
			set
			{
				if ((this._DOC != value))
				{
					this.SendPropertyChanging();
					this._DOC = value;
					this.SendPropertyChanged("DOC");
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
		
		/// <summary>
		/// Lifted DateTime comparison: null over null is a no-op, and DateTime equality compares
		/// ticks only. Two values at the same instant but with different Kind therefore count as
		/// equal, and no change is recorded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DT_NUMBER", DbType="DateTime")]
		public System.Nullable<System.DateTime> DT_NUMBER
		{
			get
			{
				return this._DT_NUMBER;
			}
			set
			{
				if ((this._DT_NUMBER != value))
				{
					this.SendPropertyChanging();
					this._DT_NUMBER = value;
					this.SendPropertyChanged("DT_NUMBER");
				}
			}
		}
		
		/// <summary>
		/// Same nullable-date pattern as DT_NUMBER: the events fire only when the value or its null
		/// state actually differs.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DT_FIRST", DbType="DateTime")]
		public System.Nullable<System.DateTime> DT_FIRST
		{
			get
			{
				return this._DT_FIRST;
			}
			set
			{
				if ((this._DT_FIRST != value))
				{
					this.SendPropertyChanging();
					this._DT_FIRST = value;
					this.SendPropertyChanged("DT_FIRST");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EXECUTION_INFO", DbType="VarChar(MAX)")]
		public string EXECUTION_INFO
		{
			get
			{
				return this._EXECUTION_INFO;
			}
			set
			{
				if ((this._EXECUTION_INFO != value))
				{
					this.SendPropertyChanging();
					this._EXECUTION_INFO = value;
					this.SendPropertyChanged("EXECUTION_INFO");
				}
			}
		}
		
		/// <summary>
		/// Free-text column, with no length limit because it is VarChar(MAX).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PoliceLetterNumber", DbType="VarChar(MAX)")]
		public string PoliceLetterNumber
		{
			get
			{
				return this._PoliceLetterNumber;
			}
			set
			{
				if ((this._PoliceLetterNumber != value))
				{
					this.SendPropertyChanging();
					this._PoliceLetterNumber = value;
					this.SendPropertyChanged("PoliceLetterNumber");
				}
			}
		}
		
		/// <summary>
		/// Nullable date stored as SQL DateTime. Writing null over an existing date fires both
		/// events and clears it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PoliceLetterDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> PoliceLetterDate
		{
			get
			{
				return this._PoliceLetterDate;
			}
			set
			{
				if ((this._PoliceLetterDate != value))
				{
					this.SendPropertyChanging();
					this._PoliceLetterDate = value;
					this.SendPropertyChanged("PoliceLetterDate");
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
					this.SendPropertyChanging();
					this._ExecProcessResolutionNumber = value;
					this.SendPropertyChanged("ExecProcessResolutionNumber");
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
					this.SendPropertyChanging();
					this._ExecProcessResolutionDate = value;
					this.SendPropertyChanged("ExecProcessResolutionDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PenaltyDocumentNumber", DbType="VarChar(MAX)")]
		public string PenaltyDocumentNumber
		{
			get
			{
				return this._PenaltyDocumentNumber;
			}
			set
			{
				if ((this._PenaltyDocumentNumber != value))
				{
					this.SendPropertyChanging();
					this._PenaltyDocumentNumber = value;
					this.SendPropertyChanged("PenaltyDocumentNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PenaltyDocumentDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> PenaltyDocumentDate
		{
			get
			{
				return this._PenaltyDocumentDate;
			}
			set
			{
				if ((this._PenaltyDocumentDate != value))
				{
					this.SendPropertyChanging();
					this._PenaltyDocumentDate = value;
					this.SendPropertyChanged("PenaltyDocumentDate");
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,5): the column keeps five decimal places, but nothing here rounds the value,
		/// so memory holds exactly what was assigned until it is stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PenaltySum", DbType="Decimal(19,5)")]
		public System.Nullable<decimal> PenaltySum
		{
			get
			{
				return this._PenaltySum;
			}
			set
			{
				// Decimal equality ignores scale: 1.0m and 1.00m are equal, so changing only the
				// trailing zeros fires no event and is not saved.
				if ((this._PenaltySum != value))
				{
					this.SendPropertyChanging();
					this._PenaltySum = value;
					this.SendPropertyChanged("PenaltySum");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_T_EXECUTION", Storage="_T_INSTANCE", ThisKey="INSTANCE", OtherKey="ID", IsForeignKey=true)]
		public T_INSTANCE T_INSTANCE
		{
			get
			{
				return this._T_INSTANCE.Entity;
			}
			set
			{
				T_INSTANCE previousValue = this._T_INSTANCE.Entity;
				// The block runs when the target changes, or when the reference was never loaded
				// or assigned, so even assigning null on a new object records an explicit
				// assignment.
				if (((previousValue != value) 
							|| (this._T_INSTANCE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is emptied before the old instance's collection is told,
						// so a re-entrant call back into this setter finds nothing left to unlink.
						this._T_INSTANCE.Entity = null;
						previousValue.T_EXECUTIONs.Remove(this);
					}
					this._T_INSTANCE.Entity = value;
					if ((value != null))
					{
						value.T_EXECUTIONs.Add(this);
						// The id is copied from the instance's ID as it is now; reassigning the
						// same instance later refreshes nothing, because the equality check skips
						// the block.
						this._INSTANCE = value.ID;
					}
					else
					{
						// INSTANCE is not nullable, so dropping the reference leaves 0 in the key
						// column instead of null.
						this._INSTANCE = default(long);
					}
					this.SendPropertyChanged("T_INSTANCE");
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Fires only when a handler is attached, using the shared empty-name args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds fresh args so handlers receive the changed property's name.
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
