/*
 * Hosts ITab implementations in a TabControl, wrapping each as a TabItem whose Content is a
 * TabPadding holding the ITab, and mapping each ITab to its TabItem in a dictionary. CreateTab
 * validates the type, reuses a tab with the same type and matching filter, or creates one by
 * reflection and appends it or puts it in a replaced tab's slot. The tab's Created and first
 * Activated calls wait until its TabItem first changes visibility, and run on a thread-pool
 * thread. Tab and padding events come here to update headers, select, open dialogs or close;
 * tabPadding_Closed unhooks handlers and removes the item.
 */
namespace BelleLor.TabFramework
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Input;
    using NLog;

    /// <summary>
    /// Interaction logic for TabsContainer.xaml
    /// </summary>
    public partial class TabsContainer : UserControl
    {
        #region Events
        /// <summary>
        /// Вызывается при смене активной вкладки.
        /// </summary>
        public event Action<TabsContainer, string> ActiveTabNameChanged; 
        #endregion

        #region Inner classes
        /// <summary>
        /// Представляет данные для создания новой вкладки.
        /// </summary>
        public class TabCreationData
        {
            /// <summary>
            /// Filter given to CreateTab for a new tab. It rides along in the TabItem's DataContext
            /// until tabItem_IsVisibleChanged reads it back and passes it to tab.Created on the
            /// worker thread.
            /// </summary>
            public IFilter Filter
            {
                get;
                set;
            }

            /// <summary>
            /// Activate flag given to CreateTab for a new tab. tabItem_IsVisibleChanged reads it
            /// back and calls SelectTab when it is true; for a reused tab CreateTab applies the
            /// flag directly instead.
            /// </summary>
            public bool Activate
            {
                get;
                set;
            }

            public string ImagePath
            {
                get;
                set;
            }

            /// <summary>
            /// Derived once from the tab's Icon when CreateTab builds the item: Collapsed for a
            /// null Icon, Visible otherwise. tab_IconChanged has an empty body, so this value and
            /// Image are not refreshed when the icon changes later.
            /// </summary>
            public Visibility ImageVisibility
            {
                get;
                set;
            }

            /// <summary>
            /// The tab's Icon captured at creation time, null when the tab has none.
            /// </summary>
            public ImageSource Image 
            {
                get;
                set;
            }
        }
        #endregion

        #region Fields
        /// <summary>
        /// Maps each hosted ITab to the TabItem that wraps it. CreateTab adds the entry before the
        /// item enters tabControl.Items, and tabPadding_Closed removes it during teardown. The
        /// event handlers use it both to look up the item and to reject tabs that are not hosted
        /// here. Tabs, CreateTab and tabPadding_Closed take a lock on this dictionary; the other
        /// readers access it without the lock.
        /// </summary>
        private Dictionary<ITab, TabItem> m_DictTabToTabItem = new Dictionary<ITab, TabItem>();
        /// <summary>
        /// Nearest TabPadding ancestor of this control, found by UserControl_Loaded, or null when
        /// this container is not nested inside another container's tab. While it is non-null,
        /// CreateTab collapses the button stack of every new TabPadding.
        /// </summary>
        private TabPadding m_ParentTabPadding = null;
        /// <summary>
        /// Default ShowButtons value for every TabPadding that CreateTab builds; the ShowButtons
        /// setter also pushes a new value to existing paddings.
        /// </summary>
        private bool m_ShowButtons = true;
        #endregion

        #region Construction & destruction
        public TabsContainer()
        {
            // Builds the controls declared in the markup part, including tabControl, which almost
            // every member below reads or changes.
            InitializeComponent();
        } 
        #endregion

        #region Public properties

        public IEnumerable<ITab> Tabs
        {
            get
            {
                // The keys are copied with ToList while the lock is held, so callers get a
                // separate snapshot they can enumerate while tabs are added or removed. The order
                // follows the dictionary, which is not necessarily the order of tabControl.Items.
                lock(m_DictTabToTabItem)
                {
                    return m_DictTabToTabItem.Keys.ToList();
                } 
            }
        }

        /// <summary>
        /// Возвращает getter: true, если есть изменённые вкладки, иначе false.
        /// </summary>
        public bool HasChangedTabs
        {
            get
            {
                L.Debug("", Log.Args());
                L.Debug("Enter property getter", Log.Args());

                try
                {
                    // Returns true at the first item whose TabPadding has Changed set and stops
                    // looking; when tabControl has no items the loop body never runs and the
                    // result is false.
                    foreach (TabItem tabItem in tabControl.Items)
                    {
                        if ((tabItem.Content as TabPadding).Changed)
                        {
                            return true;
                        }
                    }

                    return false;
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "General exception", "", Log.Args());
                    // A bare throw rethrows the same exception object with its original stack
                    // trace, so callers of the getter still see the failure.
                    throw;
                }
                finally
                {
                    L.Debug("Leave property getter", Log.Args());
                    L.Debug("", Log.Args());
                }
            }
        }

        /// <summary>
        /// Возвращает или задаёт getter + setter: позиция канала вкладок.
        /// </summary>
        public Dock TabStripPlacement
        {
            get
            {
                // Pure pass-through to tabControl; no state is kept in this class, so the value
                // set here is what the getter returns.
                return tabControl.TabStripPlacement;
            }

            set
            {
                tabControl.TabStripPlacement = value;
            }
        }

        /// <summary>
        /// Возвращает или задаёт getter + setter: true, то есть отображать кнопки закрытия и применения для вкладки, иначе false.
        /// </summary>
        public bool ShowButtons
        {
            get
            {
                return m_ShowButtons;
            }

            set
            {
                L.Debug("", Log.Args());
                L.Debug("Enter property setter", Log.Args());

                try
                {
                    // The field is stored before the loop, so tabs created later by CreateTab pick
                    // up the new value, and the loop then updates the padding of each existing
                    // item.
                    m_ShowButtons = value;
                    foreach (TabItem tabItem in tabControl.Items)
                    {
                        TabPadding tabPadding = tabItem.Content as TabPadding;
                        if (tabPadding == null)
                        {
                            L.Warn("tabItem is not TabPadding", Log.Args());
                        }

                        tabPadding.ShowButtons = m_ShowButtons;
                    }
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "General exception", "", Log.Args());
                    throw;
                }
                finally
                {
                    L.Debug("Leave property setter", Log.Args());
                    L.Debug("", Log.Args());
                }
            }
        }

        /// <summary>
        /// Возвращает или задаёт getter + setter: открытая в данный момент вкладка.
        /// </summary>
        public ITab ActiveTab
        {
            get
            {
                L.Debug("", Log.Args());
                L.Debug("Enter method", Log.Args());
                
                try
                {
                    {
                        // Follows SelectedItem to TabItem, Content to TabPadding, then Tab. Each
                        // missing or mistyped link yields null instead of an exception, so null
                        // means either no selection or a selected item that does not follow the
                        // TabItem and TabPadding layout built by CreateTab.
                        if (tabControl.SelectedItem == null)
                        {
                            return null;
                        }

                        TabItem tabItem = tabControl.SelectedItem as TabItem;
                        if (tabItem == null)
                        {
                            L.Warn("tabControl.SelectedItem == {0} is not TabItem", Log.Args(tabItem));
                            return null;
                        }

                        TabPadding tabPadding = tabItem.Content as TabPadding;
                        if (tabPadding == null)
                        {
                            L.Warn("tabItem.Content == {0} is not TabPadding", Log.Args(tabItem.Content));
                            return null;
                        }

                        return tabPadding.Tab;
                    }
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "General exception", "", Log.Args());
                    throw;
                }
                finally
                {
                    L.Debug("Leave method", Log.Args());
                    L.Debug("", Log.Args());
                }
            }

            set
            {
                L.Debug("", Log.Args());
                L.Debug("Enter method: value={0}", Log.Args(value));

                try
                {
                    // Null is rejected with ArgumentNullException, while a tab that is not in the
                    // dictionary only produces a warning and leaves the selection unchanged.
                    // Unlike SelectTab, which queues the change through the Dispatcher, this
                    // setter changes SelectedItem directly on the calling thread.
                    if (value == null)
                    {
                        L.Error("value is null", Log.Args());
                        throw new ArgumentNullException("value");
                    }

                    if (m_DictTabToTabItem.ContainsKey(value))
                    {
                        tabControl.SelectedItem = m_DictTabToTabItem[value];
                    }
                    else
                    {
                        L.Warn("TabItem not found for ITab {0}", Log.Args(value));
                    }
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "General exception", "", Log.Args());
                    throw;
                }
                finally
                {
                    L.Debug("Leave method", Log.Args());
                    L.Debug("", Log.Args());
                }
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Создаёт новую вкладку или активирует существующую с тем же типом и фильтром,
        /// наследовавшую UIElement и реализующую ITab типа tabType.
        /// </summary>
        /// <param name="callerTab">Вкладка, вызывающая этот метод</param>
        /// <param name="tabType">Тип создаваемой вкладки</param>
        /// <param name="filter">Фильтр, открытый при создании кладки</param>
        /// <param name="activate">Признак того, нужно ли сразу активировать вкладку</param>
        /// <param name="tabToReplace">Вкладка, которую будет замещать новая</param>
        /// <returns>Если прошло успешно, то созданная (или существующая) вкладка, иначе null</returns>
        public ITab CreateTab(ITab callerTab, Type tabType, IFilter filter = null, bool activate = true, ITab tabToReplace = null)
        {
            L.Debug("", Log.Args());
            L.Debug("Enter method: callerTab={0}, tabType={1}, filter={2}, activate={3}", Log.Args(callerTab, tabType, filter, activate));
            
            try
            {
                #region ArgumentNullException

                if (tabType == null)
                {
                    L.Error("callerTab is null", Log.Args());
                    throw new ArgumentNullException("callerTab");
                }

                if (tabType == null)
                {
                    L.Error("tabType is null", Log.Args());
                    throw new ArgumentNullException("tabType");
                }

                #endregion

                #region ArgumentException: tabType must be ITab or UIElement

                // The type must list ITab among its interfaces and derive from UIElement;
                // IsSubclassOf is false for UIElement itself, so the base class alone is rejected.
                // These checks sit outside the inner try, so their exceptions reach the caller
                // instead of becoming a null return.
                if (tabType.GetInterfaces().Where(i => i.Equals(typeof(ITab))).FirstOrDefault() == null)
                {
                    L.Error("tabType must be ITab", Log.Args());
                    throw new ArgumentException("tabType must be ITab");
                }

                if (!tabType.IsSubclassOf(typeof(UIElement)))
                {
                    L.Error("tabType must inherit UIElement", Log.Args());
                    throw new ArgumentException("tabType must inherit UIElement");
                }

                #endregion

                // From here on every exception, including one thrown by the tab's constructor, is
                // caught below and turned into a null return.
                try
                {
                    TabsContainer callerTabsContainer = null;

                    // Walks the visual tree up from callerTab until it reaches a TabsContainer or
                    // runs out of parents. The nearest container found decides below whether the
                    // caller belongs to this control.
                    if (callerTab != null)
                    {
                        L.Debug("Looking for parent TabsContainer...", Log.Args());
                        DependencyObject parent = callerTab as DependencyObject;
                        do
                        {
                            parent = VisualTreeHelper.GetParent(parent);
                            if (parent == null)
                            {
                                break;
                            }

                            if (parent is TabsContainer)
                            {
                                callerTabsContainer = parent as TabsContainer;
                                L.Debug("Found caller TabsContainer={0}", Log.Args(callerTabsContainer));
                                break;
                            }
                        } while (parent != null && callerTabsContainer == null);
                    }

                    // A caller from another container is only noted in a debug message; the tab is
                    // still looked up and created in this container.
                    if (callerTabsContainer != null && callerTabsContainer != this)
                    {
                        L.Debug("Caller tab is from another tabs container", Log.Args());
                    }

                    L.Debug("lock (m_DictTabToTabItem)...", Log.Args());

                    lock (m_DictTabToTabItem)
                    {
                        // A caller that sits in this container's visual tree but has no dictionary
                        // entry is not one of its registered tabs. For such a caller the request
                        // opens a dialog through DialogWindow.CreateDialogWindow, owned by this
                        // control's window, the dialog's result is discarded, and the method
                        // returns null without touching the tabs.
                        if (callerTab != null && m_DictTabToTabItem.ContainsKey(callerTab) == false && callerTabsContainer == this)
                        {
                            L.Debug("Creating new tab in window...", Log.Args());
                            DialogWindow.CreateDialogWindow(tabType, filter, Window.GetWindow(this));
                            L.Debug("CreateModalWindow competed", Log.Args());
                            return null;
                        }
                    }

                    ITab tab = null;
                    TabItem tabItem = null;
                    TabPadding tabPadding = null;
                     
                    L.Debug("Start looking for a tab with the same type and filter...", Log.Args());

                    // Linear search for an open tab of exactly tabType, since GetType().Equals
                    // does not match subclasses, whose filter matches: both filters null, or both
                    // non-null and tab.Filter.Compare(filter) is true. Example: a second request
                    // for the same type with a filter that compares equal reuses the first tab,
                    // while a null filter never matches a non-null one. The three locals are reset
                    // after each miss, so when the loop ends without a match tab is null, which
                    // signals not found.
                    foreach (object item in tabControl.Items)
                    {
                        tabItem = item as TabItem;
                        if (tabItem == null)
                        {
                            continue;
                        }

                        tabPadding = tabItem.Content as TabPadding;
                        if (tabPadding == null)
                        {
                            continue;
                        }

                        tab = tabPadding.Tab;
                        if (tab == null)
                        {
                            continue;
                        }

                        if (tab.GetType().Equals(tabType) &&
                            ((tab.Filter == null && filter == null) || (tab.Filter != null && filter != null && tab.Filter.Compare(filter)))
                            )
                        {
                            break;
                        }

                        tabItem = null;
                        tabPadding = null;
                        tab = null;
                    }

                    L.Debug("Looking for tab competed, tab = {0}, tabItem = {1}, tabPadding = {2}", Log.Args(tab, tabItem, tabPadding));

                    // Builds the wrapper chain: the TabItem's Content is a new TabPadding and the
                    // padding's Tab is the new instance. Neither Created nor Activated is called
                    // here; both happen later in tabItem_IsVisibleChanged, once the item first
                    // changes visibility.
                    if (tab == null)
                    {
                        L.Debug("The same tab is not found, so create new...", Log.Args());

                        tabItem = new TabItem();

                        tabPadding = new TabPadding()
                        {
                            ShowButtons = m_ShowButtons
                        };

                        tabItem.Content = tabPadding;

                        // In a nested container the per-tab button stack is collapsed. This only
                        // affects tabs created after UserControl_Loaded has set the field; earlier
                        // tabs keep their buttons.
                        if (m_ParentTabPadding != null)
                        {
                            L.Debug("Parent tab padding is not null (this tabs container was created inside other tabs container), hiding tab padding's buttons...", Log.Args());
                            tabPadding.stackButtons.Visibility = System.Windows.Visibility.Collapsed;
                        }

                        L.Debug("Creating tab with Activator.CreateInstance...", Log.Args());
                        // Activator.CreateInstance needs a public parameterless constructor on
                        // tabType. If construction throws, the catch below makes CreateTab return
                        // null, after the TabItem and padding were built but before anything was
                        // registered or added.
                        tab = (ITab)Activator.CreateInstance(tabType);
                        L.Debug("tab created: tab = {0}", Log.Args(tab));

                        // Filter and Activate are kept in the DataContext because the deferred
                        // initialization in tabItem_IsVisibleChanged reads them back from there.
                        // If the DataContext held anything other than TabCreationData, that
                        // handler would return early and the tab would never receive Created.
                        tabItem.DataContext = new TabCreationData()
                        {
                            Filter = filter,
                            Activate = activate,
                            Image = tab.Icon == null ? null : tab.Icon,
                            ImageVisibility = tab.Icon == null ? Visibility.Collapsed : Visibility.Visible
                        };

                        L.Debug("Appending tab to visual tree...", Log.Args());

                        tabPadding.Tab = tab;

                        L.Debug("lock (m_DictTabToTabItem)..", Log.Args());
                        lock (m_DictTabToTabItem)
                        {
                            // The entry is added before the item is inserted into tabControl, so
                            // SelectTab and the other handlers that look the tab up in the
                            // dictionary already find it when the item is first shown.
                            // Dictionary.Add throws for a key that is already present.
                            m_DictTabToTabItem.Add(tab, tabItem);
                        }

                        L.Debug("Calling SubscribeTabItem...", Log.Args());
                        // Item events are attached before the item is inserted into tabControl, so
                        // the visibility change that starts initialization is received by
                        // tabItem_IsVisibleChanged.
                        SubscribeTabItemEvents(tabItem);
                        L.Debug("Calling SubscribeTabItem... Done.", Log.Args());

                        // Replacement happens only for a non-null, closable tabToReplace; in every
                        // other case the new item is appended at the end of tabControl.Items.
                        if (tabToReplace != null && tabToReplace.Closable)
                        {
                            ITab tabToClose = null;
                            TabPadding tabPadToClose = null;
                            TabItem tabItemToClose = null;

                            // Finds the TabItem hosting tabToReplace by comparing each padding's
                            // Tab against it by reference.
                            foreach (object item in tabControl.Items)
                            {
                                TabItem ti = item as TabItem;
                                if (ti == null)
                                {
                                    L.Warn("o == {0} is not TabItem", Log.Args(item));
                                    continue;
                                }

                                TabPadding tp = ti.Content as TabPadding;
                                if (tp == null)
                                {
                                    L.Warn("tp == {0} is not TabPadding", Log.Args(tp));
                                    continue;
                                }

                                if (tp.Tab == tabToReplace)
                                {
                                    tabToClose = tp.Tab;
                                    tabPadToClose = tp;
                                    tabItemToClose = ti;
                                    break;
                                }
                            }

                            if (tabToClose != null && tabPadToClose != null)
                            {
                                // The index is read before the old tab closes, so the new item can
                                // take its slot. Example: replacing C in [A,B,C,D] captures index
                                // 2. Inserting at 2 gives [A,B,New,C,D], and removing C then
                                // leaves [A,B,New,D]. If C is removed first, [A,B,D] becomes
                                // [A,B,New,D] after the insert. The result is the same in either
                                // order.
                                int indexToInsert = tabControl.Items.IndexOf(tabItemToClose);

                                // The insertion and the tab and padding subscriptions run only in
                                // the success callback of Close, and no cancel callback is passed.
                                tabPadToClose.Close(false,
                                    () =>
                                    {
                                        tabControl.Items.Insert(indexToInsert, tabItem);

                                        L.Debug("Tab appended to visual tree at index == {0}", Log.Args(indexToInsert));

                                        L.Debug("Call SubscribeTabEvents...", Log.Args());
                                        SubscribeTabEvents(tab);
                                        L.Debug("Call SubscribeTabEvents completed", Log.Args());

                                        L.Debug("Call SubscribeTabPaddingEvents...", Log.Args());
                                        SubscribeTabPaddingEvents(tabPadding);
                                        L.Debug("Call SubscribeTabPaddingEvents completed", Log.Args());
                                    },
                                    null);
                            }
                            else
                            {
                                L.Warn("tabToReplace == {0} not found", Log.Args(tabToReplace));
                            }
                        }
                        else
                        {
                            // Default path: the item is appended at the end of tabControl.Items,
                            // then the tab's and the padding's events are attached.
                            tabControl.Items.Add(tabItem);

                            L.Debug("Tab appended to visual tree", Log.Args());

                            L.Debug("Call SubscribeTabEvents...", Log.Args());
                            SubscribeTabEvents(tab);
                            L.Debug("Call SubscribeTabEvents completed", Log.Args());

                            L.Debug("Call SubscribeTabPaddingEvents...", Log.Args());
                            SubscribeTabPaddingEvents(tabPadding);
                            L.Debug("Call SubscribeTabPaddingEvents completed", Log.Args());
                        }
                    }
                    else
                    {
                        L.Debug("Tab found: {0}", Log.Args(tab));

                        // A reused tab is selected only when activate is true. Its filter is not
                        // replaced and Created is not called again.
                        if (activate)
                        {
                            L.Debug("Call SelectTab...", Log.Args());
                            SelectTab(tab);
                            L.Debug("Call SelectTab completed", Log.Args());
                        }
                    }
                    
                    // Returns the new or reused tab. In the replacement case the item may not be
                    // in tabControl yet, because its insertion waits for the old tab's close to
                    // succeed.
                    return tab;
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "Exception thrown while creating tab", "", Log.Args());
                    // Every exception raised after argument validation is swallowed here and
                    // reported to the caller only as a null result.
                    return null;
                }
            }
            finally
            {
                L.Debug("Leave method", Log.Args());
                L.Debug("", Log.Args());
            }
        }

        /// <summary>
        /// Закрывает все вкладки.
        /// </summary>
        /// <param name="onSuccess">Сообщает о закрытии всех вкладок</param>
        /// <param name="onCancel">Сообщает об отмене закрытия какой-либо вкладки</param>
        public void CloseAllTabs(Action onSuccess = null, Action onCancel = null)
        {
            L.Debug("", Log.Args());
            L.Debug("Enter method", Log.Args());

            try
            {
                {
                    // Starts true and is cleared as soon as one closable tab is found. It stays
                    // true only when no item holds a closable tab, and then onSuccess is called
                    // directly at the end of the method.
                    bool allTabsClosed = true;

                    // Iterates from the last index down to 0, so items removed from
                    // tabControl.Items while the loop runs do not shift indices still to be
                    // visited.
                    for (int i = tabControl.Items.Count - 1; i >= 0; i--)
                    {
                        object item = tabControl.Items[i];
                        if (!(item is TabItem))
                        {
                            L.Warn("o is not TabItem: {0}", Log.Args(item));
                            continue;
                        }

                        TabItem tabItem = item as TabItem;
                        TabPadding tabPadding = null;
                        // Dispatcher.Invoke runs the read synchronously on the control's thread
                        // and returns only when it is done, so tabPadding is already set when the
                        // null check below runs.
                        this.Dispatcher.Invoke(new Action(
                            () =>
                            {
                                tabPadding = tabItem.Content as TabPadding;
                            }));
                        if (tabPadding == null)
                        {
                            L.Warn("TabItem.Content is not TabPadding: {0}", Log.Args(tabItem.Content));
                            continue;
                        }

                        ITab tab = tabPadding.Tab;
                        if (tab == null)
                        {
                            L.Warn("Tab is null", Log.Args());
                            continue;
                        }

                        // Non-closable tabs are skipped and do not count against success; they
                        // stay open after CloseAllTabs.
                        if (!tab.Closable)
                        {
                            continue;
                        }

                        allTabsClosed = false;

                        L.Debug("tabPadding.Close()...", Log.Args());

                        // Close is requested for each closable tab in turn, each with its own
                        // success and cancel callbacks. A cancel on one tab does not stop the loop
                        // from asking the remaining tabs.
                        tabPadding.Close(false,
                            () =>
                            {
                                this.Dispatcher.Invoke(
                                    new Action(
                                        () =>
                                        {
                                            lock (tabControl.Items)
                                            {
                                                {
                                                    // On a tab's success, onSuccess runs only if, at
                                                    // that moment, tabControl holds no closable tab
                                                    // other than the one that just closed. Example: with
                                                    // closable tabs X and Y, a callback that still sees
                                                    // the other tab's item does nothing, and the
                                                    // callback that runs after the other item has been
                                                    // removed calls onSuccess.
                                                    bool closeCan = false;

                                                    foreach (TabItem ti in tabControl.Items)
                                                    {
                                                        TabPadding tabPad = ti.Content as TabPadding;
                                                        ITab tab2 = tabPad.Tab;

                                                        if (!tab2.Closable || tabItem == ti)
                                                        {
                                                            continue;
                                                        }

                                                        closeCan = true;
                                                        break;
                                                    }

                                                    if (!closeCan)
                                                    {
                                                        if (onSuccess != null)
                                                        {
                                                            onSuccess();
                                                        }
                                                    }
                                                }
                                            }
                                        }));
                            },
                            () =>
                            {
                                // onCancel runs once for each tab whose close is cancelled, while
                                // the other tabs may still close normally.
                                if (onCancel != null)
                                {
                                    onCancel();
                                }
                            });

                        L.Debug("tabPadding.Close()... Done.", Log.Args());
                    }

                    // This only fires when no closable tab existed; otherwise success is reported
                    // from the per-tab callbacks above.
                    if (allTabsClosed)
                    {
                        if (onSuccess != null)
                        {
                            onSuccess();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                L.Exception(exc, "General exception", "", Log.Args());
                throw;
            }
            finally
            {
                L.Debug("Leave method", Log.Args());
                L.Debug("", Log.Args());
            }
        } 
        #endregion

        #region Private methods
        /// <summary>
        /// Возвращает существующую вкладку с указанным типом и фильтром.
        /// </summary>
        /// <param name="tabType">Тип искомой вкладки</param>
        /// <param name="filter">Фильтр искомой вкладки</param>
        /// <returns>Если существующая вкладка найдена, то она, иначе null</returns>
        private ITab GetExistingTab(Type tabType, IFilter filter)
        {
            L.Debug("", Log.Args());
            L.Debug("Enter method: tabType={0}, filter={1}", Log.Args(tabType, filter));
            
            try
            {
                #region ArgumentException

                if (tabType == null)
                {
                    L.Error("tabType is null", Log.Args());
                    throw new ArgumentNullException("tabType");
                }

                // Same type checks as CreateTab: the type must implement ITab and derive from
                // UIElement. These checks throw to the caller, while failures during the search
                // below are caught and produce null.
                if (tabType.GetInterfaces().Where(i => i.Equals(typeof(ITab))).FirstOrDefault() == null)
                {
                    L.Error("tabType must be ITab", Log.Args());
                    throw new ArgumentException("tabType must be ITab");
                }

                if (!tabType.IsSubclassOf(typeof(UIElement)))
                {
                    L.Error("tabType must inherit UIElement", Log.Args());
                    throw new ArgumentException("tabType must inherit UIElement");
                }

                #endregion
                
                try
                {
                    TabItem tabItem = null;
                    TabPadding tabPadding = null;
                    ITab tab = null;

                    L.Debug("Starting foreach(var item in tabControl.Items)...", Log.Args());

                    // Same search as in CreateTab except for the filter test. Here a tab matches
                    // when tab.Filter is the same reference as filter, which covers both being
                    // null, or when tab.Filter.Equals(filter) is true, rather than using
                    // IFilter.Compare.
                    foreach (var item in tabControl.Items)
                    {
                        tabItem = item as TabItem;
                        if (tabItem == null)
                        {
                            L.Warn("One item is not TabItem: item = {0}", Log.Args(item));
                            continue;
                        }
                        
                        tabPadding = tabItem.Content as TabPadding;
                        if (tabPadding == null)
                        {
                            L.Warn("Content of one item is not TabPadding: tabItem.Content = {0}, tabItem = {1}", Log.Args(tabItem.Content, tabItem));
                            continue;
                        }

                        tab = tabPadding.Tab;
                        if (tab == null)
                        {
                            L.Warn("tabPadding.TabBorder.Child is not ITab, tabItem = {0}", Log.Args(tabItem));
                            continue;
                        }

                        if (tab.GetType().Equals(tabType) && (tab.Filter == filter || tab.Filter.Equals(filter)))
                        {
                            break;
                        }

                        tab = null;
                    }

                    L.Debug("foreach completed", Log.Args());

                    // Both the not-found case and a caught exception fall through to the final
                    // return null after the finally block.
                    if (tab == null)
                    {
                        L.Debug("Tab not found", Log.Args());
                    }
                    else
                    {
                        L.Debug("Tab found, returning: tab ={0}", Log.Args(tab));
                        return tab;
                    }
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "General exception", "", Log.Args());
                }
            }
            finally
            {
                L.Debug("Leave method", Log.Args());
                L.Debug("", Log.Args());
            }

            return null;
        }

        /// <summary>
        /// Выбирает указанную вкладку.
        /// </summary>
        /// <param name="tab">Выбираемая вкладка</param>
        private void SelectTab(ITab tab)
        {
            L.Debug("", Log.Args());
            L.Debug("Enter method: tab={0}", Log.Args(tab));
            
            try
            {
                #region Check arguments and state

                if (tab == null)
                {
                    L.Error("tab is null", Log.Args());
                    throw new ArgumentNullException("tab");
                }

                // The tab must already be registered in the dictionary, that is, created by
                // CreateTab and not closed yet.
                if (!m_DictTabToTabItem.ContainsKey(tab))
                {
                    L.Error("tab was not found in TabContainer", Log.Args());
                    throw new ArgumentNullException("tab was not found in TabContainer");
                }

                #endregion

                try
                {
                    L.Debug("Activating tab...", Log.Args());
                    // The selection is queued with BeginInvoke instead of being set directly, so
                    // it can be requested from worker threads and runs after the current
                    // dispatcher work. SelectTab therefore returns before SelectedItem has
                    // changed.
                    this.Dispatcher.BeginInvoke(new Action(() => { tabControl.SelectedItem = m_DictTabToTabItem[tab]; }));
                    L.Debug("Activating tab... Done.", Log.Args());
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "General exception", "", Log.Args());
                }
            }
            finally
            {
                L.Debug("Leave method", Log.Args());
                L.Debug("", Log.Args());
            }
        }

        /// <summary>
        /// Subscribe events of the specified tab item.
        /// </summary>
        /// <param name="tabItem">The tab item.</param>
        private void SubscribeTabItemEvents(TabItem tabItem)
        {
            L.Debug("", Log.Args());
            L.Debug("Enter method: tabItem={0}", Log.Args(tabItem));
            
            try
            {
                #region ArgumentNullException
                if (tabItem == null)
                {
                    L.Error("tabItem is null", Log.Args());
                    throw new ArgumentNullException("tabItem");
                }
                #endregion

                try
                {
                    // IsVisibleChanged starts the one-time deferred initialization, and MouseDown
                    // handles middle-click closing. UnsubscribeTabItemEvents detaches the same
                    // pair.
                    tabItem.IsVisibleChanged += tabItem_IsVisibleChanged;
                    tabItem.MouseDown += tabItem_MouseDown;
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "General exception", "", Log.Args());
                    throw;
                }
            }
            finally
            {
                L.Debug("Leave method", Log.Args());
                L.Debug("", Log.Args());
            }
        }

        /// <summary>
        /// Отписаться от событий указанного элемента вкладки.
        /// </summary>
        /// <param name="tabItem">Элемент вкладки, от событий которого необходимо отписаться.</param>
        private void UnsubscribeTabItemEvents(TabItem tabItem)
        {
            L.Debug("", Log.Args());
            L.Debug("Enter method: tabItem={0}", Log.Args(tabItem));
            
            try
            {
                #region ArgumentNullException
                if (tabItem == null)
                {
                    L.Error("tabItem is null", Log.Args());
                    throw new ArgumentNullException("tabItem");
                }
                #endregion

                try
                {
                        // Removing a handler that is not attached does nothing. This case occurs
                        // because tabItem_IsVisibleChanged detaches itself after its first run.
                        tabItem.IsVisibleChanged -= tabItem_IsVisibleChanged;
                        tabItem.MouseDown -= tabItem_MouseDown;
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "General exception", "", Log.Args());
                    throw;
                }
            }
            finally
            {
                L.Debug("Leave method", Log.Args());
                L.Debug("", Log.Args());
            }
        }

        /// <summary>
        /// Closes the tab when the middle mouse button is pressed on its TabItem; any other button
        /// is ignored.
        /// </summary>
        private void tabItem_MouseDown(object sender, MouseButtonEventArgs e)
        {
            L.Debug("", Log.Args());
            L.Debug("Enter method: sender={0}", Log.Args(sender));
            
            try
            {
                #region ArgumentNullException
                if (sender == null)
                {
                    L.Error("sender is null", Log.Args());
                    throw new ArgumentNullException("sender");
                }
                #endregion

                try
                {
                    // Close(false) is requested from the padding; when the padding raises Closed,
                    // tabPadding_Closed removes the item and unhooks its handlers.
                    if (e.ChangedButton == MouseButton.Middle)
                    {
                        L.Debug("Middle button is pressed", Log.Args());

                        TabItem tabItem = sender as TabItem;
                        if (tabItem == null)
                        {
                            L.Warn("TabItem is null. Returning...", Log.Args());
                            return;
                        }

                        TabPadding tabPadding = tabItem.Content as TabPadding;
                        if (tabPadding == null)
                        {
                            L.Warn("tabPadding is null. Returning...", Log.Args());
                            return;
                        }

                        L.Debug("Calling tabPadding.Close()...", Log.Args()); 
                        tabPadding.Close(false);
                        L.Debug("Calling tabPadding.Close()... Done.", Log.Args());
                    }
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "General exception", "", Log.Args());
                }
            }
            finally
            {
                L.Debug("Leave method", Log.Args());
                L.Debug("", Log.Args());
            }
        }

        /// <summary>
        /// One-shot initializer: on the first visibility change of a new TabItem it runs the tab's
        /// Created and, if the item is still visible, Activated(true) on a worker thread, then
        /// marks the padding as created and sets the real header.
        /// </summary>
        private void tabItem_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            L.Debug("", Log.Args());
            L.Debug("Enter method: sender={0}", Log.Args(sender));
            
            try
            {
                #region ArgumentNullException
                if (sender == null)
                {
                    L.Error("sender is null", Log.Args());
                    throw new ArgumentNullException("sender");
                }
                #endregion

                try
                {
                    // The new visibility value in e is not checked, so whichever visibility change
                    // arrives first after insertion starts initialization.
                    TabItem tabItem = sender as TabItem;

                    if (tabItem == null)
                    {
                        L.Warn("TabItaem is null, returning...", Log.Args());
                        return;
                    }

                    TabPadding tabPadding = tabItem.Content as TabPadding;

                    if (tabPadding == null)
                    {
                        L.Warn("TabPadding is null, returning...", Log.Args());
                        return;
                    }

                    ITab tab = tabPadding.Tab;

                    if (tab == null)
                    {
                        L.Warn("Tab is null, returning...", Log.Args());
                        return;
                    }

                    // Filter and Activate come from the TabCreationData that CreateTab placed in
                    // the DataContext. Without it the handler returns early and stays attached.
                    TabCreationData tabCreationData = tabItem.DataContext as TabCreationData;

                    if (tabCreationData == null)
                    {
                        L.Warn("TabCreationData is null, returning...", Log.Args());
                        return;
                    }

                    IFilter filter = tabCreationData.Filter;
                    bool activate = tabCreationData.Activate;

                    L.Debug("Unsubscribing tabItem_IsVisibleChanged...", Log.Args());
                    // Detaching before the work starts makes initialization one-shot. Later
                    // visibility changes, such as switching between tabs, no longer reach this
                    // handler and are dealt with by tabControl_SelectionChanged.
                    tabItem.IsVisibleChanged -= tabItem_IsVisibleChanged;
                    L.Debug("Unsubscribing tabItem_IsVisibleChanged... Done.", Log.Args());

                    L.Debug("Starting async tab processing...", Log.Args());
                    // Initialization runs on a thread-pool thread, so a slow tab.Created does not
                    // block the UI. Work on WPF elements (Header, IsVisible, message boxes) is
                    // sent back through the Dispatcher, while tab.Created, tab.Activated,
                    // UpdateButtons and the progress-bar calls are made directly from the worker
                    // thread.
                    System.Threading.ThreadPool.QueueUserWorkItem(a =>
                    {
                        // The header shows the Loading resource string until the last step of this
                        // worker replaces it with tab.DisplayName. BeginInvoke does not wait, so
                        // the worker goes on at once.
                        this.Dispatcher.BeginInvoke(new Action(() => { tabItem.Header = Properties.Resources.Loading; }));

                        tabPadding.StartProgressBar();

                        try
                        {
                            L.Debug("Call tab.Created(filter)", Log.Args());
                            // tab.Created receives the filter that was given to CreateTab.
                            // UpdateButtons(false) runs only when Created returns normally.
                            tab.Created(filter);
                            tabPadding.UpdateButtons(false);
                            L.Debug("tab.Created(filter) completed", Log.Args());
                        }
                        catch(WrongFilterException wfe)
                        {
                            // A WrongFilterException is shown as a warning message box owned by
                            // this control's window; any other exception goes to
                            // WELVOLORWindow.ShowException. In both cases the worker goes on, so
                            // Activated may still be called and Created is still set to true.
                            L.Exception(wfe, "Wrong filter exception inside tab.Created", "", Log.Args());
                            this.Dispatcher.Invoke(new Action(() =>
                            {
                                Window window = Window.GetWindow(this);
                                WELVOLORMessageBox.Show(window, Properties.Resources.WrongFilterPassed, Properties.Resources.Message, MessageBoxButton.OK, MessageBoxImage.Warning);
                            }));
                        }
                        catch (Exception exc)
                        {
                            Exception exceptionToThrow = exc;
                            L.Exception(exc, "Exception inside tab.Created", "", Log.Args());
                            this.Dispatcher.Invoke(new Action(() => { WELVOLORWindow.ShowException(exceptionToThrow); }));
                        }
                        finally
                        {
                            // Stopped in finally, so the progress bar does not stay on when
                            // Created throws; it is started again for the activation step below.
                            tabPadding.StopProgressBar();
                        }

                        L.Debug("Dispatcher.Invoke for tabItem.IsVisible...", Log.Args());

                        try
                        {
                            tabPadding.StartProgressBar();

                            bool isVisible = false;
                            // IsVisible has to be read on the UI thread, so Invoke blocks the
                            // worker until the value is copied. Activated(true) is sent only if
                            // the item is still visible at that point. If the user switched away
                            // during Created, the tab stays unactivated until
                            // tabControl_SelectionChanged selects it again after Created is set.
                            this.Dispatcher.Invoke(new Action(() => { isVisible = tabItem.IsVisible; }));

                            try
                            {
                                if (isVisible)
                                {
                                    L.Debug("After creating tab is visible, so calling tab.Activated(true)...", Log.Args());
                                    tab.Activated(true);
                                    L.Debug("Tab.Activated(true) done.", Log.Args());
                                }
                            }
                            catch (Exception exc)
                            {
                                Exception exceptionToThrow = exc;
                                L.Exception(exc, "Exception in Tab.Activated", "", Log.Args());
                                this.Dispatcher.Invoke(new Action(() => { WELVOLORWindow.ShowException(exceptionToThrow); }));
                            }

                            L.Debug("Dispatcher.Invoke for tabItem.IsVisible... Done.", Log.Args());
                        }
                        finally
                        {
                            tabPadding.StopProgressBar();
                        }

                        // Marks the padding as initialized. Until this point
                        // tabControl_SelectionChanged ignores selection of this item, so
                        // Activated(true) is never sent before Created has finished.
                        tabPadding.Created = true;

                        L.Debug("Call Dispatcher.BeginInvoke to set tab header content", Log.Args());
                        // Last step: the Loading header is replaced with the tab's DisplayName on
                        // the UI thread.
                        this.Dispatcher.BeginInvoke(new Action(() => { tabItem.Header = tab.DisplayName; }));
                    });
                    L.Debug("Started async tab processing", Log.Args());

                    // The selection is queued right away, in parallel with the worker, so the tab
                    // may be selected while it is still loading. In that case
                    // tabControl_SelectionChanged skips Activated because Created is still false,
                    // and the worker's own IsVisible check sends the activation instead.
                    if (activate)
                    {
                        L.Debug("Call SelectTab...", Log.Args());
                        SelectTab(tab);
                        L.Debug("Call SelectTab completed", Log.Args());
                    }
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "General exception", "", Log.Args());
                    throw;
                }
            }
            finally
            {
                L.Debug("Leave method", Log.Args());
                L.Debug("", Log.Args());
            }
        }

        private void SubscribeTabPaddingEvents(TabPadding tabPadding)
        {
            L.Debug("", Log.Args());
            L.Debug("Enter method: tabPadding={0}", Log.Args(tabPadding));
            
            try
            {
                #region ArgumentNullExcetpion
                if (tabPadding == null)
                {
                    L.Error("tabPadding is null", Log.Args());
                    throw new ArgumentNullException("tabPadding");
                }
                #endregion

                try
                {
                    // Attached only once the TabItem is in tabControl, either on the append path
                    // or in the replacement's success callback. UnsubscribeTabPaddingEvents,
                    // called from tabPadding_Closed, removes the same five handlers.
                    tabPadding.Applied += tabPadding_Applied;
                    tabPadding.Cancelled += tabPadding_Cancelled;
                    tabPadding.Refreshed += tabPadding_Refreshed;
                    tabPadding.Closed += tabPadding_Closed;
                    tabPadding.ContentChanged += tabPadding_ContentChanged;
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "General exception", "", Log.Args());
                }
            }
            finally
            {
                L.Debug("Leave method", Log.Args());
                L.Debug("", Log.Args());
            }
        }

        private void UnsubscribeTabPaddingEvents(TabPadding tabPadding)
        {
            L.Debug("", Log.Args());
            L.Debug("Enter method: tabPadding={0}", Log.Args(tabPadding));
            
            try
            {
                #region ArgumentNullExcetpion
                if (tabPadding == null)
                {
                    L.Error("tabPadding is null", Log.Args());
                    throw new ArgumentNullException("tabPadding");
                }
                #endregion

                try
                {
                    // Mirrors SubscribeTabPaddingEvents one for one; a handler left attached would
                    // keep reacting to a padding whose item has already been removed.
                    tabPadding.Applied -= tabPadding_Applied;
                    tabPadding.Cancelled -= tabPadding_Cancelled;
                    tabPadding.Refreshed -= tabPadding_Refreshed;
                    tabPadding.Closed -= tabPadding_Closed;
                    tabPadding.ContentChanged -= tabPadding_ContentChanged;
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "General exception", "", Log.Args());
                }
            }
            finally
            {
                L.Debug("Leave method", Log.Args());
                L.Debug("", Log.Args());
            }
        }

        /// <summary>
        /// tabPadding_ContentChanged
        /// </summary>
        /// <param name="obj"></param>
        private void tabPadding_ContentChanged(TabPadding obj)
        {
            L.Debug("", Log.Args());
            L.Debug("Enter method", Log.Args());
            
            try
            {
                {
                    #region Check args

                    // Rebuilds the header from the padding's TitleWithStar. Paddings whose tab is
                    // null or not registered in the dictionary are ignored with a warning instead
                    // of an exception.
                    var tabPadding = obj;
                    if (tabPadding == null)
                    {
                        L.Warn("tabPadding == null", Log.Args());
                        return;
                    }

                    var tab = obj.Tab;
                    if (tab == null)
                    {
                        L.Warn("tab == null", Log.Args());
                        return;
                    }

                    if (!m_DictTabToTabItem.ContainsKey(tab))
                    {
                        L.Warn("tab not found in tab container", Log.Args());
                        return;
                    }

                    #endregion

                    try
                    {
                        TabItem tabItem = m_DictTabToTabItem[tab];
                        string displayName = obj.TitleWithStar;

                        L.Debug("New DisplayName is: {0}", Log.Args(displayName));

                        // Unlike the Applied and Cancelled handlers, the lookup and the title are
                        // read on the calling thread here, and only the Header assignment is
                        // queued to the UI thread.
                        this.Dispatcher.BeginInvoke(new Action(() => { tabItem.Header = displayName; }));
                    }
                    catch (Exception exc)
                    {
                        L.Exception(exc, "General exception", "", Log.Args());
                    }
                }
            }
            finally
            {
                L.Debug("Leave method", Log.Args());
                L.Debug("", Log.Args());
            }
        }

        void tabPadding_Refreshed(TabPadding obj)
        {

        }

        void tabPadding_Cancelled(TabPadding obj)
        {
            L.Debug("", Log.Args());
            L.Debug("Enter method", Log.Args());
            
            try
            {
                try
                {
                    // The whole body, checks included, is queued with BeginInvoke, so the header
                    // update runs on the UI thread after the event has returned. The header
                    // becomes TitleWithStar, as after a content change.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        #region Check args

                        var tabPadding = obj;
                        if (tabPadding == null)
                        {
                            L.Warn("tabPadding == null", Log.Args());
                            return;
                        }

                        var tab = obj.Tab;
                        if (tab == null)
                        {
                            L.Warn("tab == null", Log.Args());
                            return;
                        }

                        if (!m_DictTabToTabItem.ContainsKey(tab))
                        {
                            L.Warn("tab not found in tab container", Log.Args());
                            return;
                        }

                        #endregion

                        TabItem tabItem = m_DictTabToTabItem[tab];
                        string displayName = obj.TitleWithStar;

                        L.Debug("New DisplayName is: {0}", Log.Args(displayName));

                        tabItem.Header = displayName;
                    }));
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "General exception", "", Log.Args());
                }
            }
            finally
            {
                L.Debug("Leave method", Log.Args());
                L.Debug("", Log.Args());
            }
        }

        void tabPadding_Closed(TabPadding obj)
        {
            L.Debug("", Log.Args());
            L.Debug("Enter method: obj={0}", Log.Args(obj));
            
            try
            {
                #region ArgumentNullException
                if (obj == null)
                {
                    L.Error("obj is null", Log.Args());
                    throw new ArgumentNullException("obj");
                }
                #endregion

                try
                {
                    TabItem tabItem = null;

                    // The item is looked up synchronously on the UI thread by matching each
                    // TabItem's Content against the closed padding by reference. tabItem stays
                    // null when no item matches.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        foreach (object itemObj in tabControl.Items)
                        {
                            TabItem itemTab = itemObj as TabItem;
                            if (itemTab == null)
                            {
                                continue;
                            }
                            if (itemTab.Content == obj)
                            {
                                tabItem = itemTab;
                                break;
                            }
                        }
                    }));

                    // Stops when no item was found, since Contains(null) is false, or when the
                    // item has already been removed, so a second Closed event for the same padding
                    // does nothing more.
                    if (tabControl.Items.Contains(tabItem) == false)
                    {
                        L.Warn("tabControl.Items does not contain tabItem", Log.Args());
                        return;
                    }    
                    
                    // Teardown order: detach the item, padding and tab handlers, drop the
                    // dictionary entry, remove the item, and only then call tab.Closed, so no
                    // handler in this container reacts to events the tab raises while closing. The
                    // sequence is queued with BeginInvoke and runs after this handler returns.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        UnsubscribeTabItemEvents(tabItem);
                        UnsubscribeTabPaddingEvents(obj);
                        if (obj.Tab != null)
                        {
                            UnsubscribeTabEvents(obj.Tab);
                            lock (m_DictTabToTabItem)
                            {
                                // Removal takes the same lock as Tabs and CreateTab.
                                m_DictTabToTabItem.Remove(obj.Tab);
                            }
                        }

                        tabControl.Items.Remove(tabItem);

                        try
                        {
                            // The item is already gone when the tab's Closed callback runs. Its
                            // exceptions are shown through WELVOLORWindow.ShowException rather
                            // than rethrown.
                            obj.Tab.Closed();
                        }
                        catch (Exception exc)
                        {
                            L.Exception(exc, "Exception in Tab.Closed", "", Log.Args());
                            this.Dispatcher.Invoke(new Action(() => { WELVOLORWindow.ShowException(exc); }));
                        }
                    }));
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "General exception", "", Log.Args());
                }
            }
            finally
            {
                L.Debug("Leave method", Log.Args());
                L.Debug("", Log.Args());
            }
        }

        void tabPadding_Applied(TabPadding obj)
        {
            L.Debug("", Log.Args());
            L.Debug("Enter method", Log.Args());
            
            try
            {
                try
                {
                    // Same steps as tabPadding_Cancelled: checks and the header refresh from
                    // TitleWithStar both run on the UI thread after the event returns.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        #region Check args

                        var tabPadding = obj;
                        if (tabPadding == null)
                        {
                            L.Warn("tabPadding == null", Log.Args());
                            return;
                        }

                        var tab = obj.Tab;
                        if (tab == null)
                        {
                            L.Warn("tab == null", Log.Args());
                            return;
                        }

                        if (!m_DictTabToTabItem.ContainsKey(tab))
                        {
                            L.Warn("tab not found in tab container", Log.Args());
                            return;
                        }

                        #endregion

                        TabItem tabItem = m_DictTabToTabItem[tab];
                        string displayName = obj.TitleWithStar;

                        L.Debug("New DisplayName is: {0}", Log.Args(displayName));

                        tabItem.Header = displayName;
                    }));
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "General exception", "", Log.Args());
                }
            }
            finally
            {
                L.Debug("Leave method", Log.Args());
                L.Debug("", Log.Args());
            }
        }

        /// <summary>
        /// Subscribe events of the specified tab.
        /// </summary>
        /// <param name="tab">The tab.</param>
        private void SubscribeTabEvents(ITab tab)
        {
            L.Debug("", Log.Args());
            L.Debug("Enter method: tba={0}", Log.Args(tab));
            
            try
            {
                #region ArgumentNullException
                if (tab == null)
                {
                    L.Error("tab is null", Log.Args());
                    throw new ArgumentNullException("tab");
                }
                #endregion

                try
                {
                    L.Debug("Subscribing tab events...", Log.Args());

                    // Seven handlers link the tab to this container: dialog creation, nested tab
                    // creation, icon and name updates, close and select requests, and the
                    // IsInWindow query. UnsubscribeTabEvents removes the same seven, so any
                    // handler added here must be removed there too.
                    tab.CreateModalWindow += tab_CreateModalWindow;
                    tab.CreateTab += tab_CreateTab;
                    tab.IconChanged += tab_IconChanged;
                    tab.NameChanged += tab_NameChanged;
                    tab.NeedClose += tab_NeedClose;
                    tab.NeedSelect += tab_NeedSelect;

                    tab.IsInWindow += tab_IsInWindow;
                    L.Debug("Subscribing tab events competed", Log.Args());
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "General exception", "", Log.Args());
                }
            }
            finally
            {
                L.Debug("Leave method", Log.Args());
                L.Debug("", Log.Args());
            }
        }

        /// <summary>
        /// Answers the tab's IsInWindow query; for tabs hosted in this container it reports false.
        /// </summary>
        private bool tab_IsInWindow()
        {
            L.Debug("", Log.Args());
            L.Debug("Enter method", Log.Args());
            
            try
            {
                {
                    try
                    {
                        return false;
                    }
                    catch (Exception exc)
                    {
                        L.Exception(exc, "General exception", "", Log.Args());
                    }

                    return true;
                }
            }
            finally
            {
                L.Debug("Leave method", Log.Args());
                L.Debug("", Log.Args());
            }
        }

        /// <summary>
        /// Отписаться от событий указанной вкладки.
        /// </summary>
        /// <param name="tab">Вкладка, от событий которой необходимо отписаться.</param>
        private void UnsubscribeTabEvents(ITab tab)
        {
            L.Debug("", Log.Args());
            L.Debug("Enter method: tab={0}", Log.Args(tab));
            
            try
            {
                #region ArgumentNullException
                if (tab == null)
                {
                    L.Error("tab is null", Log.Args());
                    throw new ArgumentNullException("tab");
                }
                #endregion

                try
                {
                    L.Debug("Unsubscribing tab events...", Log.Args());

                    // Called from tabPadding_Closed before the tab's dictionary entry is removed
                    // and before tab.Closed is called.
                    tab.CreateModalWindow -= tab_CreateModalWindow;
                    tab.CreateTab -= tab_CreateTab;
                    tab.IconChanged -= tab_IconChanged;
                    tab.NameChanged -= tab_NameChanged;
                    tab.NeedClose -= tab_NeedClose;
                    tab.NeedSelect -= tab_NeedSelect;

                    tab.IsInWindow -= tab_IsInWindow;

                    L.Debug("Unsubscribing tab events completed", Log.Args());
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "General exception", "", Log.Args());
                }
            }
            finally
            {
                L.Debug("Leave method", Log.Args());
                L.Debug("", Log.Args());
            }
        }

        /// <summary>
        /// tab_CreateModalWindow
        /// </summary>
        /// <param name="callerTab">Вкладка, вызывающая этот метод</param>
        /// <param name="tabType">Тип открываемой вкладки</param>
        /// <param name="filter">Фильтр</param>
        /// <returns>Результат диалогового окна, либо null при ошибке</returns>
        private ModalDialogResult tab_CreateModalWindow(ITab callerTab, Type tabType, IFilter filter)
        {
            L.Debug("", Log.Args());
            L.Debug("Enter method: callerTab={0}, tabType={1}, filter={2}", Log.Args(callerTab, tabType, filter));
            
            try
            {
                #region Check args
                if (tabType == null)
                {
                    L.Error("tabType is null", Log.Args());
                    throw new ArgumentNullException("tabType");
                }

                if (tabType.GetInterfaces().Where(i => i.Equals(typeof(ITab))).FirstOrDefault() == null)
                {
                    L.Error("tabType must be ITab", Log.Args());
                    throw new ArgumentException("tabType must be ITab");
                }

                if (!tabType.IsSubclassOf(typeof(UIElement)))
                {
                    L.Error("tabType must inherit UIElement", Log.Args());
                    throw new ArgumentException("tabType must inherit UIElement");
                }

                // A non-null caller must be registered in this container, or ArgumentException
                // goes back to the tab that raised the event. A null caller is accepted.
                if (callerTab != null && m_DictTabToTabItem.ContainsKey(callerTab) == false)
                {
                    L.Error("callerTab is not found in TabContainer. Is it correctly created before?", Log.Args());
                    throw new ArgumentException("callerTab is not found in TabContainer. Is it correctly created before?");
                }
            #endregion

                try
                {
                    L.Debug("Calling and returning DialogWindow.CreateDialogWindow(tabType, filter)...", Log.Args());
                    // Opens a dialog for tabType and filter, owned by this control's window, and
                    // hands its result back to the tab. An exception from the dialog is caught and
                    // turns into null, while the argument checks above throw.
                    return DialogWindow.CreateDialogWindow(tabType, filter, Window.GetWindow(this));
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "General exception", "", Log.Args());
                }

                L.Debug("Returning null", Log.Args());
                return null;
            }
            finally
            {
                L.Debug("Leave method", Log.Args());
                L.Debug("", Log.Args());
            }
        }

        /// <summary>
        /// tab_NeedSelect
        /// </summary>
        /// <param name="tab">Вызываемая вкладка</param>
        private void tab_NeedSelect(ITab tab)
        {
            L.Debug("", Log.Args());
            L.Debug("Enter method: tab={0}", Log.Args(tab));
            
            try
            {
                #region Check args

                if (tab == null)
                {
                    L.Error("tab is null", Log.Args());
                    throw new ArgumentNullException("tab");
                }

                // A tab that is not registered here is rejected by throwing ArgumentException out
                // of the handler to the tab that raised NeedSelect.
                if (!m_DictTabToTabItem.ContainsKey(tab))
                {
                    L.Error("tab not found in tab container", Log.Args());
                    throw new ArgumentException("tab not found in tab container");
                }

                #endregion

                try
                {
                    L.Debug("Dispatcher.Invoke...", Log.Args());

                    L.Debug("SelectTab(tab)...", Log.Args());
                    // SelectTab queues the change with BeginInvoke, so the selection happens only
                    // after this handler has returned.
                    this.SelectTab(tab);
                    L.Debug("SelectTab(tab)... Done.", Log.Args());

                    L.Debug("Dispatcher.Invoke... Done.", Log.Args());
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "General exception", "", Log.Args());
                }
            }
            finally
            {
                L.Debug("Leave method", Log.Args());
                L.Debug("", Log.Args());
            }
        }

        /// <summary>
        /// tab_NeedClose
        /// </summary>
        /// <param name="tab">Вкладка, вызывающая этот метод</param>
        /// <param name="resultSelected">Признак, передаваемый при закрытии вкладки</param>
        private void tab_NeedClose(ITab tab, bool resultSelected)
        {
            L.Debug("", Log.Args());
            L.Debug("Enter method: tab={0}", Log.Args(tab));
            
            try
            {
                #region Check args

                if (tab == null)
                {
                    L.Error("param1 is null", Log.Args());
                    throw new ArgumentNullException("param1");
                }

                if (!m_DictTabToTabItem.ContainsKey(tab))
                {
                    L.Error("Tab not found in tab container. Is it correctly added before?", Log.Args());
                    throw new ArgumentException("Tab not found in tab container. Is it correctly added before?");
                }

                #endregion

                try
                {
                    // Passes the tab's resultSelected flag on to TabPadding.Close; the item is
                    // actually removed later, when the padding raises Closed and tabPadding_Closed
                    // runs.
                    TabItem tabItem = m_DictTabToTabItem[tab];
                    TabPadding tabPadding = tabItem.Content as TabPadding;

                    if (tabPadding == null)
                    {
                        L.Warn("tabPadding == null. Returning...", Log.Args());
                        return;
                    }

                    L.Debug("Calling tabPadding.Close()...", Log.Args());
                    tabPadding.Close(resultSelected);
                    L.Debug("Calling tabPadding.Close()... Done.", Log.Args());
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "General exception", "", Log.Args());
                }
            }
            finally
            {
                L.Debug("Leave method", Log.Args());
                L.Debug("", Log.Args());
            }
        }

        /// <summary>
        /// tab_NameChanged
        /// </summary>
        /// <param name="tab">Вызываемая вкладка</param>
        private void tab_NameChanged(ITab tab)
        {
            L.Debug("", Log.Args());
            L.Debug("Enter method: tab={0}", Log.Args(tab));
            
            try
            {
                #region Check args

                if (tab == null)
                {
                    L.Error("tab is null", Log.Args());
                    throw new ArgumentNullException("tab");
                }

                if (m_DictTabToTabItem.ContainsKey(tab) == false)
                {
                    L.Error("tab not found in tab container", Log.Args());
                    throw new ArgumentException("tab not found in tab container");
                }

                #endregion

                try
                {
                    // The header is rebuilt from the padding's TitleWithStar on the UI thread.
                    // ActiveTabNameChanged fires only when the renamed tab is the selected one, as
                    // judged by ActiveTab at the moment the queued action runs.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        TabItem tabItem = m_DictTabToTabItem[tab];
                        if (tabItem == null)
                        {
                            L.Warn("tabItem == null", Log.Args());
                            return;
                        }

                        TabPadding tabPadding = tabItem.Content as TabPadding;
                        if (tabPadding == null)
                        {
                            L.Warn("tabPadding == null", Log.Args());
                            return;
                        }

                        string displayName = tabPadding.TitleWithStar;

                        L.Debug("New DisplayName is: {0}", Log.Args(displayName));

                        tabItem.Header = displayName;

                        if (tab == this.ActiveTab)
                        {
                            if (ActiveTabNameChanged != null) ActiveTabNameChanged(this, displayName);
                        }
                    }));
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "General exception", "", Log.Args());
                }
            }
            finally
            {
                L.Debug("Leave method", Log.Args());
                L.Debug("", Log.Args());
            }
        }

        private void tab_IconChanged(ITab tab)
        {
        }

        /// <summary>
        /// tab_CreateTab
        /// </summary>
        /// <param name="callerTab">Вкладка, вызывающая этот метод</param>
        /// <param name="tabType">Тип новой вкладки</param>
        /// <param name="filter">Фильтр новой вкладки</param>
        /// <param name="autoSelect">Признак того, что новая вкладка автоматически выберится</param>
        private void tab_CreateTab(ITab callerTab, Type tabType, IFilter filter, bool autoSelect = true)
        {
            L.Debug("", Log.Args());
            L.Debug("Enter method: callerTab={0}, tabType={1}, filter={2}, autoselect={3}", Log.Args(callerTab, tabType, filter, autoSelect));
            
            try
            {
                try
                {
                    // Lets a hosted tab open another tab through CreateTab, with itself as the
                    // caller and without a tab to replace. The returned tab is not used, and any
                    // exception is caught here.
                    CreateTab(callerTab, tabType, filter, autoSelect);
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "General exception", "", Log.Args());
                }
            }
            finally
            {
                L.Debug("Leave method", Log.Args());
                L.Debug("", Log.Args());
            }
        }
        #endregion

        #region Events handling
        /// <summary>
        /// Sends Activated(false) to deselected tabs and Activated(true) to selected tabs that have
        /// finished Created, each call on a thread-pool thread, and reports the active tab's name
        /// through ActiveTabNameChanged.
        /// </summary>
        private void tabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            L.Debug("", Log.Args());
            L.Debug("Enter method: sender={0}, e={1}", Log.Args(sender, e));
            
            try
            {
                // SelectionChanged is a routed event, so selectors inside tab content, such as
                // lists, combo boxes or a nested tab control, bubble their changes up to here.
                // Only changes raised by tabControl itself are handled.
                if (e.OriginalSource != tabControl)
                {
                    L.Debug("e.OriginalSource is not this tabs container (tabControl), returning...", Log.Args());
                    return;
                }

                #region Deselected
                if (e.RemovedItems.Count != 0)
                {
                    // Listeners first receive an empty name for the deselection; the name of the
                    // newly selected tab follows in the selection part below.
                    if (ActiveTabNameChanged != null) ActiveTabNameChanged(this, string.Empty);

                    L.Debug("Begin deselected tabs notifications...", Log.Args());

                    foreach (object item in e.RemovedItems)
                    {
                        TabItem tabItem = item as TabItem;
                        if (tabItem == null)
                        {
                            L.Warn("One deselected item is not TabItem: item == {0}", Log.Args(item));
                            continue;
                        }

                        L.Debug("Dselected tab item: {0}", Log.Args(tabItem));

                        TabPadding tabPadding = tabItem.Content as TabPadding;
                        if (tabPadding == null)
                        {
                            L.Debug("tabPadding == null", Log.Args());
                            return;
                        }

                        ITab tab = tabPadding.Tab;
                        if (tab == null)
                        {
                            L.Debug("tab == null, tabPadding.TabBorder.Child == {0}", Log.Args(tabPadding.Tab));
                            return;
                        }

                        L.Debug("Starting async deselect notification processing...", Log.Args());

                        // Activated(false) runs on a thread-pool thread while the progress bar is
                        // shown. Its exceptions are caught without a message box, unlike the
                        // selection path, and the bar is stopped afterwards.
                        System.Threading.ThreadPool.QueueUserWorkItem(a =>
                        {
                            tabPadding.StartProgressBar();

                            try
                            {
                                tab.Activated(false);
                            }
                            catch (Exception exc)
                            {
                                L.Exception(exc, "Exception inside tab.Selected(false)", "", Log.Args());
                            }

                            tabPadding.StopProgressBar();
                        });

                        L.Debug("Starting async deselect notification processing completed", Log.Args());
                    }

                    L.Debug("Deselected tabs notifications completed", Log.Args());
                }
                else
                {
                    L.Debug("No deselected items: e.RemovedItems.Count == 0", Log.Args());
                }
                #endregion

                #region Selected
                if (e.AddedItems.Count != 0)
                {
                    L.Debug("Begin selected tabs notifications...", Log.Args());

                    foreach (object item in e.AddedItems)
                    {
                        TabItem tabItem = item as TabItem;
                        if (tabItem == null)
                        {
                            L.Warn("One selected item is not TabItem: item == {0}", Log.Args(item));
                            continue;
                        }

                        L.Debug("Selected tab item: {0}", Log.Args(tabItem));

                        TabPadding tabPadding = tabItem.Content as TabPadding;
                        if (tabPadding == null)
                        {
                            L.Debug("tabPadding == null", Log.Args());
                            return;
                        }

                        // Items whose deferred initialization has not finished are skipped here;
                        // the worker started in tabItem_IsVisibleChanged sends Activated(true)
                        // itself once Created returns.
                        if (!tabPadding.Created)
                        {
                            L.Debug("Tab is not created yet, tabPadding.Created = {0}, returning...", Log.Args(tabPadding.Created));
                            return;
                        }

                        ITab tab = tabPadding.Tab;
                        if (tab == null)
                        {
                            L.Debug("tab == null, tabPadding.TabBorder.Child == {0}", Log.Args(tabPadding.Tab));
                            return;
                        }

                        L.Debug("Starting async select notification processing...", Log.Args());

                        // Activated(true) also runs on the thread pool. A failure is shown through
                        // WELVOLORWindow.ShowException on the UI thread, and finally stops the
                        // progress bar in every case.
                        System.Threading.ThreadPool.QueueUserWorkItem(a =>
                        {
                            tabPadding.StartProgressBar();

                            try
                            {
                                tab.Activated(true);
                            }
                            catch (Exception exc)
                            {
                                L.Exception(exc, "Exception inside tab.Selected(true)", "", Log.Args());
                                this.Dispatcher.Invoke(new Action(() => { WELVOLORWindow.ShowException(exc); }));
                            }
                            finally
                            {
                                tabPadding.StopProgressBar();
                            }
                        });

                        L.Debug("Starting async select notification processing completed", Log.Args());

                        // Raised synchronously with the tab's current DisplayName, without waiting
                        // for Activated to finish on the worker.
                        if (ActiveTabNameChanged != null) ActiveTabNameChanged(this, tab.DisplayName);
                    }

                    L.Debug("Selected tabs notifications completed", Log.Args());
                }
                else
                {
                    L.Debug("No selected items: e.AddedItems.Count == 0", Log.Args());
                }
                #endregion
            }
            catch (Exception exc)
            {
                L.Exception(exc, "General exception", "", Log.Args());
            }
            finally
            {
                L.Debug("Leave method", Log.Args());
                L.Debug("", Log.Args());
            }
        }

        private void CloseTab_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            L.Debug("", Log.Args());
            L.Debug("Enter method: sender={0}", Log.Args(sender));
            
            try
            {
                #region ArgumentNullException
                if (sender == null)
                {
                    L.Error("sender is null", Log.Args());
                    throw new ArgumentNullException("sender");
                }

                // Only a Button may be the command source; any other source makes the handler
                // throw.
                if (!(e.OriginalSource is Button))
                {
                    L.Debug("e.OriginalSource must be a button", Log.Args());
                    throw new ArgumentNullException("e.OriginalSource must be a button");
                }
                #endregion

                try
                {
                    L.Debug("Looking for TabItem in e.OriginalSource parents...", Log.Args());

                    DependencyObject parent;
                    // The loop has an empty body: it only walks up the visual tree from the button
                    // until it reaches a TabItem or runs out of parents. CloseTab_CanExecute uses
                    // the same walk.
                    for (parent = e.OriginalSource as DependencyObject; parent is TabItem == false && parent != null; parent = VisualTreeHelper.GetParent(parent))
                    {
                    }

                    if (parent == null)
                    {
                        L.Warn("Can not found TabItem in e.OriginalSource parents, returning...", Log.Args());
                        return;
                    }

                    L.Debug("Found {0}", Log.Args(parent));

                    TabItem tabItem = parent as TabItem;
                    if (tabItem == null)
                    {
                        L.Warn("TabItem is null, returning...", Log.Args());
                        return;
                    }

                    TabPadding tabPadding = tabItem.Content as TabPadding;
                    if (tabPadding == null)
                    {
                        L.Warn("TabPadding is null, returning...", Log.Args());
                        return;
                    }

                    ITab tab = tabPadding.Tab;
                    if (tab == null)
                    {
                        L.Warn("Tab is null, returning...", Log.Args());
                        return;
                    }

                    // Closable is checked here as well as in CanExecute before the padding is
                    // asked to close.
                    if (tab.Closable)
                    {
                        L.Debug("Closing tab...", Log.Args());
                        tabPadding.Close(false);
                        L.Debug("Closing tab... Done.", Log.Args());
                    }
                    else
                    {
                        L.Warn("Tab is not closable", Log.Args());
                    }
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "General exception", "", Log.Args());
                    throw;
                }
            }
            finally
            {
                L.Debug("Leave method", Log.Args());
                L.Debug("", Log.Args());
            }
        }

        private void CloseTab_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            try
            {
                DependencyObject parent;
                // Same upward walk as CloseTab_Executed. When no TabItem, padding or tab is found,
                // e.CanExecute keeps its default of false, so the command stays disabled for that
                // source.
                for (parent = e.OriginalSource as DependencyObject; parent is TabItem == false && parent != null; parent = VisualTreeHelper.GetParent(parent)) ;

                if (parent == null)
                {
                    L.Warn("Can not found TabItem in e.OriginalSource parents, returning...", Log.Args());
                    return;
                }

                TabItem tabItem = parent as TabItem;
                if (tabItem == null)
                {
                    L.Warn("TabItem is null, returning...", Log.Args());
                    return;
                }

                TabPadding tabPadding = tabItem.Content as TabPadding;
                if (tabPadding == null)
                {
                    L.Warn("TabPadding is null, returning...", Log.Args());
                    return;
                }

                ITab tab = tabPadding.Tab;
                if (tab == null)
                {
                    L.Warn("Tab is null, returning...", Log.Args());
                    return;
                }

                try
                {
                    // If the tab's Closable getter throws, CanExecute keeps its previous value.
                    e.CanExecute = tab.Closable;
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "Exception in Tab.Closable getter", "", Log.Args());
                }
            }
            catch (Exception exc)
            {
                L.Exception(exc, "General exception", "", Log.Args());
                throw;
            }
        }

        /// <summary>
        /// User control loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            L.Debug("", Log.Args());
            L.Debug("Enter method: sender={0}", Log.Args(sender));
            
            try
            {
                #region ArgumentNullException
                if (sender == null)
                {
                    L.Error("sender is null", Log.Args());
                    throw new ArgumentNullException("sender");
                }
                #endregion

                try
                {
                    L.Debug("Looking for parent tabs container...", Log.Args());

                    TabPadding callerTabsContainer = null;

                    // Looks for the nearest TabPadding ancestor, which means this container sits
                    // inside another container's tab. The result, or null when there is none, goes
                    // to m_ParentTabPadding. Loaded can fire again after the control is moved in
                    // the tree, and each time the field is refreshed.
                    DependencyObject parent = this;
                    do
                    {
                        parent = VisualTreeHelper.GetParent(parent);
                        if (parent == null)
                        {
                            break;
                        }

                        if (parent is TabPadding)
                        {
                            callerTabsContainer = parent as TabPadding;
                            L.Debug("Found caller parentTabPadding={0}", Log.Args(callerTabsContainer));
                            break;
                        }
                    } while (parent != null && callerTabsContainer == null);

                    m_ParentTabPadding = callerTabsContainer;
                }
                catch (Exception exc)
                {
                    L.Exception(exc, "General exception", "", Log.Args());
                    throw;
                }
            }
            finally
            {
                L.Debug("Leave method", Log.Args());
                L.Debug("", Log.Args());
            }
        } 
        #endregion
    }
}
