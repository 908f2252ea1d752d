/*
 * Maps a row of dbo.T_INVESTIGATION_STAGE for LINQ to SQL: an ID, a required name, an optional
 * description and a removal flag. Each sits behind a property that raises PropertyChanging before
 * and PropertyChanged after a real change. The same four values are exposed through
 * IEnumeratorTable by explicit members that forward to the public properties, so writes through
 * the interface notify in the same way. A child EntitySet of T_CASE_INSPECTION rows keeps each
 * child's back-reference in step through attach and detach callbacks.
 */
namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_INVESTIGATION_STAGE")]
	public class T_INVESTIGATION_STAGE : IEnumeratorTable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _NAME;
		
		private string _Description;
		
		private bool _IsRemoved;
		
		private EntitySet<T_CASE_INSPECTION> _T_CASE_INSPECTIONs;

        /// <summary>
        /// This explicit member is reachable only through an IEnumeratorTable reference. It routes
        /// through the public ID setter, so the equality guard and change events still apply; the
        /// three members below do the same.
        /// </summary>
        long IEnumeratorTable.ID {
            get {
                return ID;
            }
            set {
                ID = value;
            }
        }


        string IEnumeratorTable.NAME {
            get {
                return NAME;
            }
            set {
                NAME = value;
            }
        }

        bool IEnumeratorTable.IsRemoved {
            get {
                return IsRemoved;
            }
            set {
                IsRemoved = value;
            }
        }

        string IEnumeratorTable.Description {
            get {
                return Description;
            }
            set {
                Description = value;
            }
        }

        /// <summary>
        /// Removed stages are kept with IsRemoved set. They still render, but in the form
        /// VeltatecDataContext.GetRemovedStringFullName gives, so they stand apart from live
        /// stages.
        /// </summary>
        public override string ToString()
        {
            return IsRemoved ? VeltatecDataContext.GetRemovedStringFullName(NAME) : NAME;
        }
		
		/// <summary>
		/// The EntitySet gets attach and detach callbacks, so adding or removing an inspection also
		/// sets or clears that inspection's T_INVESTIGATION_STAGE.
		/// </summary>
		public T_INVESTIGATION_STAGE()
		{
			this._T_CASE_INSPECTIONs = new EntitySet<T_CASE_INSPECTION>(new Action<T_CASE_INSPECTION>(this.attach_T_CASE_INSPECTIONs), new Action<T_CASE_INSPECTION>(this.detach_T_CASE_INSPECTIONs));
		}
		
		/// <summary>
		/// Identity column: the database assigns the value on insert, and AutoSync.OnInsert copies
		/// it back into _ID.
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
		/// CanBeNull=false marks the column as non-null for LINQ to SQL, but this setter itself
		/// accepts null without a check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAME", DbType="VarChar(255) NOT NULL", CanBeNull=false)]
		public string NAME
		{
			get
			{
				return this._NAME;
			}
			set
			{
				if ((this._NAME != value))
				{
					this.SendPropertyChanging();
					this._NAME = value;
					this.SendPropertyChanged("NAME");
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
		/// Children are T_CASE_INSPECTION rows whose InspectionStageId equals this ID. The setter
		/// keeps the same EntitySet and only replaces its contents through Assign.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_INVESTIGATION_STAGE_T_CASE_INSPECTION", Storage="_T_CASE_INSPECTIONs", ThisKey="ID", OtherKey="InspectionStageId")]
		public EntitySet<T_CASE_INSPECTION> T_CASE_INSPECTIONs
		{
			get
			{
				return this._T_CASE_INSPECTIONs;
			}
			set
			{
				this._T_CASE_INSPECTIONs.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The shared empty-name args tell listeners only that this stage is about to change, not
		/// which property.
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
		/// Runs when an inspection is added to the set and points its back-reference at this stage.
		/// </summary>
		private void attach_T_CASE_INSPECTIONs(T_CASE_INSPECTION entity)
		{
			this.SendPropertyChanging();
			entity.T_INVESTIGATION_STAGE = this;
		}
		
		/// <summary>
		/// Runs when an inspection is removed and clears its back-reference.
		/// </summary>
		private void detach_T_CASE_INSPECTIONs(T_CASE_INSPECTION entity)
		{
			this.SendPropertyChanging();
			entity.T_INVESTIGATION_STAGE = null;
		}
	}
}
