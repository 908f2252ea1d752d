namespace BelviRo.Criminal.Views
{
	using System.Windows.Controls;
	/// <summary>
	/// Логика взаимодействия для LawOfficerEditorView.xaml
	/// </summary>
	public partial class LawOfficerEditorView : UserControl
	{
		public LawOfficerEditorView()
		{
			// Builds the controls from the XAML; Caliburn.Micro binds them by x:Name.
			InitializeComponent();
		}
	}
}
