/*
 * Maps each row of dbo.T_MINEMPLOYEE_ACT to an object that links one act, one employee-act type
 * and one ministry employee through nullable foreign-key columns, each paired with an EntityRef.
 * Setting a navigation property updates both its key column and the other side's
 * T_MINEMPLOYEE_ACTs collection. Setting a key column directly is refused once its reference is
 * loaded or assigned. Each setter that changes a value raises PropertyChanging before the write
 * and PropertyChanged after it, which LINQ to SQL change tracking listens to.
 */
#pragma warning disable 1591

namespace NordeVo
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_MINEMPLOYEE_ACT")]
	public class T_MINEMPLOYEE_ACT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared across instances; SendPropertyChanging always passes this empty-named argument,
		/// so listeners learn only that the object is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private System.Nullable<long> _MINISTRY_EMPLOYEE;
		
		private System.Nullable<long> _ACT;
		
		private System.Nullable<int> _MINEMPLOYEE_TYPE;
		
		private EntityRef<T_ACT> _T_ACT;
		
		private EntityRef<T_MINEMPLOYEE_ACT_TYPE> _T_MINEMPLOYEE_ACT_TYPE;

		private EntityRef<T_MINISTRY_EMPLOYEE> _T_MINISTRY_EMPLOYEE;
		
		public T_MINEMPLOYEE_ACT()
		{
			// Default EntityRef values start unloaded, so HasLoadedOrAssignedValue stays false and
			// the key columns can be written until a reference is set or loaded.
			this._T_ACT = default(EntityRef<T_ACT>);
			this._T_MINEMPLOYEE_ACT_TYPE = default(EntityRef<T_MINEMPLOYEE_ACT_TYPE>);
			this._T_MINISTRY_EMPLOYEE = default(EntityRef<T_MINISTRY_EMPLOYEE>);
		}
		
		/// <summary>
		/// Identity key filled by the database; AutoSync.OnInsert copies the generated value back
		/// after insert, so a new object's ID reads 0 until then.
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
				// An equal value skips the block, so reassigning the current ID raises no events.
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MINISTRY_EMPLOYEE", DbType="BigInt")]
		public System.Nullable<long> MINISTRY_EMPLOYEE
		{
			get
			{
				return this._MINISTRY_EMPLOYEE;
			}
			set
			{
				if ((this._MINISTRY_EMPLOYEE != value))
				{
					// Once the employee reference is loaded or assigned, the key must change
					// through T_MINISTRY_EMPLOYEE; writing the raw column would let key and object
					// disagree, so the setter throws instead.
					if (this._T_MINISTRY_EMPLOYEE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MINISTRY_EMPLOYEE = value;
					this.SendPropertyChanged("MINISTRY_EMPLOYEE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ACT", DbType="BigInt")]
		public System.Nullable<long> ACT
		{
			get
			{
				return this._ACT;
			}
			set
			{
				if ((this._ACT != value))
				{
					// Same guard as MINISTRY_EMPLOYEE, tied to the T_ACT reference.
					if (this._T_ACT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ACT = value;
					this.SendPropertyChanged("ACT");
				}
			}
		}
		
		/// <summary>
		/// Int rather than long, matching the int ID of T_MINEMPLOYEE_ACT_TYPE that is copied into
		/// it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MINEMPLOYEE_TYPE", DbType="Int")]
		public System.Nullable<int> MINEMPLOYEE_TYPE
		{
			get
			{
				return this._MINEMPLOYEE_TYPE;
			}
			set
			{
				if ((this._MINEMPLOYEE_TYPE != value))
				{
					if (this._T_MINEMPLOYEE_ACT_TYPE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MINEMPLOYEE_TYPE = value;
					this.SendPropertyChanged("MINEMPLOYEE_TYPE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_MINEMPLOYEE_ACT", Storage="_T_ACT", ThisKey="ACT", OtherKey="ID", IsForeignKey=true)]
		public T_ACT T_ACT
		{
			get
			{
				return this._T_ACT.Entity;
			}
			set
			{
				T_ACT previousValue = this._T_ACT.Entity;
				// Proceeds when the entity differs, or when the reference was never loaded or
				// assigned, so even a first assignment of null goes through and marks the
				// reference as assigned.
				if (((previousValue != value) 
							|| (this._T_ACT.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The entity is cleared before Remove so that any callback into this setter
					// finds nothing left to undo.
					if ((previousValue != null))
					{
						this._T_ACT.Entity = null;
						previousValue.T_MINEMPLOYEE_ACTs.Remove(this);
					}
					this._T_ACT.Entity = value;
					// Example: setting an act whose ID is 5 adds this row to that act's
					// T_MINEMPLOYEE_ACTs and sets ACT to 5; setting null sets ACT back to null.
					if ((value != null))
					{
						value.T_MINEMPLOYEE_ACTs.Add(this);
						this._ACT = value.ID;
					}
					else
					{
						this._ACT = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_ACT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINEMPLOYEE_ACT_TYPE_T_MINEMPLOYEE_ACT", Storage="_T_MINEMPLOYEE_ACT_TYPE", ThisKey="MINEMPLOYEE_TYPE", OtherKey="ID", IsForeignKey=true)]
		public T_MINEMPLOYEE_ACT_TYPE T_MINEMPLOYEE_ACT_TYPE
		{
			get
			{
				return this._T_MINEMPLOYEE_ACT_TYPE.Entity;
			}
			set
			{
				T_MINEMPLOYEE_ACT_TYPE previousValue = this._T_MINEMPLOYEE_ACT_TYPE.Entity;
				if (((previousValue != value) 
							|| (this._T_MINEMPLOYEE_ACT_TYPE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// Remove runs the type's detach callback, which assigns null here; previous is
					// already null and the reference counts as assigned, so that nested call
					// returns without raising events again.
					if ((previousValue != null))
					{
						this._T_MINEMPLOYEE_ACT_TYPE.Entity = null;
						previousValue.T_MINEMPLOYEE_ACTs.Remove(this);
					}
					this._T_MINEMPLOYEE_ACT_TYPE.Entity = value;
					if ((value != null))
					{
						// Add runs the type's attach callback, which assigns this same type back;
						// the nested call sees an unchanged, assigned reference and stops. A type
						// with ID 3 then sets MINEMPLOYEE_TYPE to 3.
						value.T_MINEMPLOYEE_ACTs.Add(this);
						this._MINEMPLOYEE_TYPE = value.ID;
					}
					else
					{
						this._MINEMPLOYEE_TYPE = default(Nullable<int>);
					}
					this.SendPropertyChanged("T_MINEMPLOYEE_ACT_TYPE");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MINISTRY_EMPLOYEE_T_MINEMPLOYEE_ACT", Storage="_T_MINISTRY_EMPLOYEE", ThisKey="MINISTRY_EMPLOYEE", OtherKey="ID", IsForeignKey=true)]
		public T_MINISTRY_EMPLOYEE T_MINISTRY_EMPLOYEE
		{
			get
			{
				return this._T_MINISTRY_EMPLOYEE.Entity;
			}
			set
			{
				T_MINISTRY_EMPLOYEE previousValue = this._T_MINISTRY_EMPLOYEE.Entity;
				if (((previousValue != value) 
							|| (this._T_MINISTRY_EMPLOYEE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_MINISTRY_EMPLOYEE.Entity = null;
						previousValue.T_MINEMPLOYEE_ACTs.Remove(this);
					}
					this._T_MINISTRY_EMPLOYEE.Entity = value;
					if ((value != null))
					{
						value.T_MINEMPLOYEE_ACTs.Add(this);
						// The employee's ID is copied so the MINISTRY_EMPLOYEE column matches the
						// reference that was just assigned.
						this._MINISTRY_EMPLOYEE = value.ID;
					}
					else
					{
						this._MINISTRY_EMPLOYEE = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_MINISTRY_EMPLOYEE");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Setters call this before writing, so a listener still sees the old state.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new argument is built per call, carrying the name the setter passes.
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
#pragma warning restore 1591
