namespace BelviRo.Criminal.Views
{
	using System.Windows.Controls;
	/// <summary>
	/// Логика взаимодействия для MembersItemView.xaml
	/// </summary>
	public partial class MembersItemView : UserControl
	{
		public MembersItemView()
		{
			// Builds the controls from the XAML; Caliburn.Micro binds them by x:Name.
			InitializeComponent();
		}
	}
}
