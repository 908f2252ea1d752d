// Stand-in for Caliburn.Micro 3.x: only the members this program calls. Change notification raised on the UI thread.
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading;

namespace Caliburn.Micro
{
    public class PropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyOfPropertyChange(string propertyName)
        {
            UIThread.Run(() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)));
        }

        public void NotifyOfPropertyChange<TProperty>(Expression<Func<TProperty>> property)
        {
            var body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
            var member = body as MemberExpression;
            if (member == null)
                throw new ArgumentException("Expected a property access such as () => Name", nameof(property));
            NotifyOfPropertyChange(member.Member.Name);
        }
    }

    /// <summary>
    /// Runs work on the application's UI thread: the view models change properties and collections
    /// from thread-pool workers, and WPF bindings accept those changes only on the UI thread.
    /// </summary>
    internal static class UIThread
    {
        private static SynchronizationContext _Context;
        private static Thread _Thread;

        /// <summary>Called on the UI thread when the application starts.</summary>
        internal static void Capture()
        {
            _Context = SynchronizationContext.Current;
            _Thread = Thread.CurrentThread;
        }

        internal static void Run(Action action)
        {
            if (_Context == null || Thread.CurrentThread == _Thread)
                action();
            else
                _Context.Send(_ => action(), null);
        }
    }
}
