/*
 * Maps rows of dbo.T_BIND_ACTPERSON_TRIGRAM for LINQ to SQL, each row tying one T_ACT_PERSON to
 * one T_TRIGRAM with an integer Multiplicity. A setter does nothing when the value is unchanged,
 * and otherwise raises PropertyChanging before the write and PropertyChanged after it, which a
 * DataContext uses to track edits. Each link is held twice, as a raw key and as an EntityRef. The
 * navigation setters keep both in step with the parent's T_BIND_ACTPERSON_TRIGRAMs collection, and
 * once a ref is loaded or assigned its raw key can no longer be set.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_BIND_ACTPERSON_TRIGRAM")]
	public class T_BIND_ACTPERSON_TRIGRAM : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private long _ID;

		private long _ActPersonid;

		private long _TrigramId;

		private int _Multiplicity;

		/// <summary>
		/// Both refs start empty, and their HasLoadedOrAssignedValue decides whether the raw key
		/// setters still accept a new value.
		/// </summary>
		private EntityRef<T_TRIGRAM> _T_TRIGRAM;

		private EntityRef<T_ACT_PERSON> _T_ACT_PERSON;

    public T_BIND_ACTPERSON_TRIGRAM()
		{
			this._T_TRIGRAM = default(EntityRef<T_TRIGRAM>);
			this._T_ACT_PERSON = default(EntityRef<T_ACT_PERSON>);
		}

		/// <summary>
		/// The database fills this identity column, and AutoSync.OnInsert copies the new value back
		/// into _ID after the insert.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActPersonid", DbType="BigInt NOT NULL")]
		public long ActPersonid
		{
			get
			{
				return this._ActPersonid;
			}
			set
			{
				if ((this._ActPersonid != value))
				{
					// A loaded or assigned T_ACT_PERSON would disagree with a new key, so the
					// change is refused; reassign T_ACT_PERSON instead.
					if (this._T_ACT_PERSON.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ActPersonid = value;
					this.SendPropertyChanged("ActPersonid");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TrigramId", DbType="BigInt NOT NULL")]
		public long TrigramId
		{
			get
			{
				return this._TrigramId;
			}
			set
			{
				if ((this._TrigramId != value))
				{
					if (this._T_TRIGRAM.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TrigramId = value;
					this.SendPropertyChanged("TrigramId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Multiplicity", DbType="Int NOT NULL")]
		public int Multiplicity
		{
			get
			{
				return this._Multiplicity;
			}
			set
			{
				if ((this._Multiplicity != value))
				{
					this.SendPropertyChanging();
					this._Multiplicity = value;
					this.SendPropertyChanged("Multiplicity");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_TRIGRAM_T_BIND_ACTPERSON_TRIGRAM", Storage="_T_TRIGRAM", ThisKey="TrigramId", OtherKey="ID", IsForeignKey=true)]
		public T_TRIGRAM T_TRIGRAM
		{
			get
			{
				return this._T_TRIGRAM.Entity;
			}
			set
			{
				T_TRIGRAM previousValue = this._T_TRIGRAM.Entity;
				// The body also runs when nothing was ever loaded or assigned, so a first
				// assignment of null still marks the ref as assigned.
				if (((previousValue != value) 
							|| (this._T_TRIGRAM.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The ref must be cleared before Remove, because Remove makes T_TRIGRAM's
						// detach callback assign null here again, and that nested call then sees
						// null on an assigned ref and returns.
						this._T_TRIGRAM.Entity = null;
						previousValue.T_BIND_ACTPERSON_TRIGRAMs.Remove(this);
					}
					// This is set before Add, so the attach callback's nested assignment of this
					// same trigram finds no change.
					this._T_TRIGRAM.Entity = value;
					if ((value != null))
					{
						value.T_BIND_ACTPERSON_TRIGRAMs.Add(this);
						// The field is written directly because the TrigramId setter would now
						// throw: a trigram with ID 7 gives 7, null gives 0, and no PropertyChanged
						// is raised for TrigramId.
						this._TrigramId = value.ID;
					}
					else
					{
						this._TrigramId = default(long);
					}
					this.SendPropertyChanged("T_TRIGRAM");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_T_BIND_ACTPERSON_TRIGRAM", Storage="_T_ACT_PERSON", ThisKey="ActPersonid", OtherKey="ID", IsForeignKey=true)]
		public T_ACT_PERSON T_ACT_PERSON
		{
			get
			{
				return this._T_ACT_PERSON.Entity;
			}
			set
			{
				T_ACT_PERSON previousValue = this._T_ACT_PERSON.Entity;
				if (((previousValue != value) 
							|| (this._T_ACT_PERSON.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_ACT_PERSON.Entity = null;
						previousValue.T_BIND_ACTPERSON_TRIGRAMs.Remove(this);
					}
					this._T_ACT_PERSON.Entity = value;
					if ((value != null))
					{
						value.T_BIND_ACTPERSON_TRIGRAMs.Add(this);
						this._ActPersonid = value.ID;
					}
					else
					{
						this._ActPersonid = default(long);
					}
					this.SendPropertyChanged("T_ACT_PERSON");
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
						this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
					}
		}
	}
}
