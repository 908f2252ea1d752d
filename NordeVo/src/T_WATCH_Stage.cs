/*
 * Maps rows of the dbo.T_WATCH_STAGE table for LINQ to SQL: an identity key and a name, plus two
 * child collections joined on this row's ID. Scalar setters raise PropertyChanging before storing
 * and PropertyChanged after, so a DataContext tracking the object can record the old state before
 * it changes. The child collections are EntitySets whose attach and detach handlers set each added
 * or removed child's back-reference to this stage or to null, which keeps both ends of each
 * relation in step.
 */
using System;
using System.Data;
using System.Linq.Expressions;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NordeVo
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_WATCH_STAGE")]
	public class T_WATCH_STAGE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One empty-named args object is shared by every instance and reused for each
		/// PropertyChanging raise, since no property name is passed with that event.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private long _ID;

		private string _NAME;

		private EntitySet<T_WATCH_SUP_COURT_RF> _T_WATCH_SUP_COURT_RFs;

		private EntitySet<T_WATCH_SUBJECT> _T_WATCH_SUBJECTs;

		public T_WATCH_STAGE()
		{
			this._T_WATCH_SUP_COURT_RFs = new EntitySet<T_WATCH_SUP_COURT_RF>(new Action<T_WATCH_SUP_COURT_RF>(this.attach_T_WATCH_SUP_COURT_RFs), new Action<T_WATCH_SUP_COURT_RF>(this.detach_T_WATCH_SUP_COURT_RFs));
			this._T_WATCH_SUBJECTs = new EntitySet<T_WATCH_SUBJECT>(new Action<T_WATCH_SUBJECT>(this.attach_T_WATCH_SUBJECTs), new Action<T_WATCH_SUBJECT>(this.detach_T_WATCH_SUBJECTs));
		}

		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert means the database assigns the value and it is read
		/// back after an insert, so a stage that is never given an ID keeps 0 until it is
		/// submitted.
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
				// Equal values return early, so assigning the current value raises no events.
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAME", DbType="VarChar(MAX)")]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_WATCH_STAGE_T_WATCH_SUP_COURT_RF", Storage="_T_WATCH_SUP_COURT_RFs", ThisKey="ID", OtherKey="WATCH_STAGE")]
		public EntitySet<T_WATCH_SUP_COURT_RF> T_WATCH_SUP_COURT_RFs
		{
			get
			{
				return this._T_WATCH_SUP_COURT_RFs;
			}
			set
			{
				// Assign replaces the contents of the existing EntitySet rather than the field
				// itself, so the attach and detach handlers wired in the constructor stay in
				// force.
				this._T_WATCH_SUP_COURT_RFs.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_WATCH_STAGE_T_WATCH_SUBJECT", Storage="_T_WATCH_SUBJECTs", ThisKey="ID", OtherKey="WATCH_STAGE")]
		public EntitySet<T_WATCH_SUBJECT> T_WATCH_SUBJECTs
		{
			get
			{
				return this._T_WATCH_SUBJECTs;
			}
			set
			{
				this._T_WATCH_SUBJECTs.Assign(value);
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

		#region Attachment handlers
		/// <summary>
		/// Runs when a child is added to the set: it raises PropertyChanging on this stage, then
		/// points the child's reference at this stage.
		/// </summary>
		private void attach_T_WATCH_SUP_COURT_RFs(T_WATCH_SUP_COURT_RF entity)
		{
			this.SendPropertyChanging();
			entity.T_WATCH_STAGE = this;
		}

		private void detach_T_WATCH_SUP_COURT_RFs(T_WATCH_SUP_COURT_RF entity)
		{
			this.SendPropertyChanging();
			entity.T_WATCH_STAGE = null;
		}

		private void attach_T_WATCH_SUBJECTs(T_WATCH_SUBJECT entity)
		{
			this.SendPropertyChanging();
			entity.T_WATCH_STAGE = this;
		}

		/// <summary>
		/// Runs when a subject is removed; with the subject's own link already cleared, setting
		/// null here passes straight through its reference setter's guard.
		/// </summary>
		private void detach_T_WATCH_SUBJECTs(T_WATCH_SUBJECT entity)
		{
			this.SendPropertyChanging();
			entity.T_WATCH_STAGE = null;
		}
		#endregion
	}
}
