/*
 * A report-template editor's view model. It records the template's type, owner, name, archive mode
 * and its ordered filter and column lists, and checks them with validation rules registered in the
 * constructor. The constructor also builds the commands that add, remove and reorder filters and
 * columns and that pick an owner through a dialog. Each list keeps Order equal to position, and
 * selection setters and list edits re-raise the relevant commands' can-execute state. Changing the
 * report type, once confirmed, replaces both lists with empty ones. IsReadOnly combines the owner
 * with the current user's access rights.
 */
using BelviRo.TemplatedReports.Services;
using WELVOLOR.Core;
using BelleLor;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;

namespace BelviRo.TemplatedReports.Models
{
  public partial class ReportTemplateViewModel : ViewModelBaseObject<ReportTemplateViewModel>
  {
    #region ctor

    #region Private members

    private IViewManager _ViewManager = null;
    private IReportTemplateService _Service = null;

    #endregion

    /// <summary>
    /// The selection setters call OnCanExecuteChanged on command properties assigned further down,
    /// so nothing may set SelectedFilter or SelectedColumn before those assignments run.
    /// </summary>
    public ReportTemplateViewModel(long id, IViewManager viewManager, IReportTemplateService service)
      : base(id)
    {
      _ViewManager = viewManager;
      _Service = service;

      // Each rule pairs a property with a condition and a message. The conditions here hold for a
      // missing or blank value, or for a list entry missing its type or parameter.
      this.AddValidationRule(x => x.ReportType)
        .Condition(x => x.ReportType == null)
        .Message("Необходимо выбрать тип отчёта");

      this.AddValidationRule(x => x.ReportOwner)
        .Condition(x => x.ReportOwner == null)
        .Message("Необходимо выбрать владельца отчёта");

      this.AddValidationRule(x => x.Name)
        .Condition(x => string.IsNullOrWhiteSpace(x.Name))
        .Message("Необходимо заполнить поле 'Название отчёта'");

      // The message is the first filter's error, set each time the rule is checked (this[]).
      _FiltersErrorRule = this.AddValidationRule(x => x.Filters)
        .Condition(x => Filters.Any(c => !string.IsNullOrWhiteSpace(c.Error)));

      //Проверяем, что колонки выбраны
      this.AddValidationRule(x => x.Columns)
        .Condition(x => x.Columns.Count == 0)
        .Message("Необходимо добавить хотя бы одну колонку");

      //Проверка каждой колонки
      this.AddValidationRule(x => x.Columns)
        .Condition(x => Columns.Any(c => c.ColumnType == null))
        .Message("Необходимо выбрать тип колонки");

      //Проверка каждого фильтра
      this.AddValidationRule(x => x.Filters)
        .Condition(x => Filters.Any(c => c.FilterType == null))
        .Message("Необходимо выбрать тип фильтра");

      //Проверка каждого фильтра
      this.AddValidationRule(x => x.Filters)
        .Condition(x => Filters.Any(c => c.FilterParameter == null || (c.FilterParameter is string && string.IsNullOrWhiteSpace(c.FilterParameter as string))))
        .Message("Параметры фильтров не должны быть пустыми");

      #region AddFilterCommand
      AddFilterCommand = new CommandHandler(() =>
      {
        // This reads ReportType.Value, so a report type must already be chosen before a filter can
        // be added.
        FilterListItemViewModel item = new FilterListItemViewModel(ReportType.Value, this._ViewManager, this);
        Filters.Add(item);

        this.SelectedFilter = item;

        SetFiltersOrders();
        // The new filter is now last, so both move commands must re-evaluate after
        // SetFiltersOrders has renumbered the list.
        MoveFilterDownCommand.OnCanExecuteChanged(this);
        MoveFilterUpCommand.OnCanExecuteChanged(this);
        OnPropertyChanged(x => x.Filters);

        if (this.Filters.Count > 1)
        {
          // The filter just before the new one gets a LogicComboBoxVisibility notification, since
          // it is no longer last. With three filters, Skip(1).First() picks the one at index 1.
          var prev_filter = this.Filters.Skip(this.Filters.Count - 2).First();
          prev_filter.OnPropertyChanged(x => x.LogicComboBoxVisibility);
        }

      });

      #endregion //AddFilterCommand

      #region RemoveFilterCommand
      RemoveFilterCommand = new CommandHandler(() =>
      {
        // GetValueOrDefault turns a null answer into false, so dismissing the question cancels the
        // removal.
        if (!_ViewManager.ShowQuestion(this, "Вы уверены, что хотите удалить выбранный фильтр?", false).GetValueOrDefault()) return;

        Filters.Remove(SelectedFilter);
        this.SelectedFilter = null;

        SetFiltersOrders();
        MoveFilterDownCommand.OnCanExecuteChanged(this);
        MoveFilterUpCommand.OnCanExecuteChanged(this);
        OnPropertyChanged(x => x.Filters);

      },
        () =>
        {
          return SelectedFilter != null;
        }
        );

      #endregion //RemoveFilterCommand

      #region AddColumnCommand
      AddColumnCommand = new CommandHandler(() =>
      {
        // As with filters, ReportType must be set, because its Value is passed to the new column.
        ColumnListItemViewModel item = new ColumnListItemViewModel(ReportType.Value, this._ViewManager, this);
        Columns.Add(item);

        this.SelectedColumn = item;

        SetColumnsOrders();
        MoveUpCommand.OnCanExecuteChanged(this);
        MoveDownCommand.OnCanExecuteChanged(this);
        OnPropertyChanged(x => x.Columns);
      });

      #endregion //AddColumnCommand

      #region RemoveColumnCommand
      RemoveColumnCommand = new CommandHandler(() =>
      {
        if (!_ViewManager.ShowQuestion(this, "Вы уверены, что хотите удалить выбранную колонку?", false).GetValueOrDefault()) return;

        Columns.Remove(SelectedColumn);
        this.SelectedColumn = null;

        SetColumnsOrders();
        MoveUpCommand.OnCanExecuteChanged(this);
        MoveDownCommand.OnCanExecuteChanged(this);
        OnPropertyChanged(x => x.Columns);
      },
        () =>
        {
          return SelectedColumn != null;
        }
        );

      #endregion //RemoveColumnCommand

      #region MoveUpCommand
      MoveUpCommand = new CommandHandler(() =>
      {
        var selcol = SelectedColumn;
        var index = _Columns.IndexOf(selcol);
        // This covers both a selection not found in the list (-1) and the first item. Otherwise,
        // with index 3, the column is removed and reinserted at 2.
        if (index <= 0) return;
        Columns.Remove(selcol);
        _Columns.Insert(index - 1, selcol);

        // Reassigning the selection runs the setter, which also refreshes the remove and move
        // commands.
        this.SelectedColumn = selcol;

        SetColumnsOrders();
        MoveUpCommand.OnCanExecuteChanged(this);
        MoveDownCommand.OnCanExecuteChanged(this);
      },
        () =>
        {
          // Order is compared rather than the list index, so SetColumnsOrders has to have run
          // after every change.
          return SelectedColumn != null && SelectedColumn.Order > 0;
        }
        );

      #endregion //MoveUpCommand

      #region MoveDownCommand
      MoveDownCommand = new CommandHandler(() =>
      {
        var selcol = SelectedColumn;
        var index = _Columns.IndexOf(selcol);
        // This guards the last position: with four columns, index 3 returns. From index 1, the
        // column is removed and reinserted at 2, past its old neighbour.
        if (index >= _Columns.Count - 1) return;
        Columns.Remove(selcol);
        _Columns.Insert(index + 1, selcol);

        this.SelectedColumn = selcol;

        SetColumnsOrders();
        MoveUpCommand.OnCanExecuteChanged(this);
        MoveDownCommand.OnCanExecuteChanged(this);
      },
        () =>
        {
          return SelectedColumn != null && SelectedColumn.Order < Columns.Count - 1;
        }
        );
      #endregion //MoveDownCommand

      #region MoveFilterUpCommand
      MoveFilterUpCommand = new CommandHandler(() =>
      {
        var sel = this.SelectedFilter;
        var index = _Filters.IndexOf(sel);
        // This is the same pattern as MoveUpCommand, applied to _Filters, which is the collection
        // Filters returns.
        if (index <= 0) return;
        Filters.Remove(sel);
        _Filters.Insert(index - 1, sel);

        this.SelectedFilter = sel;

        SetFiltersOrders();
        MoveFilterUpCommand.OnCanExecuteChanged(this);
        MoveFilterDownCommand.OnCanExecuteChanged(this);
      },
        () =>
        {
          return SelectedFilter != null && SelectedFilter.Order > 0;
        }
        );

      #endregion //MoveFilterUpCommand

      #region MoveFilterDownCommand
      MoveFilterDownCommand = new CommandHandler(() =>
      {
        var sel = this.SelectedFilter;
        var index = _Filters.IndexOf(sel);
        // The last filter stays put. Otherwise the filter moves one place down and is renumbered.
        if (index >= _Filters.Count - 1) return;
        Filters.Remove(sel);
        _Filters.Insert(index + 1, sel);

        this.SelectedFilter = sel;

        SetFiltersOrders();
        MoveFilterUpCommand.OnCanExecuteChanged(this);
        MoveFilterDownCommand.OnCanExecuteChanged(this);
      },
        () =>
        {
          return SelectedFilter != null && SelectedFilter.Order < Filters.Count - 1;
        }
        );
      #endregion //MoveFilterDownCommand

      #region SelectReportOwnerCommand
      SelectReportOwnerCommand = new CommandHandler(() =>
      {
        // This opens the department list dialog in its employee view mode and reads back the
        // chosen ids and display names.
        var result = _ViewManager.ShowOldDialog(typeof(Dictionary_MinDepartment_List), -1L, Dictionary_MinDepartment_List.DEPARTMENT_VIEWMODE.JUDICAL_EMPLOEES);
        if(result != null && result.SelectedIds != null && result.SelectedIds.Count > 0)
        {
          ObjectSelectorFilterParameter param = new ObjectSelectorFilterParameter();
          param.ObjectDefinitions = new List<ObjectSelectorFilterParameter.ObjectDefinition>();
          // Only the first selected id and its display name are kept, so the owner always holds
          // one definition. An empty or null result leaves ReportOwner unchanged.
          param.ObjectDefinitions.Add(new ObjectSelectorFilterParameter.ObjectDefinition() { Id = result.SelectedIds.First(), DisplayName = result.SelectedDisplayNames.First() });

          this.ReportOwner = param;
        }
      }, () => true);
      #endregion
    }

    #endregion

    #region Properties

    #region Title

    public override string Title
    {
      get
      {
        // A blank _Title falls back to the default caption. Because the Name setter copies into
        // Title, the caption follows the name.
        return string.IsNullOrWhiteSpace(_Title) ? "Шаблон отчёта" : _Title;
      }

      set
      {
        _Title = value;
        OnPropertyChanged(x => x.Title);
      }
    }

    #region Private members

    private string _Title = "";

    #endregion

    #endregion //Title

    #region Name

    public string Name
    {
      get
      {
        return _Name;
      }
      set
      {
        _Name = value;
        OnPropertyChanged(x => x.Name);
        Title = value;
      }
    }

    #region Private members

    private string _Name = "";

    #endregion

    #endregion //Name

    #region Description

    public string Description
    {
      get
      {
        return _Description;
      }
      set
      {
        _Description = value;
        OnPropertyChanged(x => x.Description);
      }
    }

    #region Private members

    private string _Description;

    #endregion

    #endregion //Description

    #region ReportType

    public EnumItem<ReportType> ReportType
    {
      get
      {
        return _ReportType;
      }
      set
      {
        // Changing the type discards all filters and columns, so the user is asked first when
        // either exists. Declining leaves the old type in place.
        if (this.Filters.Count > 0 || this.Columns.Count > 0)
        {
          if (!_ViewManager.ShowQuestion(this, "Изменение типа отчёта приведёт к сбросу фильтров и колонок. Вы уверены, что хотите изменить тип отчёта?", false).GetValueOrDefault()) return;
        }

        // The value is stored only after confirmation. ArchModeVisibility is re-raised because it
        // is computed from ReportType.
        _ReportType = value;
        OnPropertyChanged(x => x.ReportType);
        OnPropertyChanged(x => x.ArchModeVisibility);
        // A default archive mode is set only when none exists, so an earlier choice survives a
        // type change.
        if (this.ArchMode == null) this.ArchMode = new EnumItem<ArchMode>(BelviRo.TemplatedReports.Models.ArchMode.CurrentOnly);
        // The collections are replaced, not cleared, and the setters raise Filters and Columns
        // changes. SelectedFilter and SelectedColumn are not touched here.
        Filters = new ObservableCollection<FilterListItemViewModel>();
        Columns = new ObservableCollection<ColumnListItemViewModel>();
      }
    }

    public IEnumerable<EnumItem<ReportType>> ReportTypes
    {
      get { return EnumItem<ReportType>.GetAllItems(); }
    }

    #region Private members

    private dynamic _ReportType;

    #endregion

    #endregion //ReportType

    #region ArchMode

    public EnumItem<ArchMode> ArchMode
    {
      get
      {
        return _ArchMode;
      }
      set
      {
        _ArchMode = value;
        OnPropertyChanged(x => x.ArchMode);
      }
    }

    public IEnumerable<EnumItem<ArchMode>> ArchModes
    {
      get { return EnumItem<ArchMode>.GetAllItems(); }
    }

    #region Private members

    private dynamic _ArchMode;

    #endregion

    #endregion //ArchMode

    #region ArchModeVisibility

    public Visibility ArchModeVisibility
    {
      get
      {
        // The null-conditional makes an unset ReportType give Collapsed, so the control shows only
        // for the Cases type.
        return this.ReportType?.Value == BelviRo.TemplatedReports.Models.ReportType.Cases ? Visibility.Visible : Visibility.Collapsed;
      }
    }

    #endregion //ArchModeVisibility

    #region ConsiderSubscriptions

    public bool ConsiderSubscriptions
    {
      get { return _ConsiderSubscriptions; }
      set
      {
        _ConsiderSubscriptions = value;
        OnPropertyChanged(x => x.ConsiderSubscriptions);
      }
    }

    #region Private members

    /// <summary>
    /// This is true until changed.
    /// </summary>
    private bool _ConsiderSubscriptions = true;

    #endregion

    #endregion

    #region Filters

    /// <summary>
    /// Gets or sets the property value
    /// </summary>
    public ObservableCollection<FilterListItemViewModel> Filters
    {
      get { return _Filters; }
      set
      {
        _Filters = value;
        OnPropertyChanged(x => x.Filters);
      }
    }

    #region Private members

    /// <summary>
    /// The list starts empty rather than null, so Count checks in the ReportType setter and in
    /// validation work on a new model.
    /// </summary>
    private ObservableCollection<FilterListItemViewModel> _Filters = new ObservableCollection<FilterListItemViewModel>();

    #endregion

    #endregion //Filters

    #region SelectedFilter

    public FilterListItemViewModel SelectedFilter
    {
      get
      {
        return _SelectedFilter;
      }
      set
      {
        _SelectedFilter = value;
        OnPropertyChanged(x => x.SelectedFilter);
        // Every filter command that depends on the selection re-evaluates whenever the selection
        // changes, including when it is set to null after a removal.
        RemoveFilterCommand.OnCanExecuteChanged(this);
        MoveFilterDownCommand.OnCanExecuteChanged(this);
        MoveFilterUpCommand.OnCanExecuteChanged(this);
      }
    }

    #region Private members

    private FilterListItemViewModel _SelectedFilter;

    #endregion

    #endregion //SelectedFilter

    #region Columns

    /// <summary>
    /// Gets or sets the property value
    /// </summary>
    public ObservableCollection<ColumnListItemViewModel> Columns
    {
      get { return _Columns; }
      set
      {
        _Columns = value;
        OnPropertyChanged(x => x.Columns);
      }
    }

    #region Private members

    private ObservableCollection<ColumnListItemViewModel> _Columns = new ObservableCollection<ColumnListItemViewModel>();

    #endregion

    #endregion //Columns

    #region SelectedColumn

    public ColumnListItemViewModel SelectedColumn
    {
      get
      {
        return _SelectedColumn;
      }
      set
      {
        _SelectedColumn = value;
        OnPropertyChanged(x => x.SelectedColumn);
        // This mirrors SelectedFilter for the column commands.
        RemoveColumnCommand.OnCanExecuteChanged(this);
        MoveUpCommand.OnCanExecuteChanged(this);
        MoveDownCommand.OnCanExecuteChanged(this);
      }
    }

    #region Private members

    private ColumnListItemViewModel _SelectedColumn;

    #endregion

    #endregion //SelectedColumn

    #region ReportOwner

    public override bool IsReadOnly
    {
      get
      {
        // The first branch applies when every owner definition's id equals the logged-in
        // employee's id, which All also reports for an empty list. There, either the own-templates
        // right or the any-template right makes the model editable. Otherwise, including a null
        // owner, only the any-template right does.
        if (ReportOwner != null
           && ReportOwner.ObjectDefinitions.All(x => x.Id == LoginCtrl.m_LoggedInUser.EmploeeId))
          return !AccessControl.HasAnyRight(AccessControl.Right.AddViewRemoveOwnReportsTemplates, AccessControl.Right.AddViewRemoveAnyReportTemplate);
        else
          return !AccessControl.HasAnyRight(AccessControl.Right.AddViewRemoveAnyReportTemplate);
      }
    }

    public ObjectSelectorFilterParameter ReportOwner
    {
      get
      {
        return _ReportOwner;
      }
      set
      {
        _ReportOwner = value;
        OnPropertyChanged(x => x.ReportOwner);
      }
    }

    #region Private members

    private ObjectSelectorFilterParameter _ReportOwner = null;

    #endregion

    #endregion //ReportOwner

    #endregion

    #region Commands

    #region AddColumnCommand

    public CommandHandler AddColumnCommand { get; set; }

    #endregion //AddColumnCommand

    #region RemoveColumnCommand

    public CommandHandler RemoveColumnCommand { get; set; }

    #endregion //RemoveColumnCommand

    #region MoveUpCommand

    public CommandHandler MoveUpCommand { get; set; }

    #endregion //MoveUpCommand

    #region MoveDownCommand

    public CommandHandler MoveDownCommand { get; set; }

    #endregion //MoveDownCommand

    #region Private members

    /// <summary>
    /// This gives each column an Order equal to its index. The column move commands' can-execute
    /// checks rely on it, so it runs after each add, remove or move.
    /// </summary>
    private void SetColumnsOrders()
    {
      for (int i = 0; i < this.Columns.Count; i++)
      {
        _Columns[i].Order = i;
      }
    }

    #endregion

    #endregion
  }
}
