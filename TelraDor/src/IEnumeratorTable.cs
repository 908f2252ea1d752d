/*
 * Shape of a lookup-table row: a numeric ID, NAME, Description and an IsRemoved flag, all
 * settable.
 */
using WELVOLOR.Core;
using BelviRo;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Data.Linq.Mapping;
using System.Windows;

namespace TelraDor
{
    public interface IEnumeratorTable
    {
        long ID { get; set; }

        string NAME { get; set; }

        bool IsRemoved { get; set; }

        string Description { get; set; }
    }
}
