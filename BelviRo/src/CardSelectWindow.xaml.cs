/*
 * Lets the user pick which kind of card to create for the act in ActId. Each of the six buttons
 * maps to one InstanceType, and AddNewCard opens that type's editor as a dialog. When the editor
 * reports success, this window closes with DialogResult true. The plain close button leaves
 * DialogResult unset.
 */
using System.Windows;

namespace BelviRo
{
	public partial class CardSelectWindow : Window
	{
		public CardSelectWindow()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Must be set before a button is pressed, because every editor receives it when opened.
		/// </summary>
		public long ActId { get; set; }

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}

		private void Button1_Click(object sender, RoutedEventArgs e)
		{
			AddNewCard(InstanceType.FirstInstance);
		}

		private void Button2_Click(object sender, RoutedEventArgs e)
		{
            AddNewCard(InstanceType.Appeal);
        }

		private void Button3_Click(object sender, RoutedEventArgs e)
		{
            AddNewCard(InstanceType.Cassation);
        }

		private void Button4_Click(object sender, RoutedEventArgs e)
		{
            AddNewCard(InstanceType.WatchSubject);
        }

		private void Button5_Click(object sender, RoutedEventArgs e)
		{
            AddNewCard(InstanceType.WatchSupCourt);
        }

		private void Button6_Click(object sender, RoutedEventArgs e)
		{
            AddNewCard(InstanceType.Execution);
        }

		/// <summary>
		/// Each case calls its editor's ShowDialog with -1 and ActId. Setting DialogResult to true
		/// closes this window and returns true to whoever opened it, while a cancelled editor
		/// leaves this window open for another choice.
		/// </summary>
		private void AddNewCard(InstanceType instanceType)
		{
			string instanceName = Common.GetNameInstance(instanceType);
			switch (instanceType)
			{
				case InstanceType.FirstInstance:
					if (FirstInstanceEditor.ShowDialog(-1, ActId).Value)
					{
						this.DialogResult = true;
					}
					break;
				case InstanceType.Appeal:
					if (AppealEditor.ShowDialog(-1, ActId).Value)
					{
						this.DialogResult = true;
					}
					break;
				case InstanceType.Cassation:
					if (CassationEditor.ShowDialog(-1, ActId).Value)
					{
						this.DialogResult = true;
					}
					break;
				case InstanceType.WatchSubject:
					if (WatchSubjectEditor.ShowDialog(-1, ActId).Value)
					{
						this.DialogResult = true;
					}
					break;
				case InstanceType.WatchSupCourt:
					if (WatchSupCourtEditor.ShowDialog(-1, ActId).Value)
					{
						this.DialogResult = true;
					}
					break;
				case InstanceType.Execution:
					if (ExecutionEditor.ShowDialog(-1, ActId).Value)
					{
						this.DialogResult = true;
					}
					break;
			}
		}
	}
}
