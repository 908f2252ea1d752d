/*
 * Generic lifecycle for one view model type: create, load by id, save and remove by id.
 */
namespace BelviRo.Tasks.Services
{
    public interface ITaskService<Model> where Model : ViewModelBase
    {
        Model CreateNew();
        Model Load(long id);
        void Save(Model model);
        void Remove(long id);
    }
}
