/*
 * Creates, loads, saves and removes report template view models by id. It also shows Excel reports
 * for the selected list items and signals completion through a callback that takes an Exception.
 */
using BelviRo.TemplatedReports.Models;
using System;
using System.Collections.Generic;

namespace BelviRo.TemplatedReports.Services
{
    public interface IReportTemplateService
    {
        ReportTemplateViewModel CreateNew();

        void Remove(long id);

        ReportTemplateViewModel Load(long id);

        void Save(ReportTemplateViewModel model);

        void ShowExcelReports(IEnumerable<ReportTemplateListItemModel> selectedItems, Action<Exception> completedCallback);
    }
}
