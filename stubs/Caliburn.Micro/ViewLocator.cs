// Stand-in for Caliburn.Micro 3.x: only the members this program calls. Finds a view model's view by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace Caliburn.Micro
{
    public static class ViewLocator
    {
        /// <summary>Assemblies searched after the model's own (BootstrapperBase.SelectAssemblies).</summary>
        internal static readonly List<Assembly> Assemblies = new List<Assembly>();

        /// <summary>
        /// Creates the view of the model: for N.ViewModels.XViewModel the type N.Views.XView, else
        /// XView in the model's namespace, looked up in the model's assembly and then in the
        /// selected ones. A model without a view gets a text saying so.
        /// </summary>
        public static UIElement LocateForModel(object model, DependencyObject displayLocation, object context)
        {
            var viewType = FindViewType(model.GetType());
            if (viewType == null)
                return new TextBlock { Text = "Cannot find view for " + model.GetType().FullName };
            return (UIElement)Activator.CreateInstance(viewType);
        }

        internal static Type FindViewType(Type modelType)
        {
            var name = modelType.FullName;
            if (name == null || !name.EndsWith("ViewModel")) return null;
            var sameNamespace = name.Substring(0, name.Length - "Model".Length);
            var names = new[] { sameNamespace.Replace(".ViewModels.", ".Views."), sameNamespace };
            return new[] { modelType.Assembly }.Concat(Assemblies).Distinct()
                .SelectMany(assembly => names.Select(x => assembly.GetType(x, false)))
                .FirstOrDefault(x => x != null && !x.IsAbstract && typeof(UIElement).IsAssignableFrom(x));
        }
    }
}
