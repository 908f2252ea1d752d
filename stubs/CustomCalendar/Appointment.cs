// Stand-in for CustomCalendar.Appointment: only the members BelviRo's CalendarCtrl sets.
using System;
using System.Windows;

namespace CustomCalendar
{
	/// <summary>One entry shown in the day cell of its date.</summary>
	public class Appointment
	{
		public DateTime Date { get; set; }

		public string Text { get; set; }

		public string ToolTip { get; set; }

		public FontWeight FontWeight { get; set; } = FontWeights.Normal;
	}
}
