/*
 * Maps rows of dbo.T_CRIME_CONTRACT_KIND to objects that LINQ to SQL can track. Each column
 * property raises PropertyChanging before a real change and PropertyChanged after it, so the data
 * context can record the old state before the first edit. A kind owns the set of T_CRIME_CONTRACT
 * rows whose ContractKindId equals its ID. Adding a contract to that set, or removing one, runs a
 * handler that points the contract's own reference back at this kind or clears it.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace TelraDor
{
    [Table(Name = "dbo.T_CRIME_CONTRACT_KIND")]
    public class T_CRIME_CONTRACT_KIND : IEnumeratorTable, INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// One instance is shared by every object and every property, so the changing notification
        /// never names the property that is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private string _NAME;

        private string _Description;

        private bool _IsRemoved;

        private long _ID;

        private EntitySet<T_CRIME_CONTRACT> _T_CRIME_CONTRACTs;

        /// <summary>
        /// Removed kinds are formatted through VeltatecDataContext.GetRemovedStringFullName, and
        /// others show NAME unchanged. If NAME is null and IsRemoved is false, this returns null.
        /// </summary>
        public override string ToString()
        {
            return IsRemoved ? VeltatecDataContext.GetRemovedStringFullName(NAME) : NAME;
        }

        public T_CRIME_CONTRACT_KIND()
        {
            // The set is built here with the two handlers, so each Add or Remove on it calls
            // attach_T_CRIME_CONTRACTs or detach_T_CRIME_CONTRACTs.
            this._T_CRIME_CONTRACTs = new EntitySet<T_CRIME_CONTRACT>(new Action<T_CRIME_CONTRACT>(this.attach_T_CRIME_CONTRACTs), new Action<T_CRIME_CONTRACT>(this.detach_T_CRIME_CONTRACTs));
        }

        [Column(Storage = "_NAME", DbType = "VarChar(MAX)")]
        public string NAME
        {
            get
            {
                return this._NAME;
            }
            set
            {
                // String != compares contents, so assigning an equal string raises no events and
                // does not mark the row as changed; the other setters use the same equality guard.
                if ((this._NAME != value))
                {

                    this.SendPropertyChanging();
                    this._NAME = value;
                    this.SendPropertyChanged("NAME");
                }
            }
        }

        [Column(Storage = "_Description", DbType = "VarChar(MAX)")]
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

        [Column(Storage = "_IsRemoved", DbType = "Bit NOT NULL")]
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
        /// The database fills this identity column, and AutoSync.OnInsert copies the generated
        /// value back after insert; until then a new kind holds 0 unless set by hand.
        /// </summary>
        [Column(Storage = "_ID", AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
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

        [Association(Name = "T_CRIME_CONTRACT_KIND_T_CRIME_CONTRACT", Storage = "_T_CRIME_CONTRACTs", ThisKey = "ID", OtherKey = "ContractKindId")]
        public EntitySet<T_CRIME_CONTRACT> T_CRIME_CONTRACTs
        {
            get
            {
                return this._T_CRIME_CONTRACTs;
            }
            set
            {
                // Assign replaces the set's contents with the given entities instead of swapping
                // the set object, so the handlers wired in the constructor keep running.
                this._T_CRIME_CONTRACTs.Assign(value);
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

        /// <summary>
        /// Announces the change on this kind first, then sets the contract's reference to this kind
        /// so both sides of the association agree.
        /// </summary>
        private void attach_T_CRIME_CONTRACTs(T_CRIME_CONTRACT entity)
        {
            this.SendPropertyChanging();
            entity.T_CRIME_CONTRACT_KIND = this;
        }

        /// <summary>
        /// Mirror of attach: announces the change, then sets the removed contract's reference to
        /// null.
        /// </summary>
        private void detach_T_CRIME_CONTRACTs(T_CRIME_CONTRACT entity)
        {
            this.SendPropertyChanging();
            entity.T_CRIME_CONTRACT_KIND = null;
        }
    }
}
