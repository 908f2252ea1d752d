/*
 * Maps dbo.T_BANCRUPTCY_CASE_STATE rows for LINQ to SQL and lets them serve as IEnumeratorTable
 * entries. Its acts are linked by their BankruptcyCaseStateId column. Adding an act to T_ACTs
 * points that act's T_BANCRUPTCY_CASE_STATE at this row, and removing it sets that reference to
 * null. Column setters notify before and after a write, and only for a value that differs.
 */
namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_BANCRUPTCY_CASE_STATE")]
	public class T_BANCRUPTCY_CASE_STATE : IEnumeratorTable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _NAME;
		
		private string _Description;
		
		private bool _IsRemoved;
		
		private EntitySet<T_ACT> _T_ACTs;
		
		#region IEnumeratorTable

		/// <summary>
		/// The interface members forward to the public properties, so writes through
		/// IEnumeratorTable still pass through the change checks and notifications.
		/// </summary>
		long IEnumeratorTable.ID
		{
			get { return ID; }
			set { ID = value; }
		}

		string IEnumeratorTable.NAME
		{
			get { return NAME; }
			set { NAME = value; }
		}

		bool IEnumeratorTable.IsRemoved
		{
			get { return IsRemoved; }
			set { IsRemoved = value; }
		}

		string IEnumeratorTable.Description
		{
			get { return Description; }
			set { Description = value; }
		}

		public override string ToString()
		{
			// When IsRemoved is true the text comes from GetRemovedStringFullName(NAME); otherwise
			// NAME is returned as it is, null included.
			return IsRemoved ? VeltatecDataContext.GetRemovedStringFullName(NAME) : NAME;
		}
		
		#endregion
		public T_BANCRUPTCY_CASE_STATE()
		{
			this._T_ACTs = new EntitySet<T_ACT>(new Action<T_ACT>(this.attach_T_ACTs), new Action<T_ACT>(this.detach_T_ACTs));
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
		
		/// <summary>
		/// IsRemoved maps to a NOT NULL bit, so a new object saved without setting it is stored as
		/// false.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_BANCRUPTCY_CASE_STATE_T_ACT", Storage="_T_ACTs", ThisKey="ID", OtherKey="BankruptcyCaseStateId")]
		public EntitySet<T_ACT> T_ACTs
		{
			get
			{
				return this._T_ACTs;
			}
			set
			{
				// Assign reloads the contents of the existing set instead of replacing it, which
				// keeps the attach and detach callbacks in force for the acts it takes in.
				this._T_ACTs.Assign(value);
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
		
		private void attach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_BANCRUPTCY_CASE_STATE = this;
		}
		
		/// <summary>
		/// Detaching only sets the act's state reference to null; nothing in this callback removes
		/// the act itself.
		/// </summary>
		private void detach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_BANCRUPTCY_CASE_STATE = null;
		}
	}
}
