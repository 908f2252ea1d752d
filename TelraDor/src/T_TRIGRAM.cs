/*
 * Maps rows of dbo.T_TRIGRAM for LINQ to SQL: an identity key, a three-character Trigram and the
 * set of T_BIND_ACTPERSON_TRIGRAM rows that point at it. Adding a row to that set or removing one
 * runs the attach or detach callback, which reassigns the row's T_TRIGRAM and, through that
 * setter, its TrigramId.
 */
namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_TRIGRAM")]
	public class T_TRIGRAM : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private long _ID;

		private string _Trigram;

		private EntitySet<T_BIND_ACTPERSON_TRIGRAM> _T_BIND_ACTPERSON_TRIGRAMs;

    public T_TRIGRAM()
		{
			// These callbacks keep the set and each child's T_TRIGRAM in step, whichever side a
			// caller changes.
			this._T_BIND_ACTPERSON_TRIGRAMs = new EntitySet<T_BIND_ACTPERSON_TRIGRAM>(new Action<T_BIND_ACTPERSON_TRIGRAM>(this.attach_T_BIND_ACTPERSON_TRIGRAMs), new Action<T_BIND_ACTPERSON_TRIGRAM>(this.detach_T_BIND_ACTPERSON_TRIGRAMs));
		}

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
		/// NChar(3) is fixed length, so SQL Server pads a shorter value with spaces and returns it
		/// padded; the mapping declares the column non-null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Trigram", DbType="NChar(3) NOT NULL", CanBeNull=false)]
		public string Trigram
		{
			get
			{
				return this._Trigram;
			}
			set
			{
				if ((this._Trigram != value))
				{
					this.SendPropertyChanging();
					this._Trigram = value;
					this.SendPropertyChanged("Trigram");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_TRIGRAM_T_BIND_ACTPERSON_TRIGRAM", Storage="_T_BIND_ACTPERSON_TRIGRAMs", ThisKey="ID", OtherKey="TrigramId")]
		public EntitySet<T_BIND_ACTPERSON_TRIGRAM> T_BIND_ACTPERSON_TRIGRAMs
		{
			get
			{
				return this._T_BIND_ACTPERSON_TRIGRAMs;
			}
			set
			{
				// Assign replaces the set's contents with the given sequence rather than swapping
				// the EntitySet object, so the callbacks stay wired.
				this._T_BIND_ACTPERSON_TRIGRAMs.Assign(value);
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

		private void attach_T_BIND_ACTPERSON_TRIGRAMs(T_BIND_ACTPERSON_TRIGRAM entity)
		{
			this.SendPropertyChanging();
			entity.T_TRIGRAM = this;
		}
		
		/// <summary>
		/// Setting null on the child makes its setter write 0 into TrigramId.
		/// </summary>
		private void detach_T_BIND_ACTPERSON_TRIGRAMs(T_BIND_ACTPERSON_TRIGRAM entity)
		{
			this.SendPropertyChanging();
			entity.T_TRIGRAM = null;
		}
	}
}
