/*
 * Maps the dbo.T_CRIME_CASE_CATEGORY table for LINQ to SQL as a lookup row with a name, a
 * description, a soft-delete flag and a database-generated key. Each column setter compares the
 * new value with the stored one. Only when they differ does it raise PropertyChanging before
 * writing and PropertyChanged after, so a change tracker listening on the entity can copy the old
 * state first. ToString supplies the display text and marks removed entries through a helper on
 * VeltatecDataContext.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace TelraDor
{
    /// <summary>
    /// Lookup of criminal case categories (the main tab's category); a case keeps the ID in
    /// T_CRIME_CASE.MainTab_CategoryId.
    /// </summary>
    [Table(Name = "dbo.T_CRIME_CASE_CATEGORY")]
    public class T_CRIME_CASE_CATEGORY : IEnumeratorTable, INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// One shared args instance with an empty property name is reused for every
        /// PropertyChanging event, telling listeners that the object is changing rather than naming
        /// a single member.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private string _NAME;

        private string _Description;

        private bool _IsRemoved;

        private long _ID;

        public override string ToString()
        {
            // Removed categories keep their row and can still be shown, so their name goes through
            // GetRemovedStringFullName; a live category shows NAME unchanged, which can be null.
            return IsRemoved ? VeltatecDataContext.GetRemovedStringFullName(NAME) : NAME;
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
                if ((this._NAME != value))
                {

                    // Raised before the field is written so listeners see the old value; assigning
                    // the value already held raises neither event.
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
        /// The key is an IDENTITY column, so _ID stays at its default until the row is inserted;
        /// AutoSync.OnInsert then copies the generated value back into the entity.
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

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // Nothing is raised when no handler is attached, so an entity nobody tracks pays
                // only for the null check.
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
