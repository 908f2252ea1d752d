/*
 * Maps each row of the dbo.T_ACT_PERSON table to an object for LINQ to SQL, with scalar columns
 * plus two child collections: rows of T_ACTPERSON_ACT whose ACT_PERSON equals this ID, and rows of
 * T_FIRST_INSTANCE_DEPTOR whose DEBTOR equals this ID. Every column setter raises PropertyChanging
 * before it stores a value and PropertyChanged after, which lets a change tracker record edits.
 * Adding an entity to either collection sets that child's T_ACT_PERSON back-reference to this
 * object, and removing it sets that back-reference to null, through the attach and detach
 * callbacks wired in the constructor.
 */
namespace NordeVo
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_ACT_PERSON")]
	public partial class T_ACT_PERSON : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance is reused for every PropertyChanging event; its empty property name
		/// means the event does not say which member is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _SHORT_NAME;
		
		private string _LONG_NAME;
		
		private string _ADDRESS;
		
		private System.Nullable<decimal> _INN;
		
		private bool _PERSON_TYPE;
		
		private EntitySet<T_ACTPERSON_ACT> _T_ACTPERSON_ACTs;
		
		private EntitySet<T_FIRST_INSTANCE_DEPTOR> _T_FIRST_INSTANCE_DEPTORs;

    #region Extensibility Method Declarations
    /// <summary>
    /// Partial methods without a body are removed at compile time, so these hooks cost nothing
    /// unless another part of the partial class implements them; OnCreated runs at the end of the
    /// constructor.
    /// </summary>
    partial void OnCreated();
    partial void OnIDChanging(long value);
    partial void OnIDChanged();
    partial void OnSHORT_NAMEChanging(string value);
    partial void OnSHORT_NAMEChanged();
    partial void OnLONG_NAMEChanging(string value);
    partial void OnLONG_NAMEChanged();
    partial void OnADDRESSChanging(string value);
    partial void OnADDRESSChanged();
    partial void OnINNChanging(System.Nullable<decimal> value);
    partial void OnINNChanged();
    partial void OnPERSON_TYPEChanging(bool value);
    partial void OnPERSON_TYPEChanged();
    #endregion
		
		public T_ACT_PERSON()
		{
			// Each EntitySet is given the attach and detach callbacks, so Add and Remove on the
			// collection also update the child's T_ACT_PERSON reference.
			this._T_ACTPERSON_ACTs = new EntitySet<T_ACTPERSON_ACT>(new Action<T_ACTPERSON_ACT>(this.attach_T_ACTPERSON_ACTs), new Action<T_ACTPERSON_ACT>(this.detach_T_ACTPERSON_ACTs));
			this._T_FIRST_INSTANCE_DEPTORs = new EntitySet<T_FIRST_INSTANCE_DEPTOR>(new Action<T_FIRST_INSTANCE_DEPTOR>(this.attach_T_FIRST_INSTANCE_DEPTORs), new Action<T_FIRST_INSTANCE_DEPTOR>(this.detach_T_FIRST_INSTANCE_DEPTORs));
			OnCreated();
		}

		/// <summary>
		/// The column is an identity: IsDbGenerated and AutoSync.OnInsert make the value that the
		/// database assigns be read back into _ID after an insert.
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
				// An equal value returns early, so assigning the same ID raises no events.
				// Otherwise the order is: hook with the new value, changing event, store, changed
				// event, then hook.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SHORT_NAME", DbType="VarChar(MAX)")]
		public string SHORT_NAME
		{
			get
			{
				return this._SHORT_NAME;
			}
			set
			{
				if ((this._SHORT_NAME != value))
				{
					this.OnSHORT_NAMEChanging(value);
					this.SendPropertyChanging();
					this._SHORT_NAME = value;
					this.SendPropertyChanged("SHORT_NAME");
					this.OnSHORT_NAMEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LONG_NAME", DbType="VarChar(MAX)")]
		public string LONG_NAME
		{
			get
			{
				return this._LONG_NAME;
			}
			set
			{
				if ((this._LONG_NAME != value))
				{
					this.OnLONG_NAMEChanging(value);
					this.SendPropertyChanging();
					this._LONG_NAME = value;
					this.SendPropertyChanged("LONG_NAME");
					this.OnLONG_NAMEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADDRESS", DbType="VarChar(MAX)")]
		public string ADDRESS
		{
			get
			{
				return this._ADDRESS;
			}
			set
			{
				if ((this._ADDRESS != value))
				{
					this.OnADDRESSChanging(value);
					this.SendPropertyChanging();
					this._ADDRESS = value;
					this.SendPropertyChanged("ADDRESS");
					this.OnADDRESSChanged();
				}
			}
		}
		
		/// <summary>
		/// A nullable decimal compares with lifted !=, so null to null is no change, while null to
		/// 0 counts as a change and raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INN", DbType="Decimal(12,0)")]
		public System.Nullable<decimal> INN
		{
			get
			{
				return this._INN;
			}
			set
			{
				if ((this._INN != value))
				{
					this.OnINNChanging(value);
					this.SendPropertyChanging();
					this._INN = value;
					this.SendPropertyChanged("INN");
					this.OnINNChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to a plain bool, so a new object starts with false until it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PERSON_TYPE", DbType="Bit NOT NULL")]
		public bool PERSON_TYPE
		{
			get
			{
				return this._PERSON_TYPE;
			}
			set
			{
				if ((this._PERSON_TYPE != value))
				{
					this.OnPERSON_TYPEChanging(value);
					this.SendPropertyChanging();
					this._PERSON_TYPE = value;
					this.SendPropertyChanged("PERSON_TYPE");
					this.OnPERSON_TYPEChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_T_ACTPERSON_ACT", Storage="_T_ACTPERSON_ACTs", ThisKey="ID", OtherKey="ACT_PERSON")]
		public EntitySet<T_ACTPERSON_ACT> T_ACTPERSON_ACTs
		{
			get
			{
				return this._T_ACTPERSON_ACTs;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the set itself, so
				// the attach and detach callbacks stay wired.
				this._T_ACTPERSON_ACTs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_PERSON_T_FIRST_INSTANCE_DEPTOR", Storage="_T_FIRST_INSTANCE_DEPTORs", ThisKey="ID", OtherKey="DEBTOR")]
		public EntitySet<T_FIRST_INSTANCE_DEPTOR> T_FIRST_INSTANCE_DEPTORs
		{
			get
			{
				return this._T_FIRST_INSTANCE_DEPTORs;
			}
			set
			{
				// Assign is used here as well, which keeps the debtor callbacks attached to the
				// same set instance.
				this._T_FIRST_INSTANCE_DEPTORs.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when there are no subscribers. It is also called before association
		/// changes, not only before column changes.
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
		
		private void attach_T_ACTPERSON_ACTs(T_ACTPERSON_ACT entity)
		{
			this.SendPropertyChanging();
			// The changing event is raised before the child's back-reference is pointed at this
			// object, so a listener sees this entity before it is altered.
			entity.T_ACT_PERSON = this;
		}
		
		private void detach_T_ACTPERSON_ACTs(T_ACTPERSON_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT_PERSON = null;
		}
		
		private void attach_T_FIRST_INSTANCE_DEPTORs(T_FIRST_INSTANCE_DEPTOR entity)
		{
			this.SendPropertyChanging();
			entity.T_ACT_PERSON = this;
		}
		
		private void detach_T_FIRST_INSTANCE_DEPTORs(T_FIRST_INSTANCE_DEPTOR entity)
		{
			this.SendPropertyChanging();
			// Detaching clears the child's back-reference to null after the changing event.
			entity.T_ACT_PERSON = null;
		}
		
		public override string ToString()
		{
			// Returns LONG_NAME, which can be null because the column is nullable VarChar(MAX).
			return LONG_NAME;
		}
	}
}
