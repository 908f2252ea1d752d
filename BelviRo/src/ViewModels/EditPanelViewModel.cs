/*
 * Drives a toolbar of add, edit, remove and refresh buttons for an editable list. Each action
 * forwards to the wrapped list view model. The Can* properties decide from rights whether a button
 * is enabled: the active item's rights are used if it supports them, otherwise the list's own,
 * together with a dynamic AllowEdit flag. The panel listens to the list's activation and
 * property-change events and re-raises notifications for the Can* properties, so Caliburn.Micro
 * guard bindings re-evaluate. Button visibility and panel orientation are plain settable
 * properties, visible and horizontal by default.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using BelleLor;
using Orientation = System.Windows.Controls.Orientation;

namespace BelviRo.ViewModels
{
	public class EditPanelViewModel : PropertyChangedBase
	{
		IEditableListViewModel _Conductor;
		Visibility _AddButtonVisibility;
		Visibility _EditButtonVisibility;
		Visibility _RemoveButtonVisibility;
		Visibility _RefreshButtonVisibility;
		Orientation _Orientation;

		public EditPanelViewModel(IEditableListViewModel editableListViewModel)
		{
			if (editableListViewModel == null)
				throw new ArgumentNullException("editableListViewModel");
			// The explicit casts below throw InvalidCastException unless the supplied object also
			// implements IConductor and INotifyPropertyChanged.
			this._Conductor = editableListViewModel;
			((IConductor)_Conductor).ActivationProcessed += _Conductor_ActivationProcessed;
			((INotifyPropertyChanged)_Conductor).PropertyChanged += _Conductor_PropertyChanged;
			_AddButtonVisibility = Visibility.Visible;
			_EditButtonVisibility = Visibility.Visible;
			_RemoveButtonVisibility = Visibility.Visible;
			_RefreshButtonVisibility = Visibility.Visible;
			_Orientation = Orientation.Horizontal;
		}

		private void _Conductor_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Here the guard refresh goes through Deferred.Execute with 100, whereas the
			// activation handler below raises the same notifications inline.
			Deferred.Execute(() =>
			{
				NotifyOfPropertyChange(() => CanAddNewItem);
				NotifyOfPropertyChange(() => CanEditCurrentItem);
				NotifyOfPropertyChange(() => CanRemoveCurrentItems);
			},100);
		}

		private void _Conductor_ActivationProcessed(object sender, ActivationProcessedEventArgs e)
		{
			NotifyOfPropertyChange(() => CanAddNewItem);
			NotifyOfPropertyChange(() => CanEditCurrentItem);
			NotifyOfPropertyChange(() => CanRemoveCurrentItems);
		}

		public void AddNewItem()
		{
			_Conductor.AddNewItem();
		}

		public bool CanAddNewItem
		{
			get
			{
				// Rights come from the active item when it implements ISupportRights, otherwise
				// from the conductor. A null or empty AddAnyRight list imposes no restriction;
				// otherwise AccessControl.HasAnyRight over the listed rights decides.
				var item = ((IHaveActiveItem)_Conductor).ActiveItem as ISupportRights
					?? _Conductor as ISupportRights;
				if (item != null)
				{
					if (item.AddAnyRight != null && item.AddAnyRight.Count() > 0 &&
					    !AccessControl.HasAnyRight(item.AddAnyRight.ToArray()))
						return false;
				}

				var dynamicItem = ((IHaveActiveItem)_Conductor).ActiveItem as ISupportDynamicRights
					?? _Conductor as ISupportDynamicRights;
				if (dynamicItem != null)
				{
					// AllowEdit false blocks adding as well as editing and removing.
					if (!dynamicItem.AllowEdit)
						return false;
				}

				// Adding, unlike editing and removing, needs no active item.
				return true;
			}
		}

		public void EditCurrentItem()
		{
			_Conductor.EditCurrentItem();
		}

		public bool CanEditCurrentItem
		{
			get
			{
				var item = ((IHaveActiveItem)_Conductor).ActiveItem as ISupportRights
					?? _Conductor as ISupportRights;
				if (item != null)
				{
					// Editing is refused only when both the edit and view lists are non-empty and
					// both checks fail. For example, with Edit={E} and View={V}, a user holding
					// only V still gets the button. An empty edit or view list lets it through.
					if (item.EditAnyRight != null && item.EditAnyRight.Count() > 0 && !AccessControl.HasAnyRight(item.EditAnyRight.ToArray()) &&
					    item.ViewAnyRight != null && item.ViewAnyRight.Count() > 0 && !AccessControl.HasAnyRight(item.ViewAnyRight.ToArray()))
						return false;
				}

				var dynamicItem = ((IHaveActiveItem)_Conductor).ActiveItem as ISupportDynamicRights
					?? _Conductor as ISupportDynamicRights;
				if (dynamicItem != null)
				{
					if (!dynamicItem.AllowEdit)
						return false;
				}

				// Even with rights in place, editing requires an active item.
				return ((IHaveActiveItem)_Conductor).ActiveItem != null;
			}
		}

		public void RemoveCurrentItems()
		{
			_Conductor.RemoveCurrentItems();

			var conductor = ((IConductor)_Conductor);
			// After removal, if the conductor has no children left but still reports an active
			// item, that item is deactivated with close set to true.
			if (conductor != null && conductor.GetChildren().Cast<object>().Count() == 0 && ((IHaveActiveItem)_Conductor).ActiveItem != null)
			{
				((IConductor)_Conductor).DeactivateItem(((IHaveActiveItem)_Conductor).ActiveItem, true);
			}
		}

		public bool CanRemoveCurrentItems
		{
			get
			{
				var item = ((IHaveActiveItem)_Conductor).ActiveItem as ISupportRights
					?? _Conductor as ISupportRights;
				if (item != null)
				{
					// Same rights lookup as CanAddNewItem, using RemoveAnyRight.
					if (item.RemoveAnyRight != null && item.RemoveAnyRight.Count() > 0 && !AccessControl.HasAnyRight(item.RemoveAnyRight.ToArray()))
						return false;
				}

				var dynamicItem = ((IHaveActiveItem)_Conductor).ActiveItem as ISupportDynamicRights
					?? _Conductor as ISupportDynamicRights;
				if (dynamicItem != null)
				{
					if (!dynamicItem.AllowEdit)
						return false;
				}

				return ((IHaveActiveItem)_Conductor).ActiveItem != null;
			}
		}

		public void RefreshItems()
		{
			try
			{
				_Conductor.RefreshItems();
			}
			catch (Exception exc)
			{
				// The exception is logged together with the conductor and is not rethrown, so a
				// failed refresh never reaches the view.
				BelleLor.L.Exception(exc, "Exception in _Conductor.Refresh(), _Conductor = {0}", "", _Conductor);
			}
		}

		/// <summary>
		/// Nothing in this class reads the visibility or orientation properties; they are only
		/// stored and announced for binding.
		/// </summary>
		public Visibility AddButtonVisibility
		{
			get { return _AddButtonVisibility; }
			set
			{
				_AddButtonVisibility = value;
				NotifyOfPropertyChange(() => AddButtonVisibility);
			}
		}
		public Visibility EditButtonVisibility
		{
			get { return _EditButtonVisibility; }
			set
			{
				_EditButtonVisibility = value;
				NotifyOfPropertyChange(() => EditButtonVisibility);
			}
		}
		public Visibility RemoveButtonVisibility
		{
			get { return _RemoveButtonVisibility; }
			set
			{
				_RemoveButtonVisibility = value;
				NotifyOfPropertyChange(() => RemoveButtonVisibility);
			}
		}
		public Visibility RefreshButtonVisibility
		{
			get { return _RefreshButtonVisibility; }
			set
			{
				_RefreshButtonVisibility = value;
				NotifyOfPropertyChange(() => RefreshButtonVisibility);
			}
		}

		public Orientation Orientation
		{
			get { return _Orientation; }
			set
			{
				_Orientation = value;
				NotifyOfPropertyChange(() => Orientation);
			}
		}
	}
}
