using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using WELVOLOR.Core;

namespace BelviRo
{
    /// <summary>
    /// A bindable model that keeps its property values by name: GetProperty reads a value (the
    /// type's default while unset), SetProperty stores it and raises PropertyChanged, then
    /// NotifyAction, only when the value changes.
    /// </summary>
    public abstract class ModelBase<T> : INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> _Values = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called after PropertyChanged with the model and the property name.
        /// </summary>
        public Action<T, string> NotifyAction { get; set; }

        protected TP GetProperty<TP>(Expression<Func<T, TP>> property)
        {
            object value;
            return _Values.TryGetValue(property.GetPropertyFullName(), out value) ? (TP)value : default(TP);
        }

        /// <summary>
        /// Returns false, raising nothing, when the property already holds an equal value.
        /// </summary>
        protected bool SetProperty<TP>(Expression<Func<T, TP>> property, TP value)
        {
            string name = property.GetPropertyFullName();
            object old;
            TP current = _Values.TryGetValue(name, out old) ? (TP)old : default(TP);
            if (EqualityComparer<TP>.Default.Equals(current, value))
                return false;

            _Values[name] = value;
            OnPropertyChanged(name);
            return true;
        }

        protected void Notify<TP>(Expression<Func<T, TP>> property)
        {
            OnPropertyChanged(property.GetPropertyFullName());
        }

        protected void NotifyPropertyChanged<TP>(Expression<Func<T, TP>> property)
        {
            OnPropertyChanged(property.GetPropertyFullName());
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            NotifyAction?.Invoke((T)(object)this, propertyName);
        }
    }
}
