/*
 * Edits an enumerator record's Id, Name and Description inside a modal WELVOLORWindow opened by
 * the static ShowDialog. ShowDialog hides the window's apply button, binds the view model through
 * Element and keeps an optional duplicate-name check. Verify runs that check on the current Name
 * and Id, and any non-blank result ends in an error message and false. IsReadySave depends on
 * Validator.IsValid for this control.
 */
using BelleLor;
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;

namespace BelviRo.Dictionaries
{
    /// <summary>
    /// Логика взаимодействия для EnumeratorEditor.xaml
    /// </summary>
    public partial class EnumeratorEditor : UserControl, IPSKWindow, IPSKVerifyWindow
    {
        /// <summary>
        /// Verify passes the edited Name and the record's Id (0 when omitted), and treats any
        /// non-blank return value as the name that already exists.
        /// </summary>
        public delegate string CompareStringsDelegate(string stringToCompare, long objID = 0);
        private CompareStringsDelegate _CompareStringsDelegate = null;

        public EnumeratorEditor()
        {
            InitializeComponent();
        }
        public void Apply()
        {

        }

        public bool IsReadySave { get { return Validator.IsValid(this); } }

        public long ContentObject { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        private EnumeratorViewModel Element
        {
            get => _Element;
            // Assigning Element also sets it as DataContext, so the XAML bindings follow whichever
            // view model is assigned.
            set {
                _Element = value;
                DataContext = value;
            }
        }

        EnumeratorViewModel _Element;


        public class EnumeratorViewModel : ModelBase<EnumeratorViewModel>
        {
            public long Id { get { return GetProperty(x => x.Id); } set { SetProperty(x => x.Id, value); } }
            public string Name { get { return GetProperty(x => x.Name); } set { SetProperty(x => x.Name, value); } }
            public string Description { get { return GetProperty(x => x.Description); } set { SetProperty(x => x.Description, value); } }
        }

        public static bool ShowDialog(EnumeratorViewModel element, string windowTitle, CompareStringsDelegate compareString)
        {
            var w = new WELVOLORWindow { buttonApply = { Visibility = Visibility.Collapsed }, SizeToContent = SizeToContent.WidthAndHeight };
            // compareString may be null, in which case Verify skips the duplicate check and always
            // succeeds.
            var editor = new EnumeratorEditor { Element = element, _CompareStringsDelegate = compareString };
            w.ContentGrid.Child = editor;
            w.Title = windowTitle;
            return w.ShowDialog().Value;
        }
        public bool Verify()
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                if (_CompareStringsDelegate != null)
                {
                    // Element is only set through ShowDialog; if it is still null here, the
                    // resulting exception is caught below and Verify returns false.
                    var result = _CompareStringsDelegate(Element.Name, Element.Id);
                    if (!string.IsNullOrWhiteSpace(result))
                    {
                        throw new UserVisibleException($"Запись с наименованием '{result}' уже существует. Введите другое значение.");
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                L.Exception(e, "General exception");
                WELVOLORMessageBox.ShowException(e);
                return false;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }
    }
}
