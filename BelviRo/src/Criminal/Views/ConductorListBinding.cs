using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using BelleLor;

namespace BelviRo.Criminal.Views
{
    /// <summary>
    /// ListViewExt is a user control, so the x:Name conventions do not reach the list inside it.
    /// </summary>
    internal static class ConductorListBinding
    {
        /// <summary>
        /// Shows the view model's Items in the list and keeps the selected row in step with its
        /// ActiveItem.
        /// </summary>
        internal static void BindItems(this ListViewExt listViewExt)
        {
            listViewExt.ListView.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Items"));
            listViewExt.ListView.SetBinding(Selector.SelectedItemProperty, new Binding("ActiveItem") { Mode = BindingMode.TwoWay });
        }
    }
}
