/*
 * A single shared instance keeps a dictionary from element ids to help descriptions and adds
 * click-for-help behaviour to windows. Initialize must supply that configuration before
 * ApplyConfiguration is used, or ApplyConfiguration throws. ApplyConfiguration with show true
 * gives each window its own OverlayWindow and hooks a preview mouse handler on the window's
 * content; with show false it hides and forgets them. A press on the content or on a placeholder
 * goes to ShowToolTipWindow, which climbs to the nearest allowed control, looks up its description
 * by id and places one shared ToolTipWindow at that control. SaveConfiguration, reached from the
 * tooltip model, edits or removes a description and redraws the overlays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BelleLor.HelpSystem
{
    /// <summary>
    /// task is help
    /// </summary>
    public class HelpProcessor
    {
        /// <summary>
        /// Created lazily with a double-checked lock; m_Locker guards only this creation, so every
        /// caller gets the same instance.
        /// </summary>
        public static HelpProcessor Default
        {
            get
            {
                if (m_Default == null)
                {
                    lock (m_Locker)
                    {
                        if (m_Default == null)
                        {
                            m_Default = new HelpProcessor();
                        }
                    }
                }
                return m_Default;
            }
        }

        #region IsEnabled 

        /// <summary>
        /// When false, ApplyConfiguration returns at once for both show and hide, so no overlay or
        /// mouse hook is added or removed.
        /// </summary>
        public bool IsEnabled { get; set; }

        #endregion
        #region AllowConfiguration

        /// <summary>
        /// Gates editing: with it on, a tooltip opens even for elements with no description,
        /// EnableEdit is set on the model, and SaveConfiguration writes; with it off,
        /// SaveConfiguration returns without change.
        /// </summary>
        public bool AllowConfiguration { get; set; }
                
        #endregion

        #region Methods

        /// <summary>
        /// parses window for help items and assigns events
        /// </summary>
        /// <param name="window">help sources window</param>
        /// <param name="show">true-show situation; false-hide situation;</param>
        public void ApplyConfiguration(Window window, bool show = false)
        {
            L.Debug();
            L.Debug("Enter method: window={0}", window);
            try
            {
                if (!IsEnabled) return;

                if (window == null)
                {
                    L.Error("window is null");
                    throw new ArgumentNullException("window");
                }

                // Precondition: Initialize must have stored a configuration; the check comes after
                // the null-window check, so a null window is reported first.
                if (m_Configuration == null) throw new ApplicationException("HelpProcessor is not initialized. Please call Initialize() before first Process() call.");

                // One overlay per window, created on first use; a hide call on an unseen window
                // also creates one, which the hide branch then removes again.
                if (!m_OverlayWindows.ContainsKey(window))
                {
                    m_OverlayWindows.Add(window, new OverlayWindow());
                }
                var ow = m_OverlayWindows[window];
                var frameworkElement = window.Content as FrameworkElement;
                if (frameworkElement == null) return;

                lock (m_InitLocker)
                {

                    if (show)
                    {
                        // SetWindow must come first, because the overlay's ApplyConfiguration only
                        // stores the configuration and draws nothing while it has no window.
                        ow.SetWindow(window);
                        ow.ApplyConfiguration(m_Configuration);
                        // The preview handler intercepts every mouse press on the content;
                        // it is detached first so applying show twice attaches it once.
                        frameworkElement.PreviewMouseDown -= frameworkElement_PreviewMouseDown;
                        frameworkElement.PreviewMouseDown += frameworkElement_PreviewMouseDown;
                        ow.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        // Hiding also hides the shared tooltip; the overlay is dropped from the
                        // map, so the next show builds a new one.
                        if (m_ToolTipWindow != null) m_ToolTipWindow.Hide();
                        ow.Hide();
                        ow.Visibility = Visibility.Hidden;

                        frameworkElement.PreviewMouseDown -= frameworkElement_PreviewMouseDown;
                        m_OverlayWindows.Remove(window);
                    }
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        /// <summary>
        /// Returns false when no allowed control sits above fe or when it has no description and
        /// editing is off; returns true once the tooltip is shown.
        /// </summary>
        public bool ShowToolTipWindow(FrameworkElement fe)
        {
            L.Debug();
            L.Debug("Enter method: fe={0}", fe);
            try
            {

                // The tooltip window is created once and reused by every later call, even before
                // fe is checked.
                if (m_ToolTipWindow == null) m_ToolTipWindow = new ToolTipWindow();

                if (fe == null)
                {
                    L.Error("fe is null");
                    throw new ArgumentNullException("fe");
                }

                // Walks up logical parents, falling back to TemplatedParent when Parent is not a
                // FrameworkElement; for example a Border at the root of a Button's template has no
                // Parent, so its TemplatedParent, the Button, is taken and matches.
                // IsAssignableFrom also accepts subclasses of the listed types.
                while (fe != null && !m_AllowedControlsTypes.Any(x => x.IsAssignableFrom(fe.GetType())))
                {
                    var f = fe;
                    fe = fe.Parent as FrameworkElement;
                    if (fe == null)
                    {
                        fe = f.TemplatedParent as FrameworkElement;
                    }
                }

                if (fe == null) return false;

                Window window = Window.GetWindow(fe);


                if (window == null)
                {
                    throw new ApplicationException("window == null");
                }

                // The id is the key into FrameworkElementsConfigurations; SaveConfiguration later
                // writes under this same id.
                string frameworkElementId = FrameworkElementExtensions.GetFrameworkElementId(fe);

                var configurationData = GetConfiguration(frameworkElementId);


                // GetConfiguration returns an empty entry for unknown ids, so with editing on an
                // undescribed control still opens the window for typing a description.
                if (!AllowConfiguration && (configurationData == null || string.IsNullOrWhiteSpace(configurationData.Description))) return false;

                // Maps the control's top-left corner into window coordinates and then into screen
                // coordinates, so the tooltip opens over that corner.
                System.Windows.Point relativePoint = fe.TransformToAncestor(window)
                   .Transform(new System.Windows.Point(0, 0));
                var point2 = window.PointToScreen(relativePoint);

                m_ToolTipWindow.Top = point2.Y;
                m_ToolTipWindow.Left = point2.X;
                m_ToolTipWindow.Show();

                // A new model is built on every call, carrying the id so its save command writes
                // back to the same entry.
                m_ToolTipWindow.Model = new ToolTipWindowModel()
                {
                    EnableEdit = this.AllowConfiguration
                    ,
                    FrameworkElementId = frameworkElementId
                    ,
                    ToolTip = configurationData.Description
                };
                return true;
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// Runs before the content's own handlers; setting Handled stops the press from reaching
        /// the control even when no tooltip was shown, so in help mode clicks only ask for help.
        /// Errors go to a message box because this runs as an input event.
        /// </summary>
        private void frameworkElement_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {

                var fe = e.OriginalSource as FrameworkElement;
                if (fe == null)
                {
                    L.Warn("e.OriginalSource is not FrameworkElement: ", e.OriginalSource);
                    return;
                }

                ShowToolTipWindow(fe);

                e.Handled = true;
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }
        #endregion

        #region GetConfiguration
        /// <summary>
        /// Returns the stored entry itself, so changes to it change the configuration, or a new
        /// empty entry when the id is absent; a blank id throws. Reads under m_InitLocker.
        /// </summary>
        public HelpProcessorConfiguration.FrameworkElementConfiguration GetConfiguration(string frameworkElementId)
        {
            L.Debug();
            L.Debug("Enter method: frameworkElementId={0}", frameworkElementId);
            try
            {
                if (string.IsNullOrWhiteSpace(frameworkElementId))
                {
                    L.Error("frameworkElementId is null");
                    throw new ArgumentNullException("frameworkElementId");
                }

                HelpProcessorConfiguration.FrameworkElementConfiguration result = new HelpProcessorConfiguration.FrameworkElementConfiguration();

                lock (m_InitLocker)
                {
                    if (m_Configuration.FrameworkElementsConfigurations.ContainsKey(frameworkElementId))
                    {
                        result = m_Configuration.FrameworkElementsConfigurations[frameworkElementId];
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        /// <summary>
        /// Resolves the element's id and defers to the string overload, so the same blank-id and
        /// missing-id rules apply.
        /// </summary>
        public HelpProcessorConfiguration.FrameworkElementConfiguration GetConfiguration(FrameworkElement frameworkElement)
        {
            L.Debug();
            L.Debug("Enter method: frameworkElement={0}", frameworkElement);
            try
            {
                if (frameworkElement == null)
                {
                    L.Error("frameworkElement is null");
                    throw new ArgumentNullException("frameworkElement");
                }

                var frameworkElementId = FrameworkElementExtensions.GetFrameworkElementId(frameworkElement);
                return GetConfiguration(frameworkElementId);

            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }
        #endregion

        #region Configuration

        /// <summary>
        /// Null until Initialize has run; otherwise the live configuration object, not a copy.
        /// </summary>
        public HelpProcessorConfiguration Configuration
        {
            get 
            {
                lock (m_InitLocker)
                {
                    return m_Configuration == null ? null : m_Configuration;
                }
            }
        }
        

        #endregion

        #region Initialize Methods

        /// <summary>
        /// Replaces the whole configuration under m_InitLocker; may be called again, but overlays
        /// already shown keep their placeholders until ApplyConfiguration or SaveConfiguration
        /// redraws them.
        /// </summary>
        public void Initialize(HelpProcessorConfiguration configuration)
        {
            L.Debug();
            L.Debug("Enter method: configuration={0}", configuration);
            try
            {
                if (configuration == null)
                {
                    L.Error("configuration is null");
                    throw new ArgumentNullException("configuration");
                }



                lock (m_InitLocker)
                {
                    m_Configuration = configuration;
                }

            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        public bool IsInitialized
        {
            get
            {
                lock (m_InitLocker)
                {
                    return m_Configuration != null;
                }
            }
        }
        #endregion
        #region SaveConfiguration
        /// <summary>
        /// A blank description removes an existing entry and returns; otherwise the entry is
        /// created if missing and its description set. Example: id "a" absent and description ""
        /// passes the first check, so an entry with a blank text is added, which overlays then
        /// skip. Errors go to a message box rather than up to the caller.
        /// </summary>
        internal void SaveConfiguration(string frameworkElementId, string description)
        {
            L.Debug();
            L.Debug("Enter method: frameworkElementId={0}", frameworkElementId);
            try
            {
                if (!AllowConfiguration) return;

                if (string.IsNullOrWhiteSpace(frameworkElementId))
                {
                    L.Error("string.IsNullOrWhiteSpace(frameworkElementId)");
                    throw new ArgumentNullException("string.IsNullOrWhiteSpace(frameworkElementId)");
                }

                lock (m_InitLocker)
                {
                    if (string.IsNullOrWhiteSpace(description) && m_Configuration.FrameworkElementsConfigurations.ContainsKey(frameworkElementId))
                    {
                        m_Configuration.FrameworkElementsConfigurations.Remove(frameworkElementId);
                        return;
                    }
                    
                    if (!m_Configuration.FrameworkElementsConfigurations.ContainsKey(frameworkElementId))
                    {
                        m_Configuration.FrameworkElementsConfigurations.Add(frameworkElementId, new HelpProcessorConfiguration.FrameworkElementConfiguration());                        
                    }
                    
                    m_Configuration.FrameworkElementsConfigurations[frameworkElementId].Description = description;

                    
                    //update views
                    foreach (var ow in m_OverlayWindows.Values)
                    {
                        // Redraws every open overlay so a placeholder appears over the element
                        // that now has a description.
                        ow.ApplyConfiguration(m_Configuration);
                    }
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }
        #endregion

        /// <summary>
        /// One overlay per window that ApplyConfiguration was shown on; entries are removed by the
        /// hide branch.
        /// </summary>
        Dictionary<Window, OverlayWindow> m_OverlayWindows = new Dictionary<Window, OverlayWindow>();
        ToolTipWindow m_ToolTipWindow = null;

        /// <summary>
        /// Only these control types, or types derived from them, receive help; ShowToolTipWindow
        /// climbs from the clicked element until it reaches one.
        /// </summary>
        List<Type> m_AllowedControlsTypes = new List<Type>() { typeof(System.Windows.Controls.Button)
            ,typeof(System.Windows.Controls.TextBox)
            ,typeof(System.Windows.Controls.DatePicker)
            ,typeof(System.Windows.Controls.ComboBox)
            ,typeof(System.Windows.Controls.ListBox)
            ,typeof(System.Windows.Controls.ListView)
            ,typeof(System.Windows.Controls.DataGrid)
            ,typeof(System.Windows.Controls.RadioButton)
            ,typeof(System.Windows.Controls.CheckBox)
            ,typeof(System.Windows.Controls.TabItem)
        };
        HelpProcessorConfiguration m_Configuration = null;
        object m_InitLocker = new object();
        private static HelpProcessor m_Default = null;
        private static object m_Locker = new object();
    }
    
    /// <summary>
    /// The constructor creates an empty dictionary, and GetDefault returns such an empty
    /// configuration; keys are element ids.
    /// </summary>
    public class HelpProcessorConfiguration
    {
        public HelpProcessorConfiguration()
        {
            this.FrameworkElementsConfigurations = new Dictionary<string, FrameworkElementConfiguration>();
        }

        public Dictionary<string, FrameworkElementConfiguration> FrameworkElementsConfigurations { get; set; }

        public static HelpProcessorConfiguration GetDefault()
        {
            return new HelpProcessorConfiguration();
        }

        /// <summary>
        /// One help entry; Description is the help text, and a blank text counts as no help.
        /// </summary>
        public class FrameworkElementConfiguration
        {
            public string Description { get; set; }

            public FrameworkElementConfiguration() { }
        }
        
    }
}
