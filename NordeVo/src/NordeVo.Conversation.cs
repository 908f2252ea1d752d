/*
 * Maps rows of the dbo.T_NOTICE table to objects through LINQ to SQL attributes. The row carries
 * its own identity key, a time, an apply flag and five foreign-key columns, each held both as a
 * raw nullable id and as an EntityRef to the linked entity. The setters keep the two forms in
 * step. A raw id can only be changed while its reference is neither loaded nor assigned, and
 * assigning a reference rewrites the raw id and moves this notice between the old and new parent's
 * T_NOTICEs collections. Every actual change raises PropertyChanging before the write and
 * PropertyChanged after it, which is how change tracking and data binding learn of edits.
 */
namespace NordeVo {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_NOTICE")]
	public partial class T_NOTICE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event, so
		/// the changing notice never says which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private System.DateTime _Time;
		
		/// <summary>
		/// The raw key of the linked T_ACT row; it is null when no act is linked and is kept equal
		/// to T_ACT.ID whenever the T_ACT reference is assigned.
		/// </summary>
		private System.Nullable<long> _ACT;
		
		private System.Nullable<long> _InstanceType;
		
		private System.Nullable<long> _INSTANCE;
		
		private System.Nullable<bool> _IsApply;
		
		private System.Nullable<long> _USER;
		
		private System.Nullable<int> _NoticeType;
		
		/// <summary>
		/// Holds the lazily loaded or explicitly assigned T_ACT. Its HasLoadedOrAssignedValue flag
		/// decides whether the raw ACT id may still be written directly.
		/// </summary>
		private EntityRef<T_ACT> _T_ACT;
		
		private EntityRef<T_INSTANCE_TYPE> _T_INSTANCE_TYPE;
		
		private EntityRef<T_NOTICE_TYPE> _T_NOTICE_TYPE;
		
		private EntityRef<T_USER> _T_USER;
		
		private EntityRef<T_INSTANCE> _T_INSTANCE;
		
		#region Extensibility Method Definitions
		/// <summary>
		/// These partial hooks compile to nothing unless another part of this partial class
		/// implements them. The Changing hooks receive the new value before it is stored.
		/// </summary>
		partial void OnLoaded();
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		partial void OnCreated();
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnTimeChanging(System.DateTime value);
		partial void OnTimeChanged();
		partial void OnACTChanging(System.Nullable<long> value);
		partial void OnACTChanged();
		partial void OnInstanceTypeChanging(System.Nullable<long> value);
		partial void OnInstanceTypeChanged();
		partial void OnINSTANCEChanging(System.Nullable<long> value);
		partial void OnINSTANCEChanged();
		partial void OnIsApplyChanging(System.Nullable<bool> value);
		partial void OnIsApplyChanged();
		partial void OnUSERChanging(System.Nullable<long> value);
		partial void OnUSERChanged();
		partial void OnNoticeTypeChanging(System.Nullable<int> value);
		partial void OnNoticeTypeChanged();
		#endregion
		
		/// <summary>
		/// Starts every reference unloaded and unassigned, so each raw foreign-key id can be set
		/// freely until its reference is touched. OnCreated runs last and sees that state.
		/// </summary>
		public T_NOTICE()
		{
			this._T_ACT = default(EntityRef<T_ACT>);
			this._T_INSTANCE_TYPE = default(EntityRef<T_INSTANCE_TYPE>);
			this._T_NOTICE_TYPE = default(EntityRef<T_NOTICE_TYPE>);
			this._T_USER = default(EntityRef<T_USER>);
			this._T_INSTANCE = default(EntityRef<T_INSTANCE>);
			OnCreated();
		}
		
		/// <summary>
		/// The database generates this identity value, and AutoSync.OnInsert reads it back into the
		/// object after an insert. A new, unsaved notice therefore has ID 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// Equal values skip the whole block, so setting the same value raises no events
				// and calls no hooks.
				if ((this._ID != value))
				{
					// The order is fixed: the partial hook sees the new value first, listeners are
					// told of the coming change, the field is written, and only then are
					// PropertyChanged and the Changed hook raised.
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Time", DbType="DateTime NOT NULL")]
		public System.DateTime Time
		{
			get
			{
				return this._Time;
			}
			set
			{
				if ((this._Time != value))
				{
					this.OnTimeChanging(value);
					this.SendPropertyChanging();
					this._Time = value;
					this.SendPropertyChanged("Time");
					this.OnTimeChanged();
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
				// For nullable values, null equals null, and null differs from any number. Setting
				// null on an already null ACT therefore does nothing.
				if ((this._ACT != value))
				{
					// Once the T_ACT reference has been loaded or assigned, the raw id may no
					// longer be edited on its own, because it would then disagree with the object.
					// To change the link in that state, assign T_ACT instead.
					if (this._T_ACT.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnACTChanging(value);
					this.SendPropertyChanging();
					this._ACT = value;
					this.SendPropertyChanged("ACT");
					this.OnACTChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InstanceType", DbType="BigInt")]
		public System.Nullable<long> InstanceType
		{
			get
			{
				return this._InstanceType;
			}
			set
			{
				if ((this._InstanceType != value))
				{
					if (this._T_INSTANCE_TYPE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnInstanceTypeChanging(value);
					this.SendPropertyChanging();
					this._InstanceType = value;
					this.SendPropertyChanged("InstanceType");
					this.OnInstanceTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INSTANCE", DbType="BigInt")]
		public System.Nullable<long> INSTANCE
		{
			get
			{
				return this._INSTANCE;
			}
			set
			{
				if ((this._INSTANCE != value))
				{
					if (this._T_INSTANCE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnINSTANCEChanging(value);
					this.SendPropertyChanging();
					this._INSTANCE = value;
					this.SendPropertyChanged("INSTANCE");
					this.OnINSTANCEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsApply", DbType="Bit")]
		public System.Nullable<bool> IsApply
		{
			get
			{
				return this._IsApply;
			}
			set
			{
				if ((this._IsApply != value))
				{
					this.OnIsApplyChanging(value);
					this.SendPropertyChanging();
					this._IsApply = value;
					this.SendPropertyChanged("IsApply");
					this.OnIsApplyChanged();
				}
			}
		}
		
		/// <summary>
		/// The column name is bracketed because USER is a reserved word in SQL Server.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_USER", DbType="BigInt", Name="[USER]")]
		public System.Nullable<long> USER
		{
			get
			{
				return this._USER;
			}
			set
			{
				if ((this._USER != value))
				{
					if (this._T_USER.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnUSERChanging(value);
					this.SendPropertyChanging();
					this._USER = value;
					this.SendPropertyChanged("USER");
					this.OnUSERChanged();
				}
			}
		}
		
		/// <summary>
		/// This key is an int, unlike the long keys of the other links, matching its Int column and
		/// the T_NOTICE_TYPE id it is copied from.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NoticeType", DbType="Int")]
		public System.Nullable<int> NoticeType
		{
			get
			{
				return this._NoticeType;
			}
			set
			{
				if ((this._NoticeType != value))
				{
					if (this._T_NOTICE_TYPE.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnNoticeTypeChanging(value);
					this.SendPropertyChanging();
					this._NoticeType = value;
					this.SendPropertyChanged("NoticeType");
					this.OnNoticeTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// This property is the owning side of the link: ThisKey ACT on this row points at ID on
		/// T_ACT.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_ACT_T_NOTICE", Storage="_T_ACT", ThisKey="ACT", OtherKey="ID", IsForeignKey=true)]
		public T_ACT T_ACT
		{
			get
			{
				return this._T_ACT.Entity;
			}
			set
			{
				T_ACT previousValue = this._T_ACT.Entity;
				// The second test lets assigning null to a never-touched reference still run. For
				// example, on a new notice, T_ACT = null has previousValue null equal to value,
				// but the reference is unassigned, so the body marks it assigned and clears _ACT.
				if (((previousValue != value) 
							|| (this._T_ACT.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before leaving the old parent's collection. If
						// that removal calls back into this setter with null, previousValue is
						// then null and the reference counts as assigned, so the call falls
						// through without repeating the work.
						this._T_ACT.Entity = null;
						previousValue.T_NOTICEs.Remove(this);
					}
					this._T_ACT.Entity = value;
					if ((value != null))
					{
						value.T_NOTICEs.Add(this);
						// The raw id is written to the field directly rather than through ACT,
						// whose setter would now throw because the reference is assigned. As a
						// result, no ACT change event or OnACTChanging hook fires here.
						this._ACT = value.ID;
					}
					else
					{
						// Unlinking sets the raw id to null, so the column is stored as NULL.
						this._ACT = default(Nullable<long>);
					}
					// Only the reference name is reported. Listeners bound to ACT are not told
					// that the id changed with it.
					this.SendPropertyChanged("T_ACT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_TYPE_T_NOTICE", Storage="_T_INSTANCE_TYPE", ThisKey="InstanceType", OtherKey="ID", IsForeignKey=true)]
		public T_INSTANCE_TYPE T_INSTANCE_TYPE
		{
			get
			{
				return this._T_INSTANCE_TYPE.Entity;
			}
			set
			{
				T_INSTANCE_TYPE previousValue = this._T_INSTANCE_TYPE.Entity;
				if (((previousValue != value) 
							|| (this._T_INSTANCE_TYPE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_INSTANCE_TYPE.Entity = null;
						previousValue.T_NOTICEs.Remove(this);
					}
					this._T_INSTANCE_TYPE.Entity = value;
					if ((value != null))
					{
						value.T_NOTICEs.Add(this);
						this._InstanceType = value.ID;
					}
					else
					{
						this._InstanceType = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_INSTANCE_TYPE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_NOTICE_TYPE_T_NOTICE", Storage="_T_NOTICE_TYPE", ThisKey="NoticeType", OtherKey="ID", IsForeignKey=true)]
		public T_NOTICE_TYPE T_NOTICE_TYPE
		{
			get
			{
				return this._T_NOTICE_TYPE.Entity;
			}
			set
			{
				T_NOTICE_TYPE previousValue = this._T_NOTICE_TYPE.Entity;
				if (((previousValue != value) 
							|| (this._T_NOTICE_TYPE.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_NOTICE_TYPE.Entity = null;
						previousValue.T_NOTICEs.Remove(this);
					}
					this._T_NOTICE_TYPE.Entity = value;
					if ((value != null))
					{
						value.T_NOTICEs.Add(this);
						this._NoticeType = value.ID;
					}
					else
					{
						this._NoticeType = default(Nullable<int>);
					}
					this.SendPropertyChanged("T_NOTICE_TYPE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_USER_T_NOTICE", Storage="_T_USER", ThisKey="USER", OtherKey="ID", IsForeignKey=true)]
		public T_USER T_USER
		{
			get
			{
				return this._T_USER.Entity;
			}
			set
			{
				T_USER previousValue = this._T_USER.Entity;
				if (((previousValue != value) 
							|| (this._T_USER.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._T_USER.Entity = null;
						previousValue.T_NOTICEs.Remove(this);
					}
					this._T_USER.Entity = value;
					if ((value != null))
					{
						value.T_NOTICEs.Add(this);
						this._USER = value.ID;
					}
					else
					{
						this._USER = default(Nullable<long>);
					}
					this.SendPropertyChanged("T_USER");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INSTANCE_T_NOTICE", Storage="_T_INSTANCE", ThisKey="INSTANCE", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.T_NOTICEs.Remove(this);
					}
					this._T_INSTANCE.Entity = value;
					if ((value != null))
					{
						value.T_NOTICEs.Add(this);
						this._INSTANCE = value.ID;
					}
					else
					{
						this._INSTANCE = default(Nullable<long>);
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
				// The event is copied nowhere before the check, so it is read twice, once for the
				// test and once for the call.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new argument object is created for each change because it carries the property
				// name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
