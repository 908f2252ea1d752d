/*
 * Palette-based color picker: it shows a static, lazily built list of solid brushes as its items
 * and exposes the chosen one as SelectedBrush. SelectedBrush starts at DefaultBrush, which is
 * white unless set. Selection goes through the SelectColor and ResetColor routed commands bound in
 * the constructor, whose handlers take the brush from the clicked button's border or from
 * DefaultBrush. The palette list is shared by all pickers and by ColorConverter, which matches
 * colors against it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;

namespace BelleLor
{
    /// <summary>
    /// Control for selecting a <see cref="Color"/>.
    /// </summary>
    public class ColorPicker : ItemsControl, INotifyPropertyChanged
    {
        #region Constants

        /// <summary>
        /// Alfa = 255, opacity control is not implemented
        /// </summary>
        public const byte Alfa = 255;

        #endregion

        #region Dependency Properties

        /// <summary>
        /// The selected color of the ColorPicker as a Brush.
        /// </summary>
        public static readonly DependencyProperty SelectedBrushProperty = DependencyProperty.Register("SelectedBrush", typeof(Brush), typeof(ColorPicker));

        /// <summary>
        /// The default color of the ColorPicker as a Brush.
        /// </summary>
        public static readonly DependencyProperty DefaultBrushProperty;

        /// <summary>
        /// Initializes the <see cref="ColorPicker"/> class.
        /// </summary>
        static ColorPicker()
        {
            // DefaultBrush defaults to opaque white. The DefaultStyleKey override makes the
            // control look up a style keyed by its own type.
            DefaultBrushProperty = DependencyProperty.Register("DefaultBrush", typeof(Brush), typeof(ColorPicker), new FrameworkPropertyMetadata(
                new SolidColorBrush(Color.FromArgb(Alfa, 255, 255, 255)),
                FrameworkPropertyMetadataOptions.None));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ColorPicker), new FrameworkPropertyMetadata(typeof(ColorPicker)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorPicker"/> class.
        /// </summary>
        public ColorPicker()
        {
            // DefaultBrush is read at construction, before XAML or a style can set it, so a later
            // DefaultBrush does not change the initial SelectedBrush.
            this.SelectedBrush = DefaultBrush;

            this.CommandBindings.Add(new CommandBinding(ColorPickerCommands.SelectColorCommand, SelectColorCommand_Executed, SelectColorCommand_CanExecute));
            this.CommandBindings.Add(new CommandBinding(ColorPickerCommands.ResetColorCommand, ResetColorCommand_Executed, ResetColorCommand_CanExecute));

            List<Brush> colors = GetBrushes();
            // Every instance gets the same list object, because GetBrushes caches it in a static
            // field.
            base.ItemsSource = colors;
        }

        #endregion

        #region Properties
        static List<Brush> m_Brushes;

        /// <summary>
        /// Builds the palette once. R, G and B each step by 30 from 0 to 240, giving 9 values and
        /// 729 colors. A color is kept only if its RGB distance to every kept color is at least
        /// 0.07·√(3·255²) ≈ 30.9. So neighbors differing by 30 in one channel are dropped, while a
        /// diagonal step (√1800 ≈ 42.4) survives. Survivors are sorted by hue, and white is
        /// appended last since the grid stops at 240.
        /// </summary>
        public static List<Brush> GetBrushes()
        {
            List<Brush> m_Brushes_loc = null;
            if (m_Brushes == null)
            {
                m_Brushes_loc = new List<Brush>();
                byte stepByte = 30;
                for (int R = 0; R <= 255; R += stepByte)
                {
                    for (int G = 0; G <= 255; G += stepByte)
                    {
                        for (int B = 0; B <= 255; B += stepByte)
                        {
                            SolidColorBrush br = new SolidColorBrush(Color.FromArgb(Alfa, (byte)R, (byte)G, (byte)B));
                            m_Brushes_loc.Add(br);
                        }
                    }
                }
                m_Brushes = new List<Brush>();
                double minDistance = 0.07 * Math.Sqrt(3 * (255 * 255));
                foreach (SolidColorBrush br in m_Brushes_loc)
                {
                    if (m_Brushes.Any(x => Math.Sqrt(Math.Pow((x as SolidColorBrush).Color.R - br.Color.R, 2) + Math.Pow((x as SolidColorBrush).Color.G - br.Color.G, 2) + Math.Pow((x as SolidColorBrush).Color.B - br.Color.B, 2)) < minDistance))
                    {
                        //похожий цвет уже есть
                    }
                    else
                        m_Brushes.Add(br);
                }
                // Grays have R=G=B, so GetHue sees atan2(0, 0) = 0 and they sort together with
                // pure reds, whose hue is also 0.
                m_Brushes = m_Brushes.OrderBy(x => (x as SolidColorBrush).Color.GetHue()).ToList();
                m_Brushes.Add(Brushes.White);                
            }
            return m_Brushes;
        }


        /// <summary>
        /// Selected color Solid Brush
        /// </summary>
        public Brush SelectedBrush
        {
            get
            {
                Brush brush = (Brush)GetValue(SelectedBrushProperty);
                return brush;
            }
            // Raises PropertyChanged besides setting the dependency property. Changes made
            // directly through SetValue or a binding skip this setter and do not raise it.
            set
            {
                SetValue(SelectedBrushProperty, value);
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedBrush"));
                }
            }
        }
        private static void SelectedBrushPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            (obj as ColorPicker).GetBindingExpression(ColorPicker.SelectedBrushProperty).UpdateTarget();
        }


        /// <summary>
        /// The color that is selected by default
        /// </summary>
        public Brush DefaultBrush
        {
            get
            {
                Brush brush = (Brush)GetValue(DefaultBrushProperty);
                return brush;
            }
            set { SetValue(DefaultBrushProperty, value); }
        }

        #endregion

        #region Events
        private void Color_Click(object sender, RoutedEventArgs e)
        {
            SolidColorBrush br = (sender as ComboBoxItem).DataContext as SolidColorBrush;
            this.SelectedBrush = br;
        }

        private void ResetColor_Click(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is Button)
            {
                this.SelectedBrush = DefaultBrush;
            }
        }
        //код обработчиков комманд
        void SelectColorCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        void SelectColorCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Expects the command source to be a Button whose template holds an element named
            // "border", and that element's DataContext to be the palette brush.
            Border br = ((e.OriginalSource as Button).Template.FindName("border", (e.OriginalSource as Button))) as Border;
            SelectedBrush = br.DataContext as Brush;
        }

        void ResetColorCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Reset returns to DefaultBrush; both commands can always execute.
        /// </summary>
        void ResetColorCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SelectedBrush = DefaultBrush;
        }
        #endregion

        #region INotifyPropertyChangedMemebers
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
