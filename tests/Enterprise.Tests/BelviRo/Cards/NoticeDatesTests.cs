using System;
using System.Linq;
using System.Reflection;
using BelviRo;
using TelraDor;
using Xunit;

namespace Enterprise.Tests.BelviRo.Cards
{
	/// <summary>
	/// The date of the "no court document" notice that saving a card queues (CreateNotice). The
	/// notice is only queued on the data context, which needs no server until it is submitted.
	/// </summary>
	public class NoticeDatesTests
	{
		[Theory]
		// First instance: twenty days after the case started; the stage's own date is not used.
		[InlineData(InstanceType.FirstInstance, "2020-02-01", "2020-03-05", "2020-02-21")]
		// First instance of a case with no start date: no notice.
		[InlineData(InstanceType.FirstInstance, null, "2020-03-05", null)]
		// A later stage: the day it started, without the time.
		[InlineData(InstanceType.Appeal, "2020-02-01", "2020-03-05T14:30:00", "2020-03-05")]
		// A later stage with no start date: today.
		[InlineData(InstanceType.Cassation, "2020-02-01", null, "today")]
		public void AbsenceNoticeDate(InstanceType type, string caseStart, string stageStart, string expected)
		{
			var act = new T_ACT { DT_START = Parse(caseStart) };
			var instance = new T_INSTANCE { INSTANCE_TYPE = (long)type };
			instance.T_ACT = act;
			var dataContext = new VeltatecDataContext("Data Source=localhost;Initial Catalog=JudicalSystem;Integrated Security=True");

			typeof(DocGenerator).Assembly.GetType("BelviRo.CreateNotice")
				.GetMethod("AddNoticeAbsenceDocCourtInAct", BindingFlags.NonPublic | BindingFlags.Static)
				.Invoke(null, new object[] { Parse(stageStart), instance, dataContext });

			var notices = dataContext.GetChangeSet().Inserts.OfType<T_NOTICE>().ToList();
			if (expected == null)
			{
				Assert.Empty(notices);
				return;
			}
			var notice = Assert.Single(notices);
			Assert.Equal(expected == "today" ? DateTime.Now.Date : Parse(expected).Value, notice.Time);
			Assert.Equal((int)NoticeType.DocumentAbsence, notice.NoticeType);
			Assert.Same(instance, notice.T_INSTANCE);
			Assert.False(notice.IsApply);
		}

		static DateTime? Parse(string value)
		{
			return value == null ? (DateTime?)null : DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
