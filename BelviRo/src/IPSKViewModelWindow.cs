/*
 * A window that receives a view model, yields an optional result id and is told when it closes;
 * the generic form adds a typed Model.
 */
namespace BelviRo
{
    public interface IPSKViewModelWindow
    {
        void SetModel(ViewModelBase model);
        long? GetResultId();
        void Closed();
    }

    public interface IPSKViewModelWindow<T> : IPSKViewModelWindow where T : ViewModelBase
    {
        T Model { get; }
    }
}
