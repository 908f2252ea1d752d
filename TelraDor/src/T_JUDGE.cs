/*
 * Maps a row of dbo.T_JUDGE to an object that LINQ to SQL can track for changes. Each column
 * setter acts only when the value really differs: it raises PropertyChanging, stores the value,
 * then raises PropertyChanged. The judge points to one court through the CourtId key and the
 * T_COURT reference, which the setters keep in agreement. It also owns two child collections,
 * session chronology bindings and crime cases, whose attach and detach callbacks set or clear each
 * child's T_JUDGE. Clone copies the column fields into a new object with no associations.
 */
namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// A judge of a court. The code names no column for the court key; CourtId follows the naming of
	/// the newer tables (JudgeId, PositionId).
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_JUDGE")]
	public class T_JUDGE : ICloneable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object with an empty property name serves every PropertyChanging event.
		/// No allocation happens per change, and listeners learn only that something on this object
		/// is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private System.Nullable<long> _CourtId;
		
		private string _Name;
		
		private string _Code;
		
		private string _DepartmentPhone;
		
		private string _JudgePhone;
		
		private string _KadId;
		
		private bool _IsRemoved;
		
		/// <summary>
		/// Chronology bindings whose JudgeId equals this judge's ID. The constructor creates the
		/// set with callbacks that fix up each child's back-reference.
		/// </summary>
		private EntitySet<T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY> _T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies;
		
		/// <summary>
		/// Crime cases whose HearingTab_Judge column holds this judge's ID.
		/// </summary>
		private EntitySet<T_CRIME_CASE> _T_CRIME_CASEs;
		
		/// <summary>
		/// Court reference; while it is neither loaded nor assigned, CourtId may be set directly.
		/// </summary>
		private EntityRef<T_COURT> _T_COURT;
		
		/// <summary>
		/// Returns Name exactly as stored, so a judge with a null Name yields null. Unlike the
		/// lookup tables, no removed marker is added.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
		
		public T_JUDGE()
		{
			// Passing the attach and detach methods as delegates makes every Add or Remove on the
			// set update the child's T_JUDGE.
			this._T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies = new EntitySet<T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY>(new Action<T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY>(this.attach_T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies), new Action<T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY>(this.detach_T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies));
			this._T_CRIME_CASEs = new EntitySet<T_CRIME_CASE>(new Action<T_CRIME_CASE>(this.attach_T_CRIME_CASEs), new Action<T_CRIME_CASE>(this.detach_T_CRIME_CASEs));
			this._T_COURT = default(EntityRef<T_COURT>);
		}
		
		/// <summary>
		/// Identity primary key filled by the database. AutoSync.OnInsert copies the generated
		/// value back after insert, so a new judge holds 0 until changes are submitted.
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
				// The inequality check keeps reassigning the same value from raising events or
				// marking the entity as changed.
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CourtId", DbType="BigInt")]
		public System.Nullable<long> CourtId
		{
			get
			{
				return this._CourtId;
			}
			set
			{
				if ((this._CourtId != value))
				{
					// Once T_COURT is loaded or assigned, the key may change only through that
					// reference. Setting CourtId directly then throws
					// ForeignKeyReferenceAlreadyHasValueException, so the key and the object
					// cannot disagree.
					if (this._T_COURT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CourtId = value;
					this.SendPropertyChanged("CourtId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(MAX)")]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="VarChar(MAX)")]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DepartmentPhone", DbType="VarChar(MAX)")]
		public string DepartmentPhone
		{
			get
			{
				return this._DepartmentPhone;
			}
			set
			{
				if ((this._DepartmentPhone != value))
				{
					this.SendPropertyChanging();
					this._DepartmentPhone = value;
					this.SendPropertyChanged("DepartmentPhone");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JudgePhone", DbType="VarChar(MAX)")]
		public string JudgePhone
		{
			get
			{
				return this._JudgePhone;
			}
			set
			{
				if ((this._JudgePhone != value))
				{
					this.SendPropertyChanging();
					this._JudgePhone = value;
					this.SendPropertyChanged("JudgePhone");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KadId", DbType="VarChar(50)")]
		public string KadId
		{
			get
			{
				return this._KadId;
			}
			set
			{
				if ((this._KadId != value))
				{
					this.SendPropertyChanging();
					this._KadId = value;
					this.SendPropertyChanged("KadId");
				}
			}
		}
		
		/// <summary>
		/// Non-null bit; a new judge starts with false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRemoved", DbType="Bit NOT NULL")]
		public bool IsRemoved
		{
			get
			{
				return this._IsRemoved;
			}
			set
			{
				if ((this._IsRemoved != value))
				{
					this.SendPropertyChanging();
					this._IsRemoved = value;
					this.SendPropertyChanged("IsRemoved");
				}
			}
		}
		
		/// <summary>
		/// A detached copy of the column values, without the associations.
		/// </summary>
		public object Clone()
		{
			// The object initializer writes the backing fields rather than the properties, so the
			// copy raises no change events. Its EntitySets start empty and its court reference is
			// unassigned. Because of that, setting CourtId on the copy does not throw, even when
			// the original's reference was loaded.
			return new T_JUDGE
			{
				_ID = _ID,
				_CourtId = _CourtId,
				_Name = _Name,
				_Code = _Code,
				_DepartmentPhone = _DepartmentPhone,
				_JudgePhone = _JudgePhone,
				_KadId = _KadId,
				_IsRemoved = _IsRemoved
			};
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_JUDGE_T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY", Storage="_T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies", ThisKey="ID", OtherKey="JudgeId")]
		public EntitySet<T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY> T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies
		{
			get
			{
				return this._T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies;
			}
			set
			{
				// Assign replaces the set's contents with the given items, passing each through
				// the detach and attach callbacks.
				this._T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_JUDGE_T_CRIME_CASE", Storage="_T_CRIME_CASEs", ThisKey="ID", OtherKey="HearingTab_Judge")]
		public EntitySet<T_CRIME_CASE> T_CRIME_CASEs
		{
			get
			{
				return this._T_CRIME_CASEs;
			}
			set
			{
				this._T_CRIME_CASEs.Assign(value);
			}
		}
		
		/// <summary>
		/// IsForeignKey marks this side as the holder of the key; ThisKey CourtId matches the
		/// court's ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_COURT_T_JUDGE", Storage="_T_COURT", ThisKey="CourtId", OtherKey="ID", IsForeignKey=true)]
		public T_COURT T_COURT
		{
			get
			{
				return this._T_COURT.Entity;
			}
			set
			{
				T_COURT previousValue = this._T_COURT.Entity;
				// The setter proceeds when the court differs, or when the reference was never
				// loaded or assigned. The second case means assigning null to a fresh judge still
				// marks the reference as assigned.
				if (((previousValue != value) 
						|| (this._T_COURT.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removing this judge from the old court's
						// T_JUDGEs. Any nested call back into this setter during that removal then
						// finds previousValue null, and with null as value and the reference
						// assigned, it does nothing.
						this._T_COURT.Entity = null;
						previousValue.T_JUDGEs.Remove(this);
					}
					this._T_COURT.Entity = value;
					if ((value != null))
					{
						// Any nested assignment of the same court back to T_COURT during Add finds
						// previousValue equal to value and does nothing.
						value.T_JUDGEs.Add(this);
						// The backing field is written directly because the CourtId setter would
						// now throw, the reference being assigned. For example, a court with ID 7
						// leaves CourtId at 7.
						this._CourtId = value.ID;
					}
					else
					{
						// Clearing the court clears the key to null, which the nullable BigInt
						// column allows.
						this._CourtId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_COURT");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a subclass can change how notifications are raised. A new args object is
		/// built only for PropertyChanged, which carries the property name.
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
		
		/// <summary>
		/// Raises this judge's changing event first, then points the child at this judge; the
		/// child's own setter is left to handle its key.
		/// </summary>
		private void attach_T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies(T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY entity)
		{
			this.SendPropertyChanging();
			entity.T_JUDGE = this;
		}
		
		private void detach_T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies(T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY entity)
		{
			this.SendPropertyChanging();
			entity.T_JUDGE = null;
		}
		
		private void attach_T_CRIME_CASEs(T_CRIME_CASE entity)
		{
			this.SendPropertyChanging();
			entity.T_JUDGE = this;
		}
		
		private void detach_T_CRIME_CASEs(T_CRIME_CASE entity)
		{
			this.SendPropertyChanging();
			entity.T_JUDGE = null;
		}
	}
}
