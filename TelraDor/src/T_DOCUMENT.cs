/*
 * Maps one row of dbo.T_DOCUMENT for LINQ to SQL: plain columns for title, description, date and
 * kind, plus two nullable keys, each paired with an EntityRef to the row it points at. Every
 * setter compares before writing and raises PropertyChanging before and PropertyChanged after the
 * write, so a change tracker can see each edit. Each key and its reference share one backing
 * field: setting a reference copies its ID into the key, and once a reference is loaded or
 * assigned the key setter refuses direct changes. The case reference also keeps the case's
 * T_DOCUMENTs collection in step.
 */
namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_DOCUMENT")]
	public class T_DOCUMENT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Every change notice of every instance uses this one argument, so no object is made per
		/// change, but its empty name means listeners are not told which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private System.Nullable<long> _CriminalCaseId;
		
		private string _Title;
		
		private string _Description;
		
		private System.Nullable<System.DateTime> _DocumentDate;
		
		private string _Kind;
		
		private System.Nullable<long> _FileId;
		
		private EntityRef<T_CRIME_CASE> _T_CRIME_CASE;
		
		private EntityRef<T_FILE> _T_FILE;
		
		public T_DOCUMENT()
		{
			// Both references start with no loaded or assigned value, so CriminalCaseId and FileId
			// can be set directly until a reference is loaded or assigned.
			this._T_CRIME_CASE = default(EntityRef<T_CRIME_CASE>);
			this._T_FILE = default(EntityRef<T_FILE>);
		}
		
		/// <summary>
		/// The database fills in the key on insert, and AutoSync.OnInsert copies the new value back
		/// into _Id afterwards.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Comparing first means that assigning the current value raises no events, so
				// nothing is marked as changed.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CriminalCaseId", DbType="BigInt")]
		public System.Nullable<long> CriminalCaseId
		{
			get
			{
				return this._CriminalCaseId;
			}
			set
			{
				if ((this._CriminalCaseId != value))
				{
					// Once T_CRIME_CASE is loaded or assigned, a new raw key could disagree with
					// the reference, so this throws; change the case through T_CRIME_CASE instead.
					// Assigning the key's current value still passes, because the outer comparison
					// skips it.
					if (this._T_CRIME_CASE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CriminalCaseId = value;
					this.SendPropertyChanged("CriminalCaseId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Title", DbType="VarChar(MAX)")]
		public string Title
		{
			get
			{
				return this._Title;
			}
			set
			{
				if ((this._Title != value))
				{
					this.SendPropertyChanging();
					this._Title = value;
					this.SendPropertyChanged("Title");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="VarChar(MAX)")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> DocumentDate
		{
			get
			{
				return this._DocumentDate;
			}
			set
			{
				if ((this._DocumentDate != value))
				{
					this.SendPropertyChanging();
					this._DocumentDate = value;
					this.SendPropertyChanged("DocumentDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Kind", DbType="VarChar(50)")]
		public string Kind
		{
			get
			{
				return this._Kind;
			}
			set
			{
				if ((this._Kind != value))
				{
					this.SendPropertyChanging();
					this._Kind = value;
					this.SendPropertyChanged("Kind");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileId", DbType="BigInt")]
		public System.Nullable<long> FileId
		{
			get
			{
				return this._FileId;
			}
			set
			{
				if ((this._FileId != value))
				{
					// Same rule as CriminalCaseId: once T_FILE is loaded or assigned, change the
					// file through T_FILE.
					if (this._T_FILE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FileId = value;
					this.SendPropertyChanged("FileId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_CRIME_CASE_T_DOCUMENT", Storage="_T_CRIME_CASE", ThisKey="CriminalCaseId", OtherKey="Id", IsForeignKey=true)]
		public T_CRIME_CASE T_CRIME_CASE
		{
			get
			{
				return this._T_CRIME_CASE.Entity;
			}
			set
			{
				T_CRIME_CASE previousValue = this._T_CRIME_CASE.Entity;
				// The second test lets the first assignment run even when it is null or equal to
				// the current entity, which marks the reference as assigned; after that, assigning
				// the same case again does nothing.
				if (((previousValue != value) 
						|| (this._T_CRIME_CASE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this document is removed from the old
						// case's collection. If that removal re-enters this setter with null, the
						// previous value is already null and the reference is marked as assigned,
						// so the inner call does nothing.
						this._T_CRIME_CASE.Entity = null;
						previousValue.T_DOCUMENTs.Remove(this);
					}
					this._T_CRIME_CASE.Entity = value;
					if ((value != null))
					{
						value.T_DOCUMENTs.Add(this);
						// The key is copied from the case, so CriminalCaseId matches T_CRIME_CASE
						// afterwards; for a case that has not been inserted yet, Id is still 0 at
						// this point.
						this._CriminalCaseId = value.Id;
					}
					else
					{
						// Clearing the case sets the nullable key to null, not 0.
						this._CriminalCaseId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_CRIME_CASE");
				}
			}
		}
		
		/// <summary>
		/// The stored file of the document; the file row has no link back, so only this side
		/// names the association.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_FILE_T_DOCUMENT", Storage="_T_FILE", ThisKey="FileId", OtherKey="ID", IsForeignKey=true)]
		public T_FILE T_FILE
		{
			get
			{
				return this._T_FILE.Entity;
			}
			set
			{
				// Same first-assignment rule as T_CRIME_CASE, but only the reference and FileId
				// are updated here, with no collection on the file to keep in step.
				if (((this._T_FILE.Entity != value) 
						|| (this._T_FILE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					this._T_FILE.Entity = value;
					if ((value != null))
					{
						// FileId takes the file's ID, so the key matches T_FILE after this setter.
						this._FileId = value.ID;
					}
					else
					{
						this._FileId = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_FILE");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Runs before each field write, passing the shared empty-name argument.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Runs after the write and names the property that changed; a new argument is made for
		/// each call.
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
