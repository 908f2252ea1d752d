/*
 * Gives view models property-change notification and IDataErrorInfo validation, alongside a holder
 * for window-size settings. A derived class registers rules per property through
 * AddValidationRule, keyed by the name GetPropertyFullName returns for the selected property. When
 * WPF queries the indexer for a property, that property's rules run against the view model, and
 * any messages are cached in _errors, which Error joins. ViewModelBaseObject adds an id in which 0
 * marks an unsaved object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Linq.Expressions;
using WELVOLOR.Core;
using BelleLor;

namespace BelviRo
{
    public class ViewSettings
    {
        public ViewSettings()
        {
            // NaN leaves height and width unset, which WPF treats as automatic sizing.
            Height = double.NaN;
            Width = double.NaN;
            MinHeight = double.PositiveInfinity;
            MaxHeight = double.PositiveInfinity;
            MinWidth = double.PositiveInfinity;
            MaxWidth = double.PositiveInfinity;
            SizeToContent = System.Windows.SizeToContent.Manual;
        }

        public double Height { get; set; }
        public double Width { get; set; }

        public double MinHeight { get; set; }
        public double MaxHeight { get; set; }

        public double MinWidth { get; set; }
        public double MaxWidth { get; set; }

        public System.Windows.SizeToContent SizeToContent { get; set; }
    }

    public abstract class ViewModelBase<T> : ViewModelBase
        where T : ViewModelBase
    {
        public ViewModelBase() { }

        /// <summary>
        /// Raises PropertyChanged with the name taken from a lambda such as x =&gt; x.Name, so the
        /// compiler checks the property reference. A null expression is logged and throws
        /// ArgumentNullException.
        /// </summary>
        public void OnPropertyChanged<P>(Expression<Func<T, P>> expression)
        {
            L.Debug("");
            L.Debug("Enter method");
            try
            {
                if (expression == null)
                {
                    L.Error("expression is null");
                    throw new ArgumentNullException("expression");
                }

                base.OnPropertyChanged(expression.GetPropertyFullName());
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception", "");
                // The bare throw keeps the original stack trace after logging.
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        /// <summary>
        /// Each call appends a new rule to the property's list, so two calls for one property make
        /// both rules run. The returned rule is then configured fluently with Condition and
        /// Message.
        /// </summary>
        protected IValidationRule<T> AddValidationRule<P>(Expression<Func<T, P>> expression)
        {
            string key = expression.GetPropertyFullName();
            if (!_validationRules.ContainsKey(key))
            {
                _validationRules.Add(key, new List<IValidationRuleDispatcher>());
            }

            ValidationRule<T> rule = new ValidationRule<T>();
            _validationRules[key].Add(rule);

            return rule;
        }

        protected void RemoveValidationRule<P>(Expression<Func<T, P>> expression)
        {
            string key = expression.GetPropertyFullName();
            if (_validationRules.ContainsKey(key))
                _validationRules.Remove(key);
        }
    }

    public abstract class ViewModelBase : INotifyPropertyChanged, IDataErrorInfo
    {
        public ViewModelBase() { }
        public abstract string Title { get; set; }

        #region Support IDataErrorInfo
        protected readonly Dictionary<string, List<IValidationRuleDispatcher>> _validationRules = new Dictionary<string, List<IValidationRuleDispatcher>>();
        /// <summary>
        /// Holds the last error text per property name; the indexer writes it and Error reads it.
        /// </summary>
        protected readonly Dictionary<string, string> _errors = new Dictionary<string, string>();
        #endregion

        #region INotifyPropertyChanged Members

        public void OnPropertyChanged(string propName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion INotifyPropertyChanged Members

        #region Support IDataErrorInfo Members

        public virtual string Error
        {
            get
            {
                if (_errors.Count > 0)
                {
                    // Joins the cached messages with a line break. Each message already ends with
                    // one from AppendLine, so two failing properties with messages A and B give A,
                    // a blank line, then B.
                    return _errors.Select(x => x.Value).Aggregate((x, y) => x + Environment.NewLine + y);
                }

                return string.Empty;
            }
        }

        public virtual string this[string columnName]
        {
            get
            {
                // Properties without rules are reported valid, and their cached entry, if any, is
                // left alone.
                if (!_validationRules.ContainsKey(columnName))
                    return string.Empty;

                if (_errors.ContainsKey(columnName))
                {
                    // Dropping the old entry first means a property that now passes no longer
                    // appears in Error.
                    _errors.Remove(columnName);
                }

                StringBuilder error = new StringBuilder();

                foreach (IValidationRuleDispatcher rule in _validationRules[columnName])
                {
                    string msg = rule.Validate(this);
                    if (!string.IsNullOrEmpty(msg))
                    {
                        error.AppendLine(msg);
                    }
                }

                if (error.Length > 0)
                {
                    if (_errors.ContainsKey(columnName))
                    {
                        _errors[columnName] = error.ToString();
                    }
                    else
                    {
                        _errors.Add(columnName, error.ToString());
                    }
                }

                // An empty string tells WPF the property is valid.
                return error.ToString();
            }
        }

        #endregion // Support IDataErrorInfo Members
    }

    public abstract class ViewModelBaseObject<T> : ViewModelBase<T>, IViewModelBaseObject
        where T : ViewModelBase
    {
        long _Id;

        public ViewModelBaseObject(long id)
        {
            _Id = id;
        }

        public long Id
        {
            get { return _Id; }
        }

        /// <summary>
        /// Replaces the id once the object is stored; any nonzero id makes IsNew false from then
        /// on.
        /// </summary>
        public void ObjectSaved(long id)
        {
            _Id = id;
        }

        public bool IsNew
        {
            // An id of 0 means the object has not been stored yet.
            get { return Id == 0; }
        }

        public virtual bool IsReadOnly
        {
            get { return false; }
        }
    }

    public class ValidationRule<T> : IValidationRule<T>, IValidationRuleDispatcher
    {
        private Expression<Func<T, bool>> _condition;
        private string _message;

        public IValidationRule<T> Condition(Expression<Func<T, bool>> condition)
        {
            _condition = condition;
            return this;
        }

        public IValidationRule<T> Message(string message)
        {
            _message = message;
            return this;
        }

        string IValidationRuleDispatcher.Message
        {
            get { return _message; }
        }

        string IValidationRuleDispatcher.Validate(object obj)
        {
            // A rule with no condition never reports an error.
            if (_condition == null)
                return string.Empty;

            // The message is returned when the condition is true, so the condition must describe
            // the invalid state, e.g. x => x.Age < 0. The expression is compiled again on every
            // check, and the object must be a T or the cast throws.
            return _condition.Compile().Invoke((T)obj) ? _message : string.Empty;
        }
    }
}
