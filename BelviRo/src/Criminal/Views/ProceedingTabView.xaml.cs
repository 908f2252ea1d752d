namespace BelviRo.Criminal.Views
{
	using System.Windows.Controls;
	/// <summary>
	/// Логика взаимодействия для ProceedingTabView.xaml
	/// </summary>
	public partial class ProceedingTabView : UserControl
	{
		public ProceedingTabView()
		{
			// Builds the controls from the XAML; Caliburn.Micro binds them by x:Name.
			InitializeComponent();
		}
	}
}
