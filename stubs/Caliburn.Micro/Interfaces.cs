// Stand-in for Caliburn.Micro 3.x: only the members this program calls. The interfaces its view models name.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Caliburn.Micro
{
    public interface IActivate
    {
        void Activate();
    }

    public interface IDeactivate
    {
        /// <param name="close">true when the item is being closed, not only hidden</param>
        void Deactivate(bool close);
    }

    public interface IHaveDisplayName
    {
        string DisplayName { get; set; }
    }

    public interface IParent
    {
        IEnumerable GetChildren();
    }

    public interface IHaveActiveItem
    {
        object ActiveItem { get; set; }
    }

    public interface IConductor : IParent
    {
        void ActivateItem(object item);

        /// <param name="close">true closes the item and takes it out of the conductor</param>
        void DeactivateItem(object item, bool close);

        event EventHandler<ActivationProcessedEventArgs> ActivationProcessed;
    }

    public interface IConductActiveItem : IConductor, IHaveActiveItem
    {
    }

    public class ActivationProcessedEventArgs : EventArgs
    {
        public ActivationProcessedEventArgs(object item, bool success)
        {
            Item = item;
            Success = success;
        }

        public object Item { get; }

        public bool Success { get; }
    }

    public interface IWindowManager
    {
        /// <returns>the window's DialogResult</returns>
        bool? ShowDialog(object rootModel, object context = null, IDictionary<string, object> settings = null);

        void ShowWindow(object rootModel, object context = null, IDictionary<string, object> settings = null);
    }
}
