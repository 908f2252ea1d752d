/*
 * Declares DocumentTemplateCategory, either NA or Case, and the IViewModelBaseObject contract for
 * view models that carry an id and can be saved.
 */
using BelleLor;

namespace BelviRo
{
    public enum DocumentTemplateCategory
    {
        NA, //Неопред.
        Case,
    }

    public interface IViewModelBaseObject
    {
        long Id { get; }

        bool IsNew { get; }

        void ObjectSaved(long id);

        bool IsReadOnly { get; }
    }
}
