#pragma warning disable 1591

namespace NordeVo
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Reflection;
	using System.Linq;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="JudicalSystem")]
	public class VeltatecDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

		public VeltatecDataContext() : 
				base(global::NordeVo.Properties.Settings.Default.JudicalSystemConnectionString6, mappingSource)
		{
		}
		
		public VeltatecDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public VeltatecDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		public VeltatecDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public VeltatecDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public System.Data.Linq.Table<T_ACT> T_ACTs
		{
			get
			{
				return this.GetTable<T_ACT>();
			}
		}
		
		public System.Data.Linq.Table<T_WATCH_SUP_COURT_RF> T_WATCH_SUP_COURT_RFs
		{
			get
			{
				return this.GetTable<T_WATCH_SUP_COURT_RF>();
			}
		}
		
		public System.Data.Linq.Table<T_ACT_PERSON> T_ACT_PERSONs
		{
			get
			{
				return this.GetTable<T_ACT_PERSON>();
			}
		}
		
		public System.Data.Linq.Table<T_ACT_PERSON_TYPE> T_ACT_PERSON_TYPEs
		{
			get
			{
				return this.GetTable<T_ACT_PERSON_TYPE>();
			}
		}
		
		public System.Data.Linq.Table<T_ACT_STATE> T_ACT_STATEs
		{
			get
			{
				return this.GetTable<T_ACT_STATE>();
			}
		}
		
		public System.Data.Linq.Table<T_ACT_STATUS> T_ACT_STATUS
		{
			get
			{
				return this.GetTable<T_ACT_STATUS>();
			}
		}
		
		public System.Data.Linq.Table<T_ACTPERSON_ACT> T_ACTPERSON_ACTs
		{
			get
			{
				return this.GetTable<T_ACTPERSON_ACT>();
			}
		}
		
		public System.Data.Linq.Table<T_APPEAL> T_APPEALs
		{
			get
			{
				return this.GetTable<T_APPEAL>();
			}
		}
		
		public System.Data.Linq.Table<T_APPEAL_RESULT> T_APPEAL_RESULTs
		{
			get
			{
				return this.GetTable<T_APPEAL_RESULT>();
			}
		}
		
		public System.Data.Linq.Table<T_CASSATION> T_CASSATIONs
		{
			get
			{
				return this.GetTable<T_CASSATION>();
			}
		}
		
		public System.Data.Linq.Table<T_COURT> T_COURTs
		{
			get
			{
				return this.GetTable<T_COURT>();
			}
		}
		
		public System.Data.Linq.Table<T_COURT_SESSION_CHRONOLOGY> T_COURT_SESSION_CHRONOLOGies
		{
			get
			{
				return this.GetTable<T_COURT_SESSION_CHRONOLOGY>();
			}
		}
		
		public System.Data.Linq.Table<T_COURT_TYPE> T_COURT_TYPEs
		{
			get
			{
				return this.GetTable<T_COURT_TYPE>();
			}
		}
		
		public System.Data.Linq.Table<T_DISPUT> T_DISPUTs
		{
			get
			{
				return this.GetTable<T_DISPUT>();
			}
		}
		
		public System.Data.Linq.Table<T_EXECUTION> T_EXECUTIONs
		{
			get
			{
				return this.GetTable<T_EXECUTION>();
			}
		}
		
		public System.Data.Linq.Table<T_FILE> T_FILEs
		{
			get
			{
				return this.GetTable<T_FILE>();
			}
		}
		
		public System.Data.Linq.Table<T_FIRST_INSTANCE> T_FIRST_INSTANCEs
		{
			get
			{
				return this.GetTable<T_FIRST_INSTANCE>();
			}
		}
		
		public System.Data.Linq.Table<T_FIRST_INSTANCE_DEPTOR> T_FIRST_INSTANCE_DEPTORs
		{
			get
			{
				return this.GetTable<T_FIRST_INSTANCE_DEPTOR>();
			}
		}
		
		public System.Data.Linq.Table<T_FIRST_INSTANCE_RESULT> T_FIRST_INSTANCE_RESULTs
		{
			get
			{
				return this.GetTable<T_FIRST_INSTANCE_RESULT>();
			}
		}
		
		public System.Data.Linq.Table<T_INSTANCE_TYPE> T_INSTANCE_TYPEs
		{
			get
			{
				return this.GetTable<T_INSTANCE_TYPE>();
			}
		}
		
		public System.Data.Linq.Table<T_JURISDICTION> T_JURISDICTIONs
		{
			get
			{
				return this.GetTable<T_JURISDICTION>();
			}
		}
		
		public System.Data.Linq.Table<T_LAST_ACT> T_LAST_ACTs
		{
			get
			{
				return this.GetTable<T_LAST_ACT>();
			}
		}
		
		public System.Data.Linq.Table<T_MAJOR_EXECUTOR> T_MAJOR_EXECUTORs
		{
			get
			{
				return this.GetTable<T_MAJOR_EXECUTOR>();
			}
		}

		public System.Data.Linq.Table<T_MINEMPLOYEE_ACT> T_MINEMPLOYEE_ACTs
		{
			get
			{
				return this.GetTable<T_MINEMPLOYEE_ACT>();
			}
		}

		public System.Data.Linq.Table<T_MINEMPLOYEE_ACT_TYPE> T_MINEMPLOYEE_ACT_TYPEs
		{
			get
			{
				return this.GetTable<T_MINEMPLOYEE_ACT_TYPE>();
			}
		}

		public System.Data.Linq.Table<T_MINISTRY_DEPARTMENT> T_MINISTRY_DEPARTMENTs
		{
			get
			{
				return this.GetTable<T_MINISTRY_DEPARTMENT>();
			}
		}

		public System.Data.Linq.Table<T_MINISTRY_EMPLOYEE> T_MINISTRY_EMPLOYEEs
		{
			get
			{
				return this.GetTable<T_MINISTRY_EMPLOYEE>();
			}
		}
		
		public System.Data.Linq.Table<T_MINISTRY_STATUS> T_MINISTRY_STATUS
		{
			get
			{
				return this.GetTable<T_MINISTRY_STATUS>();
			}
		}
		
		public System.Data.Linq.Table<T_NOTICE> T_NOTICEs
		{
			get
			{
				return this.GetTable<T_NOTICE>();
			}
		}
		
		public System.Data.Linq.Table<T_NOTICE_TYPE> T_NOTICE_TYPEs
		{
			get
			{
				return this.GetTable<T_NOTICE_TYPE>();
			}
		}
		
		public System.Data.Linq.Table<T_RIGHT> T_RIGHTs
		{
			get
			{
				return this.GetTable<T_RIGHT>();
			}
		}
		
		public System.Data.Linq.Table<T_USER> T_USERs
		{
			get
			{
				return this.GetTable<T_USER>();
			}
		}
		
		public System.Data.Linq.Table<T_USER_TYPE> T_USER_TYPEs
		{
			get
			{
				return this.GetTable<T_USER_TYPE>();
			}
		}
		
		public System.Data.Linq.Table<T_WATCH_STAGE> T_WATCH_STAGEs
		{
			get
			{
				return this.GetTable<T_WATCH_STAGE>();
			}
		}
		
		public System.Data.Linq.Table<T_WATCH_SUBJECT> T_WATCH_SUBJECTs
		{
			get
			{
				return this.GetTable<T_WATCH_SUBJECT>();
			}
		}

		public System.Data.Linq.Table<T_INSTANCE> T_INSTANCEs
		{
			get
			{
				return this.GetTable<T_INSTANCE>();
			}
		}

		public System.Data.Linq.Table<T_INSTANCE_STATE> T_INSTANCE_STATEs
		{
			get
			{
				return this.GetTable<T_INSTANCE_STATE>();
			}
		}

		public System.Data.Linq.Table<T_COURT_SESSION_RESULT> T_COURT_SESSION_RESULTs
		{
			get
			{
				return this.GetTable<T_COURT_SESSION_RESULT>();
			}
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.PR_GET_MAX_CHRONOLOGY")]
		public ISingleResult<PR_GET_MAX_CHRONOLOGYResult> PR_GET_MAX_CHRONOLOGY([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> actID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), actID);
			return ((ISingleResult<PR_GET_MAX_CHRONOLOGYResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.PR_GET_CHRONOLOGY_LATER")]
		public ISingleResult<PR_GET_CHRONOLOGY_LATERResult> PR_GET_CHRONOLOGY_LATER([global::System.Data.Linq.Mapping.ParameterAttribute(Name="InstanceID", DbType="BigInt")] System.Nullable<long> instanceID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Date", DbType="DateTime")] System.Nullable<System.DateTime> date)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), instanceID, date);
			return ((ISingleResult<PR_GET_CHRONOLOGY_LATERResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.PR_GET_COURT_CHRONOLOGY")]
		public ISingleResult<PR_GET_COURT_CHRONOLOGYResult> PR_GET_COURT_CHRONOLOGY([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> from, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> to)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), from, to);
			return ((ISingleResult<PR_GET_COURT_CHRONOLOGYResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.PR_GET_ACTPERSON_BYACT")]
		public ISingleResult<PR_GET_ACTPERSON_BYACTResult> PR_GET_ACTPERSON_BYACT([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> actID, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> actPersType)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), actID, actPersType);
			return ((ISingleResult<PR_GET_ACTPERSON_BYACTResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.PR_GET_NOTICES")]
		public ISingleResult<PR_GET_NOTICESResult> PR_GET_NOTICES([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> isApply)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), isApply);
			return ((ISingleResult<PR_GET_NOTICESResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.PR_GET_ACT_STATISTIC")]
		public ISingleResult<PR_GET_ACT_STATISTICResult> PR_GET_ACT_STATISTIC([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dateFrom, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dateTo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> jurisdiction, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> minStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> disput, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> actStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> chroneResult, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> instance, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> instanceResult)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), dateFrom, dateTo, jurisdiction, minStatus, disput, actStatus, chroneResult, instance, instanceResult);
			return ((ISingleResult<PR_GET_ACT_STATISTICResult>)(result.ReturnValue));
		}
	}
}
#pragma warning restore 1591
