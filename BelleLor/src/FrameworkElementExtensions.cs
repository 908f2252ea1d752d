/*
 * Builds a slash-separated path that identifies a WPF element inside its window. It walks upward
 * from the element, one step per ancestor, and the walk ends at a Window or where no
 * FrameworkElement parent is found. Each step adds the element's Name, or, if it has none, its
 * type name with an optional ":index" position. The segments are collected leaf-first and
 * reversed, giving the top-down format that WindowExtensions.GetFrameworkElement parses back.
 * Entry and exit go to L at Debug, and any exception is logged and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BelleLor
{
    public static class FrameworkElementExtensions
    {
        public static string GetFrameworkElementId(this FrameworkElement fe)
        {
            L.Debug("");
            L.Debug("Enter method: fe={0}", new object[] { fe });

            try
            {
                if (fe == null)
                {
                    L.Error("fe is null");
                    throw new ArgumentNullException("fe");
                }

                List<string> ids = new List<string>();

                FrameworkElement curentElement = fe;

                // Each pass adds exactly one segment, so the list holds at least the start
                // element's segment by the time the loop ends.
                while (curentElement != null)
                {
                    bool hasName = false;
                    string curentElementString = null;

                    if (!string.IsNullOrWhiteSpace(curentElement.Name))
                    {
                        curentElementString = curentElement.Name;
                        hasName = true;
                    }

                    // Parent is the logical parent; when that is not a FrameworkElement,
                    // TemplatedParent is used instead, so elements inside a control template still
                    // climb toward the window.
                    FrameworkElement parent = curentElement.Parent as FrameworkElement;
                    if (parent == null)
                    {
                        parent = curentElement.TemplatedParent as FrameworkElement;
                    }

                    // Stopping at a Window keeps the window itself out of the path, so the path is
                    // relative to it.
                    if (parent is Window)
                    {
                        parent = null;
                    }

                    // Example: an unnamed Button third in a StackPanel named "root", which sits
                    // directly in the window, produces "Button:2" and then "root", giving
                    // "root/Button:2".
                    if (!hasName)
                    {
                        curentElementString = curentElement.GetType().Name;

                        if (parent != null)
                        {
                            Panel parentAsPanel = parent as Panel;
                            ItemsControl parentAsItemsControl = parent as ItemsControl;

                            int? index = null;

                            if (parentAsPanel != null)
                            {
                                // IndexOf gives -1 when the element is not in that collection, for
                                // instance when it was reached through TemplatedParent, so the
                                // segment can end in ":-1".
                                index = parentAsPanel.Children.IndexOf(curentElement);
                            }
                            else if (parentAsItemsControl != null)
                            {
                                // Only items that are themselves elements are found here; an item
                                // held inside a generated container gives -1.
                                index = parentAsItemsControl.Items.IndexOf(curentElement);
                            }

                            if (index != null)
                            {
                                curentElementString += ":" + index.ToString();
                            }
                        }
                    }

                    ids.Add(curentElementString);
                    curentElement = parent;
                }

                // Segments were added leaf-first; reversing puts the outermost ancestor first.
                ids.Reverse();

                // Aggregate without a seed would throw on an empty list, but the list always holds
                // at least one segment here; a single segment is returned as is.
                string resid = ids.Aggregate((c, v) => string.Format("{0}/{1}", c, v));
                return resid;
            }

            catch (Exception ex)
            {
                // L.Exception may also raise L.UserErrorMessage before the exception is rethrown
                // to the caller.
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
