/*
 * Walks WPF element trees to check, refresh and redisplay binding validation errors. IsValid
 * recurses through GetChildObjects, which follows the logical tree for framework and content
 * elements and the visual tree for all other objects. RefreshValidators and ReMarkInvalid walk
 * only the visual tree. RefreshValidators pushes each bound TextBox's text back to its source so
 * that validation runs again, and ReMarkInvalid applies existing errors once more.
 */
using BelleLor.ExceptionsHandling;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BelleLor
{
    public static class Validator
    {
        /// <summary>
        /// Stops early: a node with an error returns false without visiting its children, and All
        /// stops at the first invalid child.
        /// </summary>
        public static bool IsValid(DependencyObject obj)
        {
            // The dependency object is valid if it has no errors, and all
            // of its children (that are dependency objects) are error-free.
            return !Validation.GetHasError(obj) &&
                   GetChildObjects(obj).All(child => IsValid(child));
        }

        /// <summary>
        /// A null parent yields nothing. Logical children that are not dependency objects, such as
        /// plain string content, are dropped, so template-generated visual children of framework
        /// elements are never visited. Other objects yield every visual child.
        /// </summary>
        public static IEnumerable<DependencyObject> GetChildObjects(DependencyObject parent)
        {
            if (parent == null) yield break;

            if (parent is ContentElement || parent is FrameworkElement)
            {
                foreach (object obj in LogicalTreeHelper.GetChildren(parent))
                {
                    var depObj = obj as DependencyObject;
                    if (depObj != null) yield return (DependencyObject)obj;
                }
            }
            else
            {
                int count = VisualTreeHelper.GetChildrenCount(parent);
                for (int i = 0; i < count; i++)
                {
                    yield return VisualTreeHelper.GetChild(parent, i);
                }
            }

        }

        /// <summary>
        /// Пересчитывает валидацию для всех контролов на окне.
        /// Актульно для OpenCSCode, где не отображались значки ошибок заполнения после загрузки настроек.
        /// </summary>
        public static void RefreshValidators(DependencyObject parent)
        {
            // The child count is read again on each pass, and the recursion below enters every
            // visual child, not only TextBoxes, so text boxes nested inside panels are reached.
            for (int i = 0; i != System.Windows.Media.VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject obj = System.Windows.Media.VisualTreeHelper.GetChild(parent, i);

                if (obj is System.Windows.Controls.TextBox)
                {
                    var textBoxBindingExpression = (obj as System.Windows.Controls.TextBox).GetBindingExpression(System.Windows.Controls.TextBox.TextProperty);

                    if (textBoxBindingExpression != null)
                    {
                        // Writes the current text to the bound source, which runs the binding's
                        // validation rules and sets or clears the error marks.
                        textBoxBindingExpression.UpdateSource();
                    }
                }

                RefreshValidators(obj);
            }
        }


        #region Help

        public static void ReMarkInvalid(DependencyObject obj)
        {
            if (Validation.GetHasError(obj))
            {
                // We need to operate on a copy of the list.
                var errors = new List<ValidationError>(Validation.GetErrors(obj));

                // ClearInvalid removes the error from the collection being read, which is why the
                // loop works on a copy. MarkInvalid then attaches the same error to its binding
                // again.
                foreach (ValidationError error in errors)
                {
                    Validation.ClearInvalid(error.BindingInError as System.Windows.Data.BindingExpressionBase);
                    Validation.MarkInvalid(error.BindingInError as System.Windows.Data.BindingExpressionBase, error);
                }
            }

            // Recurses through the visual children, so errors on nested controls are applied again
            // too.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                ReMarkInvalid(VisualTreeHelper.GetChild(obj, i));
            }
        }

        #endregion
    }
}
