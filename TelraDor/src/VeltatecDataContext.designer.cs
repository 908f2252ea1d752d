#pragma warning disable 1591

namespace TelraDor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System.Text;
	using System;
	using BelleLor;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="JudicalSystem")]
	public class VeltatecDataContext : System.Data.Linq.DataContext
	{
		private const int SqlCommandTimeOutDefault = 120;
		private const int SqlCommandTimeOutMin = 30;

		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

		private void OnCreated()
		{
			var commandTimeOut = Properties.Settings.Default.SqlCommandTimeOut;
			if (commandTimeOut < SqlCommandTimeOutMin)
			{
				commandTimeOut = SqlCommandTimeOutDefault;
				L.Warn(@"Application settings: SqlTimeout is less then minimum value [" + SqlCommandTimeOutMin + @"]. Set correct TimeOut parameter");
			}
			CommandTimeout = commandTimeOut;
		}

		readonly Queue<IEntitySave> _AdditionalChangeSetToSaving = new Queue<IEntitySave>();
		readonly Queue<IEntitySave> _AdditionalChangeSetToSaved = new Queue<IEntitySave>();
		
		#region Contructors
		public VeltatecDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public VeltatecDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public VeltatecDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public VeltatecDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		#endregion

		public System.Data.Linq.Table<T_WATCH_SUP_COURT_RF> T_WATCH_SUP_COURT_RFs
		{
			get
			{
				return this.GetTable<T_WATCH_SUP_COURT_RF>();
			}
		}

		public System.Data.Linq.Table<T_ACT_ISSUE> T_ACT_ISSUEs
		{
			get
			{
				return this.GetTable<T_ACT_ISSUE>();
			}
		}

		public System.Data.Linq.Table<T_ACT_ISSUE_REGISTER> T_ACT_ISSUE_REGISTERs
		{
			get
			{
				return this.GetTable<T_ACT_ISSUE_REGISTER>();
			}
		}

		public System.Data.Linq.Table<T_ACT_PERSON_CONTACT> T_ACT_PERSON_CONTACTs
		{
			get
			{
				return this.GetTable<T_ACT_PERSON_CONTACT>();
			}
		}

		public System.Data.Linq.Table<T_ACT_PERSON_GROUP> T_ACT_PERSON_GROUPs
		{
			get
			{
				return this.GetTable<T_ACT_PERSON_GROUP>();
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

		public System.Data.Linq.Table<T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY> T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGies
		{
			get
			{
				return this.GetTable<T_BIND_ACT_PERSON_COURT_SESSION_CHRONOLOGY>();
			}
		}

		public System.Data.Linq.Table<T_BIND_CLAIM_ACT> T_BIND_CLAIM_ACTs
		{
			get
			{
				return this.GetTable<T_BIND_CLAIM_ACT>();
			}
		}

		public System.Data.Linq.Table<T_BIND_CLAIM_INSPECTION> T_BIND_CLAIM_INSPECTIONs
		{
			get
			{
				return this.GetTable<T_BIND_CLAIM_INSPECTION>();
			}
		}

		public System.Data.Linq.Table<T_BIND_INSPECTION_ACT> T_BIND_INSPECTION_ACTs
		{
			get
			{
				return this.GetTable<T_BIND_INSPECTION_ACT>();
			}
		}

		public System.Data.Linq.Table<T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY> T_BIND_JUDGE_COURT_SESSION_CHRONOLOGies
		{
			get
			{
				return this.GetTable<T_BIND_JUDGE_COURT_SESSION_CHRONOLOGY>();
			}
		}

		public System.Data.Linq.Table<T_BIND_PROPERTY_OBJECT_TYPE> T_BIND_PROPERTY_OBJECT_TYPEs
		{
			get
			{
				return this.GetTable<T_BIND_PROPERTY_OBJECT_TYPE>();
			}
		}

		public System.Data.Linq.Table<T_CASE_HISTORY> T_CASE_HISTORies
		{
			get
			{
				return this.GetTable<T_CASE_HISTORY>();
			}
		}

		public System.Data.Linq.Table<T_CASE_HISTORY_TYPE> T_CASE_HISTORY_TYPEs
		{
			get
			{
				return this.GetTable<T_CASE_HISTORY_TYPE>();
			}
		}

		public System.Data.Linq.Table<T_CASE_INSPECTION> T_CASE_INSPECTIONs
		{
			get
			{
				return this.GetTable<T_CASE_INSPECTION>();
			}
		}

		public System.Data.Linq.Table<T_CASSATION> T_CASSATIONs
		{
			get
			{
				return this.GetTable<T_CASSATION>();
			}
		}

		public System.Data.Linq.Table<T_CLAIM> T_CLAIMs
		{
			get
			{
				return this.GetTable<T_CLAIM>();
			}
		}

		public System.Data.Linq.Table<T_CLAIMS_STAGE> T_CLAIMS_STAGEs
		{
			get
			{
				return this.GetTable<T_CLAIMS_STAGE>();
			}
		}

		public System.Data.Linq.Table<T_COURT> T_COURTs
		{
			get
			{
				return this.GetTable<T_COURT>();
			}
		}

		public System.Data.Linq.Table<T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNC> T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNCs
		{
			get
			{
				return this.GetTable<T_COURT_SESSION_CHRONOLOGY_GOOGLE_SYNC>();
			}
		}

		public System.Data.Linq.Table<T_COURT_SESSION_RESULT> T_COURT_SESSION_RESULTs
		{
			get
			{
				return this.GetTable<T_COURT_SESSION_RESULT>();
			}
		}

		public System.Data.Linq.Table<T_DISPUT> T_DISPUTs
		{
			get
			{
				return this.GetTable<T_DISPUT>();
			}
		}

		public System.Data.Linq.Table<T_DOCUMENT_TEMPLATE> T_DOCUMENT_TEMPLATEs
		{
			get
			{
				return this.GetTable<T_DOCUMENT_TEMPLATE>();
			}
		}

		public System.Data.Linq.Table<T_DOCUMENT_TEMPLATE_CATEGORY> T_DOCUMENT_TEMPLATE_CATEGORies
		{
			get
			{
				return this.GetTable<T_DOCUMENT_TEMPLATE_CATEGORY>();
			}
		}

		public System.Data.Linq.Table<T_EMPLOEE_CASE_ACCESS> T_EMPLOEE_CASE_ACCESSes
		{
			get
			{
				return this.GetTable<T_EMPLOEE_CASE_ACCESS>();
			}
		}

		public System.Data.Linq.Table<T_EXECUTION> T_EXECUTIONs
		{
			get
			{
				return this.GetTable<T_EXECUTION>();
			}
		}

		public System.Data.Linq.Table<T_EXECUTORY_PRECESS_RESULT> T_EXECUTORY_PRECESS_RESULTs
		{
			get
			{
				return this.GetTable<T_EXECUTORY_PRECESS_RESULT>();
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

		public System.Data.Linq.Table<T_HELP_CONFIGURATION> T_HELP_CONFIGURATIONs
		{
			get
			{
				return this.GetTable<T_HELP_CONFIGURATION>();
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

		public System.Data.Linq.Table<T_INSTANCE_TYPE> T_INSTANCE_TYPEs
		{
			get
			{
				return this.GetTable<T_INSTANCE_TYPE>();
			}
		}

		public System.Data.Linq.Table<T_INVESTIGATION_STAGE> T_INVESTIGATION_STAGEs
		{
			get
			{
				return this.GetTable<T_INVESTIGATION_STAGE>();
			}
		}

		public System.Data.Linq.Table<T_JUDGE> T_JUDGEs
		{
			get
			{
				return this.GetTable<T_JUDGE>();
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

		public System.Data.Linq.Table<T_LICENCE> T_LICENCEs
		{
			get
			{
				return this.GetTable<T_LICENCE>();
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

		public System.Data.Linq.Table<T_MINEMPLOYEE_CASE_EXECUTORY> T_MINEMPLOYEE_CASE_EXECUTORies
		{
			get
			{
				return this.GetTable<T_MINEMPLOYEE_CASE_EXECUTORY>();
			}
		}

		public System.Data.Linq.Table<T_MINEMPLOYEE_CASE_INSPECTION> T_MINEMPLOYEE_CASE_INSPECTIONs
		{
			get
			{
				return this.GetTable<T_MINEMPLOYEE_CASE_INSPECTION>();
			}
		}

		public System.Data.Linq.Table<T_MINEMPLOYEE_CLAIM> T_MINEMPLOYEE_CLAIMs
		{
			get
			{
				return this.GetTable<T_MINEMPLOYEE_CLAIM>();
			}
		}

		public System.Data.Linq.Table<T_MINISTRY_DEPARTMENT> T_MINISTRY_DEPARTMENTs
		{
			get
			{
				return this.GetTable<T_MINISTRY_DEPARTMENT>();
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

		public System.Data.Linq.Table<T_PAYMENT> T_PAYMENTs
		{
			get
			{
				return this.GetTable<T_PAYMENT>();
			}
		}

		public System.Data.Linq.Table<T_PAYMENT_CATEGORY> T_PAYMENT_CATEGORies
		{
			get
			{
				return this.GetTable<T_PAYMENT_CATEGORY>();
			}
		}

		public System.Data.Linq.Table<T_POSITION> T_POSITIONs
		{
			get
			{
				return this.GetTable<T_POSITION>();
			}
		}

		public System.Data.Linq.Table<T_PROPERTY_ENUMERATOR> T_PROPERTY_ENUMERATORs
		{
			get
			{
				return this.GetTable<T_PROPERTY_ENUMERATOR>();
			}
		}

		public System.Data.Linq.Table<T_PROPERTY_GROUP> T_PROPERTY_GROUPs
		{
			get
			{
				return this.GetTable<T_PROPERTY_GROUP>();
			}
		}

		public System.Data.Linq.Table<T_PROPERTY_OBJECT_TYPE> T_PROPERTY_OBJECT_TYPEs
		{
			get
			{
				return this.GetTable<T_PROPERTY_OBJECT_TYPE>();
			}
		}

		public System.Data.Linq.Table<T_PROPERTY_TYPE> T_PROPERTY_TYPEs
		{
			get
			{
				return this.GetTable<T_PROPERTY_TYPE>();
			}
		}

		public System.Data.Linq.Table<T_PROPERTY_VALUE> T_PROPERTY_VALUEs
		{
			get
			{
				return this.GetTable<T_PROPERTY_VALUE>();
			}
		}

		public System.Data.Linq.Table<T_R_BIND_DEPARTMENT_RIGHT> T_R_BIND_DEPARTMENT_RIGHTs
		{
			get
			{
				return this.GetTable<T_R_BIND_DEPARTMENT_RIGHT>();
			}
		}

		public System.Data.Linq.Table<T_R_BIND_USER_RIGHT> T_R_BIND_USER_RIGHTs
		{
			get
			{
				return this.GetTable<T_R_BIND_USER_RIGHT>();
			}
		}

		public System.Data.Linq.Table<T_R_RIGHT> T_R_RIGHTs
		{
			get
			{
				return this.GetTable<T_R_RIGHT>();
			}
		}

		public System.Data.Linq.Table<T_RIGHT> T_RIGHTs
		{
			get
			{
				return this.GetTable<T_RIGHT>();
			}
		}

		public System.Data.Linq.Table<T_STATE_AGENCy> T_STATE_AGENCies
		{
			get
			{
				return this.GetTable<T_STATE_AGENCy>();
			}
		}

		public System.Data.Linq.Table<T_TASK_CHAT_MESSAGE> T_TASK_CHAT_MESSAGEs
		{
			get
			{
				return this.GetTable<T_TASK_CHAT_MESSAGE>();
			}
		}

		public System.Data.Linq.Table<T_TASK_INGOING> T_TASK_INGOINGs
		{
			get
			{
				return this.GetTable<T_TASK_INGOING>();
			}
		}

		public System.Data.Linq.Table<T_TASK_INGOING_STATE> T_TASK_INGOING_STATEs
		{
			get
			{
				return this.GetTable<T_TASK_INGOING_STATE>();
			}
		}

		public System.Data.Linq.Table<T_TASK_NOTICE> T_TASK_NOTICEs
		{
			get
			{
				return this.GetTable<T_TASK_NOTICE>();
			}
		}

		public System.Data.Linq.Table<T_TASK_OUTGOING> T_TASK_OUTGOINGs
		{
			get
			{
				return this.GetTable<T_TASK_OUTGOING>();
			}
		}

		public System.Data.Linq.Table<T_TASK_OUTGOING_PRIORITY> T_TASK_OUTGOING_PRIORITies
		{
			get
			{
				return this.GetTable<T_TASK_OUTGOING_PRIORITY>();
			}
		}

		public System.Data.Linq.Table<T_TASK_OUTGOING_STATE> T_TASK_OUTGOING_STATEs
		{
			get
			{
				return this.GetTable<T_TASK_OUTGOING_STATE>();
			}
		}

		public System.Data.Linq.Table<T_UPDATE_DISTRIB> T_UPDATE_DISTRIBs
		{
			get
			{
				return this.GetTable<T_UPDATE_DISTRIB>();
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

		public System.Data.Linq.Table<T_USER> T_USERs
		{
			get
			{
				return this.GetTable<T_USER>();
			}
		}

		public System.Data.Linq.Table<T_TRIGRAM> T_TRIGRAMs
		{
			get
			{
				return this.GetTable<T_TRIGRAM>();
			}
		}

		public System.Data.Linq.Table<T_BIND_ACTPERSON_TRIGRAM> T_BIND_ACTPERSON_TRIGRAMs
		{
			get
			{
				return this.GetTable<T_BIND_ACTPERSON_TRIGRAM>();
			}
		}

		public System.Data.Linq.Table<T_KAD_STAT> T_KAD_STATs
		{
			get
			{
				return this.GetTable<T_KAD_STAT>();
			}
		}

		public System.Data.Linq.Table<T_KAD_STAT_REPORT> T_KAD_STAT_REPORTs
		{
			get
			{
				return this.GetTable<T_KAD_STAT_REPORT>();
			}
		}

		public System.Data.Linq.Table<T_KAD_IMPORT_CONFIG> T_KAD_IMPORT_CONFIGs
		{
			get
			{
				return this.GetTable<T_KAD_IMPORT_CONFIG>();
			}
		}

		public System.Data.Linq.Table<T_CRIME_CONTRACT> T_CRIME_CONTRACTs
		{
			get
			{
				return this.GetTable<T_CRIME_CONTRACT>();
			}
		}

		public System.Data.Linq.Table<T_CRIME_CONTRACT_KIND> T_CRIME_CONTRACT_KINDs
		{
			get
			{
				return this.GetTable<T_CRIME_CONTRACT_KIND>();
			}
		}

		public System.Data.Linq.Table<T_CRIME_BIND_ACTPERSON_CASE> T_CRIME_BIND_ACTPERSON_CASEs
		{
			get
			{
				return this.GetTable<T_CRIME_BIND_ACTPERSON_CASE>();
			}
		}

		public System.Data.Linq.Table<T_CRIME_CASE_STATE> T_CRIME_CASE_STATEs
		{
			get
			{
				return this.GetTable<T_CRIME_CASE_STATE>();
			}
		}

		public System.Data.Linq.Table<T_CRIME_CASE_CATEGORY> T_CRIME_CASE_CATEGORies
		{
			get
			{
				return this.GetTable<T_CRIME_CASE_CATEGORY>();
			}
		}

		public System.Data.Linq.Table<T_CRIME_LAW_OFFICER> T_CRIME_LAW_OFFICERs
		{
			get
			{
				return this.GetTable<T_CRIME_LAW_OFFICER>();
			}
		}

		public System.Data.Linq.Table<T_CRIME_BIND_PROCEEDING_OFFICER_CASE> T_CRIME_BIND_PROCEEDING_OFFICER_CASEs
		{
			get
			{
				return this.GetTable<T_CRIME_BIND_PROCEEDING_OFFICER_CASE>();
			}
		}

		public System.Data.Linq.Table<T_DOCUMENT> T_DOCUMENTs
		{
			get
			{
				return this.GetTable<T_DOCUMENT>();
			}
		}

		public System.Data.Linq.Table<T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASE> T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASEs
		{
			get
			{
				return this.GetTable<T_CRIME_BIND_LAW_ENFORCEMENT_OFFICER_CASE>();
			}
		}

		public System.Data.Linq.Table<T_CRIME_DIVISION> T_CRIME_DIVISIONs
		{
			get
			{
				return this.GetTable<T_CRIME_DIVISION>();
			}
		}

		public System.Data.Linq.Table<T_COURT_TYPE> T_COURT_TYPEs
		{
			get
			{
				return this.GetTable<T_COURT_TYPE>();
			}
		}

		public System.Data.Linq.Table<T_CRIME_CASE> T_CRIME_CASEs
		{
			get
			{
				return this.GetTable<T_CRIME_CASE>();
			}
		}

		public System.Data.Linq.Table<T_COURT_SESSION_CHRONOLOGY> T_COURT_SESSION_CHRONOLOGies
		{
			get
			{
				return this.GetTable<T_COURT_SESSION_CHRONOLOGY>();
			}
		}

		public System.Data.Linq.Table<T_PROPERTY> T_PROPERTies
		{
			get
			{
				return this.GetTable<T_PROPERTY>();
			}
		}

		public System.Data.Linq.Table<T_REPORT_TEMPLATE> T_REPORT_TEMPLATEs
		{
			get
			{
				return this.GetTable<T_REPORT_TEMPLATE>();
			}
		}

		public System.Data.Linq.Table<T_CASE_EXECUTORY> T_CASE_EXECUTORies
		{
			get
			{
				return this.GetTable<T_CASE_EXECUTORY>();
			}
		}

		public System.Data.Linq.Table<T_BANCRUPTCY_CASE_STATE> T_BANCRUPTCY_CASE_STATEs
		{
			get
			{
				return this.GetTable<T_BANCRUPTCY_CASE_STATE>();
			}
		}

		public System.Data.Linq.Table<T_ACT> T_ACTs
		{
			get
			{
				return this.GetTable<T_ACT>();
			}
		}

		public System.Data.Linq.Table<T_BIND_CASE2CASE> T_BIND_CASE2CASEs
		{
			get
			{
				return this.GetTable<T_BIND_CASE2CASE>();
			}
		}

		public System.Data.Linq.Table<T_ACT_PERSON> T_ACT_PERSONs
		{
			get
			{
				return this.GetTable<T_ACT_PERSON>();
			}
		}

		public System.Data.Linq.Table<T_MINEMPLOYEE_PROPERTY> T_MINEMPLOYEE_PROPERTies
		{
			get
			{
				return this.GetTable<T_MINEMPLOYEE_PROPERTY>();
			}
		}

		public System.Data.Linq.Table<T_MINISTRY_EMPLOYEE> T_MINISTRY_EMPLOYEEs
		{
			get
			{
				return this.GetTable<T_MINISTRY_EMPLOYEE>();
			}
		}

		public System.Data.Linq.Table<T_SETTING> T_SETTINGs
		{
			get
			{
				return this.GetTable<T_SETTING>();
			}
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.PR_ANALIZE_NOTICE")]
		public int PR_ANALIZE_NOTICE()
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())));
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.PR_GET_NOTICES")]
		public ISingleResult<PR_GET_NOTICESResult> PR_GET_NOTICES([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> isApply)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), isApply);
			return ((ISingleResult<PR_GET_NOTICESResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.PR_GET_ACT_STATISTIC")]
		public ISingleResult<PR_GET_ACT_STATISTICResult> PR_GET_ACT_STATISTIC([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dateFrom, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dateTo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> jurisdiction, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> minStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> disput, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> actStatus, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> chroneResult, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> instance, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> instanceResult, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(255)")] string demandText, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> showPaidClaims, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> showUnpaidClaims)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), dateFrom, dateTo, jurisdiction, minStatus, disput, actStatus, chroneResult, instance, instanceResult, demandText, showPaidClaims, showUnpaidClaims);
			return ((ISingleResult<PR_GET_ACT_STATISTICResult>)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.PR_GET_ACTPERSON_BYACT")]
		public ISingleResult<PR_GET_ACTPERSON_BYACTResult> PR_GET_ACTPERSON_BYACT([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> actID, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> actPersType)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), actID, actPersType);
			return ((ISingleResult<PR_GET_ACTPERSON_BYACTResult>)(result.ReturnValue));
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
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.PR_GET_MAX_CHRONOLOGY")]
		public ISingleResult<PR_GET_MAX_CHRONOLOGYResult> PR_GET_MAX_CHRONOLOGY([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="BigInt")] System.Nullable<long> actID)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), actID);
			return ((ISingleResult<PR_GET_MAX_CHRONOLOGYResult>)(result.ReturnValue));
		}
		
		internal void AddAdditionalChanges(IEntitySave entity)
		{
			lock (_AdditionalChangeSetToSaving)
			{
				if (!_AdditionalChangeSetToSaving.Contains(entity))
					_AdditionalChangeSetToSaving.Enqueue(entity);
			}
			lock(_AdditionalChangeSetToSaved)
			{
				if(!_AdditionalChangeSetToSaved.Contains(entity))
					_AdditionalChangeSetToSaved.Enqueue(entity);
			}

		}
		
		public override void SubmitChanges(ConflictMode failureMode)
		{
			try
			{
				var changes = GetChangeSet();
				var changedList = changes.Deletes.Where(x=>x is IEntitySave).Cast<IEntitySave>().Select(x=>new { ChangeAction = ChangeAction.Delete, Entity = x })
					.Union(changes.Inserts.Where(x=>x is IEntitySave).Cast<IEntitySave>().Select(x=>new { ChangeAction = ChangeAction.Insert, Entity = x }))
					.Union(changes.Updates.Where(x=>x is IEntitySave).Cast<IEntitySave>().Select(x=>new { ChangeAction = ChangeAction.Update, Entity = x })).ToList();
				foreach (var entity in changedList)
				{
					entity.Entity.Saving(this, entity.ChangeAction);
				}

				while (_AdditionalChangeSetToSaving.Count > 0)
				{
					IEntitySave item = null;
					lock (_AdditionalChangeSetToSaving)
					{
						item = _AdditionalChangeSetToSaving.Dequeue();
					}
					if (changedList.Select(x=>x.Entity).Contains(item)) continue;
					item.Saving(this, ChangeAction.Update);
				}


				try
				{
					base.SubmitChanges(failureMode);
				}
				catch (ChangeConflictException ex)
				{
					L.Exception(ex, "You must set property 'Update Check = Never' for all fields, that changed twice or more.");
					throw;
				}
				foreach (var entity in changedList)
				{
					entity.Entity.Saved(this);
				}
				while (_AdditionalChangeSetToSaved.Count > 0)
				{
					IEntitySave item = null;
					lock (_AdditionalChangeSetToSaved)
					{
						item = _AdditionalChangeSetToSaved.Dequeue();
					}
					if (changedList.Select(x=>x.Entity).Contains(item)) continue;
					item.Saved(this);
				}

			}
			catch (Exception ex)
			{
				L.Exception(ex);
				throw;
			}
		}

		public static readonly string IsRemovedStringName = "[удален]";
		public static DateTime GetSystemDate(string connectionString)
		{
			using (var db = new VeltatecDataContext(connectionString))
			{
				return db.GetSystemDate();
			}
		}

		public static string GetRemovedStringFullName(string name)
		{
			return $"{name} {IsRemovedStringName}";
		}

		public static string GetPersonShortName(string surname, string name, string patronymic)
		{
			StringBuilder resString = new StringBuilder();
			if (!string.IsNullOrWhiteSpace(surname))
            {
				resString.Append(surname.Trim());
			}
			if (resString.Length > 0 && !string.IsNullOrWhiteSpace(name))
            {
				resString.Append(" ");
				resString.Append($"{name.Trim().FirstOrDefault().ToString()}.");
            }
			if (resString.Length > 0 && !string.IsNullOrWhiteSpace(patronymic))
			{
				resString.Append(" ");
				resString.Append($"{patronymic.Trim().FirstOrDefault().ToString()}.");
			}
			return resString.ToString();
		}
		public static string GetPersonFullName(string surname, string name, string patronymic)
		{
			return $"{surname} {name} {patronymic}";
		}

		[global::System.Data.Linq.Mapping.FunctionAttribute(Name = "GetDate", IsComposable = true)]
		public System.DateTime GetSystemDate()
		{
			MethodInfo mInfo = MethodBase.GetCurrentMethod() as MethodInfo;

			return (System.DateTime)this.ExecuteMethodCall(this, mInfo).ReturnValue;
		}
		
		public List<PropertyElement> GetProperties(PropertyObjectType objType)
		{
			return T_PROPERTies
				.Where(x => x.T_BIND_PROPERTY_OBJECT_TYPEs.Select(b=>b.PropertyObjectTypeId.Value).Contains((long)objType) && !x.IsRemoved)
				.OrderBy(x=>x.Name)
				.Select(x => new PropertyElement
				{
					Id = x.Id,
					Name = x.Name,
					PropertyType = (PropertyType)x.PropertyTypeId,
					DefaultValue = x.DefaultValue,
					PropertyTypeTag = x.PropertyTypeTag
				}).ToList();
		}

		public Dictionary<long, List<PropertyElement.Value>> GetPropertyValues(List<long> objIds, PropertyObjectType objType, long[] propIds = null)
		{
			var q = T_PROPERTY_VALUEs
				.Where(x => x.ObjectTypeId == (long)objType)
				.OrderBy(x=>x.T_PROPERTY.Name)
				.Select(x => new PropertyElement.Value
				{
					PropertyValue = x.Value,
					Id = x.Id,
					PropertyId = x.PropertyId,
					ObjectId = x.ObjectId,
					Property = new PropertyElement
					{
						PropertyType = x.T_PROPERTY.T_PROPERTY_TYPE.EnumValue,
						PropertyTypeTag = x.T_PROPERTY.PropertyTypeTag
					}
				});
			if (propIds != null)
			{
				q = q.Where(x => propIds.Contains(x.PropertyId));
			}
			if (objIds != null)
            {
				if (objIds.Count > 0 && objIds.Count < 1000)
				{
					q = q.Where(x => objIds.Contains(x.ObjectId));
				}
				else if (objIds.Count == 0)
				{
					return new Dictionary<long, List<PropertyElement.Value>>();
				}
			}
			var values = q.ToList();
			var result = new Dictionary<long, List<PropertyElement.Value>>();
			var propertyTypes = GetProperties(objType);
			if(propIds != null)
            {
				propertyTypes = propertyTypes.Where(x => propIds.Contains(x.Id)).ToList();
			}

			if (objIds != null)
			{
				var propertyValues = values.GroupBy(x => x.ObjectId).ToDictionary(x => x.Key, x => x.ToList());
				foreach (var objId in objIds)
				{
					var objPropValues = new List<PropertyElement.Value>();
					result.Add(objId, objPropValues);
					List<PropertyElement.Value> temp = null;
					if (!propertyValues.TryGetValue(objId, out temp))
					{
						temp = new List<PropertyElement.Value>();
					}

					foreach (var p in propertyTypes)
					{
						var value = temp.Where(x => x.PropertyId == p.Id).FirstOrDefault();
						if (value == null)
						{
							value = new PropertyElement.Value
							{
								Id = 0,
								ObjectId = objId,
								Property = p,
								PropertyId = p.Id,
								PropertyValue = p.DefaultValue
							};
						}
						objPropValues.Add(value);
					}
				}

			}
			else foreach (var value in values)
				{
					List<PropertyElement.Value> temp = null;
					if (!result.TryGetValue(value.ObjectId, out temp))
					{
						temp = new List<PropertyElement.Value>();
						foreach (var t in propertyTypes)
						{
							temp.Add(new PropertyElement.Value
							{
								Id = 0,
								ObjectId = value.ObjectId,
								Property = t,
								PropertyId = t.Id,
								PropertyValue = t.DefaultValue
							});
						}
						result.Add(value.ObjectId, temp);
					}
					var p = temp.Where(x => x.PropertyId == value.PropertyId).FirstOrDefault();
					if (p == null) continue;
					p.Id = value.Id;
					if (!string.IsNullOrEmpty(value.PropertyValue)) p.PropertyValue = value.PropertyValue;
				}


			var groups = result
				.SelectMany(x => x.Value)
				.Where(x =>
				x.Property.PropertyType == PropertyType.Court
				|| x.Property.PropertyType == PropertyType.Department
				|| x.Property.PropertyType == PropertyType.Organization
				|| x.Property.PropertyType == PropertyType.Persons
				|| x.Property.PropertyType == PropertyType.Employee
				|| x.Property.PropertyType == PropertyType.Results
				|| x.Property.PropertyType == PropertyType.DictionaryValues)
				.GroupBy(x => x.PropertyValue + "|" + x.Property.PropertyType.ToString())
				.Select(x => new { Key = x.Key, Results = x.ToList() });
			foreach (var groupResult in groups)
			{
				var first = groupResult.Results.First();
				long l = -1;
				var ids = groupResult.Results.Select(x => long.TryParse(x.PropertyValue, out l) ? long.Parse(x.PropertyValue) : -1).Where(x => x > 0).ToList();

				ITable table;
				if (first.Property.PropertyType == PropertyType.Results || first.Property.PropertyType == PropertyType.DictionaryValues)
				{
					var tableType = Type.GetType(first.PropertyTypeTag);
					table = GetTable(tableType);
				}
				else
				{
					var tableType = T_PROPERTY._DataTypes[first.Property.PropertyType];
					table = GetTable(tableType);
				}
				var tables = ((IQueryable)(table)).Cast<IEnumeratorTable>()
					.Where(x => ids.Contains(x.ID))
					.Select(x => new { ID = x.ID, NAME = x.NAME }).ToDictionary(x => x.ID);
				foreach (var r in groupResult.Results)
				{
					long id = 0;
					if (!long.TryParse(r.PropertyValue, out id)) continue;
					if (!tables.ContainsKey(id)) continue;
					r.PropertyValue = tables[id].NAME;
				}
			}

			return result;
		}

		public void ConvertValuesToDictionaryValues(IEnumerable<IPropertyValueToDictionaryConverter> collection)
		{
			long temp;
			var itemsGroupedByType = collection
				.Where(x => !string.IsNullOrEmpty(x.PropertyTypeTag) && long.TryParse(x.Value, out temp))
				.Select(x => new { Type = Type.GetType(x.PropertyTypeTag), ValueId = long.Parse(x.Value) })
				.GroupBy(x => x.Type)
				.Select(x => new { Type = x.Key, Ids = x.Select(y => y.ValueId).ToList() }).ToDictionary(x => x.Type, x=>x.Ids);
			foreach (var item in itemsGroupedByType)
			{
				var table = GetTable(item.Key);
				var rows = ((IQueryable)(table)).Cast<IEnumeratorTable>()
					.Where(x => item.Value.Contains(x.ID)).ToList();

				var convertableItems = collection.Where(
					x => !string.IsNullOrEmpty(x.PropertyTypeTag) 
					&& long.TryParse(x.Value, out temp)
					&& x.PropertyTypeTag == item.Key.AssemblyQualifiedName);
				foreach(var convertableItem in convertableItems)
                {
					temp = long.Parse(convertableItem.Value);
					convertableItem.Value = $"{rows.Where(x => x.ID == temp).FirstOrDefault()}";
                }
			}
		}
	}
}
#pragma warning restore 1591
