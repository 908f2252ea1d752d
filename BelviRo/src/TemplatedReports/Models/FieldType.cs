/*
 * Holds static state shared by every FieldType: field type lists grouped by report type, a nested
 * lookup, and an object field.
 */
using BelviRo.Models;
using BelviRo.TemplatedReports.Filtering.Models;
using BelleLor.Utilities;
using System.Collections.Generic;

namespace BelviRo.TemplatedReports.Models
{
    public partial class FieldType
    {
        internal static Dictionary<ReportType, List<FieldType>> _FieldsTypes;
        /// <summary>
        /// The nested dictionaries allow one FieldType per pair of report type and long key.
        /// </summary>
        static Dictionary<ReportType, Dictionary<long, FieldType>> _CustomPropertiesFilterTypes;
        static object _CustomPropertiesFilterTypesLocker;
    }
}
