// Stand-in for CustomCalendar.MonthViewCalendar: only the members BelviRo's CalendarCtrl uses (NeedRefresh, Appointments, DisplayDate).
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace CustomCalendar
{
	/// <summary>
	/// A month on a grid of six weeks, each day cell listing the appointments of its date. It is a
	/// Calendar, so DisplayDate, DisplayDateChanged and DisplayModeChanged are WPF's own; the
	/// arrows move DisplayDate by a month, and NeedRefresh asks the owner for the appointments of
	/// the month shown whenever that month changes. A click on a day cell selects that date
	/// (SelectedDate); moving to another month clears the selection.
	/// </summary>
	public class MonthViewCalendar : System.Windows.Controls.Calendar
	{
		private const string RootPart = "PART_Root";

		private readonly DockPanel panel = new DockPanel();
		private readonly TextBlock title = new TextBlock { FontWeight = FontWeights.Bold, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
		private readonly UniformGrid dayNames = new UniformGrid { Rows = 1, Columns = 7 };
		private readonly UniformGrid days = new UniformGrid { Rows = 6, Columns = 7 };
		private ObservableCollection<Appointment> appointments;
		private DateTime shownMonth;

		/// <summary>Raised with the new DisplayDate when the month shown changes.</summary>
		public event Action<DateTime> NeedRefresh;

		public MonthViewCalendar()
		{
			var root = new FrameworkElementFactory(typeof(Border), RootPart);
			root.SetValue(Border.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
			root.SetValue(Border.BorderBrushProperty, new TemplateBindingExtension(BorderBrushProperty));
			root.SetValue(Border.BorderThicknessProperty, new TemplateBindingExtension(BorderThicknessProperty));
			Template = new ControlTemplate(typeof(MonthViewCalendar)) { VisualTree = root };

			var previous = new Button { Content = "<", Width = 30, Margin = new Thickness(2) };
			var next = new Button { Content = ">", Width = 30, Margin = new Thickness(2) };
			previous.Click += (s, e) => { SelectedDate = null; DisplayDate = shownMonth.AddMonths(-1); };
			next.Click += (s, e) => { SelectedDate = null; DisplayDate = shownMonth.AddMonths(1); };
			var header = new DockPanel();
			DockPanel.SetDock(previous, Dock.Left);
			DockPanel.SetDock(next, Dock.Right);
			header.Children.Add(previous);
			header.Children.Add(next);
			header.Children.Add(title);
			DockPanel.SetDock(header, Dock.Top);
			DockPanel.SetDock(dayNames, Dock.Top);
			panel.Children.Add(header);
			panel.Children.Add(dayNames);
			panel.Children.Add(days);

			Appointments = new ObservableCollection<Appointment>();
		}

		/// <summary>The appointments shown; each goes to the cell of its Date.</summary>
		public ObservableCollection<Appointment> Appointments
		{
			get { return appointments; }
			set
			{
				if (appointments != null) appointments.CollectionChanged -= Appointments_CollectionChanged;
				appointments = value ?? new ObservableCollection<Appointment>();
				appointments.CollectionChanged += Appointments_CollectionChanged;
				Fill();
			}
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			if (panel.Parent is Border old) old.Child = null;
			var root = GetTemplateChild(RootPart) as Border;
			if (root != null) root.Child = panel;
			Fill();
		}

		protected override void OnDisplayDateChanged(CalendarDateChangedEventArgs e)
		{
			base.OnDisplayDateChanged(e);
			var month = new DateTime(DisplayDate.Year, DisplayDate.Month, 1);
			if (month == shownMonth) return;
			Fill();
			NeedRefresh?.Invoke(DisplayDate);
		}

		private void Appointments_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			Fill();
		}

		/// <summary>Lays out the month of DisplayDate from the first day of its first week.</summary>
		private void Fill()
		{
			var format = CultureInfo.CurrentCulture.DateTimeFormat;
			shownMonth = new DateTime(DisplayDate.Year, DisplayDate.Month, 1);
			title.Text = format.GetMonthName(shownMonth.Month) + " " + shownMonth.Year;
			var start = shownMonth.AddDays(-(((int)shownMonth.DayOfWeek - (int)format.FirstDayOfWeek + 7) % 7));

			dayNames.Children.Clear();
			for (int i = 0; i < 7; i++)
				dayNames.Children.Add(new TextBlock { Text = format.GetAbbreviatedDayName(start.AddDays(i).DayOfWeek), HorizontalAlignment = HorizontalAlignment.Center });

			days.Children.Clear();
			for (int i = 0; i < 42; i++)
			{
				var date = start.AddDays(i);
				var list = new StackPanel();
				foreach (var appointment in appointments.Where(x => x.Date.Date == date).OrderBy(x => x.Date))
				{
					list.Children.Add(new TextBlock
					{
						Text = appointment.Text,
						ToolTip = appointment.ToolTip,
						FontWeight = appointment.FontWeight,
						TextTrimming = TextTrimming.CharacterEllipsis
					});
				}
				var number = new TextBlock
				{
					Text = date.Day.ToString(),
					FontWeight = date == DateTime.Today ? FontWeights.Bold : FontWeights.Normal,
					Foreground = date.Month == shownMonth.Month ? Brushes.Black : Brushes.Gray
				};
				DockPanel.SetDock(number, Dock.Top);
				var cell = new DockPanel();
				cell.Children.Add(number);
				cell.Children.Add(new ScrollViewer { Content = list, VerticalScrollBarVisibility = ScrollBarVisibility.Auto });
				var border = new Border { BorderBrush = Brushes.LightGray, BorderThickness = new Thickness(0.5), Padding = new Thickness(2), Background = Brushes.Transparent, Child = cell };
				// handledEventsToo: the day's ScrollViewer marks the press handled when it takes focus.
				border.AddHandler(MouseLeftButtonDownEvent, new System.Windows.Input.MouseButtonEventHandler((s, e) => SelectedDate = date), true);
				days.Children.Add(border);
			}
		}
	}
}
