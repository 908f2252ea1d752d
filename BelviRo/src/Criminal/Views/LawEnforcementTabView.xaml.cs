namespace BelviRo.Criminal.Views
{
	using System.Windows.Controls;
	/// <summary>
	/// Логика взаимодействия для LawEnforcementTabView.xaml
	/// </summary>
	public partial class LawEnforcementTabView : UserControl
	{
		public LawEnforcementTabView()
		{
			// Builds the controls from the XAML; Caliburn.Micro binds them by x:Name.
			InitializeComponent();
		}
	}
}
