// Stand-in for Caliburn.Micro 3.x: only the members this program calls. A view model with a life cycle (activate, deactivate, close).
using System;
using System.Windows;

namespace Caliburn.Micro
{
    public class Screen : PropertyChangedBase, IActivate, IDeactivate, IHaveDisplayName
    {
        private string _DisplayName;

        public Screen()
        {
            _DisplayName = GetType().FullName;
        }

        public virtual string DisplayName
        {
            get { return _DisplayName; }
            set
            {
                _DisplayName = value;
                NotifyOfPropertyChange(nameof(DisplayName));
            }
        }

        public bool IsActive { get; private set; }

        /// <summary>The conductor that holds this screen; set by the conductor.</summary>
        public object Parent { get; set; }

        /// <summary>The view last bound to this screen (ViewModelBinder); TryClose closes its window.</summary>
        internal DependencyObject View { get; set; }

        public void Activate()
        {
            if (IsActive) return;
            IsActive = true;
            OnActivate();
            ActivateChildren();
        }

        public void Deactivate(bool close)
        {
            if (!IsActive && !close) return;
            IsActive = false;
            DeactivateChildren(close);
        }

        protected virtual void OnActivate()
        {
        }

        /// <summary>Answers whether the screen may close; the answer is given to the callback.</summary>
        public virtual void CanClose(Action<bool> callback)
        {
            callback(true);
        }

        /// <summary>
        /// Closes the screen: a conducted screen asks its conductor to close it (a one-item
        /// conductor then closes too, with the same result); a screen shown in a window closes
        /// that window, setting its DialogResult when it is a dialog.
        /// </summary>
        public void TryClose(bool? dialogResult = null)
        {
            var conductor = Parent as IConductor;
            if (conductor != null)
            {
                conductor.DeactivateItem(this, true);
                (conductor as Screen)?.ChildClosed(this, dialogResult);
                return;
            }

            var window = View as Window ?? (View == null ? null : Window.GetWindow(View));
            if (window == null) return;
            UIThread.Run(() =>
            {
                if (dialogResult.HasValue && WindowManager.IsDialog(window))
                    window.DialogResult = dialogResult;
                else
                    window.Close();
            });
        }

        internal virtual void ActivateChildren()
        {
        }

        internal virtual void DeactivateChildren(bool close)
        {
        }

        internal virtual void ChildClosed(object child, bool? dialogResult)
        {
        }
    }
}
