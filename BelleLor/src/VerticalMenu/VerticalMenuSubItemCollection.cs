/*
 * Holds the sub-items of one VerticalMenuItem and keeps at most one of them selected. On insert it
 * subscribes to each item's IsSelected dependency property through a DependencyPropertyDescriptor
 * and records the handler in a dictionary, so that remove, clear and Dispose can unsubscribe the
 * same delegate. Selecting an item deselects the others. Deselecting one, or inserting one, can
 * auto-select the first highlighted item when the parent is expanded and nothing is selected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace BelleLor.VerticalMenu
{
	public class VerticalMenuSubItemCollection : ObservableCollection<VerticalMenuSubItem>
		, IDisposable
	{
		private VerticalMenuItem _ParentItem = null;
		private readonly Dictionary<VerticalMenuSubItem, EventHandler> _handlers
			= new Dictionary<VerticalMenuSubItem, EventHandler>();

		public VerticalMenuSubItemCollection(VerticalMenuItem parentItem)
		{
			// A null parent is rejected with NullReferenceException, not ArgumentNullException.
			if (parentItem == null) throw new NullReferenceException("parentItem is null");
			_ParentItem = parentItem;
		}

		protected override void InsertItem(int index, VerticalMenuSubItem item)
		{
			base.InsertItem(index, item);
			// Hooking runs after the base insert, so the new item is already in Items when
			// CheckToSelectFirst looks at the collection.
			EventHandler(item, true);
			CheckToSelectFirst();
		}

		protected override void RemoveItem(int index)
		{
			// Unhooks before the base removal, while this[index] still refers to the removed item.
			EventHandler(this[index], false);
			base.RemoveItem(index);
		}

		protected override void ClearItems()
		{
			// EventHandler changes only _handlers, not Items, so looping over Items here is
			// allowed.
			foreach (VerticalMenuSubItem item in Items)
			{
				EventHandler(item, false);
			}
			base.ClearItems();
		}

        private void EventHandler(VerticalMenuSubItem item, bool state)
        {
            DependencyPropertyDescriptor dpr =
                DependencyPropertyDescriptor.FromProperty(VerticalMenuSubItem.IsSelectedProperty, typeof(VerticalMenuSubItem));

            if (state)
            {
                EventHandler eventHandler = new EventHandler(item_SelectedChanged);
                dpr.AddValueChanged(item, eventHandler);
                // Each item can hold one handler; hooking an item that is already in the
                // dictionary, such as the same instance inserted twice, throws ArgumentException.
                if (!_handlers.ContainsKey(item)) _handlers.Add(item, eventHandler);
                else throw new ArgumentException("Item already exist event handler"); 
            }
            else
            {
                EventHandler eventHandler = null;
                // Items that were never hooked are skipped; the dictionary entry is dropped
                // after the handler is removed.
                if (_handlers.TryGetValue(item, out eventHandler))
                {
                    dpr.RemoveValueChanged(item, eventHandler);
                    _handlers.Remove(item);
                }
            }
        }

		/// <summary>
		/// Set while other items are being deselected, so that the change events they raise return
		/// at once and do not run the selection logic again.
		/// </summary>
		private bool _freezeChanged = false;

		private void item_SelectedChanged(object sender, EventArgs e)
		{
            L.Debug("");
            L.Debug("Enter method: sender={0}", sender);
            try
            {
                if (sender == null)
                {
                    L.Error("sender is null");
                    throw new ArgumentNullException("sender");
                }
                // Example: items A (selected) and B. When B is selected, A is set to false under
                // the freeze, so A's own handler returns here.
                if (_freezeChanged) return;

                // пункт подменю был выбран
                VerticalMenuSubItem item = (VerticalMenuSubItem)sender;
                if (item.IsSelected)
                {
                    // если другой пункт меню выбран - снимаем выбор с него
                    foreach (VerticalMenuSubItem verticalMenuSubItem in Items)
                    {
                        if (verticalMenuSubItem != item)
                        {
                            _freezeChanged = true;
                            verticalMenuSubItem.IsSelected = false;
                            _freezeChanged = false;
                        }
                    }
                }
                else
                {
                    // Если ни один пункт не выбран - выбираем первый
                    CheckToSelectFirst();
                }
            }
            catch (Exception ex)
            {
                // Logs the exception and rethrows it unchanged to the caller that set IsSelected.
                L.Exception(ex, "General exception", "");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
		}

		/// <summary>
		/// Если ни одна страница не выбрана - выбираем первую
		/// </summary>
		private void CheckToSelectFirst()
		{
			// Example: items [X not Highlight, Y Highlight, Z Highlight], none selected and parent
			// expanded, so Y gets selected. Nothing happens if the parent is collapsed or no item
			// has Highlight mode.
			if (_ParentItem.Expanded
				&& Items.Where(x => x.HighlightMode == VerticalMenuSubItem.HighlightModeEnum.Highlight).Count() > 0
				&& Items.All(x => !x.IsSelected)
				)
			{
				Items.Where(x => x.HighlightMode == VerticalMenuSubItem.HighlightModeEnum.Highlight).First().IsSelected = true;
			}
		}

		/// <summary>
		/// Only unhooks handlers and empties the dictionary; the items stay in the collection.
		/// </summary>
		public void Dispose()
		{
            foreach (VerticalMenuSubItem item in Items)
            {
                EventHandler(item, false);
            }
		}
	}
}
