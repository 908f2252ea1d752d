/*
 * Keeps the filter list's commands and its validation and display state in step. SetFiltersOrders
 * makes each filter's Order equal its list position, which the move commands' can-execute checks
 * depend on. The indexer hook gives the Filters rule the text of the first failing filter each
 * time that rule is checked. RefreshFiltersColors walks the filters in order and gives each run of
 * Or-linked filters its own background brush.
 */
using BelviRo.TemplatedReports.Services;
using BelleLor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace BelviRo.TemplatedReports.Models
{
  public partial class ReportTemplateViewModel : ViewModelBaseObject<ReportTemplateViewModel>
  {
    #region AddFilterCommand

    /// <summary>
    /// Each command property here is assigned once in the constructor and is refreshed through
    /// OnCanExecuteChanged whenever the selection or the order changes.
    /// </summary>
    public CommandHandler AddFilterCommand { get; set; }

    #region Private members
    #endregion

    #endregion //AddFilterCommand

    #region RemoveFilterCommand

    public CommandHandler RemoveFilterCommand { get; set; }

    #region Private members
    #endregion

    #endregion //RemoveFilterCommand

    #region MoveFilterUpCommand

    public CommandHandler MoveFilterUpCommand { get; set; }

    #region Private members
    #endregion

    #endregion //MoveFilterUpCommand

    #region MoveFilterDownCommand

    public CommandHandler MoveFilterDownCommand { get; set; }

    #region Private members
    #endregion

    #endregion //MoveFilterDownCommand

    #region SelectReportOwnerCommand

    public CommandHandler SelectReportOwnerCommand { get; set; }

    #region Private members
    #endregion

    #endregion //SelectReportOwnerCommand

    #region Private members

    /// <summary>
    /// This is held so the indexer can set its message. The constructor gives it a condition but no
    /// message.
    /// </summary>
    private IValidationRule<ReportTemplateViewModel> _FiltersErrorRule;

    /// <summary>
    /// The filters rule reports the first filter's error, which is known only when the rule is
    /// checked, not when it is registered.
    /// </summary>
    public override string this[string columnName]
    {
      get
      {
        // Several rules watch Filters, but only this one gets its message changed here. When no
        // filter has an error, FirstOrDefault passes null.
        if (columnName == "Filters")
          _FiltersErrorRule.Message(Filters.Where(x => !string.IsNullOrWhiteSpace(x.Error)).Select(x => x.Error).FirstOrDefault());
        return base[columnName];
      }
    }

    /// <summary>
    /// This must run after every add, remove or move and before OnCanExecuteChanged, because the
    /// filter move commands compare Order, not the list index, against the bounds.
    /// </summary>
    private void SetFiltersOrders()
    {
      for(int i=0; i < this.Filters.Count; i++)
      {
        _Filters[i].Order = i;
      }
    }

    internal void RefreshFiltersColors()
    {
      L.Debug("");
      L.Debug("Enter method:");
      try
      {
        if (this.Filters == null) return;
        // There are six brushes, and the groups cycle through them, wrapping back to the first.
        List<Brush> colors = new List<Brush>() { Brushes.LightGreen, Brushes.LightSkyBlue, Brushes.NavajoWhite, Brushes.LightCoral, Brushes.Thistle, Brushes.SpringGreen };
        int colorIndex = 0;
        FilterListItemViewModel previous = null;
        foreach (var f in this.Filters)
        {
          // Example with logic Or, Or, And, And, Or, And: the first three filters get brush 0, the
          // fourth is Transparent, and the last two get brush 1. A filter whose logic is neither
          // value and follows a non-Or filter keeps its existing brush.
          if (f.Logic.Value == ReportFilterLogic.Or || (previous != null && previous.Logic.Value == ReportFilterLogic.Or))
          {
            f.BackgroundColor = colors[colorIndex];
          }
          else if (f.Logic.Value == ReportFilterLogic.And)
          {
            f.BackgroundColor = Brushes.Transparent;
          }

          if (previous != null)
          {
            if (previous.Logic.Value == ReportFilterLogic.Or)
            {
              previous.BackgroundColor = colors[colorIndex];
              if (f.Logic.Value == ReportFilterLogic.Or)
              {
                f.BackgroundColor = colors[colorIndex];
              }
              else if (f.Logic.Value == ReportFilterLogic.And)
              {
                // An And after an Or closes that group, so the next group starts on the following
                // brush.
                colorIndex++;
                if (colorIndex >= colors.Count) colorIndex = 0;
              }
            }
            else if (previous.Logic.Value == ReportFilterLogic.And)
            {
            }
          }

          previous = f;
        }
      }
      catch (Exception e)
      {
        L.Exception(e, "General exception");
        // After logging, the exception is rethrown with its stack intact. The finally block still
        // writes the leave entry.
        throw;
      }
      finally
      {
        L.Debug("Leave method");
        L.Debug("");
      }
    }

    #endregion
  }
}
