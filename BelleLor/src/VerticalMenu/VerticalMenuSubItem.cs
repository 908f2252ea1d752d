/*
 * Defines one sub entry of the vertical menu: a content control with text and icon properties,
 * plus an IsSelected flag. Each change of IsSelected raises a Selected or UnSelected routed event.
 * A mouse up selects the entry unless its HighlightMode is Non. Deselection comes from elsewhere,
 * for example the menu item collection clearing sub items when their parent collapses.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace BelleLor.VerticalMenu
{
	public class VerticalMenuSubItem : ContentControl
	{
		static VerticalMenuSubItem()
		{
			TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(VerticalMenuSubItem),
				new PropertyMetadata(null));

			IconProperty = DependencyProperty.Register("Icon", typeof(System.Windows.Media.ImageSource), typeof(VerticalMenuSubItem), new PropertyMetadata(null));
			// Defaults to NaN, the value WPF layout treats as automatic size; the same applies to
			// IconHeight.
			IconWidthProperty = DependencyProperty.Register("IconWidth", typeof(double), typeof(VerticalMenuSubItem), new PropertyMetadata(Double.NaN));
			IconHeightProperty = DependencyProperty.Register("IconHeight", typeof(double), typeof(VerticalMenuSubItem), new PropertyMetadata(Double.NaN));

			// The callback runs only when the value actually changes, so setting IsSelected to
			// true twice raises Selected once.
			IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(VerticalMenuSubItem), new PropertyMetadata(false, new PropertyChangedCallback( 
				(DependencyObject o, DependencyPropertyChangedEventArgs e) =>
				{
					if((bool)e.NewValue)
						((o as VerticalMenuSubItem)).SelectedEventRaise();
					else
						((o as VerticalMenuSubItem)).UnSelectedEventRaise();
				}
				)));

			HighlightModeProperty = DependencyProperty.Register("HighlightMode", typeof(HighlightModeEnum), typeof(VerticalMenuSubItem), new PropertyMetadata(HighlightModeEnum.Highlight));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(VerticalMenuSubItem), new FrameworkPropertyMetadata(typeof(VerticalMenuSubItem)));
		}

		#region events
		/// <summary>
		/// Uses direct routing: the event is raised only on this item, so handlers must be attached
		/// to the item itself, and a parent cannot catch it by bubbling.
		/// </summary>
		public static readonly RoutedEvent SelectedEvent =
		EventManager.RegisterRoutedEvent("Selected", RoutingStrategy.Direct,
		typeof(RoutedEventHandler), typeof(VerticalMenuSubItem));

		public event RoutedEventHandler Selected
		{
			add { AddHandler(SelectedEvent, value); }
			remove { RemoveHandler(SelectedEvent, value); }
		}

		void SelectedEventRaise()
		{
			RaiseEvent(new RoutedEventArgs(SelectedEvent, this));
		}

		public static readonly RoutedEvent UnSelectedEvent =
		EventManager.RegisterRoutedEvent("UnSelected", RoutingStrategy.Direct,
		typeof(RoutedEventHandler), typeof(VerticalMenuSubItem));

		public event RoutedEventHandler UnSelected
		{
			add { AddHandler(UnSelectedEvent, value); }
			remove { RemoveHandler(UnSelectedEvent, value); }
		}

		void UnSelectedEventRaise()
		{
			RaiseEvent(new RoutedEventArgs(UnSelectedEvent, this));
		}
		#endregion

		#region "Свойства выводимые в меню"
		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}
		public static readonly DependencyProperty TextProperty;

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

		public bool IsSelected
		{
			get { return (bool)GetValue(IsSelectedProperty); }
			set { SetValue(IsSelectedProperty, value); }
		}
		public static readonly DependencyProperty IsSelectedProperty;

		public HighlightModeEnum HighlightMode
		{
			get { return (HighlightModeEnum)GetValue(HighlightModeProperty); }
			set { SetValue(HighlightModeProperty, value); }
		}
		public static readonly DependencyProperty HighlightModeProperty;

		public enum HighlightModeEnum
		{
			/// <summary>
			/// With Non, clicks do not select the entry, and it is skipped when an expanded parent
			/// picks its first entry to select.
			/// </summary>
			Non,
			Highlight
		}


		#region overrides
		protected override void OnMouseUp(MouseButtonEventArgs e)
		{
			base.OnMouseUp(e);

			if (HighlightMode == HighlightModeEnum.Non)
				return;

			// Clicking an entry that is already selected changes nothing and raises no event.
			IsSelected = true;

		}
		#endregion
	}
}
