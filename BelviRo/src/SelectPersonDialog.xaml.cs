using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace BelviRo {
  /// <summary>
  /// Interaction logic for SelectPersonDialog.xaml
  /// </summary>
  public partial class SelectPersonDialog : Window {
    public SelectPersonDialog() {
      InitializeComponent();
      // The fixed list itself becomes the window's whole data context.
      DataContext = new List<string>() { "Петров Пётр Петрович", "Сидоров Семён Сергеевич", "Иванов Иван Иванович", "Образцов", "Примеров", "Тестов", "Путин", "Медведев", "Петров" };
    }

    private void buttonOK_Click(object sender, RoutedEventArgs e) {
      // DialogResult is set to true, so ShowDialog returns true here, unlike after Cancel.
      DialogResult = true;
      Close();
    }

    private void buttonCancel_Click(object sender, RoutedEventArgs e) {
      Close();
    }
  }
}
