/*
 * Maps dbo.T_MAJOR_EXECUTOR, which in this class carries only its identity key and the acts whose
 * MAJOR_EXECUTOR column points at it. Adding an act to T_ACTs runs the attach callback, which sets
 * the act's T_MAJOR_EXECUTOR; removing it runs the detach callback, which clears that reference.
 * The ID setter raises change events only when the value differs.
 */
namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Former main executor of a case; T_ACT.MajorEmloee (T_MINISTRY_EMPLOYEE) took its place.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_MAJOR_EXECUTOR")]
	public class T_MAJOR_EXECUTOR : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private EntitySet<T_ACT> _T_ACTs;
		
		public T_MAJOR_EXECUTOR()
		{
			this._T_ACTs = new EntitySet<T_ACT>(new Action<T_ACT>(this.attach_T_ACTs), new Action<T_ACT>(this.detach_T_ACTs));
		}
		
		/// <summary>
		/// Database-generated identity, copied back on insert; 0 until then.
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
				// Same-value writes are skipped, so no events fire.
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// Acts whose MAJOR_EXECUTOR key equals this ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_MAJOR_EXECUTOR_T_ACT", Storage="_T_ACTs", ThisKey="ID", OtherKey="MAJOR_EXECUTOR")]
		public EntitySet<T_ACT> T_ACTs
		{
			get
			{
				return this._T_ACTs;
			}
			set
			{
				// Assign swaps the contents, passing each affected act through the callbacks.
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
			entity.T_MAJOR_EXECUTOR = this;
		}
		
		/// <summary>
		/// Clears the act's reference after raising this row's changing event.
		/// </summary>
		private void detach_T_ACTs(T_ACT entity)
		{
			this.SendPropertyChanging();
			entity.T_MAJOR_EXECUTOR = null;
		}
	}
}
