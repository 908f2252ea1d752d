using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;

namespace TelraDor
{
	public partial class PR_GET_ACTPERSON_BYACTResult
	{
		
		private string _PersShortName;
		
		private string _PersLongName;
		
		public PR_GET_ACTPERSON_BYACTResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PersShortName", DbType="VarChar(MAX)")]
		public string PersShortName
		{
			get
			{
				return this._PersShortName;
			}
			set
			{
				if ((this._PersShortName != value))
				{
					this._PersShortName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PersLongName", DbType="VarChar(MAX)")]
		public string PersLongName
		{
			get
			{
				return this._PersLongName;
			}
			set
			{
				if ((this._PersLongName != value))
				{
					this._PersLongName = value;
				}
			}
		}
	}

}
