namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	public partial class PR_GET_MAX_CHRONOLOGYResult
	{
		
		private long _InstanceID;
		
		private string _ActStatus;
		
		public PR_GET_MAX_CHRONOLOGYResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InstanceID", DbType="BigInt NOT NULL")]
		public long InstanceID
		{
			get
			{
				return this._InstanceID;
			}
			set
			{
				if ((this._InstanceID != value))
				{
					this._InstanceID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActStatus", DbType="VarChar(65)")]
		public string ActStatus
		{
			get
			{
				return this._ActStatus;
			}
			set
			{
				if ((this._ActStatus != value))
				{
					this._ActStatus = value;
				}
			}
		}
	}

}
