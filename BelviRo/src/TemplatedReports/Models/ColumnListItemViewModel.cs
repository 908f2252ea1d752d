using System;
using System.Collections.Generic;
using System.Linq;

namespace BelviRo.TemplatedReports.Models
{
    /// <summary>
    /// One column of a template: the field whose value it shows, its place, and whether the rows
    /// are grouped by it or its values summed.
    /// </summary>
    public class ColumnListItemViewModel : ViewModelBase<ColumnListItemViewModel>
    {
        private readonly List<FieldType> _AllColumnTypes;

        public ColumnListItemViewModel(ReportType reportType, IViewManager viewManager, ReportTemplateViewModel owner)
        {
            _AllColumnTypes = FieldType.GetFieldTypes(reportType).Where(x => x.GetSelectorExpressionCallback != null).ToList();
            _ColumnTypes = _AllColumnTypes;
        }

        public override string Title
        {
            get { return ColumnType == null ? "Колонка" : ColumnType.DisplayName; }
            set { }
        }

        /// <summary>
        /// The fields of the report type that have a value to show and whose name holds the
        /// pattern.
        /// </summary>
        public IEnumerable<FieldType> ColumnTypes
        {
            get { return _ColumnTypes; }
            private set
            {
                _ColumnTypes = value;
                OnPropertyChanged(x => x.ColumnTypes);
            }
        }

        private IEnumerable<FieldType> _ColumnTypes;

        public void ApplyDisplayNameFilterToColumnTypes(string pattern)
        {
            ColumnTypes = string.IsNullOrWhiteSpace(pattern)
                ? _AllColumnTypes
                : _AllColumnTypes.Where(x => x.DisplayName != null && x.DisplayName.IndexOf(pattern.Trim(), StringComparison.CurrentCultureIgnoreCase) >= 0).ToList();
        }

        public FieldType ColumnType
        {
            get { return _ColumnType; }
            set
            {
                // A field of the custom-property cache may be another instance of the same field.
                if (value != null && !_AllColumnTypes.Contains(value))
                    value = _AllColumnTypes.FirstOrDefault(x => x.FilterTypeEnum == value.FilterTypeEnum && x.CustomPropertyId == value.CustomPropertyId) ?? value;
                // Typing a new pattern clears the box's selection; the chosen field stays.
                if (value == null && _ColumnType != null)
                    return;
                _ColumnType = value;
                OnPropertyChanged(x => x.ColumnType);
                OnPropertyChanged(x => x.Title);
                OnPropertyChanged(x => x.CanGroup);
                if (!CanGroup)
                    GroupByThisColumn = false;
            }
        }

        private FieldType _ColumnType;

        public bool CanGroup
        {
            get { return ColumnType != null && ColumnType.AllowGrouping; }
        }

        public bool GroupByThisColumn
        {
            get { return _GroupByThisColumn; }
            set
            {
                _GroupByThisColumn = value && CanGroup;
                OnPropertyChanged(x => x.GroupByThisColumn);
            }
        }

        private bool _GroupByThisColumn;

        public bool SumInThisColumn
        {
            get { return _SumInThisColumn; }
            set
            {
                _SumInThisColumn = value;
                OnPropertyChanged(x => x.SumInThisColumn);
            }
        }

        private bool _SumInThisColumn;

        public int Order { get; set; }
    }
}
