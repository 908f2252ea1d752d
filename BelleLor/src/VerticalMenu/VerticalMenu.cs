/*
 * Builds a vertical accordion menu. VerticalMenuCtrl hosts a Grid inside a Border and gives each
 * added VerticalMenuItem a new row whose height follows the item's Expanded value.
 * VerticalMenuItemCollection watches every item's Expanded property. Expanding one item collapses
 * the others and selects its first highlightable, visible sub item; collapsing the last open item
 * re-expands another. On insert, the base insert raises CollectionChanged so the control adds the
 * row, then the Expanded handler is attached, then the first item is expanded if none is.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace BelleLor.VerticalMenu
{
	public class VerticalMenuCtrl : ContentControl
	{
		/// <summary>
		/// Registered read-only; the constructor sets it to this instance's own collection, so no
		/// collection is shared through a metadata default.
		/// </summary>
		internal static readonly DependencyPropertyKey ItemsPropertyKey =
			DependencyProperty.RegisterReadOnly("Items",
				typeof(VerticalMenuItemCollection), typeof(VerticalMenuCtrl),
				new FrameworkPropertyMetadata());

		public static readonly DependencyProperty ItemsProperty = ItemsPropertyKey.DependencyProperty;

		public VerticalMenuCtrl()
		{
			_Items.CollectionChanged += new NotifyCollectionChangedEventHandler(Items_CollectionChanged);
			SetValue(ItemsPropertyKey, _Items);
		}



		readonly Grid _root = new Grid(); // корневой контейнер
		readonly VerticalMenuItemCollection _Items = new VerticalMenuItemCollection();
		readonly ExpandedToGridRowHeightConverter _ExpandedToGridRowHeightConverter =
			new ExpandedToGridRowHeightConverter();
		/// <summary>
		/// Counts the items added so far; used only to name unnamed items.
		/// </summary>
		int _LastExpanderIndex = 0;


		/// <summary>
		/// The root grid is created with the control, so rows added before initialization stay in
		/// place once it is wrapped in the Border and becomes Content.
		/// </summary>
		protected override void OnInitialized(EventArgs e)
		{
			base.OnInitialized(e);
			Border border = new Border();
			border.Child = _root;
			Content = border;
		}

		public VerticalMenuItemCollection Items
		{
			get { return (VerticalMenuItemCollection)GetValue(ItemsProperty); }
		}

		#region aux
		void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			L.Debug("");
			L.Debug("Enter method: sender={0}", sender);

			try
			{
				switch (e.Action)
				{
					case NotifyCollectionChangedAction.Add: AddExpanders(e.NewItems.Cast<VerticalMenuItem>()); break;
					// Reset is ignored. Remove, Replace and Move throw NotImplementedException,
					// which is handed to L.Exception and then rethrown to the caller.
					case NotifyCollectionChangedAction.Reset:
						break;
					default:
						throw new NotImplementedException(String.Format("Items_CollectionChanged Action: '{0}' not implemented.", e.Action));
				}

			}
			catch (Exception ex)
			{
				L.Exception(ex, "General exception");
				throw;
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug("");
			}
		}

		void AddExpanders(IEnumerable<VerticalMenuItem> added)
		{
			L.Debug("");
			L.Debug("Enter method: added={0}", added);

			try
			{
				if (added == null) { L.Error("added is null"); throw new ArgumentNullException("added"); }

				foreach (VerticalMenuItem item in added)
				{
					// An item with a blank Name gets expander_N, where N is the running count; the
					// third item added, if unnamed, becomes expander_2.
					if (String.IsNullOrWhiteSpace(item.Name)) item.Name = String.Format("expander_{0}", _LastExpanderIndex);

					RowDefinition aRowDefinition = new RowDefinition();
					// Binding the row height to Expanded through the converter lets the expanded
					// item's row fill the remaining height while collapsed rows shrink to their
					// content.
					aRowDefinition.SetBinding(RowDefinition.HeightProperty,
									new Binding
									{
										Path = new PropertyPath(VerticalMenuItem.ExpandedProperty),
										Converter = _ExpandedToGridRowHeightConverter,
										Source = item
									});

					// The row index is read before the RowDefinition is added. With two rows
					// present, the item goes to row 2, and then the third row is created.
					Grid.SetRow(item, _root.RowDefinitions.Count);
					_root.Children.Add(item);
					_root.RowDefinitions.Add(aRowDefinition);
					_LastExpanderIndex++;
				}
			}
			catch (Exception ex)
			{
				// Unlike Items_CollectionChanged, this handler does not rethrow. A failing item
				// ends the loop, items placed before it stay, and the collection change still
				// completes.
				L.Exception(ex, "General exception");
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug("");
			}
		}
		#endregion
	}




	public class VerticalMenuItem : System.Windows.Controls.Control
	{
		/// <summary>
		/// The key is internal, so only this assembly can set Items; the constructor sets it to a
		/// collection built with this item.
		/// </summary>
		internal static readonly DependencyPropertyKey ItemsPropertyKey =
				DependencyProperty.RegisterReadOnly("Items",
					typeof(VerticalMenuSubItemCollection), typeof(VerticalMenuItem),
					new FrameworkPropertyMetadata());

		public static readonly DependencyProperty ItemsProperty = ItemsPropertyKey.DependencyProperty;

		private VerticalMenuSubItemCollection _Items = null;


		static VerticalMenuItem()
		{
			TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(VerticalMenuItem), new PropertyMetadata(String.Empty));
			// A null value leaves the visibility unchanged. Blank text or "0" collapses the label,
			// and any other value shows it, so "5" makes LabelCountVisibility Visible.
			LabelCountProperty = DependencyProperty.Register("LabelCount", typeof(string), typeof(VerticalMenuItem), new PropertyMetadata("0",
				new PropertyChangedCallback(
						(DependencyObject x, DependencyPropertyChangedEventArgs c) =>
						{
							string newValue = (string)c.NewValue;
							if (newValue == null) return;
							if (!String.IsNullOrWhiteSpace(newValue) && newValue != "0")

								((x as VerticalMenuItem)).LabelCountVisibility = Visibility.Visible;
								else
									((x as VerticalMenuItem)).LabelCountVisibility = Visibility.Collapsed;
						})));

			LabelCountVisibilityProperty = DependencyProperty.Register("LabelCountVisibility", typeof(Visibility), typeof(VerticalMenuItem), new PropertyMetadata(Visibility.Collapsed));

			// Binds two-way by default, so bindings to Expanded write changes back without setting
			// a Mode, and the collection's change handler reacts to them.
			ExpandedProperty = DependencyProperty.Register("Expanded", typeof(bool), typeof(VerticalMenuItem), new FrameworkPropertyMetadata(
				false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

			IconProperty = DependencyProperty.Register("Icon", typeof(System.Windows.Media.ImageSource), typeof(VerticalMenuItem), new PropertyMetadata(null));
			IconWidthProperty = DependencyProperty.Register("IconWidth", typeof(double), typeof(VerticalMenuItem), new PropertyMetadata(24.0));
 			IconHeightProperty = DependencyProperty.Register("IconHeight", typeof(double), typeof(VerticalMenuItem), new PropertyMetadata(24.0));

			DefaultStyleKeyProperty.OverrideMetadata(typeof(VerticalMenuItem), new FrameworkPropertyMetadata(typeof(VerticalMenuItem)));
		}



		public VerticalMenuItem()
		{
			_Items = new VerticalMenuSubItemCollection(this);
			SetValue(ItemsPropertyKey, _Items); 
		}



		public VerticalMenuSubItemCollection Items
		{
			get { return (VerticalMenuSubItemCollection)GetValue(ItemsProperty); }
		}


		#region "Свойства shell меню"
		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}
		public static readonly DependencyProperty TextProperty;

		public string LabelCount
		{
			get { return (string)GetValue(LabelCountProperty); }
			set { SetValue(LabelCountProperty, value); }
		}
		public static readonly DependencyProperty LabelCountProperty;

		public Visibility LabelCountVisibility
		{
			get { return (Visibility)GetValue(LabelCountVisibilityProperty); }
			set { SetValue(LabelCountVisibilityProperty, value); }
		}
		public static readonly DependencyProperty LabelCountVisibilityProperty;

		public bool Expanded
		{
			get { return (bool)GetValue(ExpandedProperty); }
			set { SetValue(ExpandedProperty, value); }
		}
		public static readonly DependencyProperty ExpandedProperty;

		public System.Windows.Media.ImageSource Icon
		{
			get { return (System.Windows.Media.ImageSource)GetValue(IconProperty); }
			set { SetValue(IconProperty, value); }
		}
		public static readonly DependencyProperty IconProperty;

	
		public double IconWidth
		{
			get { return (double)GetValue(IconWidthProperty); }
			set { SetValue(IconWidthProperty, value); }
		}
		public static readonly DependencyProperty IconWidthProperty;

		public double IconHeight
		{
			get { return (double)GetValue(IconHeightProperty); }
			set { SetValue(IconHeightProperty, value); }
		}
		public static readonly DependencyProperty IconHeightProperty;

		#endregion



	}




	public class VerticalMenuItemCollection : ObservableCollection<VerticalMenuItem>, IDisposable
	{
		/// <summary>
		/// Stores the delegate attached to each item, so the same delegate can be detached later.
		/// </summary>
		readonly Dictionary<VerticalMenuItem, EventHandler> _handlers = new Dictionary<VerticalMenuItem, EventHandler>();
		/// <summary>
		/// Set while sibling items are being collapsed, so their change notifications skip the
		/// expand and re-expand logic.
		/// </summary>
		private bool _freezeExpandedChanged = false;

		/// <summary>
		/// base.InsertItem raises CollectionChanged first, so the subscribed control has already
		/// placed the item before its handler is attached and the first item is auto-expanded.
		/// </summary>
		protected override void InsertItem(int index, VerticalMenuItem item)
		{
			base.InsertItem(index, item);
			EventHandler(item, true);
			CheckToExpandFirst();
		}
		/// <summary>
		/// When state is true, attaches an Expanded change handler through
		/// DependencyPropertyDescriptor and records it; an item that already has a recorded handler
		/// makes it throw ArgumentException. When state is false, detaches the recorded handler but
		/// keeps its dictionary entry.
		/// </summary>
		void EventHandler(VerticalMenuItem item, bool state)
		{
			DependencyPropertyDescriptor dpd = DependencyPropertyDescriptor.FromProperty(VerticalMenuItem.ExpandedProperty, typeof(VerticalMenuItem));
			if (state)
			{
				EventHandler handler = new EventHandler(item_ExpandedChanged);
				dpd.AddValueChanged(item, handler);
				if (!_handlers.ContainsKey(item))
					_handlers.Add(item, handler);
				else

					throw new ArgumentException("Item already exist event handler");
			}
			else
			{
				EventHandler handler;
				if (_handlers.TryGetValue(item, out handler))
				{
					dpd.RemoveValueChanged(item, handler);
				}
			}
		}


		void item_ExpandedChanged(object sender, EventArgs e)
		{
			L.Debug("");
			L.Debug("Enter method: sender={0}", sender);

			try
			{
				if (sender == null) { L.Error("sender is null"); throw new ArgumentNullException("sender"); }

				VerticalMenuItem item = (VerticalMenuItem)sender;
				if (!item.Expanded)
				{
					// Runs before the freeze check, so siblings collapsed by the loop below also
					// clear their sub item selections and raise UnSelected on any that were
					// selected.
					item.Items.ToList().ForEach(x => { x.IsSelected = false; });

				}

				if (_freezeExpandedChanged) return;
				if (item.Expanded)
				{
					// если развернули то закрываем все остальные
					foreach (var expander in this.Items)
						if (expander != item)
						{
							// The sibling's change handler runs synchronously inside this setter,
							// so the flag is true only while that notification runs.
							_freezeExpandedChanged = true;
							expander.Expanded = false;
							_freezeExpandedChanged = false;
						}

					// Picks the first visible sub item whose HighlightMode is Highlight; if none
					// qualifies, nothing is selected.
					VerticalMenuSubItem firstAvailable = item.Items.Where(x => x.HighlightMode == VerticalMenuSubItem.HighlightModeEnum.Highlight && x.IsVisible).FirstOrDefault();
					if (firstAvailable != null)
						firstAvailable.IsSelected = true;

				}
				else
				{
					// если свернулся, то проверяем, что свернулись все
					// иначе разворачиваем первый
					CheckToExpandFirst(item);
				}



			}
			catch (Exception ex)
			{
				L.Exception(ex, "General exception");
				throw;
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug("");
			}


		}

		/// <summary>
		/// Called with null after an insert, it expands the first item when none are expanded.
		/// Called with a collapsed item, it walks back to the nearest visible item, stopping at the
		/// first visible one, and expands it. With A visible, B hidden, C visible and C collapsed,
		/// the walk goes 2, 1, 0 and expands A. If the item is itself the first visible one, it is
		/// expanded again.
		/// </summary>
		void CheckToExpandFirst(VerticalMenuItem item = null)
		{
			// при сворачивании elementItem проверяем, что не свернулись все итемы
			// иначе разворачиваем первый итем
			// или следующий за свёрнутым итемом
			VerticalMenuItem firstAvailableExpander = this.Items.Where(x => x.IsVisible).FirstOrDefault();
			// If no item is visible, a collapsed item is not replaced by another.
			if (firstAvailableExpander == null && item != null) return;
			int firstIndex = this.Items.IndexOf(firstAvailableExpander);

			if (this.Items.Count > 0 && this.Items.All(x => !x.Expanded))
				if (item == null)
					this.Items.First().Expanded = true;
				else
				{
					int itemIndex = this.Items.IndexOf(item);
					while (!(itemIndex == firstIndex))
					{
						itemIndex--;
						if (itemIndex == -1 || this.Items[itemIndex].IsVisible)
						{
							break;
						}
					}
					// Reached when the walk passes index 0 with no visible item, which happens for
					// a collapsed item placed before the first visible one; that item is then
					// expanded again.
					if (itemIndex == -1) itemIndex = this.Items.IndexOf(item);
					this.Items[itemIndex].Expanded = true;
				}
		}

		#region IDisposable Members
		/// <summary>
		/// Detaches the Expanded handler from every item still in the collection.
		/// </summary>
		public void Dispose()
		{
			foreach (var item in this.Items)
			{
				EventHandler(item, false);
			}
		}
		#endregion
	}

}
