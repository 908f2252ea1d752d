namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	public partial class PR_GET_CHRONOLOGY_LATERResult
	{
		
		private System.Nullable<System.DateTime> _DT_DATE;
		
		private string _NAME;
		
		public PR_GET_CHRONOLOGY_LATERResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DT_DATE", DbType="DateTime")]
		public System.Nullable<System.DateTime> DT_DATE
		{
			get
			{
				return this._DT_DATE;
			}
			set
			{
				if ((this._DT_DATE != value))
				{
					this._DT_DATE = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAME", DbType="VarChar(50)")]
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
					this._NAME = value;
				}
			}
		}
	}

}
