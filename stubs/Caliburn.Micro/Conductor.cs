// Stand-in for Caliburn.Micro 3.x: only the members this program calls. Conductors: one item, or a collection with one active item.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Caliburn.Micro
{
    /// <summary>What both conductors share: the active item, its activation and the ActivationProcessed event.</summary>
    public abstract class ConductorBase<T> : Screen, IConductActiveItem where T : class
    {
        private T _ActiveItem;

        public T ActiveItem
        {
            get { return _ActiveItem; }
            set { ActivateItem(value); }
        }

        object IHaveActiveItem.ActiveItem
        {
            get { return ActiveItem; }
            set { ActiveItem = (T)value; }
        }

        public event EventHandler<ActivationProcessedEventArgs> ActivationProcessed;

        public abstract void ActivateItem(T item);

        public abstract void DeactivateItem(T item, bool close);

        public abstract IEnumerable<T> GetChildren();

        protected virtual void OnActivationProcessed(T item, bool success)
        {
            ActivationProcessed?.Invoke(this, new ActivationProcessedEventArgs(item, success));
        }

        void IConductor.ActivateItem(object item) => ActivateItem((T)item);

        void IConductor.DeactivateItem(object item, bool close) => DeactivateItem((T)item, close);

        IEnumerable IParent.GetChildren() => GetChildren();

        /// <summary>Deactivates the previous item (closing it if asked), takes and activates the new one.</summary>
        internal void ChangeActiveItem(T newItem, bool closePrevious)
        {
            var previous = _ActiveItem;
            if (previous != null && !ReferenceEquals(previous, newItem))
                (previous as IDeactivate)?.Deactivate(closePrevious);
            if (newItem != null)
            {
                Adopt(newItem);
                if (IsActive)
                    (newItem as IActivate)?.Activate();
            }
            _ActiveItem = newItem;
            NotifyOfPropertyChange(nameof(ActiveItem));
            OnActivationProcessed(newItem, true);
        }

        /// <summary>Makes the item one of this conductor's items.</summary>
        internal abstract void Adopt(T item);

        /// <summary>Re-activating the active item only confirms it.</summary>
        internal bool ConfirmIfActive(T item)
        {
            if (item == null || !ReferenceEquals(item, _ActiveItem)) return false;
            if (IsActive)
                (item as IActivate)?.Activate();
            OnActivationProcessed(item, true);
            return true;
        }

        /// <summary>Asks a screen whether it may close; other items always may.</summary>
        internal static void Guard(T item, Action<bool> then)
        {
            var screen = item as Screen;
            if (screen == null)
                then(true);
            else
                screen.CanClose(then);
        }

        internal override void ActivateChildren()
        {
            (ActiveItem as IActivate)?.Activate();
        }
    }

    /// <summary>Conducts one item at a time; activating another item closes the previous one.</summary>
    public class Conductor<T> : ConductorBase<T> where T : class
    {
        public override void ActivateItem(T item)
        {
            if (ConfirmIfActive(item)) return;
            if (ActiveItem == null)
            {
                ChangeActiveItem(item, true);
                return;
            }
            Guard(ActiveItem, canClose =>
            {
                if (canClose)
                    ChangeActiveItem(item, true);
                else
                    OnActivationProcessed(item, false);
            });
        }

        public override void DeactivateItem(T item, bool close)
        {
            if (item == null || !ReferenceEquals(item, ActiveItem)) return;
            if (!close)
            {
                (item as IDeactivate)?.Deactivate(false);
                return;
            }
            Guard(item, canClose =>
            {
                if (canClose)
                    ChangeActiveItem(null, true);
            });
        }

        public override IEnumerable<T> GetChildren()
        {
            return ActiveItem == null ? new T[0] : new[] { ActiveItem };
        }

        public override void CanClose(Action<bool> callback)
        {
            if (ActiveItem == null)
                callback(true);
            else
                Guard(ActiveItem, callback);
        }

        internal override void Adopt(T item)
        {
            var screen = item as Screen;
            if (screen != null)
                screen.Parent = this;
        }

        internal override void DeactivateChildren(bool close)
        {
            (ActiveItem as IDeactivate)?.Deactivate(close);
        }

        /// <summary>The conductor lives for its one item: when that item closes itself, so does the conductor.</summary>
        internal override void ChildClosed(object child, bool? dialogResult)
        {
            if (!ReferenceEquals(child, ActiveItem))
                TryClose(dialogResult);
        }

        public static class Collection
        {
            /// <summary>Holds Items, of which at most one (ActiveItem) is active.</summary>
            public class OneActive : ConductorBase<T>
            {
                private readonly BindableCollection<T> _Items = new BindableCollection<T>();

                public OneActive()
                {
                    _Items.CollectionChanged += Items_CollectionChanged;
                }

                public BindableCollection<T> Items
                {
                    get { return _Items; }
                }

                public override IEnumerable<T> GetChildren()
                {
                    return _Items;
                }

                public override void ActivateItem(T item)
                {
                    if (ConfirmIfActive(item)) return;
                    ChangeActiveItem(item, false);
                }

                /// <summary>
                /// Without close, the item is deactivated; if it was the active one, the next item
                /// (DetermineNextItemToActivate) becomes active. With close, the item is asked
                /// whether it may close, closed, replaced as above and removed from Items.
                /// </summary>
                public override void DeactivateItem(T item, bool close)
                {
                    if (item == null) return;
                    if (!close)
                    {
                        if (ReferenceEquals(item, ActiveItem))
                            ChangeActiveItem(DetermineNextItemToActivate(_Items, _Items.IndexOf(item)), false);
                        else
                            (item as IDeactivate)?.Deactivate(false);
                        return;
                    }
                    Guard(item, canClose =>
                    {
                        if (!canClose) return;
                        if (ReferenceEquals(item, ActiveItem))
                            ChangeActiveItem(DetermineNextItemToActivate(_Items, _Items.IndexOf(item)), true);
                        else
                            (item as IDeactivate)?.Deactivate(true);
                        _Items.Remove(item);
                    });
                }

                /// <summary>
                /// Picks the item to activate when the item at lastIndex (still in the list) stops
                /// being active: the one after it, else the one before it, else none.
                /// </summary>
                protected virtual T DetermineNextItemToActivate(IList<T> list, int lastIndex)
                {
                    if (lastIndex < 0) return null;
                    if (lastIndex + 1 < list.Count) return list[lastIndex + 1];
                    if (lastIndex > 0 && lastIndex - 1 < list.Count) return list[lastIndex - 1];
                    return null;
                }

                /// <summary>All items must agree to close.</summary>
                public override void CanClose(Action<bool> callback)
                {
                    var all = true;
                    foreach (var item in _Items.ToList())
                        Guard(item, canClose => all &= canClose);
                    callback(all);
                }

                internal override void Adopt(T item)
                {
                    if (!_Items.Contains(item))
                        _Items.Add(item);
                }

                internal override void DeactivateChildren(bool close)
                {
                    if (!close)
                    {
                        (ActiveItem as IDeactivate)?.Deactivate(false);
                        return;
                    }
                    foreach (var item in _Items.ToList())
                        (item as IDeactivate)?.Deactivate(true);
                }

                /// <summary>
                /// Items added become this conductor's children. When the active item leaves Items,
                /// the next item is chosen as on close.
                /// </summary>
                private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
                {
                    var added = e.Action == NotifyCollectionChangedAction.Reset ? (IList)_Items : e.NewItems;
                    if (added != null)
                        foreach (var screen in added.OfType<Screen>())
                            screen.Parent = this;
                    if (e.OldItems != null)
                        foreach (var screen in e.OldItems.OfType<Screen>().Where(x => x.Parent == this))
                            screen.Parent = null;

                    var active = ActiveItem;
                    if (active == null || _Items.Contains(active)) return;
                    var list = _Items.ToList();
                    var index = Math.Min(Math.Max(e.OldStartingIndex, 0), list.Count);
                    list.Insert(index, active);
                    ChangeActiveItem(DetermineNextItemToActivate(list, index), true);
                }
            }
        }
    }
}
