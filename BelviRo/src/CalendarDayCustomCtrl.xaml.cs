/*
 * Shows one day as a grid of 24 hourly rows and puts each appointment into the row whose hour
 * contains its time. Whenever Appointments or SelectedDateTime changes, and again when the
 * template is applied, DrawDataGrid rebuilds every row from scratch and replaces the grid's items,
 * so no row state survives a redraw. Selecting an item clears the selection on all other items and
 * passes the chosen item's Content to SelectedElementChanged subscribers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BelviRo
{
	/// <summary>
	/// Логика взаимодействия для CalendarDayCustomCtrl.xaml
	/// </summary>
	public partial class CalendarDayCustomCtrl : UserControl
	{
		public CalendarDayCustomCtrl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Property-changed callbacks do not run for default values, so this draw makes the empty
		/// hour grid appear even if neither property is ever set.
		/// </summary>
		public override void OnApplyTemplate()
		{
			Refresh();
		}


		public void Refresh()
		{
			DrawDataGrid(this, Appointments, SelectedDateTime);
		}

		public event Action<object> SelectedElementChanged;


		/// <summary>
		/// Only assigning a different list triggers a redraw; adding to or removing from the same
		/// list instance does not, so call Refresh after changing it in place.
		/// </summary>
		public List<Appointment> Appointments
		{
			get { return (List<Appointment>) GetValue(AppointmentsProperty); }
			set { SetValue(AppointmentsProperty, value); }
		}

		public static readonly DependencyProperty AppointmentsProperty =
			DependencyProperty.Register("Appointments",
				typeof(List<Appointment>), typeof(CalendarDayCustomCtrl),
				new PropertyMetadata(default(List<Appointment>), OnAppointmentsPropertyChanged));

		/// <summary>
		/// Relies on each ListBoxItem's DataContext being an InnerApportmentElement; every other
		/// element in every hour row is deselected, so at most one stays selected across the whole
		/// day.
		/// </summary>
		private void listBoxItem_Selected(object sender, RoutedEventArgs e)
		{
			(dataGrid.ItemsSource as List<InnerApportment>).ForEach(x =>
				x.ElementList.Where(y => y != (sender as ListBoxItem).DataContext).ToList().ForEach(y => y.IsSelected = false));

			if (SelectedElementChanged != null)
				SelectedElementChanged(((sender as ListBoxItem).DataContext as InnerApportmentElement).Content);
		}


		private static void OnAppointmentsPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			var ctrl = obj as CalendarDayCustomCtrl;

			if (ctrl == null)
				return;

			var list = e.NewValue as List<Appointment>;

			DrawDataGrid(ctrl, list, ctrl.SelectedDateTime);
		}

		/// <summary>
		/// Builds fresh rows for the date part of currentDateTime, attaches each appointment to the
		/// first matching row, then swaps the grid source and sets the column header to the long
		/// date.
		/// </summary>
		private static void DrawDataGrid(CalendarDayCustomCtrl ctrl,
			List<Appointment> source,
			DateTime currentDateTime)
		{
			var elements = InnerApportment.GetDefaultList(currentDateTime);


			if (source != null)
			{
				foreach (var item in source)
				{
					// Example: an appointment at 14:30 on the shown date matches the row 14:00 to
					// 14:59:59.999; one on any other date matches no row and is not shown.
					var rowOwner = elements.Where(x => x.StartDateTime <= item.SelectedDateTime && x.EndDateTime > item.SelectedDateTime)
						.FirstOrDefault();

					if (rowOwner != null)
					{
						rowOwner.ElementList.Add(new InnerApportmentElement()
						{
							Content =
								item.Element
						});
					}
				}
			}

			ctrl.dataGrid.ItemsSource = elements;
			ctrl.columnDate.Header = currentDateTime.ToLongDateString();
		}


		public DateTime SelectedDateTime
		{
			get { return (DateTime) GetValue(SelectedDateTimeProperty); }
			set { SetValue(SelectedDateTimeProperty, value); }
		}

		// Using a DependencyProperty as the backing store for SelectedDateTime.  This enables animation, styling, binding, etc...
		public static readonly DependencyProperty SelectedDateTimeProperty =
			DependencyProperty.Register("SelectedDateTime",
				typeof(DateTime),
				typeof(CalendarDayCustomCtrl),
				new PropertyMetadata(DateTime.Now, OnCurrentDateTimePropertyChanged));

		private static void OnCurrentDateTimePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			var ctrl = obj as CalendarDayCustomCtrl;

			if (ctrl == null)
				return;

			var currentDateTime = (DateTime)e.NewValue;

			DrawDataGrid(ctrl, ctrl.Appointments, currentDateTime);

		}


		/// <summary>
		/// Raises PropertyChanged only when IsSelected actually changes, so bound items update
		/// without redundant notifications.
		/// </summary>
		private class InnerApportmentElement : INotifyPropertyChanged
		{
			private bool _IsSelected;
			public bool IsSelected
			{
				get { return _IsSelected; }
				set
				{
					if (_IsSelected != value)
					{
						_IsSelected = value;
						OnPropertyChanged("IsSelected");
					}
				}
			}

			public object Content { get; set; }

			private void OnPropertyChanged(string name)
			{
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs(name));
			}

			public event PropertyChangedEventHandler PropertyChanged;

			public override string ToString()
			{
				return string.Format("{0}", Content);
			}
		}

		private class InnerApportment
		{
			private InnerApportment()
			{
				ElementList = new List<InnerApportmentElement>();
			}

			public DateTime StartDateTime { get; set; }

			public DateTime EndDateTime { get; set; }

			public List<InnerApportmentElement> ElementList { get; set; }

			/// <summary>
			/// Returns 24 rows for hours 0 to 23 of the given date, each ending one millisecond
			/// before the next row starts.
			/// </summary>
			internal static List<InnerApportment> GetDefaultList(DateTime dateTime)
			{
				var rows = new List<InnerApportment>();

				for (int i = 0; i <= 23; i++)
				{
					var start = dateTime.Date.AddHours(i);
					rows.Add(new InnerApportment()
					{
						StartDateTime = start,
						EndDateTime = start.AddHours(1).AddMilliseconds(-1)
					});
			    }

				return rows;
			}
		}
	}

	public class Appointment
	{
		public DateTime SelectedDateTime { get; set; }

		public object Element { get; set; }
	}
}
