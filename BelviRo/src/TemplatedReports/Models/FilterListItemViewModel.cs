using BelleLor;
using WELVOLOR.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using TelraDor;

namespace BelviRo.TemplatedReports.Models
{
    /// <summary>
    /// One row of a template's filter list: the field, the comparison, the parameter and the logic
    /// that joins the row to the next one (the last row has none). The parameter has the form the
    /// field's filter reads: text for text boxes, decimal or int for number boxes,
    /// CostFilterParameter for money, bool for the check box, the variant's id for the combo box,
    /// DateTimeRelativeValueEnumModel for dates and ObjectSelectorFilterParameter for the object
    /// selector and the autocomplete box.
    /// </summary>
    public class FilterListItemViewModel : ViewModelBase<FilterListItemViewModel>
    {
        private readonly IViewManager _ViewManager;
        private readonly ReportTemplateViewModel _Owner;
        private readonly List<FieldType> _AllFilterTypes;

        public FilterListItemViewModel(ReportType reportType, IViewManager viewManager, ReportTemplateViewModel owner)
        {
            _ViewManager = viewManager;
            _Owner = owner;
            _AllFilterTypes = FieldType.GetFieldTypes(reportType).Where(x => x.FilterCallback != null).ToList();
            _FilterTypes = _AllFilterTypes;
            _Logic = new EnumItem<ReportFilterLogic>(ReportFilterLogic.And);
            DateVariants = new ObservableCollection<DateTimeRelativeValueEnumModel>(
                Enum.GetValues(typeof(DateTimeRelativeValueEnum)).Cast<DateTimeRelativeValueEnum>()
                    .Select(x => new DateTimeRelativeValueEnumModel(this, new DateTimeRelativeValue { ValueEnum = x })));

            if (_Owner != null)
            {
                // The logic box hides on the last row and the colours follow the rows, so both are
                // refreshed whenever a row is added, removed or moved.
                _Owner.Filters.CollectionChanged += (s, e) =>
                {
                    OnPropertyChanged(x => x.LogicComboBoxVisibility);
                    if (s == _Owner.Filters && _Owner.Filters.Contains(this))
                        _Owner.RefreshFiltersColors();
                };
            }

            this.AddValidationRule(x => x.Comparison)
                .Condition(x => x.FilterType != null && x.Comparison == null)
                .Message("Необходимо выбрать условие фильтра");

            this.AddValidationRule(x => x.FilterParameter)
                .Condition(x => x.FilterParameter is ObjectSelectorFilterParameter
                    && ((ObjectSelectorFilterParameter)x.FilterParameter).ObjectDefinitions.Count == 0)
                .Message("Необходимо выбрать значения фильтра");

            this.AddValidationRule(x => x.FilterParameter)
                .Condition(x => x.FilterParameter is DateTimeRelativeValueEnumModel && x.FilterParameter.ToString() == "")
                .Message("Необходимо выбрать дату фильтра");

            this.AddValidationRule(x => x.FilterParameter)
                .Condition(x => x.FilterParameter is CostFilterParameter
                    && ((CostFilterParameter)x.FilterParameter).FromSum == null && ((CostFilterParameter)x.FilterParameter).ToSum == null)
                .Message("Необходимо указать сумму фильтра");

            ObjectSelectorSelectCommand = new CommandHandler(() =>
            {
                var result = _ViewManager.ShowOldDialog(FilterType.ObjectSelectorType, -1L, FilterType.ObjectSelectorParam1);
                if (result != null && result.SelectedIds != null && result.SelectedIds.Count > 0)
                {
                    ObjectSelectorFilterParameter param = new ObjectSelectorFilterParameter();
                    param.ObjectDefinitions = result.SelectedIds
                        .Select((id, i) => new ObjectSelectorFilterParameter.ObjectDefinition()
                        {
                            Id = id,
                            DisplayName = result.SelectedDisplayNames != null && i < result.SelectedDisplayNames.Count ? result.SelectedDisplayNames[i] : id.ToString()
                        }).ToList();
                    FilterParameter = param;
                }
            }, () => FilterType != null && FilterType.ObjectSelectorType != null);
        }

        public override string Title
        {
            get { return FilterType == null ? "Фильтр" : FilterType.DisplayName; }
            set { }
        }

        /// <summary>
        /// Unlike the base, which only reports what the bindings have asked for, this checks every
        /// rule of the row.
        /// </summary>
        public override string Error
        {
            get
            {
                var errors = _validationRules.Keys.Select(x => this[x]).Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
                return errors.Count == 0 ? string.Empty : string.Join("", errors).TrimEnd();
            }
        }

        #region FilterTypes

        /// <summary>
        /// The filterable fields of the report type whose name holds the pattern.
        /// </summary>
        public IEnumerable<FieldType> FilterTypes
        {
            get { return _FilterTypes; }
            private set
            {
                _FilterTypes = value;
                OnPropertyChanged(x => x.FilterTypes);
            }
        }

        private IEnumerable<FieldType> _FilterTypes;

        public void ApplyDisplayNameFilterToFilterTypes(string pattern)
        {
            FilterTypes = string.IsNullOrWhiteSpace(pattern)
                ? _AllFilterTypes
                : _AllFilterTypes.Where(x => x.DisplayName != null && x.DisplayName.IndexOf(pattern.Trim(), StringComparison.CurrentCultureIgnoreCase) >= 0).ToList();
        }

        #endregion

        #region FilterType

        /// <summary>
        /// Choosing another field resets the comparison and the parameter to the first comparison
        /// and the empty value of the field's editor. Loading a saved filter sets the field first,
        /// then its comparison and parameter.
        /// </summary>
        public FieldType FilterType
        {
            get { return _FilterType; }
            set
            {
                // A field of the custom-property cache may be another instance of the same field.
                if (value != null && !_AllFilterTypes.Contains(value))
                    value = _AllFilterTypes.FirstOrDefault(x => x.FilterTypeEnum == value.FilterTypeEnum && x.CustomPropertyId == value.CustomPropertyId) ?? value;
                // Typing a new pattern clears the box's selection; the chosen field stays.
                if (value == null && _FilterType != null)
                    return;
                bool changed = value != _FilterType;
                _FilterType = value;
                OnPropertyChanged(x => x.FilterType);
                OnPropertyChanged(x => x.Comparisons);
                OnPropertyChanged(x => x.Title);
                if (changed && value != null)
                {
                    Comparison = Comparisons.FirstOrDefault();
                    FilterParameter = CreateEmptyParameter(value);
                    _AutocompleteSource = null;
                    AutocompleteVariants = null;
                }
            }
        }

        private FieldType _FilterType;

        private object CreateEmptyParameter(FieldType fieldType)
        {
            switch (fieldType.FilterParameterEditor)
            {
                case FilterParameterEditor.CurrencyBox:
                    return new CostFilterParameter();
                case FilterParameterEditor.Checker:
                    return false;
                default:
                    return null;
            }
        }

        #endregion

        #region Comparison

        public IEnumerable<EnumItem<ReportFilterComparison>> Comparisons
        {
            get
            {
                return FilterType == null
                    ? new List<EnumItem<ReportFilterComparison>>()
                    : FilterType.AllowedComparisonTypes.Select(x => new EnumItem<ReportFilterComparison>(x)).ToList();
            }
        }

        public EnumItem<ReportFilterComparison> Comparison
        {
            get { return _Comparison; }
            set
            {
                _Comparison = value;
                OnPropertyChanged(x => x.Comparison);
            }
        }

        private EnumItem<ReportFilterComparison> _Comparison;

        #endregion

        #region FilterParameter

        public object FilterParameter
        {
            get { return _FilterParameter; }
            set
            {
                // A loaded date replaces the variant of the same kind, so the combo box shows it.
                var date = value as DateTimeRelativeValueEnumModel;
                if (date != null && date.ValueEnum != null && !DateVariants.Contains(date))
                {
                    var variant = DateVariants.FirstOrDefault(x => x.ValueEnum.Value == date.ValueEnum.Value);
                    if (variant != null)
                        DateVariants[DateVariants.IndexOf(variant)] = date;
                }
                _FilterParameter = value;
                OnPropertyChanged(x => x.FilterParameter);
                OnPropertyChanged(x => x.DecimalParameter);
                OnPropertyChanged(x => x.IntegerParameter);
                OnPropertyChanged(x => x.AutocompleteSelectedItem);
            }
        }

        private object _FilterParameter;

        /// <summary>
        /// The parameter of a decimal box.
        /// </summary>
        public decimal? DecimalParameter
        {
            get { return FilterParameter as decimal?; }
            set { FilterParameter = value; }
        }

        /// <summary>
        /// The parameter of an integer box.
        /// </summary>
        public int? IntegerParameter
        {
            get { return FilterParameter as int?; }
            set { FilterParameter = value; }
        }

        /// <summary>
        /// The choices of a date filter: every relative period and a picked date.
        /// </summary>
        public ObservableCollection<DateTimeRelativeValueEnumModel> DateVariants { get; private set; }

        public bool DatePickerDropDownOpened
        {
            get { return _DatePickerDropDownOpened; }
            set
            {
                _DatePickerDropDownOpened = value;
                OnPropertyChanged(x => x.DatePickerDropDownOpened);
            }
        }

        private bool _DatePickerDropDownOpened;

        #endregion

        #region Autocomplete

        /// <summary>
        /// The suggestions of an autocomplete filter: the field's variants, or the rows of its
        /// dictionary table (ObjectSelectorType) that are not removed.
        /// </summary>
        public IEnumerable<ObjectSelectorFilterParameter.ObjectDefinition> AutocompleteVariants
        {
            get
            {
                if (_AutocompleteVariants == null && FilterParameter is ObjectSelectorFilterParameter)
                    return ((ObjectSelectorFilterParameter)FilterParameter).ObjectDefinitions;
                return _AutocompleteVariants;
            }
            private set
            {
                _AutocompleteVariants = value;
                OnPropertyChanged(x => x.AutocompleteVariants);
            }
        }

        private IEnumerable<ObjectSelectorFilterParameter.ObjectDefinition> _AutocompleteVariants;
        private List<ObjectSelectorFilterParameter.ObjectDefinition> _AutocompleteSource;

        public void ApplyPatternToAutocompleteVariants(string pattern)
        {
            if (FilterType == null)
                return;
            if (_AutocompleteSource == null)
            {
                if (FilterType.Variants != null)
                {
                    _AutocompleteSource = FilterType.Variants.ToList();
                }
                else if (FilterType.ObjectSelectorType != null && typeof(IEnumeratorTable).IsAssignableFrom(FilterType.ObjectSelectorType))
                {
                    using (VeltatecDataContext dc = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                    {
                        _AutocompleteSource = ((IEnumerable)dc.GetTable(FilterType.ObjectSelectorType)).Cast<IEnumeratorTable>()
                            .Where(x => !x.IsRemoved)
                            .Select(x => new ObjectSelectorFilterParameter.ObjectDefinition() { Id = x.ID, DisplayName = x.NAME })
                            .OrderBy(x => x.DisplayName)
                            .ToList();
                    }
                }
                else
                {
                    _AutocompleteSource = new List<ObjectSelectorFilterParameter.ObjectDefinition>();
                }
            }
            AutocompleteVariants = string.IsNullOrWhiteSpace(pattern)
                ? _AutocompleteSource
                : _AutocompleteSource.Where(x => x.DisplayName != null && x.DisplayName.IndexOf(pattern.Trim(), StringComparison.CurrentCultureIgnoreCase) >= 0).ToList();
        }

        public ObjectSelectorFilterParameter.ObjectDefinition AutocompleteSelectedItem
        {
            get
            {
                var param = FilterParameter as ObjectSelectorFilterParameter;
                return param == null ? null : param.ObjectDefinitions.FirstOrDefault();
            }
            set
            {
                if (value == null)
                    return;
                FilterParameter = new ObjectSelectorFilterParameter()
                {
                    ObjectDefinitions = new List<ObjectSelectorFilterParameter.ObjectDefinition>() { value }
                };
            }
        }

        #endregion

        #region Logic

        public IEnumerable<EnumItem<ReportFilterLogic>> LogicItems
        {
            get { return EnumItem<ReportFilterLogic>.GetAllItems(); }
        }

        public EnumItem<ReportFilterLogic> Logic
        {
            get { return _Logic; }
            set
            {
                _Logic = value ?? new EnumItem<ReportFilterLogic>(ReportFilterLogic.And);
                OnPropertyChanged(x => x.Logic);
                if (_Owner != null)
                    _Owner.RefreshFiltersColors();
            }
        }

        private EnumItem<ReportFilterLogic> _Logic;

        /// <summary>
        /// The logic joins a row to the next one, so the last row has none.
        /// </summary>
        public Visibility LogicComboBoxVisibility
        {
            get { return _Owner != null && _Owner.Filters.LastOrDefault() == this ? Visibility.Hidden : Visibility.Visible; }
        }

        public Brush BackgroundColor
        {
            get { return _BackgroundColor; }
            set
            {
                _BackgroundColor = value;
                OnPropertyChanged(x => x.BackgroundColor);
            }
        }

        private Brush _BackgroundColor = Brushes.Transparent;

        #endregion

        public int Order { get; set; }

        public CommandHandler ObjectSelectorSelectCommand { get; private set; }
    }
}
