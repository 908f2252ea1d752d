/*
 * Copies the report templates whose ids are given, in one call.
 */
using System.Collections.Generic;

namespace BelviRo.TemplatedReports.Services
{
    public interface IReportTemplateCopyService
    {
        void CopyReportTemplates(IEnumerable<long> ids);
    }
}
