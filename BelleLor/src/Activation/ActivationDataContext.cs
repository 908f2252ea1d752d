/*
 * LINQ to SQL data context for the CertDB database. It exposes the licence table as a queryable
 * set of T_LICENCE rows whose changes this context tracks.
 */
namespace BelleLor.Activation
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="CertDB")]
	public class ActivationDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// Every instance built without an explicit mapping source shares this one attribute-based
		/// mapping.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

		public ActivationDataContext() : 
				base("", mappingSource)
		{
		}

		public ActivationDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}

		public ActivationDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}

		public ActivationDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}

		public ActivationDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}

		public System.Data.Linq.Table<T_LICENCE> T_LICENCEs
		{
			get
			{
				// Each access asks the context for its table. Entities read through it are
				// change-tracked by this context.
				return this.GetTable<T_LICENCE>();
			}
		}
	}
}
