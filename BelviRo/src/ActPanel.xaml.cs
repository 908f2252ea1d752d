/*
 * Panel that lets the user choose which case state to list (active, archived or deleted) and that
 * opens the dialogs for adding a case, adding a claim or importing from KAD. A change of choice
 * raises SelectedCaseStateChanged and then PropertyChanged for DisplayActsState, so listeners read
 * the state fresh from the check controls. Each dialog opens only after
 * JudBootstrapper.CheckDemoLimits passes, and its failures are logged and shown in a message box.
 * The add controls are shown or hidden by user rights in two ways: through LoginCtrl when the
 * panel becomes visible, and through AccessControl on load and whenever its cache updates.
 */
using BelviRo.Arbitr;
using BelleLor;
using System;
using System.ComponentModel;
using System.Windows;
using TelraDor;

namespace BelviRo
{
    public partial class ActPanel : INotifyPropertyChanged
    {
        public delegate void DelegateVoid();

        public event DelegateVoid SelectedCaseStateChanged;

        /// <summary>
        /// Derived from the check controls on each read, with no stored field; each IsChecked must
        /// be non-null, since Value on a null bool? throws.
        /// </summary>
        public CaseState DisplayActsState
        {
            get
            {
                // Later checks overwrite earlier ones, so the priority is Deleted over Archive
                // over Active. For example, Archive and Deleted both checked gives Deleted, and
                // none checked gives Active.
                CaseState result = CaseState.Active;
                if (ActiveAct.IsChecked.Value)
                    result = CaseState.Active;

                if (ArchiveAct.IsChecked.Value)
                    result = CaseState.Archive;

                if (DeletedAct.IsChecked.Value)
                    result = CaseState.Deleted;

                return result;
            }
        }

        public ActPanel()
        {
            InitializeComponent();
        }

        private void HyperlinkActiveAct_Click(object sender, RoutedEventArgs e)
        {
            // The event goes out before the property notice, so both kinds of listener see the
            // same new DisplayActsState.
            SelectedCaseStateChanged?.Invoke();
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DisplayActsState)));
        }

        private void HyperlinkArhivAct_Click(object sender, RoutedEventArgs e)
        {
            SelectedCaseStateChanged?.Invoke();
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DisplayActsState)));
        }

        /// <summary>
        /// Wired to the Checked event rather than a click, so it also runs when the control is
        /// checked from code.
        /// </summary>
        private void DeletedAct_Checked(object sender, RoutedEventArgs e)
        {
            SelectedCaseStateChanged?.Invoke();
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DisplayActsState)));
        }

        /// <summary>
        /// Returns quietly when the demo limit check fails. Exceptions never leave the handler:
        /// they are logged and shown to the user.
        /// </summary>
        private void HyperlinkAddAct_Click(object sender, RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method: ");
            try
            {
                // A new case counts against the demo limits, as an import from KAD does.
                if (!JudBootstrapper.CheckDemoLimits(true, null, PropertyObjectType.Case))
                    return;
                CaseEditor.ShowDialog(-1, true);
            }
            catch (Exception exp)
            {
                L.Exception(exp, "General exception");
                WELVOLORMessageBox.ShowException(exp);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Rights are checked again only when the panel is shown; hiding it changes nothing.
            if (!IsVisible)
                return;

            if (LoginCtrl.GetUserRights() == UsersCtrl.UserRight.ReadWrite)
            {
                stackAddCase.Visibility = Visibility.Visible;
                // The default GridLength is Auto, so the row sizes to its content; a height of 0
                // removes its space together with the collapsed stack.
                rowAddCase.Height = new GridLength();
            }
            else
            {
                stackAddCase.Visibility = Visibility.Collapsed;
                rowAddCase.Height = new GridLength(0);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void hyperLinkAddClaim_Click(object sender, RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                // Claims are counted under their own object type, not under Case.
                if (!JudBootstrapper.CheckDemoLimits(true, null, PropertyObjectType.Claim))
                    return;
                ClaimEditor.ShowDialog(-1);
            }
            catch (Exception exp)
            {
                L.Exception(exp, "General exception");
                BelleLor.WELVOLORMessageBox.ShowException(exp);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        private void RefreshControlsWithRights()
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                // BeginInvoke only queues the work, so the surrounding try covers the queuing
                // alone. Errors inside the lambda surface later on the dispatcher. The visibility
                // changes run on the control's thread, whichever thread made the call.
                Dispatcher.BeginInvoke((Action) (() =>
                {
                    AccessControl.ApplyRightOnVisibility(AccessControl.Right.ViewAndModifyCases, stackAddCase);
                    AccessControl.ApplyRightOnVisibility(AccessControl.Right.ViewAndModifyCases, stackAddClaim);
                    AccessControl.ApplyRightOnVisibility(AccessControl.Right.ViewAndModifyCases, rectSplitter);
                }));
            }
            catch (Exception exp)
            {
                L.Exception(exp, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Subscribes first and then applies the rights at once, so the controls are right even
            // before the first cache update.
            AccessControl.CacheUpdated += AccessControl_CacheUpdated;
            RefreshControlsWithRights();
        }

        private void AccessControl_CacheUpdated()
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                RefreshControlsWithRights();
            }
            catch (Exception exp)
            {
                L.Exception(exp, "General exception");
                // Unlike the click handlers, this handler rethrows after logging, so the error
                // reaches whoever raised CacheUpdated.
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }

        private void hyperLinkImportFromKad_Click(object sender, RoutedEventArgs e)
        {
            L.Debug("");
            L.Debug("Enter method:");
            try
            {
                // Same Case check as adding a case by hand.
                if (!JudBootstrapper.CheckDemoLimits(true, null, PropertyObjectType.Case))
                    return;
                ArbitrEditorCtrl.ShowDialog();
            }
            catch (Exception exp)
            {
                L.Exception(exp, "General exception");
                BelleLor.WELVOLORMessageBox.ShowException(exp);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug("");
            }
        }
    }
}
