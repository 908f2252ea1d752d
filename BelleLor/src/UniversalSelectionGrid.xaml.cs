/*
 * Draws a WPF grid of check boxes with one row per item of a vertical list and one column per item
 * of a horizontal list, and keeps a CellElement for each cell that records its state. Init stores
 * both lists and the label property names, then DrawGrid rebuilds the headers, cells and
 * m_CellElementList from scratch. Toggling a cell raises CellElementChecked with that cell's
 * CellElement. Clicking a header swaps it for a single shared TextBox; finishing the edit writes
 * the text back to the header and, when a label property is set, to the list item through
 * reflection, then raises DataChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;

namespace BelleLor
{
    /// <summary>
    /// Логика взаимодействия для UniversalSelectionGrid.xaml
    /// </summary>
    public partial class UniversalSelectionGrid : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// One cell's state: VerticalID is the row index into VerticalList and HorizontalID is the
        /// column index into HorizontalList, both zero-based.
        /// </summary>
        public class CellElement
        {
            public UInt64 VerticalID { get; set; }
            public UInt64 HorizontalID { get; set; }

            /// <summary>
            /// Null is the third state, which is used only in empty mode.
            /// </summary>
            public bool? IsCheck { get; set; }
        }

        /// <summary>
        /// A single editor reused for every header edit; it is in BaseGrid only while an edit is
        /// open.
        /// </summary>
        private TextBox m_EditBox = new TextBox();

        public delegate void CheckedElementDelegate();
        public delegate void DelegateCellElementChecked(CellElement cellElement);
        public delegate void DelegateVoid();

        public event CheckedElementDelegate CheckedElement;
        public event DelegateVoid DataChanged;
        public event PropertyChangedEventHandler PropertyChanged;

        private List<CellElement> m_CellElementList = new List<CellElement>();
        public List<CellElement> CellElementList
        {
            get{ return m_CellElementList; }
            private set{}
        }

        /// <summary>
        /// Read only by DrawGrid, so changing it affects only grids drawn afterwards.
        /// </summary>
        private bool m_IsEmptyMode = false;

        public bool IsEmptyMode
        {
            get { return m_IsEmptyMode; }
            set
            {
                if (m_IsEmptyMode != value)
                {
                    m_IsEmptyMode = value;

                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("IsEmptyMode"));
                }
            }
        }


        public List<object> VerticalList { get; private set; }
        public List<object> HorizontalList { get; private set; }

        public UniversalSelectionGrid()
        {
            // Set before InitializeComponent so the default is in place before the markup loads;
            // DataContext = this lets the control's own markup bind to its properties.
            EnableLabelsEdit = true;
            InitializeComponent();
            DataContext = this;
            


            m_EditBox.LostFocus += textBox_LostFocus;
            m_EditBox.KeyDown += textBox_KeyDown;
       
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {

            if (this.CheckedElement != null)
            {
                this.CheckedElement();
            }
        }

        private string m_VLabelProperty = "";
        private string m_HLabelProperty = "";


        /// <summary>
        /// Returns false and leaves the current grid untouched when either list is null or empty.
        /// Label property names may be null or empty, and then the item's ToString() becomes the
        /// header text.
        /// </summary>
        public bool Init(List<object> verticalList, List<object> horizontalList, List<CellElement> cellElementList, string horizontalLabelProperty, string verticalLabelProperty)
        {
            if (verticalList == null || verticalList.Count == 0
                || horizontalList == null || horizontalList.Count == 0)
            {
                return false;
            }
      
            m_HLabelProperty = horizontalLabelProperty;
            m_VLabelProperty = verticalLabelProperty;

            VerticalList = verticalList;
            HorizontalList = horizontalList;
            

            DrawGrid(cellElementList);

           
            return true;
        }


        public bool Init(List<object> verticalList, List<object> horizontalList, List<CellElement> cellElementList)
        {
            return Init(verticalList, horizontalList, cellElementList, null, null);          
        }

       /// <summary>
       /// Reads the label through reflection, so the named property must exist on the item's
       /// runtime type and hold a non-null value, or the call throws.
       /// </summary>
       private string GetVHeaderLabel(int i)
        {
            string vLabel = "";
           
            if (!string.IsNullOrEmpty(m_VLabelProperty))
            {
                vLabel = VerticalList[i].GetType().GetProperty(m_VLabelProperty).GetValue(VerticalList[i], null).ToString();                
            }
            else
            {
                vLabel = VerticalList[i].ToString();                
            }
         
            return vLabel;
        }


        private string GetHHeaderLabel(int i)
        {

            string vLabel = "";

            if (!string.IsNullOrEmpty(m_HLabelProperty))
            {
                vLabel = HorizontalList[i].GetType().GetProperty(m_HLabelProperty).GetValue(HorizontalList[i], null).ToString();
            }
            else
            {
                vLabel = HorizontalList[i].ToString();
            }

            return vLabel;
        }


        /// <summary>
        /// Rebuilds everything: row 0 and column 0 hold the headers, and cell (column i, row n) is
        /// placed at grid column i+1, row n+1. Example: 2 horizontal and 3 vertical items give 3
        /// rows after the 35px header row, 2 auto columns after the label column, and 6 cells.
        /// </summary>
        private void DrawGrid(List<CellElement> cellElementList)
        {
            BaseGrid.Children.Clear();
            m_CellElementList = new List<CellElement>();
            BaseGrid.ColumnDefinitions.Clear();
            BaseGrid.RowDefinitions.Clear();


            BaseGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            BaseGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(35) });

            
            // Corner border in row 0, column 0, drawn above the row labels and beside the column
            // labels.
            Border b = new Border();
            b.BorderBrush = Brushes.LightGray;
            b.BorderThickness = new Thickness(0, 0, 2, 2);
            BaseGrid.Children.Add(b);

          

            for (int i = 0; i < VerticalList.Count; i++)
            {
                BaseGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(30) });
                                           
                TextBlock textBoxVert = new TextBlock();
                textBoxVert.MouseDown += textBlock_MouseDown;
                // The anonymous Tag holds the header's index and axis; the edit handlers read it
                // back through dynamic because the anonymous type has no name.
                textBoxVert.Tag = new { index = i, vertical = true };

                textBoxVert.FontWeight = FontWeights.Bold;
                textBoxVert.Text = GetVHeaderLabel(i);
                textBoxVert.Margin = new Thickness(5,5,5,5);

                Border bordVert = new Border();
                bordVert.BorderBrush = Brushes.LightGray;
                bordVert.BorderThickness = new Thickness(0, 0, 2, 1);
                bordVert.Child = textBoxVert;
                
                BaseGrid.Children.Add(bordVert);
                Grid.SetRow(bordVert, i + 1);
            }

            for (int i = 0; i < HorizontalList.Count; i++)
            {
                ColumnDefinition cd = new ColumnDefinition() { Width = GridLength.Auto };
                BaseGrid.ColumnDefinitions.Add(cd);

                TextBlock textBoxHorz = new TextBlock();
               
                textBoxHorz.FontWeight = FontWeights.Bold;
                textBoxHorz.Text = GetHHeaderLabel(i);
                textBoxHorz.Margin = new Thickness(5, 5, 5, 5);
                textBoxHorz.MouseDown += textBlock_MouseDown;
                textBoxHorz.Tag = new { index = i, vertical = false };

                Border bordHorz = new Border();
                bordHorz.BorderBrush = Brushes.LightGray;
                bordHorz.BorderThickness = new Thickness(0, 0, 1, 2);
                bordHorz.Child = textBoxHorz;
                BaseGrid.Children.Add(bordHorz);
                Grid.SetColumn(bordHorz, i + 1);


            }
            // Cells are added column by column, so m_CellElementList is column-major: cell (i, n)
            // sits at index i * VerticalList.Count + n, e.g. 1 * 3 + 2 = 5.
            for (int i = 0; i < HorizontalList.Count; i++)
            {
                for (int n = 0; n < VerticalList.Count; n++)
                {
                    CellElement checkItem = new CellElement()
                    {
                        HorizontalID = (UInt64)i,
                        VerticalID = (UInt64)n,
                        IsCheck = IsEmptyMode ? (bool?)null : (bool?)false
                    };

                    // cellElementList must be non-null because Where is called on it. A matching
                    // caller element replaces the fresh default, and if several match, the last
                    // one wins, so the caller's own object ends up in the list and is the one the
                    // check box writes to.
                    foreach (var item in cellElementList.Where(p => p.VerticalID == checkItem.VerticalID && p.HorizontalID == checkItem.HorizontalID))
                    {
                        checkItem = item;
                    }

                    m_CellElementList.Add(checkItem);
                  
                    Border checkBorder = new Border();
                    checkBorder.BorderBrush = Brushes.LightGray;
                    checkBorder.BorderThickness = new Thickness(0, 0, 1, 1);

                    ToolTip toolTip = new ToolTip();
                    toolTip.Content = GetHHeaderLabel(i) + "\n" + GetVHeaderLabel(n);
                    checkBorder.ToolTip = toolTip;
                
                    Grid.SetColumn(checkBorder, i + 1);
                    Grid.SetRow(checkBorder, n + 1);                 

                    CheckBox checkBox = new CheckBox();
                    checkBox.IsThreeState = m_IsEmptyMode;
                 
                    // The OneWayToSource binding pushes the check box state into the CellElement's
                    // IsCheck, and the next line sets the starting state from checkItem.
                    checkBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsCheck") { Mode = BindingMode.OneWayToSource });
                    checkBox.IsChecked = checkItem.IsCheck;
                    checkBox.DataContext = checkItem;
                    // Both Checked and Unchecked go to one handler. A three-state box moving to
                    // null raises neither event, so that change is not reported.
                    checkBox.Checked += checkBox_Checked;
                    checkBox.Unchecked += checkBox_Checked;
                  
                    checkBorder.Child = checkBox;
                    BaseGrid.Children.Add(checkBorder);
                }



            }


        }

        public event DelegateCellElementChecked CellElementChecked;

        /// <summary>
        /// Passes the CellElement that is the check box's DataContext, so subscribers see the state
        /// after the change.
        /// </summary>
        private void checkBox_Checked(object sender, RoutedEventArgs e)
        {
            if (CellElementChecked != null)
                CellElementChecked((sender as CheckBox).DataContext as CellElement);
        }

        private object m_SelectedRow = null;
        private object m_SelectedColumn = null;

        /// <summary>
        /// Выделенная строка
        /// </summary>
        public object SelectedRow
        {
            get { return m_SelectedRow; }
        }

        public bool EnableLabelsEdit { get; set; }

        #region TextBlock editor

        /// <summary>
        /// First commits any edit that is still open, then hides the clicked header's border and
        /// puts the shared editor into the same grid cell. It records the chosen item as the
        /// selected row or column, and marks the event handled so the click does not bubble on.
        /// </summary>
        private void textBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!EnableLabelsEdit)
                return;

            UninitEditBox();

            TextBlock textBlockItem = sender as TextBlock;

            dynamic elem = textBlockItem.Tag;

            int index = elem.index;
            (textBlockItem.Parent as Border).Visibility = System.Windows.Visibility.Collapsed;
            Boolean vertical = elem.vertical;

            if (vertical)
            {
                m_SelectedRow = VerticalList[index];
            }
            else
            {
                m_SelectedColumn = HorizontalList[index];
            }

            m_EditBox.Text = textBlockItem.Text;
            m_EditBox.SelectAll();
            m_EditBox.Tag = textBlockItem;
            m_EditBox.Visibility = System.Windows.Visibility.Visible;
            BaseGrid.Children.Add(m_EditBox);

            if (vertical)
            {

                Grid.SetRow(m_EditBox, index + 1);
                Grid.SetColumn(m_EditBox, 0);
                
            }
            else
            {
                Grid.SetColumn(m_EditBox, index + 1);
                Grid.SetRow(m_EditBox, 0);
            }

         
            e.Handled = true;
            // Focus is requested after the box is added to the grid; losing that focus later ends
            // the edit.
            m_EditBox.Focus();
        }

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                UninitEditBox();
            }
        }

        private void textBox_LostFocus(object sender, RoutedEventArgs e)
        {
       
            UninitEditBox();
        }

        /// <summary>
        /// The Parent check makes repeated calls harmless. For example, after Return removes the
        /// box, a LostFocus that follows finds no parent and returns.
        /// </summary>
        private void UninitEditBox()
        {
            if (m_EditBox.Parent == null)
                return;

            var textBlockItem = m_EditBox.Tag as TextBlock;
            // The header text is always updated, even when no label property is set.
            textBlockItem.Text = m_EditBox.Text;

            dynamic elem = textBlockItem.Tag;

            int index = elem.index;

            // Checks the label property name for the edited axis; only then is the item's property
            // set, which needs a writable string property, and DataChanged raised.
            if ((bool)elem.vertical ? !string.IsNullOrEmpty(m_VLabelProperty) : !string.IsNullOrEmpty(m_HLabelProperty))
            {
                if (elem.vertical)
                {
                    VerticalList[index].GetType().GetProperty(m_VLabelProperty).SetValue(VerticalList[index], m_EditBox.Text, null);
                }
                else
                {
                    HorizontalList[index].GetType().GetProperty(m_HLabelProperty).SetValue(HorizontalList[index], m_EditBox.Text, null);
                }

                if (DataChanged != null)
                    DataChanged();
            }


            m_EditBox.Visibility = System.Windows.Visibility.Collapsed;
            // Removing the editor and showing the border again restores the header to the state
            // DrawGrid left it in.
            BaseGrid.Children.Remove(m_EditBox);
            (textBlockItem.Parent as Border).Visibility = System.Windows.Visibility.Visible;


            
        }

        #endregion

    }

}
