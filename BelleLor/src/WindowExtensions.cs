/*
 * Lookups over a WPF element tree. GetFrameworkElement resolves a slash path of the form built by
 * GetFrameworkElementId, starting from a window and resolving one segment at a time. Each
 * segment's child is chosen by the kind of container, falling back to the visual tree, and the
 * lookup returns null at the first mismatch. GetFrameworkElementsRecursive collects the elements
 * reachable through the properties Child, Children, Content, Items, Header and Tag, found by
 * reflection. Both log entry and exit at Debug and log and rethrow any exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BelleLor
{
    public static class WindowExtensions
    {
        public static FrameworkElement GetFrameworkElement(this Window window, string frameworkElementId)
        {
            L.Debug("");
            L.Debug("Enter method: window={0}", new object[] { window });

            try
            {
                if (window == null)
                {
                    L.Error("window is null");
                    throw new ArgumentNullException("window");
                }

                // An empty or whitespace path gives null rather than an exception.
                if (string.IsNullOrWhiteSpace(frameworkElementId))
                    return null;

                string[] ids = frameworkElementId.Split('/');

                FrameworkElement parent = window;

                foreach (string item in ids)
                {
                    string id = item;
                    int? index = null;

                    // A segment is "Name", "TypeName" or either followed by ":index". Example:
                    // "Button:2" gives id "Button" and index 2.
                    if (item.Contains(':'))
                    {
                        string[] parts = item.Split(':');

                        // "a:b:c" and a non-integer index throw ApplicationException, which is
                        // logged and rethrown below.
                        if (parts.Count() != 2)
                            throw new ApplicationException(string.Format("Incorrect id='{0}' in path='{1}' - dublicate ':'", item, frameworkElementId));

                        int ind = 0;
                        if (!int.TryParse(parts.Skip(1).First(), out ind))
                            throw new ApplicationException(string.Format("Incorrect id='{0}' in path='{1}' - can not parse index '{2}' (must be int)", item, frameworkElementId, parts.Skip(1).First()));

                        index = ind;

                        id = parts.First();
                    }
                    // Kept for the visual-tree fallback, which searches the previous element's
                    // visual children.
                    FrameworkElement oldParent = parent;

                    ContentControl parentAsContentControl = parent as ContentControl;
                    Panel parentAsPanel = parent as Panel;
                    ItemsControl parentItemsControl = parent as ItemsControl;
                    Decorator parentAsDecorator = parent as Decorator;

                    // Window is a ContentControl, so the first segment is checked against the
                    // window's Content, and any index in that segment is ignored.
                    if (parentAsContentControl != null)
                    {
                        parent = parentAsContentControl.Content as FrameworkElement;
                    }
                    else if (parentAsPanel != null)
                    {
                        // Without an index, the first child with that Name is taken. With one, the
                        // index counts only FrameworkElement children, so it agrees with
                        // GetFrameworkElementId's IndexOf when every child is an element. Skip
                        // treats a negative index as zero.
                        if (index == null)
                            parent = (from FrameworkElement x in parentAsPanel.Children.Cast<Object>().Where(x => x is FrameworkElement) where x.Name == id select x).FirstOrDefault();
                        else
                            parent = (from FrameworkElement x in parentAsPanel.Children.Cast<Object>().Where(x => x is FrameworkElement) select x).Skip(index.Value).FirstOrDefault();
                    }
                    else if (parentItemsControl != null)
                    {
                        // Only items that are themselves elements are searched, not generated item
                        // containers.
                        if (index == null)
                            parent = (from FrameworkElement x in parentItemsControl.Items.Cast<Object>().Where(x => x is FrameworkElement) where x.Name == id select x).FirstOrDefault();
                        else
                            parent = (from FrameworkElement x in parentItemsControl.Items.Cast<Object>().Where(x => x is FrameworkElement) select x).Skip(index.Value).FirstOrDefault();
                    }
                    else if (parentAsDecorator != null)
                    {
                        parent = parentAsDecorator.Child as FrameworkElement;
                    }

                    // Used when the container lookup found nothing or the element is none of the
                    // four kinds. The visual child at the segment's index, or at 0 without one, is
                    // taken from the previous element, and an index past the last child gives
                    // null.
                    if (parent == null || (parentAsPanel == null && parentItemsControl == null && parentAsContentControl == null && parentAsDecorator == null))
                    {
                        if (index == null)
                            index = 0;

                        if (index >= VisualTreeHelper.GetChildrenCount(oldParent))
                            return null;

                        parent = VisualTreeHelper.GetChild(oldParent, index.Value) as FrameworkElement;
                    }

                    // Every resolved element must carry the segment's Name or type name. Example:
                    // "StackPanel:1" reaching a Grid returns null.
                    if (parent == null || (parent.Name != id && parent.GetType().Name != id))
                        return null;
                }

                // The element for the last segment. For a path built by GetFrameworkElementId,
                // this is the original element as long as the tree has not changed.
                return parent;
            }

            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Starts a fresh collection with the root as its first entry.
        /// </summary>
        public static IEnumerable<FrameworkElement> GetFrameworkElementsRecursive(this FrameworkElement root)
        {
            return GetFrameworkElementsRecursive(root, null);
        }

        private static IEnumerable<FrameworkElement> GetFrameworkElementsRecursive(FrameworkElement root, List<FrameworkElement> frameworkElements = null)
        {
            L.Debug("");
            L.Debug("Enter method: root={0}", new object[] { root });

            try
            {
                // One list is passed down the recursion, both gathering results and recording what
                // has been visited.
                if (frameworkElements == null)
                    frameworkElements = new List<FrameworkElement>();

                // A null root or one already visited returns the list unchanged.
                if (root == null || frameworkElements.Contains(root))
                    return frameworkElements;

                // Added before descending, so a property that points back to an ancestor, such as
                // Tag, ends the recursion instead of looping.
                frameworkElements.Add(root);

                Type t = root.GetType();

                // Properties are looked up by name on the runtime type, so any class exposing one
                // of these names is followed. The fixed order Child, Children, Content, Items,
                // Header, Tag sets the order of the list.
                PropertyInfo propertyInfo = t.GetProperty("Child");
                FrameworkElement frameworkElement = null;

                if (propertyInfo != null)
                {
                    object obj = propertyInfo.GetValue(root, null);
                    if (obj is FrameworkElement)
                    {
                        frameworkElement = (FrameworkElement)obj;
                        GetFrameworkElementsRecursive(frameworkElement, frameworkElements);
                    }
                }

                propertyInfo = t.GetProperty("Children");
                if (propertyInfo != null)
                {
                    IEnumerable collection = propertyInfo.GetValue(root, null) as IEnumerable;
                    // Members of the collection that are not elements are skipped.
                    foreach (FrameworkElement child in collection.Cast<object>().Where(x => x is FrameworkElement).Cast<FrameworkElement>())
                    {
                        GetFrameworkElementsRecursive(child, frameworkElements);
                    }
                }

                propertyInfo = t.GetProperty("Content");
                if (propertyInfo != null)
                {
                    object obj = propertyInfo.GetValue(root, null);
                    if (obj is FrameworkElement)
                    {
                        frameworkElement = (FrameworkElement)obj;
                        GetFrameworkElementsRecursive(frameworkElement, frameworkElements);
                    }
                }

                propertyInfo = t.GetProperty("Items");
                if (propertyInfo != null)
                {
                    IEnumerable collection = propertyInfo.GetValue(root, null) as IEnumerable;
                    // Items that are not elements, such as data objects, are skipped.
                    foreach (object child in collection)
                    {
                        if (!(child is FrameworkElement))
                            continue;

                        GetFrameworkElementsRecursive(child as FrameworkElement, frameworkElements);
                    }
                }

                propertyInfo = t.GetProperty("Header");
                if (propertyInfo != null)
                {
                    object obj = propertyInfo.GetValue(root, null);
                    if (obj is FrameworkElement)
                    {
                        frameworkElement = (FrameworkElement)obj;
                        GetFrameworkElementsRecursive(frameworkElement, frameworkElements);
                    }
                }

                // Tag is followed only when it holds an element.
                propertyInfo = t.GetProperty("Tag");
                if (propertyInfo != null)
                {
                    object obj = propertyInfo.GetValue(root, null);
                    if (obj is FrameworkElement)
                    {
                        frameworkElement = (FrameworkElement)obj;
                        GetFrameworkElementsRecursive(frameworkElement, frameworkElements);
                    }
                }

                // Returns elements depth-first in the order found, with the root first.
                return frameworkElements;
            }

            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }            
        }
    }
}
