/*
 * A TreeView that builds its item template in code. Each node shows a checkbox, a 16-pixel image
 * and a text block bound to the item's properties, and its children come from the item's
 * Departments. The checkbox's visibility follows the tree's IsShowCheckBoxes, so one flag on the
 * tree shows or hides the boxes at every level. The container style binds selection and expansion
 * both ways to the item's IsSelected and IsExpanded, so the data objects can drive them and also
 * see changes made by the user.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace BelviRo
{
    public class TreeViewDepartment : TreeView
    {
        /// <summary>
        /// Defaults to false, so the checkboxes are collapsed unless a tree sets it.
        /// </summary>
        public static readonly DependencyProperty IsShowCheckBoxesProperty = DependencyProperty.Register("IsShowCheckBoxes", typeof(bool), typeof(TreeViewDepartment), new UIPropertyMetadata(false));
        public bool IsShowCheckBoxes { get { return (bool)GetValue(IsShowCheckBoxesProperty); } set { SetValue(IsShowCheckBoxesProperty, value); } }

        public TreeViewDepartment()
        {
            HierarchicalDataTemplate template = new HierarchicalDataTemplate();
            // Each node's Departments feeds the same template again, so the tree can nest to any
            // depth.
            template.ItemsSource = new Binding("Departments");
            FrameworkElementFactory stackPanel = new FrameworkElementFactory(typeof(StackPanel));
            FrameworkElementFactory checkBox = new FrameworkElementFactory(typeof(CheckBox));
            FrameworkElementFactory image = new FrameworkElementFactory(typeof(Image));
            FrameworkElementFactory text = new FrameworkElementFactory(typeof(TextBlock));
            
            stackPanel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            // An item with IsEnabled false greys out and disables its whole row.
            stackPanel.SetValue(IsEnabledProperty, new Binding("IsEnabled"));
            
            checkBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsChecked") { Mode = BindingMode.TwoWay });
            // A node's data context is its item, not the tree, so FindAncestor climbs to the
            // nearest TreeViewDepartment; the converter turns false into Collapsed.
            checkBox.SetBinding(CheckBox.VisibilityProperty, new Binding("IsShowCheckBoxes") { RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(TreeViewDepartment), 1), Converter = new BooleanToVisibilityConverter() });
            checkBox.SetValue(CheckBox.MarginProperty, new Thickness(0, 0, 3, 0));
            checkBox.SetValue(CheckBox.VerticalAlignmentProperty, VerticalAlignment.Center);

            image.SetBinding(Image.SourceProperty, new Binding("Image"));
            image.SetValue(Image.HeightProperty, 16.0);
            image.SetValue(Image.WidthProperty, 16.0);
            image.SetValue(Image.MarginProperty, new Thickness(3));
            
            text.SetBinding(TextBlock.TextProperty, new Binding("DisplayName"));
            // The tooltip is shown only over the text block, not over the image or checkbox.
            text.SetBinding(TextBlock.ToolTipProperty, new Binding("ToolTip"));
            text.SetValue(TextBlock.MarginProperty, new Thickness(0, 0, 3, 0));
            text.SetValue(TextBlock.VerticalAlignmentProperty, VerticalAlignment.Center);
            
            stackPanel.AppendChild(checkBox);
            stackPanel.AppendChild(image);
            stackPanel.AppendChild(text);
            template.VisualTree = stackPanel;
            this.ItemTemplate = template;
            Style style = new Style();
            style.Setters.Add(new Setter(TreeViewItem.IsSelectedProperty, new Binding("IsSelected") { Mode = BindingMode.TwoWay }));
            style.Setters.Add(new Setter(TreeViewItem.IsExpandedProperty, new Binding("IsExpanded") { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged }));
            this.ItemContainerStyle = style;
            // Replaces the system highlight brushes inside this tree only, so a selected node gets
            // a fixed background and black text whatever the system theme is.
            this.Resources.Add(SystemColors.HighlightBrushKey, new SolidColorBrush(Color.FromArgb(255, 255, 220, 163)));
            this.Resources.Add(SystemColors.HighlightTextBrushKey, System.Windows.Media.Brushes.Black);
        }

    }
}
