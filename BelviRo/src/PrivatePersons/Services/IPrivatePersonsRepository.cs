/*
 * Repository of private-person list items. GetList takes optional search text and pages with skip
 * and take, by default the first 100. Remove and CreateOrUpdate handle single items.
 */
using BelviRo.PrivatePersons.ViewModels;
using BelviRo.Services;
using System.Collections.Generic;

namespace BelviRo.PrivatePersons.Services
{
    public interface IPrivatePersonsRepository : IRepository
    {
        IEnumerable<PrivatePersonListItemViewModel> GetList(string searchText = null, int skip = 0, int take = 100);

        void Remove(PrivatePersonListItemViewModel person);

        void CreateOrUpdate(PrivatePersonListItemViewModel vm);
    }
}
