using BelviRo.TemplatedReports.Controllers;
using BelviRo.TemplatedReports.ViewModels;
using TelraDor;
using TelraDor.BusinessLogic;
using TelraDor.BusinessObjects;
using TelraDor.Models;
using TelraDor.Models.Load;
using BelleLor.Win32;
using System;
using System.Collections.Generic;
using System.Linq.Dynamic;

namespace BelviRo.TemplatedReports.Models
{
	/// <summary>
	/// Holds only the name and title of a field, with no filter or selector.
	/// </summary>
	public class ReportTemplateConfigurationInstancesFields
	{
		/// <summary>
		/// Set by the caller; nothing in the constructor fills it.
		/// </summary>
		public List<ReportTemplateBasicField> ReportBasicFields { get; set; }
	}

	/// <summary>
	/// The minimal description of a field: its kind and its title.
	/// </summary>
	public class ReportTemplateBasicField
	{
		/// <summary>
		/// Links the entry to the matching FieldType in the catalogue.
		/// </summary>
		public FieldTypeEnum FilterTypeEnum { get; set; }

		/// <summary>
		/// The title shown to the user.
		/// </summary>
		public String DisplayName{ get; set; }

	}
}
