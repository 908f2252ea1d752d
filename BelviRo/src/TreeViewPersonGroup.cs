/*
 * Builds in code a TreeView whose rows show an optional check box, a 16 by 16 icon and a name with
 * tooltip, bound by property name to each item. Children come from each item's Groups property,
 * and TreeViewItem selection and expansion are bound both ways to the item's IsSelected and
 * IsExpanded. The check boxes are shown only when the control's IsShowCheckBoxes dependency
 * property is true.
 */
namespace BelviRo
 {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Media;
    using BelleLor;

    public class TreeViewPersonGroup : TreeView
    {
        public TreeViewPersonGroup()
        {
            HierarchicalDataTemplate treeViewTemplate = new HierarchicalDataTemplate();
            // Each item must expose a Groups collection for its children; the template is reused
            // at every level.
            treeViewTemplate.ItemsSource = new Binding("Groups");
            FrameworkElementFactory panelFactory = new FrameworkElementFactory(typeof(StackPanel));
            FrameworkElementFactory checkBoxFactory = new FrameworkElementFactory(typeof(CheckBox));
            FrameworkElementFactory imageFactory = new FrameworkElementFactory(typeof(System.Windows.Controls.Image));
            FrameworkElementFactory textBlock = new FrameworkElementFactory(typeof(TextBlock));

            panelFactory.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            // Binding the panel's IsEnabled disables the check box and text of a row together.
            panelFactory.SetValue(IsEnabledProperty, new Binding("IsEnabled"));
            panelFactory.SetValue(FrameworkElement.OpacityProperty, new Binding("Opacity") {Mode = BindingMode.OneWay});

            checkBoxFactory.SetBinding(ToggleButton.IsCheckedProperty, new Binding("IsChecked") {Mode = BindingMode.TwoWay});
            // Looks up the nearest enclosing TreeViewPersonGroup, so all rows follow one
            // control-level switch; false converts to Collapsed, which also removes the check
            // box's space.
            checkBoxFactory.SetBinding(UIElement.VisibilityProperty, new Binding(nameof(IsShowCheckBoxes)) 
                                            { RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(TreeViewPersonGroup), 1),
                                              Converter = new BooleanToVisibilityConverter() });
            checkBoxFactory.SetValue(FrameworkElement.MarginProperty, new Thickness(0, 0, 3, 0));
            checkBoxFactory.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);

            imageFactory.SetBinding(System.Windows.Controls.Image.SourceProperty, new Binding("Image"));
            imageFactory.SetValue(FrameworkElement.HeightProperty, 16.0);
            imageFactory.SetValue(FrameworkElement.WidthProperty, 16.0);
            imageFactory.SetValue(FrameworkElement.MarginProperty, new Thickness(3));

            textBlock.SetBinding(TextBlock.TextProperty, new Binding("Name"));
            textBlock.SetBinding(ToolTipProperty, new Binding("Description"));
            textBlock.SetValue(FrameworkElement.MarginProperty, new Thickness(0, 0, 3, 0));
            textBlock.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);

            // Child order sets the row layout from left to right: check box, image, then text.
            panelFactory.AppendChild(checkBoxFactory);
            panelFactory.AppendChild(imageFactory);
            panelFactory.AppendChild(textBlock);

            treeViewTemplate.VisualTree = panelFactory;
            
            ItemTemplate = treeViewTemplate;

            Style itemContainerStyle = new Style();
            // Two-way bindings let code that sets IsSelected or IsExpanded on an item drive the
            // tree, and let user clicks flow back into the item.
            itemContainerStyle.Setters.Add(new Setter(TreeViewItem.IsSelectedProperty, new Binding("IsSelected") {Mode = BindingMode.TwoWay}));
            itemContainerStyle.Setters.Add(new Setter(TreeViewItem.IsExpandedProperty, new Binding("IsExpanded")
            { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged }));

            ItemContainerStyle = itemContainerStyle;
            
            // Overriding the system highlight keys in the control's resources recolors the
            // selected row background and uses black text for all items inside this tree.
            Resources.Add(SystemColors.HighlightBrushKey, new SolidColorBrush(Color.FromArgb(255, 255, 220, 163)));
            Resources.Add(SystemColors.HighlightTextBrushKey, Brushes.Black);
        }

        public bool IsShowCheckBoxes
        {
            get { return (bool) GetValue(IsShowCheckBoxesProperty); }
            set { SetValue(IsShowCheckBoxesProperty, value); }
        }

        /// <summary>
        /// Defaults to false, so check boxes stay hidden unless the property is set.
        /// </summary>
        public static readonly DependencyProperty IsShowCheckBoxesProperty = DependencyProperty.Register(nameof(IsShowCheckBoxes), typeof(bool), typeof(TreeViewPersonGroup), new UIPropertyMetadata(false));
    }
}
