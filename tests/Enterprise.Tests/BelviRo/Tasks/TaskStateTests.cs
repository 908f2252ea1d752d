using BelviRo;
using System.Collections.Generic;
using BelviRo.Tasks.Services;
using BelviRo.Tasks.ViewModels;
using Xunit;

namespace Enterprise.Tests.BelviRo.Tasks
{
	public class TaskStateTests
	{
		/// <summary>
		/// What the sender sees after a recipient answers (DoneTask), after the sender returns an
		/// answer (NotSolvedTask) and for drafts and cancelled tasks, which keep their state.
		/// </summary>
		[Theory]
		[InlineData(TaskOutgoingState.NotSolved, TaskOutgoingState.NotSolved, TaskIngoingState.Work, TaskIngoingState.NotSolved)]
		[InlineData(TaskOutgoingState.NotSolved, TaskOutgoingState.SolvedPartially, TaskIngoingState.Solved, TaskIngoingState.Work)]
		[InlineData(TaskOutgoingState.SolvedPartially, TaskOutgoingState.Solved, TaskIngoingState.Solved, TaskIngoingState.Canceled, TaskIngoingState.Solved)]
		[InlineData(TaskOutgoingState.Solved, TaskOutgoingState.SolvedPartially, TaskIngoingState.Solved, TaskIngoingState.NotSolved)]
		[InlineData(TaskOutgoingState.NotSend, TaskOutgoingState.NotSend, TaskIngoingState.Solved)]
		[InlineData(TaskOutgoingState.Canceled, TaskOutgoingState.Canceled, TaskIngoingState.Solved)]
		public void TheStateOfASentTaskFollowsItsRecipients(TaskOutgoingState current, TaskOutgoingState expected, params TaskIngoingState[] receivers)
		{
			Assert.Equal(expected, TaskData.GetOutgoingState(current, receivers));
		}

		/// <summary>
		/// A sent task lists its recipients' names; a draft with none shows an empty cell.
		/// </summary>
		[Fact]
		public void TheOutgoingListShowsTheRecipientsOrNothingForADraftWithoutThem()
		{
			Assert.Equal("А; Б", new OutgoingTaskListElement(1) { Recipients = new List<string> { "А", "Б" } }.RecipientNames);
			Assert.Equal("", new OutgoingTaskListElement(2) { Recipients = new List<string>() }.RecipientNames);
		}
	}
}
