/*
 * Builds a tabbed editor for lookup tables and shows only the tables the current user may edit.
 * Setting Mode clears the tab control and rebuilds it for one of two groups: general dictionaries
 * or result tables. For each table type in that group, an access check runs first. If it passes,
 * the type's title is looked up in one of the two static maps, and AddTab creates a tab that hosts
 * a generic list control for that type.
 */
using TelraDor;
using BelleLor;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace BelviRo.Dictionaries
{
	/// <summary>
	/// Interaction logic for EnumeratorTab.xaml
	/// </summary>
	public partial class EnumeratorTab : UserControl
	{
		/// <summary>
		/// Selects which group of tables the tabs show. Dictionary reads titles from DictionaryTabs
		/// and Results reads them from ResultTabs.
		/// </summary>
		public enum ViewMode
		{
			Dictionary,
			Results,
		}

		/// <summary>
		/// Backing field for Mode; it is only written by the Mode setter.
		/// </summary>
		private ViewMode m_Mode;

		public ViewMode Mode
		{
			get { return m_Mode; }
			set
			{
				m_Mode = value;
				// Removing the existing tabs first lets a mode switch replace the tabs rather than
				// add to them. Setting the same mode again also rebuilds its tabs instead of
				// duplicating them.
				tab.Items.Clear();

				if (value == ViewMode.Dictionary)
				{
					// Each table gets a tab only if HasRight passes for its right. The title is
					// found by indexing DictionaryTabs with the table's type, so a type missing
					// from the map would throw KeyNotFoundException here.
					if (AccessControl.HasRight( AccessControl.Right.AddRemoveEditDictionaryDisputTypes, false ))
						AddTab<T_DISPUT>( DictionaryTabs[typeof( T_DISPUT )] );
					if (AccessControl.HasRight( AccessControl.Right.AddRemoveEditDictionaryJurisdiction, false ))
						AddTab<T_JURISDICTION>( DictionaryTabs[typeof( T_JURISDICTION )] );
					if (AccessControl.HasRight( AccessControl.Right.AddRemoveEditDictionaryCaseIssues, false ))
						AddTab<T_ACT_ISSUE>( DictionaryTabs[typeof( T_ACT_ISSUE )] );
					if (AccessControl.HasRight( AccessControl.Right.AddRemoveEditDictionaryCaseStages, false ))
						AddTab<T_ACT_STATUS>( DictionaryTabs[typeof( T_ACT_STATUS )] );
					if (AccessControl.HasRight( AccessControl.Right.AddRemoveEditDictionaryCaseStages, false ))
						AddTab<T_BANCRUPTCY_CASE_STATE>( DictionaryTabs[typeof( T_BANCRUPTCY_CASE_STATE )] );
					if (AccessControl.HasRight( AccessControl.Right.AddRemoveEditDictionaryInspectionStages, false ))
						AddTab<T_INVESTIGATION_STAGE>( DictionaryTabs[typeof( T_INVESTIGATION_STAGE )] );
					if (AccessControl.HasRight( AccessControl.Right.AddRemoveEditDictionaryClaimsStages, false ))
						AddTab<T_CLAIMS_STAGE>( DictionaryTabs[typeof( T_CLAIMS_STAGE )] );
					if (AccessControl.HasRight( AccessControl.Right.AddRemoveEditDictionaryAgencies, false ))
						AddTab<T_STATE_AGENCy>( DictionaryTabs[typeof( T_STATE_AGENCy )] );
					if (AccessControl.HasRight( AccessControl.Right.AddRemoveEditDictionaryStatuses, false ))
						AddTab<T_MINISTRY_STATUS>( DictionaryTabs[typeof( T_MINISTRY_STATUS )] );
					if (AccessControl.HasRight( AccessControl.Right.AddRemoveEditPaymentCategories, false ))
						AddTab<T_PAYMENT_CATEGORY>( DictionaryTabs[typeof( T_PAYMENT_CATEGORY )] );
				}
				else if (value == ViewMode.Results)
				{
					// Same pattern for result tables, with titles taken from ResultTabs. A user
					// with none of these rights sees an empty tab control.
					if (AccessControl.HasRight( AccessControl.Right.AddRemoveEditDictionaryChronologyType, false ))
						AddTab<T_COURT_SESSION_RESULT>( ResultTabs[typeof( T_COURT_SESSION_RESULT )] );
					if (AccessControl.HasRight( AccessControl.Right.AddRemoveEditDictionaryFirstInstanceAndCassationResults, false ))
						AddTab<T_FIRST_INSTANCE_RESULT>( ResultTabs[typeof( T_FIRST_INSTANCE_RESULT )] );
					if (AccessControl.HasRight( AccessControl.Right.AddRemoveEditDictionaryAppealResults, false ))
						AddTab<T_APPEAL_RESULT>( ResultTabs[typeof( T_APPEAL_RESULT )] );
					if (AccessControl.HasRight( AccessControl.Right.AddRemoveEditDictionaryWatchResults, false ))
						AddTab<T_WATCH_STAGE>( ResultTabs[typeof( T_WATCH_STAGE )] );
					if (AccessControl.HasRight( AccessControl.Right.AddRemoveEditDictionaryExecutoryResults, false ))
						AddTab<T_EXECUTORY_PRECESS_RESULT>( ResultTabs[typeof( T_EXECUTORY_PRECESS_RESULT )] );
				}
			}
		}

		/// <summary>
		/// Static map from table type to tab title, shared by every instance. Keys must cover every
		/// type the Dictionary branch passes to AddTab.
		/// </summary>
		static internal readonly Dictionary<Type, string> DictionaryTabs = new Dictionary<Type, string>()
		{
			{typeof(T_DISPUT),"Виды спора"},
			{typeof(T_JURISDICTION),"Подведомственности"},
			{typeof(T_ACT_ISSUE),"Предметы спора"},
			{typeof(T_ACT_STATUS),"Стадии дел"},
			{typeof(T_BANCRUPTCY_CASE_STATE),"Стадии банкротных дел"},
			{typeof(T_INVESTIGATION_STAGE),"Стадии проверки"},
			{typeof(T_CLAIMS_STAGE),"Стадии претензии"},
			{typeof(T_STATE_AGENCy),"Госорганы/Регуляторы"},
			{typeof(T_MINISTRY_STATUS),"Статусы нашей организации в деле"},
			{typeof(T_PAYMENT_CATEGORY),"Категории платежей"},
		};

		/// <summary>
		/// Static title map for the Results branch; it holds five entries, one for each type that
		/// branch uses.
		/// </summary>
		static internal readonly Dictionary<Type, string> ResultTabs = new Dictionary<Type, string>()
		{
			{typeof(T_COURT_SESSION_RESULT),"Тип хронологической записи"},
			{typeof(T_FIRST_INSTANCE_RESULT),"Результаты первой инстанции и кассации"},
			{typeof(T_APPEAL_RESULT),"Результаты апелляции"},
			{typeof(T_WATCH_STAGE),"Результаты надзора"},
			{typeof(T_EXECUTORY_PRECESS_RESULT),"Результаты исполнительного производства"},
		};

		public EnumeratorTab()
		{
			InitializeComponent();
		}

		protected override void OnInitialized(EventArgs e)
		{
			base.OnInitialized( e );
		}

		/// <summary>
		/// Creates one tab whose header and hosted EnumeratorListCtrl&lt;T&gt; both receive the
		/// same title. Tabs are appended, so their order follows the call order in the Mode setter.
		/// </summary>
		private void AddTab<T>(string title)
			where T : class, IEnumeratorTable
		{
			TabItem tabItem = new TabItem();
			tabItem.Header = title;
			tabItem.Content = new EnumeratorListCtrl<T>( title );

			tab.Items.Add( tabItem );
		}
	}
}
