/*
 * Maps dbo.T_COURT_SESSION_RESULT rows for LINQ to SQL as IEnumeratorTable lookup entries that
 * carry an extra KadId column. Besides the full ToString, it offers a shortened form:
 * ToStringShort passes NAME to the static GetStringShort, which abbreviates the name word by word.
 * Chronology entries whose RESULT column equals this ID form T_COURT_SESSION_CHRONOLOGies, and
 * that set's callbacks set or clear each entry's T_COURT_SESSION_RESULT reference.
 */
namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.T_COURT_SESSION_RESULT")]
	public class T_COURT_SESSION_RESULT : IEnumeratorTable, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ID;
		
		private string _NAME;
		
		private string _Description;
		
		private bool _IsRemoved;
		
		private string _KadId;
		
		private EntitySet<T_COURT_SESSION_CHRONOLOGY> _T_COURT_SESSION_CHRONOLOGies;
		
		#region IEnumeratorTable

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
			// Removed results render through GetRemovedStringFullName(NAME), while the short form
			// from ToStringShort ignores IsRemoved.
			return IsRemoved ? VeltatecDataContext.GetRemovedStringFullName(NAME) : NAME;
		}
		
		#endregion
		public T_COURT_SESSION_RESULT()
		{
			// Adding a chronology entry to this set sets its result reference to this row through
			// attach_T_COURT_SESSION_CHRONOLOGies, and removing the entry clears that reference.
			this._T_COURT_SESSION_CHRONOLOGies = new EntitySet<T_COURT_SESSION_CHRONOLOGY>(new Action<T_COURT_SESSION_CHRONOLOGY>(this.attach_T_COURT_SESSION_CHRONOLOGies), new Action<T_COURT_SESSION_CHRONOLOGY>(this.detach_T_COURT_SESSION_CHRONOLOGies));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KadId", DbType="VarChar(50)")]
		public string KadId
		{
			get
			{
				return this._KadId;
			}
			set
			{
				if ((this._KadId != value))
				{
					this.SendPropertyChanging();
					this._KadId = value;
					this.SendPropertyChanged("KadId");
				}
			}
		}
		
		/// <summary>
		/// Short form of a result name for the month calendar, where space is tight: words of
		/// more than four letters are cut to their first three and a point ("Судебное заседание"
		/// gives "Суд.зас."); shorter words stay whole. Blank text gives "".
		/// </summary>
		public static string GetStringShort(string name)
		{
			if (string.IsNullOrWhiteSpace(name))
				return "";

			var sb = new System.Text.StringBuilder();
			// Splitting on the space character only, with RemoveEmptyEntries, drops runs of spaces
			// and any leading or trailing ones; tabs and other whitespace stay inside words.
			foreach (var word in name.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
			{
				// A space goes between words only when the text so far does not end in a point, so
				// an abbreviated word is glued to the next one: "Hearing held" gives "Hea." then
				// "held", that is "Hea.held", while "Case put off" comes out unchanged.
				if (sb.Length > 0 && sb[sb.Length - 1] != '.')
					sb.Append(' ');
				// Any word of five or more characters keeps its first three, so "Appeal" (6)
				// becomes "App."; a four-letter word is kept whole, since cutting it would give
				// four characters anyway.
				sb.Append(word.Length > 4 ? word.Substring(0, 3) + "." : word);
			}
			return sb.ToString();
		}

		public string ToStringShort()
		{
			// NAME may be null or blank, and then the short form is the empty string rather than
			// null.
			return GetStringShort(NAME);
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="T_COURT_SESSION_RESULT_T_COURT_SESSION_CHRONOLOGY", Storage="_T_COURT_SESSION_CHRONOLOGies", ThisKey="ID", OtherKey="RESULT")]
		public EntitySet<T_COURT_SESSION_CHRONOLOGY> T_COURT_SESSION_CHRONOLOGies
		{
			get
			{
				return this._T_COURT_SESSION_CHRONOLOGies;
			}
			set
			{
				// Assign loads the given entries into the existing set, so the constructor's
				// callbacks still set each entry's back reference.
				this._T_COURT_SESSION_CHRONOLOGies.Assign(value);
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
		
		private void attach_T_COURT_SESSION_CHRONOLOGies(T_COURT_SESSION_CHRONOLOGY entity)
		{
			this.SendPropertyChanging();
			entity.T_COURT_SESSION_RESULT = this;
		}
		
		private void detach_T_COURT_SESSION_CHRONOLOGies(T_COURT_SESSION_CHRONOLOGY entity)
		{
			this.SendPropertyChanging();
			entity.T_COURT_SESSION_RESULT = null;
		}
	}
}
