/*
 * Duplicates report templates in one database context. It loads the rows whose Id is in the given
 * list and queues one insert per row, copying the description, owner and config with a fixed
 * prefix added to the name. All inserts are committed together by a single SubmitChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelviRo.TemplatedReports.Services
{
    public class ReportTemplateCopyService : IReportTemplateCopyService
    {
        public void CopyReportTemplates(IEnumerable<long> ids)
        {
            if (ids == null)
                throw new ArgumentNullException(nameof(ids));

            using (var c = new TelraDor.VeltatecDataContext(BelleLor.WELVOLORSettings.DataBaseSettings.Default.ConnectionString))
            {
                // Ids with no matching row are skipped, and an Id listed twice still produces one
                // copy, because each row is loaded once.
                var templates = c.T_REPORT_TEMPLATEs.Where(x => ids.Contains(x.Id)).ToList();

                foreach (var t in templates)
                {
                    var copy = new TelraDor.T_REPORT_TEMPLATE
                    {
                        Description = t.Description,
                        Name = $"Копия {t.Name}",
                        OwnerId = t.OwnerId,
                        ReportConfig = t.ReportConfig
                    };

                    c.T_REPORT_TEMPLATEs.InsertOnSubmit(copy);
                }

                c.SubmitChanges();
            }
        }
    }
}
