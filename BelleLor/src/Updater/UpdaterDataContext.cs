/*
 * Provides the LINQ to SQL connection to the CertDB database, with T_UPDATE_DISTRIB rows exposed
 * as a queryable table. The static AttributeMappingSource reads the Table and Column attributes on
 * the entity classes and is reused by every instance unless a constructor is given another mapping
 * source. Each constructor ends by calling the partial OnCreated hook.
 */
using System.Data.Linq;
using System.Data;
using System.Data.Linq.Mapping;

namespace BelleLor.Updater
{
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="CertDB")]
	public partial class UpdaterDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

		#region Extensibility Method Definitions
		partial void OnCreated();
		#endregion

        /// <summary>
        /// Takes its connection string from the application's settings at construction time.
        /// </summary>
        public UpdaterDataContext() :
                base(BelleLor.Properties.Settings.Default.CertDBConnectionString, mappingSource)
		{
			OnCreated();
		}

        public UpdaterDataContext(string connection) :
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public UpdaterDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		/// <summary>
		/// The mappingSource parameter hides the static field, so this instance uses the caller's
		/// mapping and not the attribute-based one.
		/// </summary>
		public UpdaterDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public UpdaterDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}

		public System.Data.Linq.Table<T_UPDATE_DISTRIB> T_UPDATE_DISTRIBs
		{
			get
			{
				// Each read goes through GetTable, which returns the context's table for the
				// entity type.
				return this.GetTable<T_UPDATE_DISTRIB>();
			}
		}
	}
}
