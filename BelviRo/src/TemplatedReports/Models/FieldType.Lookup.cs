/*
 * Describes the fields a templated report can filter or group by. Each FieldType pairs a display
 * name and an editor kind with two callbacks: one narrows an IQueryable, the other builds a
 * selector expression. Built-in fields are read from _FieldsTypes. Custom-property fields are
 * loaded from database property definitions into a cache keyed by report type. That cache is built
 * under a lock on first request, and a reset is then scheduled through Deferred.Execute so a later
 * request loads it again. GetFieldTypes merges both sets for one report type, and GetFieldType
 * finds entries by field kind or by custom property id.
 */
using TelraDor;
using BelleLor;
using WELVOLOR.Core;
using System.Collections.Generic;
using System.Data.Linq;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace BelviRo.TemplatedReports.Models
{
    public partial class FieldType
    {
        /// <summary>
        /// Built-in field types for each report type, read by GetFieldTypes and GetFieldType.
        /// GetFieldTypes indexes it directly, so a report type with no key makes it throw
        /// KeyNotFoundException, which is logged and rethrown.
        /// </summary>
        internal static Dictionary<ReportType, List<FieldType>> _FieldsTypes;
        /// <summary>
        /// Custom-property field types keyed first by report type, then by property id. It is null
        /// until InitCustomPropertiesFieldTypesDictionary fills it, and it is set back to null by
        /// the action that method schedules, so readers must call that method and then take the
        /// locker.
        /// </summary>
        private static Dictionary<ReportType, Dictionary<long, FieldType>> _CustomPropertiesFilterTypes;
        /// <summary>
        /// Guards every read and write of _CustomPropertiesFilterTypes, including the scheduled
        /// reset, so no reader sees it while it is being built or cleared.
        /// </summary>
        private static object _CustomPropertiesFilterTypesLocker;

        /// <summary>
        /// Resolves a relative date setting into an optional start and end by delegating to the
        /// model's own GetDateTime. A null model is logged and then rejected with
        /// ArgumentNullException, so neither out value is assigned in that case.
        /// </summary>
        internal static void GetDateTime(DateTimeRelativeValueEnumModel dateTimeRelativeValue, out DateTime? dateTimeFrom, out DateTime? dateTimeTo)
        {
            if (dateTimeRelativeValue == null)
            {
                L.Error("dateTimeRelativeValue is null");
                throw new ArgumentNullException("dateTimeRelativeValue");
            }
            dateTimeRelativeValue.GetDateTime(out dateTimeFrom, out dateTimeTo);
        }

        /// <summary>
        /// Set when the field type is built. For custom properties it is the lambda that turns the
        /// parameter into ids and calls SelectObjectByCustomProperty.
        /// </summary>
        internal DelegateFilter FilterCallback { get; set; }

        /// <summary>
        /// Narrows the query by this field. The callback check comes before the query null check,
        /// so a field with no callback returns the query unchanged even when the query is null.
        /// Otherwise the query, comparison, parameter and data context are passed straight to
        /// FilterCallback, and its result is returned.
        /// </summary>
        public IQueryable Filter(IQueryable query, ReportFilterComparison comparison, object filterParameter, VeltatecDataContext dataContext)
        {
            if (FilterCallback == null)
                return query;
            if (query == null)
                throw new ArgumentNullException("query");
            return FilterCallback(query, comparison, filterParameter, dataContext);
        }

        /// <summary>
        /// Supplies the expression used to read this field's value from a data context. For custom
        /// properties it forwards to p_ActCustomPropertiesSelector.
        /// </summary>
        internal DelegateGetSelectorExpression GetSelectorExpressionCallback { get; set; }
        /// <summary>
        /// Returns null when no selector callback was assigned, so callers must handle a field that
        /// has no selector.
        /// </summary>
        public Expression GetSelectorExpression(VeltatecDataContext dataContext)
        {
            if ( GetSelectorExpressionCallback == null )
                return null;
            return GetSelectorExpressionCallback(dataContext);
        }

        public string DisplayName { get; set; }
        public FieldTypeEnum FilterTypeEnum { get; set; }
        /// <summary>
        /// Builds the comparisons allowed for the current editor on each read. Selector and combo
        /// editors allow only Equal and NotEqual. Text editors also allow Contains and NotContains.
        /// Number and date editors add the ordering comparisons; the money editor, whose
        /// parameter is a CostFilterParameter, has the inclusive ones and Between. A checker allows only Equal. An
        /// editor not listed here returns an empty list.
        /// </summary>
        public IEnumerable<ReportFilterComparison> AllowedComparisonTypes
        {
            get
            {
                // A new list is built on every read, so a caller that changes the result does not
                // affect later reads.
                List<ReportFilterComparison> res = new List<ReportFilterComparison>();
                switch (this.FilterParameterEditor)
                {
                    case BelviRo.TemplatedReports.Models.FilterParameterEditor.ObjectSelector:
                    case BelviRo.TemplatedReports.Models.FilterParameterEditor.Autocomplete:
                    case BelviRo.TemplatedReports.Models.FilterParameterEditor.ComboBox:
                        res = new List<ReportFilterComparison>() { ReportFilterComparison.Equal, ReportFilterComparison.NotEqual };
                        break;
                    case BelviRo.TemplatedReports.Models.FilterParameterEditor.TextBox:
                    case BelviRo.TemplatedReports.Models.FilterParameterEditor.MultilineTextBox:
                        res = new List<ReportFilterComparison>() { ReportFilterComparison.Equal, ReportFilterComparison.NotEqual, ReportFilterComparison.Contains, ReportFilterComparison.NotContains };
                        break;
                    case BelviRo.TemplatedReports.Models.FilterParameterEditor.CurrencyBox:
                        res = new List<ReportFilterComparison>() { ReportFilterComparison.Equal, ReportFilterComparison.NotEqual, ReportFilterComparison.LessThanOrEqual, ReportFilterComparison.GreaterThanOrEqual, ReportFilterComparison.Between };
                        break;
                    case BelviRo.TemplatedReports.Models.FilterParameterEditor.DatePicker:
                    case BelviRo.TemplatedReports.Models.FilterParameterEditor.IntegerBox:
                    case BelviRo.TemplatedReports.Models.FilterParameterEditor.DecimalBox:
                    case BelviRo.TemplatedReports.Models.FilterParameterEditor.DateTimePicker:
                        res = new List<ReportFilterComparison>() { ReportFilterComparison.Equal, ReportFilterComparison.NotEqual, ReportFilterComparison.LessThan, ReportFilterComparison.GreaterThan, ReportFilterComparison.LessThanOrEqual, ReportFilterComparison.GreaterThanOrEqual };
                        break;
                    case BelviRo.TemplatedReports.Models.FilterParameterEditor.Checker:
                        res = new List<ReportFilterComparison>() { ReportFilterComparison.Equal };
                        break;
                }
                return res;
            }
        }

        public FilterParameterEditor FilterParameterEditor { get; set; }
        public Type ObjectSelectorType { get; set; }
        public object ObjectSelectorParam1 { get; set; }

        public long? CustomPropertyId { get; set; }
        /// <summary>
        /// Grouping is allowed unless something turns it off. Custom-property entries never set it,
        /// so they keep true.
        /// </summary>
        private bool _AllowGrouping = true;
        public bool AllowGrouping { get { return _AllowGrouping; } set { _AllowGrouping = value; } }
        /// <summary>
        /// For custom properties this holds the property's enumerator values as id and name pairs,
        /// projected in the database query. Other editors do not use it.
        /// </summary>
        public IEnumerable<ObjectSelectorFilterParameter.ObjectDefinition> Variants { get; set; }

        /// <summary>
        /// Returns every field usable in one report type: the built-in list plus the cached
        /// custom-property fields for that type, sorted by display name. Any exception is logged
        /// and rethrown, and the finally block always writes the leave markers.
        /// </summary>
        public static IEnumerable<FieldType> GetFieldTypes(ReportType reportType)
        {
            // The empty Debug calls write blank separator lines around the enter and leave
            // messages.
            L.Debug("");
            L.Debug("Enter method: reportType={0}", reportType);
            try
            {
                // ToList copies the shared static list, so adding custom fields below does not
                // change _FieldsTypes.
                List<FieldType> res = _FieldsTypes[reportType].ToList();

                // Makes sure the cache exists before it is read under the lock. Each ReportType
                // key was created empty, so the indexer below finds a dictionary even for a type
                // with no custom properties.
                InitCustomPropertiesFieldTypesDictionary();
                lock (_CustomPropertiesFilterTypesLocker)
                {
                    foreach (FieldType customPropertyFieldType in _CustomPropertiesFilterTypes[reportType].Values)
                    {
                        res.Add(customPropertyFieldType);
                    }
                }
                // OrderBy is stable, so fields with the same display name keep their order:
                // built-in entries first, then custom ones.
                res = res.OrderBy(x => x.DisplayName).ToList();

                return res;
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Builds the custom-property cache with double-checked locking. The first check skips the
        /// lock when the cache already exists. The second check, inside the lock, stops two threads
        /// that both saw null from building it twice.
        /// </summary>
        private static void InitCustomPropertiesFieldTypesDictionary()
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                if ( _CustomPropertiesFilterTypes == null )
                {
                    lock (_CustomPropertiesFilterTypesLocker)
                    {
                        if (_CustomPropertiesFilterTypes == null)
                        {
                            // Every ReportType value gets an empty dictionary before any property
                            // is read. Later code can therefore index by any report type without a
                            // key check.
                            _CustomPropertiesFilterTypes = new Dictionary<ReportType, Dictionary<long, FieldType>>();
                            foreach (ReportType reportType in Enum.GetValues(typeof(ReportType)))
                            {
                                _CustomPropertiesFilterTypes.Add(reportType, new Dictionary<long, FieldType>());
                            }
                            using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                            {
                                // Yields one row per binding between a property and an object
                                // type, skipping removed properties. A property bound to two
                                // object types therefore appears twice, possibly under two report
                                // types. The enumerator rows are projected as variants, and ToList
                                // runs the query while the data context is still open.
                                var propDefinitions = dc.T_PROPERTies.SelectMany(
                                        p => p.T_BIND_PROPERTY_OBJECT_TYPEs, (p, b) => new { p = p, b = b })
                                        .Where(h => !h.p.IsRemoved)
                                        .Select(p => new
                                        {
                                            Id = p.p.Id,
                                            Name = p.p.Name,
                                            PropertyType = (PropertyType)p.p.T_PROPERTY_TYPE.EnumNumber,
                                            PropertyObjectType = (PropertyObjectType)p.b.T_PROPERTY_OBJECT_TYPE.EnumNumber,
                                            DictionaryObjectTypeName = p.p.PropertyTypeTag,
                                            Variants = p.p.T_PROPERTY_ENUMERATORs.Select(x => new ObjectSelectorFilterParameter.ObjectDefinition()
                                            {
                                                Id = x.Id,
                                                DisplayName = x.Name
                                            }).ToList()
                                        }).ToList();
                                // Each definition is mapped to an editor from its PropertyType and
                                // to a report type from its PropertyObjectType. Only then is it
                                // added to the cache.
                                foreach (var p in propDefinitions)
                                {
                                    Type tObjectSelectorType = null;
                                    object tObjectSelectorParam1 = null;
                                    // TextBox is the fallback for any PropertyType not listed in
                                    // the switch below.
                                    FilterParameterEditor filterParameterEditor = FilterParameterEditor.TextBox;
                                    switch (p.PropertyType)
                                    {
                                        case PropertyType.Text:
                                            filterParameterEditor = FilterParameterEditor.TextBox;
                                            break;
                                        case PropertyType.TextArea:
                                            filterParameterEditor = FilterParameterEditor.MultilineTextBox;
                                            break;
                                        case PropertyType.Integer:
                                            filterParameterEditor = FilterParameterEditor.IntegerBox;
                                            break;
                                        case PropertyType.Decimal:
                                            filterParameterEditor = FilterParameterEditor.DecimalBox;
                                            break;
                                        case PropertyType.Currency:
                                            filterParameterEditor = FilterParameterEditor.CurrencyBox;
                                            break;
                                        case PropertyType.Date:
                                            filterParameterEditor = FilterParameterEditor.DatePicker;
                                            break;
                                        case PropertyType.DateTime:
                                            filterParameterEditor = FilterParameterEditor.DateTimePicker;
                                            break;
                                        case PropertyType.Boolean:
                                            filterParameterEditor = FilterParameterEditor.Checker;
                                            break;
                                        case PropertyType.Enumerator:
                                            filterParameterEditor = FilterParameterEditor.ComboBox;
                                            break;
                                        // Dictionary values need the type name stored with the
                                        // property. A blank name logs an error and skips the
                                        // property. A name that cannot be resolved leaves
                                        // tObjectSelectorType null, because Type.GetType returns
                                        // null for an unknown type and a thrown exception is only
                                        // logged, and the property is still added.
                                        case PropertyType.DictionaryValues:
                                            filterParameterEditor = FilterParameterEditor.Autocomplete;
                                            if (string.IsNullOrWhiteSpace(p.DictionaryObjectTypeName))
                                            {
                                                L.Error("string.IsNullOrWhiteSpace(p.DictionaryObjectTypeName), p.Name = {0}", p.Name);
                                                continue;
                                            }
                                            try
                                            {
                                                tObjectSelectorType = Type.GetType(p.DictionaryObjectTypeName);
                                            }
                                            catch ( Exception ex )
                                            {
                                                L.Exception(ex, "Type.GetType(p.DictionaryObjectTypeName) exception; p.DictionaryObjectTypeName={0}, p.Name={1}", p.DictionaryObjectTypeName, p.Name);
                                            }
                                            break;
                                        // Object-selector properties use a fixed dictionary list
                                        // type. For the department list, ObjectSelectorParam1
                                        // carries the view mode that picks organizations,
                                        // employees or departments.
                                        case PropertyType.Court:
                                            filterParameterEditor = FilterParameterEditor.ObjectSelector;
                                            tObjectSelectorType = typeof(Dictionary_Court_List);
                                            break;
                                        case PropertyType.Organization:
                                            filterParameterEditor = FilterParameterEditor.ObjectSelector;
                                            tObjectSelectorType = typeof(Dictionary_MinDepartment_List);
                                            tObjectSelectorParam1 = Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.ORGANIZATIONS;
                                            break;
                                        case PropertyType.Employee:
                                            filterParameterEditor = FilterParameterEditor.ObjectSelector;
                                            tObjectSelectorType = typeof(Dictionary_MinDepartment_List);
                                            tObjectSelectorParam1 = Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.EMPLOEES;
                                            break;
                                        case PropertyType.Department:
                                            filterParameterEditor = FilterParameterEditor.ObjectSelector;
                                            tObjectSelectorType = typeof(Dictionary_MinDepartment_List);
                                            tObjectSelectorParam1 = Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.DEPARTMENTS;
                                            break;
                                        case PropertyType.Persons:
                                            filterParameterEditor = FilterParameterEditor.ObjectSelector;
                                            tObjectSelectorType = typeof(Dictionary_ActPers_List);
                                            break;
                                        // Handled exactly like DictionaryValues: Autocomplete
                                        // editor, type resolved from the stored name, and a blank
                                        // name skips the property.
                                        case PropertyType.Results:
                                            filterParameterEditor = FilterParameterEditor.Autocomplete;
                                            if (string.IsNullOrWhiteSpace(p.DictionaryObjectTypeName))
                                            {
                                                L.Error("string.IsNullOrWhiteSpace(p.DictionaryObjectTypeName), p.Name = {0}", p.Name);
                                                continue;
                                            }
                                            try
                                            {
                                                tObjectSelectorType = Type.GetType(p.DictionaryObjectTypeName);
                                            }
                                            catch (Exception ex)
                                            {
                                                L.Exception(ex, "Type.GetType(p.DictionaryObjectTypeName) exception; p.DictionaryObjectTypeName={0}, p.Name={1}", p.DictionaryObjectTypeName, p.Name);
                                            }
                                            break;
                                    }

                                    ReportType? reportType = null;
                                    ArchMode? archMode = null;
                                    // Only Case, Executary, Inspection and Claim map to a report
                                    // type. For every other object type reportType stays null and
                                    // the property is skipped with a warning.
                                    switch (p.PropertyObjectType)
                                    {
                                        case PropertyObjectType.Case: // 1
                                            reportType = ReportType.Cases;
                                            archMode = ArchMode.CurrentOnly;
                                            break;
                                        case PropertyObjectType.FirstInstance: // 2
                                            break;
                                        case PropertyObjectType.Appeal: // 3
                                            break;
                                        case PropertyObjectType.Cassation: // 4
                                            break;
                                        case PropertyObjectType.Executary: // 5
                                            reportType = ReportType.Executions;
                                            break;
                                        case PropertyObjectType.Supervision: // 6
                                            break;
                                        case PropertyObjectType.SupervisionSupCourt: // 7
                                            break;
                                        case PropertyObjectType.Inspection: // 8
                                            reportType = ReportType.Inspections;
                                            break;
                                        case PropertyObjectType.Claim: // 9
                                            reportType = ReportType.Claims;
                                            break;
                                    }
                                    if (!reportType.HasValue)
                                    {
                                        L.Warn("PropertyObjectType not defined for property {0}", p.Name);
                                        continue;
                                    }
                                    // A property already added for this report type is skipped.
                                    // This covers a property reaching the same report type through
                                    // more than one binding row; the first row read wins.
                                    if (_CustomPropertiesFilterTypes[reportType.Value].ContainsKey(p.Id)) continue;
                                    _CustomPropertiesFilterTypes[reportType.Value].Add(p.Id,
                                        new FieldType()
                                        {
                                            CustomPropertyId = p.Id,
                                            DisplayName = p.Name,
                                            FilterParameterEditor = filterParameterEditor,
                                            FilterTypeEnum = FieldTypeEnum.CustomProperty,
                                            Variants = p.Variants,
                                            FilterCallback = (query, comparison, filterParameter, dataContext) =>
                                            {
                                                // The filter accepts a single long, int or short, or
                                                // a sequence of one of them, the objects picked in a
                                                // selector, or a text. Each value is turned into a
                                                // string for SelectObjectByCustomProperty.
                                                // Any other parameter type throws. The check order
                                                // matters only in that sequences and scalars are
                                                // told apart by their runtime type.
                                                IEnumerable<string> ids;
                                                if (filterParameter is IEnumerable<long>)
                                                {
                                                    // For example, new List<long> { 5, 7 } becomes the
                                                    // ids "5" and "7". The Select is lazy, so the
                                                    // strings are produced when
                                                    // SelectObjectByCustomProperty enumerates ids.
                                                    ids = (filterParameter as IEnumerable<long>).Select(fp => fp.ToString());
                                                }
                                                else if (filterParameter is long)
                                                {
                                                    ids = new List<string>() { ((long)filterParameter).ToString() };
                                                }
                                                else if (filterParameter is IEnumerable<int>)
                                                {
                                                    ids = (filterParameter as IEnumerable<int>).Select(fp => fp.ToString());
                                                }
                                                else if (filterParameter is int)
                                                {
                                                    // A boxed int, such as 3, becomes the single id "3".
                                                    // A boxed int is not a long, so it reaches this
                                                    // branch and not the long one.
                                                    ids = new List<string>() { ((int)filterParameter).ToString() };
                                                }
                                                else if (filterParameter is IEnumerable<short>)
                                                {
                                                    ids = (filterParameter as IEnumerable<short>).Select(fp => fp.ToString());
                                                }
                                                else if (filterParameter is short)
                                                {
                                                    ids = new List<string>() { ((short)filterParameter).ToString() };
                                                }
                                                else if (filterParameter is ObjectSelectorFilterParameter)
                                                {
                                                    // Each picked object's Id is turned into a string.
                                                    // ToList makes the list once, when the filter is
                                                    // applied.
                                                    ids = (filterParameter as ObjectSelectorFilterParameter).ObjectDefinitions.Select(fp => fp.Id.ToString()).ToList();
                                                }
                                                else if (filterParameter is string)
                                                {
                                                    // A text parameter is passed on as one id without
                                                    // conversion, so text properties are matched by
                                                    // their raw value.
                                                    ids = new List<string>() { (string)filterParameter };
                                                }
                                                else
                                                {
                                                    throw new ArgumentException();
                                                }
                                                // Finds the objects whose custom property value
                                                // matches the ids, for this property, object type
                                                // and property type. Only their ObjectId values are
                                                // used below.
                                                var tSelectByCustomProperty = dataContext.SelectObjectByCustomProperty(
                                                            p.Id,
                                                            p.PropertyObjectType,
                                                            p.PropertyType,
                                                            ids);
                                                IQueryable tQery = null;
                                                // Equal keeps rows whose ID is among the matching
                                                // objects. NotEqual keeps rows that have no match,
                                                // which works like an anti-join. Every other comparison
                                                // throws, even the ones that AllowedComparisonTypes
                                                // offers for text or numeric editors.
                                                switch (comparison)
                                                {
                                                    case ReportFilterComparison.Equal:
                                                        tQery = query.WhereObjectIdIn(tSelectByCustomProperty.Select(s => s.ObjectId), true);
                                                        break;
                                                    case ReportFilterComparison.NotEqual:
                                                        tQery = query.WhereObjectIdIn(tSelectByCustomProperty.Select(s => s.ObjectId), false);
                                                        break;
                                                    default:
                                                        throw new ArgumentException();
                                                }
                                                return tQery;
                                            },
                                            GetSelectorExpressionCallback = (dataContext) =>
                                            {
                                                // Passes this property's id, value type and object
                                                // type, plus the caller's data context, to
                                                // p_ActCustomPropertiesSelector and returns its
                                                // expression unchanged.
                                                return p_ActCustomPropertiesSelector(p.Id, p.PropertyType, p.PropertyObjectType, dataContext);
                                            },
                                            ObjectSelectorType = tObjectSelectorType,
                                            ObjectSelectorParam1 = tObjectSelectorParam1
                                        });
                                }
                            }
                        }
                        // This is scheduled whenever this thread found the cache null and took the
                        // lock, even if another thread had built it meanwhile. The action takes
                        // the same lock and sets the cache to null, so the next call rebuilds it
                        // from the database. Its null check makes a repeated run do nothing.
                        Deferred.Execute(() =>
                        {
                            lock (_CustomPropertiesFilterTypesLocker)
                            {
                                if (_CustomPropertiesFilterTypes == null)
                                    return;
                                _CustomPropertiesFilterTypes = null;
                            }
                        }, 500);
                    }
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Finds where a field kind is used. For CustomProperty it returns one entry for each
        /// report type whose cache holds that property id, and the list may be empty. For any other
        /// kind it returns a one-item list holding the first match in _FieldsTypes, in dictionary
        /// enumeration order, or null if no report type has that kind.
        /// </summary>
        public static IEnumerable<GetFilterTypeResult> GetFieldType(FieldTypeEnum fieldTypeEnum, long? customPropertyId = null)
        {
            L.Debug("");
            L.Debug("Enter method: filterTypeEnum={0}, customPropertyId={1}", fieldTypeEnum, customPropertyId);
            try
            {
                // A custom-property lookup has no meaning without an id, so it is rejected before
                // any cache access.
                if (fieldTypeEnum == FieldTypeEnum.CustomProperty && customPropertyId == null)
                {
                    throw new ArgumentException("filterTypeEnum == FilterTypeEnum.CustomProperty && customPropertyId == null");
                }

                List<GetFilterTypeResult> totalResult = new List<GetFilterTypeResult>();
                if (fieldTypeEnum == FieldTypeEnum.CustomProperty)
                {
                    InitCustomPropertiesFieldTypesDictionary();
                    lock (_CustomPropertiesFilterTypesLocker)
                    {
                        foreach (ReportType reportType in _CustomPropertiesFilterTypes.Keys)
                        {
                            if (!_CustomPropertiesFilterTypes[reportType].ContainsKey(customPropertyId.Value))
                                continue;
                            totalResult.Add(new GetFilterTypeResult()
                            {
                                ReportType = reportType,
                                FilterType = _CustomPropertiesFilterTypes[reportType][customPropertyId.Value]
                            });
                        }
                        // Returns while still holding the lock. The lock is released as control
                        // leaves the block, so the list is complete before other threads can touch
                        // the cache.
                        return totalResult;
                    }
                }
                else
                {
                    foreach (ReportType reportType in _FieldsTypes.Keys)
                    {
                        foreach (FieldType ft in _FieldsTypes[reportType])
                        {
                            if (ft.FilterTypeEnum != fieldTypeEnum) continue;
                            // Stops at the first match. Further report types that also contain
                            // this kind are not returned.
                            return new List<GetFilterTypeResult>()
                            {
                                new GetFilterTypeResult() {ReportType = reportType, FilterType = ft}
                            };
                        }
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Formats a person's name as surname, name and patronymic.
        /// </summary>
        private class EmployeeStruct
        {
            public string Surname { get; set; }
            public string Name { get; set; }
            public string Patronymic { get; set; }
            /// <summary>
            /// Null parts are replaced with empty strings on the object itself, then joined with
            /// single spaces. For example, Surname "A", Name null and Patronymic "B" gives "A  B",
            /// with two spaces.
            /// </summary>
            public override string ToString()
            {
                if (Surname == null)
                    Surname = "";
                if (Name == null)
                    Name = "";
                if (Patronymic == null)
                    Patronymic = "";
                return String.Format("{0} {1} {2}", Surname, Name, Patronymic);
            }
        }

        /// <summary>
        /// Holds a department's full and short names. Both start empty, so ToString has text to
        /// work with even before they are set.
        /// </summary>
        private class DepartmentStruct
        {
            public DepartmentStruct()
            {
                ShortName = "";
                Name = "";
            }

            public string ShortName { get; set; }
            public string Name { get; set; }
            /// <summary>
            /// Prefers the full name and falls back to the short name. For example, Name " " and
            /// ShortName "X" gives "X", because a whitespace-only name counts as absent. Null
            /// values are first replaced with empty strings on the object.
            /// </summary>
            public override string ToString()
            {
                if (ShortName == null)
                    ShortName = "";
                if (Name == null)
                    Name = "";
                if (!String.IsNullOrWhiteSpace(Name))
                {
                    return Name;
                }
                return ShortName;
            }
        }
    }
}
