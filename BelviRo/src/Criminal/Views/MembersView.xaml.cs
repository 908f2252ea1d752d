namespace BelviRo.Criminal.Views
{
	using System.Windows.Controls;
	/// <summary>
	/// Логика взаимодействия для MembersView.xaml
	/// </summary>
	public partial class MembersView : UserControl
	{
		public MembersView()
		{
			// Builds the controls from the XAML; Caliburn.Micro binds them by x:Name.
			InitializeComponent();
		}
	}
}
