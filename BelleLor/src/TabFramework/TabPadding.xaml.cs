/*
 * Hosts one tab element inside a border and surrounds it with OK, Apply, Cancel, Cancel-and-close
 * and Refresh buttons, a progress text panel and a waiting mask. Assigning Tab moves event
 * subscriptions from the old tab to the new one, attaching handlers only for the optional
 * interfaces the tab implements; editor events then update the changed flag and the button layout,
 * and progress events keep a dictionary of open progress handles. Refresh requests and tab-to-tab
 * messages go into a locked queue that a background thread, started on Loaded, polls every 100 ms.
 * Apply and Cancel run editor work on thread-pool threads between StartProgressBar and
 * StopProgressBar, which reference-count the mask. Close runs its steps in a fixed order:
 * long-operation check, unsaved-changes prompt, the tab's Closing veto, then the Closed event,
 * which also ends the message loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Diagnostics;

namespace BelleLor.TabFramework
{
	/// <summary>
	/// Interaction logic for TabPadding.xaml
	/// </summary>
	public partial class TabPadding : UserControl
	{
		public TabPadding()
		{
			// Creates the named elements (tabBorder, the buttons, gridMask, the progress panel)
			// that every other member uses, so it has to run before anything else touches them.
			this.InitializeComponent();
		}

		#region -- Properties

		public ITab Tab
		{
			// The border's child is the single source of truth for the current tab; the getter
			// yields null when there is no child or the child does not implement ITab.
			get { return this.tabBorder.Child as ITab; }
			set
			{
				L.Debug();
				L.Debug("Enter method: tab={0}", value);

				// The value becomes the border's Child, so its runtime type must derive from
				// UIElement. This check sits outside the try below, so its ArgumentException
				// reaches the caller and no state has changed yet.
				if (!value.GetType().IsSubclassOf(typeof(UIElement)))
				{
					L.Error("value must inherit UIElement");
					Debug.Assert(false, "Tab value type must inherit UIElement", "value type == {0}", value.GetType());
					throw new ArgumentException("value must inherit UIElement");
				}

				// Exceptions thrown inside this block, including the ITab check below, are caught
				// here and not rethrown, so a rejected value leaves the previous tab in place.
				try
				{
					ITab converted = value as ITab;
					if (converted == null && value != null)
					{
						L.Error("value must be a ITab, but passed: {0}", value);
						throw new ArgumentException("value must be a ITab");
					}

					//в меню можно не только заменять вкладку полностью, но и редактировать поля, из которых строится заголовок,
					//так что отписка от предыдущего таба нужна всегда
					ITab prevTab = this.tabBorder.Child as ITab;
					if (prevTab != null)
					{
						L.Debug("Tab was assigned previously: tab={0}", this.tabBorder);

						UnsubscribeTabEvents(prevTab);
					}

					// The old tab is unsubscribed before the child is replaced, so it can no
					// longer drive this control once it is detached.
					this.tabBorder.Child = value as UIElement;

					// Clearing the cached name makes TitleWithStar read DisplayName from the new
					// tab the next time it is asked.
					m_DisplayName = null;
					// Re-assigning the same instance keeps m_Changed, so pending edits in that tab
					// still count; a different tab starts out unchanged.
					if (!Object.ReferenceEquals(prevTab, converted))
					{
						m_Changed = false;
					}

					// Because the previous tab was unsubscribed first, re-assigning the same
					// instance ends with exactly one set of handlers attached, not two.
					SubscribeTabEvents(converted);
				}
				catch (Exception ex)
				{
					L.Exception(ex);
				}
				finally
				{
					L.Debug("Leave method");
					L.Debug();
				}
			}
		}

		/// <summary> Свойство показывает, создаётся ли окно в данный момент </summary>
		internal bool Created { get; set; }


		/// <summary>
		/// The last window mode passed to UpdateButtons, reused when tab parameters or editor
		/// changes force the button layout to be rebuilt outside that call.
		/// </summary>
		private bool m_IsInWindow;

		#endregion

		#region -- Events

		/// <summary>
		/// Raised with true when the user confirms through OK or the "save changes" answer, and
		/// with false when a close that followed OK is vetoed.
		/// </summary>
		public event Action<TabPadding, bool> DialogConfirmed;
		/// <summary>
		/// Applied and Cancelled are raised from thread-pool threads when an editor tab is
		/// involved, so handlers that touch UI must marshal to the dispatcher themselves.
		/// </summary>
		public event Action<TabPadding> Applied;
		public event Action<TabPadding> Cancelled;
		/// <summary>
		/// Raised on whichever thread ran Refresh, which is the message thread for refreshes that
		/// were queued.
		/// </summary>
		public event Action<TabPadding> Refreshed;
		public event Action<TabPadding> Closed;
		/// <summary>
		/// Raised only when the editor reports a real change, before the OK and Apply buttons are
		/// enabled.
		/// </summary>
		public event Action<TabPadding> ContentChanged;

		#endregion

		#region -- Event handling

		#region ------- Tab

		/// <summary>
		/// Attaches handlers for NeedRefresh on every tab and for each optional interface the tab
		/// implements. A null tab throws out of this method to the caller. Any subscription added
		/// here needs a matching removal in UnsubscribeTabEvents, otherwise a replaced tab would
		/// keep calling into this control.
		/// </summary>
		private void SubscribeTabEvents(ITab tab)
		{
			L.Debug();
			L.Debug("Enter method: tba={0}", tab);

			try
			{
				if (tab == null)
				{
					L.Error("tab is null");
					throw new ArgumentNullException("tab");
				}

				try
				{
					L.Debug("Subscribing tab events...");

					// The handler does not refresh directly; it queues a Refresh message, so the
					// tab's call returns at once.
					tab.NeedRefresh += this.tab_NeedRefresh;

					IEditorTab editorTab = tab as IEditorTab;
					if (editorTab != null)
					{
						editorTab.Changed += this.editorTab_Changed;
						editorTab.NameChanged += this.editorTab_NameChanged;
						editorTab.NeedCancel += this.editorTab_NeedCancel;
						editorTab.NeedApply += this.editorTab_NeedApply;
					}

					IProgressSource progressSource = tab as IProgressSource;
					if (progressSource != null)
					{
						progressSource.StartOperation += this.progressSource_StartOperation;
						progressSource.ReportProgress += this.progressSource_ReportProgress;
						progressSource.EndOperation += this.progressSource_EndOperation;
					}

					ITabMessager messager = tab as ITabMessager;
					if (messager != null)
					{
						messager.SendTabMessage += this.messager_SendTabMessage;
					}

					ITabParameters tabParameters = tab as ITabParameters;
					if (tabParameters != null)
					{
						tabParameters.TabParametersChanged += this.tabParameters_TabParametersChanged;
					}

					L.Debug("Subscribing tab events competed");
				}
				catch (Exception ex)
				{
					L.Exception(ex);
				}
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}

		/// <summary>
		/// Mirror of SubscribeTabEvents: detaches the same handlers, tested against the same
		/// interfaces, so a tab swap leaves nothing attached to the old tab.
		/// </summary>
		private void UnsubscribeTabEvents(ITab tab)
		{
			L.Debug();
			L.Debug("Enter method: tab={0}", tab);

			try
			{
				if (tab == null)
				{
					L.Error("tab is null");
					throw new ArgumentNullException("tab");
				}

				try
				{
					L.Debug("Unsubscribing tab events...");

					tab.NeedRefresh -= this.tab_NeedRefresh;

					IEditorTab editorTab = tab as IEditorTab;
					if (editorTab != null)
					{
						editorTab.Changed -= this.editorTab_Changed;
						editorTab.NameChanged -= this.editorTab_NameChanged;
						editorTab.NeedCancel -= this.editorTab_NeedCancel;
						editorTab.NeedApply -= this.editorTab_NeedApply;
					}

					IProgressSource progressSource = tab as IProgressSource;
					if (progressSource != null)
					{
						progressSource.StartOperation -= this.progressSource_StartOperation;
						progressSource.ReportProgress -= this.progressSource_ReportProgress;
						progressSource.EndOperation -= this.progressSource_EndOperation;
					}

					ITabMessager messager = tab as ITabMessager;
					if (messager != null)
					{
						messager.SendTabMessage -= this.messager_SendTabMessage;
					}

					ITabParameters tabParameters = tab as ITabParameters;
					if (tabParameters != null)
					{
						tabParameters.TabParametersChanged -= this.tabParameters_TabParametersChanged;
					}

					L.Debug("Unsubscribing tab events completed");
				}
				catch (Exception ex)
				{
					L.Exception(ex);
				}
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}


		/// <summary>
		/// Tab parameters carry the Hide* flags that UpdateButtons reads, so a change rebuilds the
		/// layout using the last known window mode.
		/// </summary>
		private void tabParameters_TabParametersChanged()
		{
			L.Debug();
			L.Debug("Enter method:");

			try
			{
				this.UpdateButtons(m_IsInWindow);
			}
			catch (Exception ex)
			{
				L.Exception(ex);
				throw;
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}

		/// <summary>
		/// Queues the message instead of delivering it, so the sending tab's call returns
		/// immediately; the message thread later hands it to the source tab's SetTabMessage. A null
		/// argument throws back to the tab that raised the event.
		/// </summary>
		void messager_SendTabMessage(ITab sourceTab, TabMessage message)
		{
			L.Debug();
			L.Debug("Enter method: sourceTab={0}, message={1}", sourceTab, message);

			try
			{
				if (sourceTab == null) throw new ArgumentNullException("sourceTab");
				if (message == null) throw new ArgumentNullException("message");

				try
				{
					// Queue<T> is not thread-safe and the message thread dequeues concurrently, so
					// every access to the queue locks on the queue itself.
					lock (this.m_TabMessageQueue)
					{
						m_TabMessageQueue.Enqueue(
							new CustomMessage()
							{
								Message = message,
								SourceTab = sourceTab
							});
					}
				}
				catch (Exception ex)
				{
					L.Exception(ex);
				}
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}

		/// <summary>
		/// Queues a Refresh code, so the message thread, not the raising tab's thread, calls
		/// Refresh.
		/// </summary>
		void tab_NeedRefresh(ITab tab)
		{
			L.Debug();
			L.Debug("Enter method: tab={0}", tab);

			try
			{
				lock (m_TabMessageQueue)
				{
					m_TabMessageQueue.Enqueue(new NativeTabMessage() { Code = TabMessageCode.Refresh });
				}
			}
			catch (Exception ex)
			{
				L.Exception(ex);
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}

		/// <summary>
		/// An editor asking to apply gets a plain Apply with no callbacks; editor tabs are
		/// validated and applied on a pool thread, so this returns before that work finishes.
		/// </summary>
		void editorTab_NeedApply()
		{
			L.Debug();
			L.Debug("Enter method");

			try
			{
				this.Apply();
			}
			catch (Exception ex)
			{
				L.Exception(ex);
				throw;
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}

		/// <summary>
		/// An editor asking to cancel gets a plain Cancel with no callbacks; when nothing is
		/// changed, that call does nothing.
		/// </summary>
		void editorTab_NeedCancel()
		{
			L.Debug();
			L.Debug("Enter method");

			try
			{
				this.Cancel();
			}
			catch (Exception ex)
			{
				L.Exception(ex);
				throw;
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}

		/// <summary>
		/// Caches the new name so TitleWithStar can use it without another dispatcher call;
		/// DisplayName is read on the thread that raised the event.
		/// </summary>
		void editorTab_NameChanged(ITab tab)
		{
			L.Debug();
			L.Debug("Enter method: tab={0}", tab);

			try
			{
				if (tab == null)
				{
					L.Error("tab is null");
					throw new ArgumentNullException("tab");
				}

				try
				{
					L.Debug("Requesting tab.DisplayName...");
					m_DisplayName = tab.DisplayName;
					L.Debug("Requesting tab.DisplayName... Done.");
				}
				catch (Exception ex)
				{
					L.Exception(ex);
					throw;
				}
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}

		/// <summary>
		/// Rebuilds the button layout first, even for read-only editors, then returns early for
		/// read-only ones without touching the changed flag. A tab implementing IChanged decides
		/// through IsChanged; for any other editor, every Changed event counts as a change.
		/// </summary>
		void editorTab_Changed()
		{
			L.Debug();
			L.Debug("Enter method");

			try
			{
				IEditorTab tab = this.Tab as IEditorTab;
				if (tab == null)
				{
					L.Warn("Tab is not editor, Tab={0}", this.Tab);
					return;
				}

				UpdateButtons(m_IsInWindow);

				if (tab.IsReadonly)
				{
					L.Debug("Editor tab: '{0}' is ReadOnly. Return...", this.Tab);
					return;
				}

				if (this.Tab is IChanged)
				{
					m_Changed = ((IChanged)this.Tab).IsChanged;
				}
				else
				{
					m_Changed = true;
				}

				// For example, when an IChanged tab reports false after the user undoes an edit,
				// ContentChanged is not raised and the buttons keep their current state.
				if (!m_Changed) return;

				if (this.ContentChanged != null)
				{
					try
					{
						L.Debug("Calling ContentChanged...");
						this.ContentChanged(this);
						L.Debug("Calling ContentChanged... Done.");
					}
					catch (Exception ex)
					{
						// A failing ContentChanged handler is swallowed here so the buttons below
						// are still enabled.
						L.Exception(ex, "Exception in ContentChanged event handler");
					}
				}

				// Posted with BeginInvoke because editors may raise Changed off the UI thread; it
				// is queued after UpdateButtons has run, so it enables buttons that the layout
				// already made visible.
				this.Dispatcher.BeginInvoke(new Action(() =>
				{
					L.Debug("Enabling buttons...");

					this.buttonOk.IsEnabled = true;
					this.buttonApply.IsEnabled = true;
					this.buttonCancel.Content = Properties.Resources.Cancel;

					L.Debug("Enabling buttons... Done.");
				}));
			}
			catch (Exception ex)
			{
				L.Exception(ex);
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}

		#endregion

		#region ------- Progress

		/// <summary>
		/// Creates a new handle, stores it with its description and shows that description right
		/// away. The caller keeps the handle and must pass it to EndOperation, otherwise the
		/// progress panel stays visible.
		/// </summary>
		private ProgressHandle progressSource_StartOperation(ProgressDescription description)
		{
			L.Debug();
			L.Debug("Enter method: description={0}", description);

			try
			{
				ProgressHandle handle = new ProgressHandle() { CurrentProgressDescription = description };

				// The display update is posted while the lock is held, so posts from
				// StartOperation and EndOperation reach the UI in the same order as the dictionary
				// changes.
				lock (this.m_ProgressDescriptions)
				{
					this.m_ProgressDescriptions.Add(handle, description);
					this.ShowOperationProgress(description);
				}

				return handle;
			}
			catch (Exception ex)
			{
				L.Exception(ex);
				throw;
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}

		/// <summary> Show current operation progress </summary>
		private void ShowOperationProgress(ProgressDescription progressDescription)
		{
			L.Debug();
			L.Debug("Enter method: progressDescription={0}", progressDescription);

			try
			{
				// Posted asynchronously because progress events come from any thread; a null
				// description still shows the panel, with empty text.
				this.Dispatcher.BeginInvoke(new Action(() =>
				{
					const int maxProgress = 100;

					this.stackProgressDescription.Visibility = Visibility.Visible;

					if (progressDescription != null)
					{
						string progressString = "";
						if (!string.IsNullOrWhiteSpace(progressDescription.OperationName))
						{
							progressString = progressDescription.OperationName;
						}
						if (progressDescription.ProgressValue.HasValue)
						{
							if (!string.IsNullOrWhiteSpace(progressDescription.OperationName))
							{
								progressString += ": ";
							}
							// ProgressValue is a nullable fraction scaled to percent and truncated
							// by the int cast; for example, "Loading" with 0.456 gives 45.6 and
							// shows "Loading: 45%", and no name with 1 shows "100%".
							progressString += ((int)((decimal)maxProgress * progressDescription.ProgressValue).Value).ToString() + "%";
						}

						this.textPorgressDescription.Text = progressString;
					}
					else
					{
						this.textPorgressDescription.Text = "";
					}
				}));
			}
			catch (Exception ex)
			{
				L.Exception(ex);
				throw;
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}

		/// <summary> Hide all operation progress </summary>
		private void HideOperationProgress()
		{
			L.Debug();
			L.Debug("Enter method");

			try
			{
				// Called when the last open handle ends; it clears the text as well as collapsing
				// the panel, so a later show does not start with stale text.
				this.Dispatcher.BeginInvoke(new Action(() =>
				{
					this.textPorgressDescription.Text = "";
					this.stackProgressDescription.Visibility = Visibility.Collapsed;
				}));
			}
			catch (Exception ex)
			{
				L.Exception(ex);
				throw;
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}

		/// <summary>
		/// Updates both the dictionary entry and the handle's own copy of the description. An
		/// unknown handle, such as one already ended, throws ApplicationException back to the
		/// reporting tab. The display update runs outside the lock.
		/// </summary>
		private void progressSource_ReportProgress(ProgressHandle handle, ProgressDescription description)
		{
			L.Debug();
			L.Debug("Enter method: handle={0}, description = {1}", handle, description);

			try
			{
				if (handle == null)
				{
					L.Error("handle is null");
					throw new ArgumentNullException("handle");
				}

				lock (this.m_ProgressDescriptions)
				{
					if (!this.m_ProgressDescriptions.ContainsKey(handle)) throw new ApplicationException("Progress handle not found");

					this.m_ProgressDescriptions[handle] = description;
					handle.CurrentProgressDescription = description;
				}

				this.ShowOperationProgress(description);
			}
			catch (Exception ex)
			{
				L.Exception(ex);
				throw;
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}

		/// <summary>
		/// An unknown or already-ended handle is ignored, so ending a handle twice does no harm.
		/// After removal, the panel either hides or shows another open operation's description.
		/// Example: with A and B open, ending B shows A's stored description, and then ending A
		/// hides the panel.
		/// </summary>
		private void progressSource_EndOperation(ProgressHandle handle)
		{
			L.Debug();
			L.Debug("Enter method: handle={0}", handle);

			try
			{
				if (handle == null)
				{
					L.Error("handle is null");
					throw new ArgumentNullException("handle");
				}

				lock (this.m_ProgressDescriptions)
				{
					if (!this.m_ProgressDescriptions.ContainsKey(handle))
					{
						L.Debug("Progress handle not found: {0}", handle);
						return;
					}

					this.m_ProgressDescriptions.Remove(handle);

					if (this.m_ProgressDescriptions.Count == 0)
					{
						this.HideOperationProgress();
					}
					else
					{
						// Takes the entry that Keys enumerates last; the dictionary stays
						// non-empty inside the lock, so Last() cannot fail here.
						this.ShowOperationProgress(
							this.m_ProgressDescriptions[this.m_ProgressDescriptions.Keys.Last()]
							);
					}
				}
			}
			catch (Exception ex)
			{
				L.Exception(ex);
				throw;
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}

		#endregion
		#region ------- UI

		/// <summary> Update button visibilities </summary>
		/// <remarks> Must be called only in UI thread. </remarks>
		internal void UpdateButtons(bool isInWindow)
		{
			L.Debug();
			L.Debug("Enter method:");

			try
			{
				this.m_IsInWindow = isInWindow;
				this.Dispatcher.Invoke(() =>
				{
					this.buttonApply.Visibility = Visibility.Hidden;
					this.buttonRefresh.Visibility = Visibility.Hidden;
					this.buttonCancel.Visibility = Visibility.Hidden;
					this.buttonCancelAndClose.Visibility = Visibility.Hidden;
					this.buttonOk.Visibility = Visibility.Hidden;

					bool hideCancel = false;
					bool hideApply = false;
					bool hideClose = false;

					// The Hide* flags stay false for tabs without ITabParameters. They are read
					// before the layout is chosen and applied after it, so they can only hide
					// buttons, never show them.
					if (this.Tab is ITabParameters)
					{
						hideCancel = (this.Tab as ITabParameters).TabParameters.HideCancelButton;
						hideApply = (this.Tab as ITabParameters).TabParameters.HideApplyButton;
						hideClose = (this.Tab as ITabParameters).TabParameters.HideCloseButton;
					}

					if (this.Tab != null)
					{
						if (this.Tab.Refreshable) this.buttonRefresh.Visibility = Visibility.Visible;

						// An editable editor in a window gets OK and Cancel-and-close labelled
						// Cancel; outside a window it gets Apply and Cancel labelled Close, and
						// Refresh is hidden even when the tab is refreshable.
						if (this.Tab is IEditorTab && !(this.Tab as IEditorTab).IsReadonly)
						{
							if (isInWindow)
							{
								this.buttonOk.Visibility = Visibility.Visible;
								this.buttonCancelAndClose.Visibility = Visibility.Visible;
								this.buttonCancelAndClose.Content = Properties.Resources.Cancel;
							}
							else
							{
								this.buttonApply.Visibility = Visibility.Visible;
								this.buttonCancel.Content = Properties.Resources.Close;
								this.buttonCancel.Visibility = Visibility.Visible;
								this.buttonRefresh.Visibility = Visibility.Hidden;
							}
						}
						else
						{
							// Any other tab in a window gets Cancel-and-close: labelled Close for
							// a read-only editor, or alongside OK for a non-editor. Outside a
							// window it gets only a Cancel button labelled Close.
							if (isInWindow)
							{
								if (this.Tab is IEditorTab)
								{
									this.buttonCancelAndClose.Visibility = Visibility.Visible;
									this.buttonCancelAndClose.Content = Properties.Resources.Close;
								}
								else
								{
									this.buttonApply.Visibility = Visibility.Hidden;
									this.buttonOk.Visibility = Visibility.Visible;
									this.buttonCancelAndClose.Visibility = Visibility.Visible;
								}
							}
							else
							{
								this.buttonApply.Visibility = Visibility.Hidden;
								this.buttonCancel.Visibility = Visibility.Visible;
								this.buttonCancel.Content = Properties.Resources.Close;
							}
						}

						#region if not closable

						try
						{
							// A non-closable tab loses every button that ends in a close, and OK
							// too; Apply and Refresh are left as chosen. A failing Closable getter
							// leaves the layout as computed.
							if (!this.Tab.Closable)
							{
								this.buttonCancel.Visibility = Visibility.Hidden;
								this.buttonCancelAndClose.Visibility = Visibility.Hidden;
								this.buttonOk.Visibility = Visibility.Hidden;
							}
						}
						catch (Exception ex)
						{
							L.Exception(ex, "Exception in Tab.Closable");
						}

						#endregion

						#region Hide resolved

						// Example: an editable editor in a window with HideApplyButton set ends
						// with only Cancel-and-close, plus Refresh if it is refreshable.
						if (hideCancel)
						{
							this.buttonCancel.Visibility = Visibility.Hidden;
							this.buttonCancelAndClose.Visibility = Visibility.Hidden;
						}
						if (hideApply)
						{
							this.buttonApply.Visibility = Visibility.Hidden;
							this.buttonOk.Visibility = Visibility.Hidden;
						}
						if (hideClose)
						{
							this.buttonCancel.Visibility = Visibility.Hidden;
							this.buttonCancelAndClose.Visibility = Visibility.Hidden;
						}

						#endregion

						#region Overriden content

						try
						{
							// Only non-null texts replace labels; a null keeps the label set
							// earlier, including the Cancel or Close text chosen above.
							if (this.Tab is IButtonsLabelsOverride)
							{
								IButtonsLabelsOverride labels = this.Tab as IButtonsLabelsOverride;

								string okButtonText = labels.OkButtonText;
								if (okButtonText != null) this.buttonOk.Content = labels.OkButtonText;

								string cancelButtonText = labels.CancelButtonText;
								if (cancelButtonText != null) this.buttonCancel.Content = cancelButtonText;

								string cancelAndClose = labels.CancelButtonText;
								if (cancelAndClose != null) this.buttonCancelAndClose.Content = cancelAndClose;

								string applyButtonText = labels.ApplyButtonText;
								if (applyButtonText != null) this.buttonApply.Content = applyButtonText;

								string refreshButtonText = labels.RefreshButtonText;
								if (refreshButtonText != null) this.buttonRefresh.Content = refreshButtonText;
							}
						}
						catch (Exception ex)
						{
							L.Exception(ex, "Exception on IButtonsLabelsOverride processing");
						}

						#endregion

					}
				});
			}
			catch (Exception ex)
			{
				L.Exception(ex);
				throw;
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}

		/// <summary> Start progress overlay </summary>
		/// <remarks> Must be called only in UI thread. </remarks>
		public void StartProgressBar()
		{
			L.Debug();
			L.Debug("Enter method");

			try
			{
				lock (this.m_LongOperationsLocker)
				{
					L.Debug("Before increment: m_LongOperationsCounter == {0}", this.m_LongOperationsCounter);
					this.m_LongOperationsCounter = this.m_LongOperationsCounter + 1;
					L.Debug("After increment: m_LongOperationsCounter == {0}", this.m_LongOperationsCounter);

					// The counter has already been incremented, so a non-zero value here means the
					// mask was already up before this call.
					if (this.m_LongOperationsCounter - 1 != 0)
					{
						L.Debug("m_LongOperationsCounter - 1 > 0, so progressbar already shown, returning");
						return;
					}
				}
				this.m_LongOperationInProgress = true;

				L.Debug("Resetting m_LongOperationWaitEvent...");
				// Reset here pairs with Set in StopProgressBar, so the event is non-signalled
				// while the mask is up.
				this.m_LongOperationWaitEvent.Reset();
				L.Debug("Resetting m_LongOperationWaitEvent... Done.");

				#region mask visible

				// Posted rather than invoked, so Apply and Cancel can call this from pool threads
				// without blocking on the UI thread.
				this.Dispatcher.BeginInvoke(new Action(() =>
				{
					this.gridMask.Visibility = Visibility.Visible;
					this.waitingControl.WaitingProcess = true;
				}));

				#endregion
			}
			catch (Exception ex)
			{
				L.Exception(ex);
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}

		#region -------- Long operations

		/// <summary>
		/// Tracks whether the counter is above zero; it is read by ValidateLongOperation and
		/// LongOperationInProgress.
		/// </summary>
		private bool m_LongOperationInProgress = false;
		/// <summary>
		/// Number of StartProgressBar calls not yet matched by StopProgressBar; guarded by
		/// m_LongOperationsLocker.
		/// </summary>
		private uint m_LongOperationsCounter = 0;
		private object m_LongOperationsLocker = new object();
		/// <summary>
		/// Starts signalled, which matches the initial state with no operation running.
		/// </summary>
		private ManualResetEvent m_LongOperationWaitEvent = new ManualResetEvent(true);
		/// <summary>
		/// Maps each open progress handle to its latest description; the dictionary also serves as
		/// the lock for itself.
		/// </summary>
		private Dictionary<ProgressHandle, ProgressDescription> m_ProgressDescriptions = new Dictionary<ProgressHandle, ProgressDescription>();

		/// <summary>
		/// Returns true when Close has to stop because a long operation is still running. If one is
		/// running, it asks the user; on Yes it calls StopProgressBar once and reads the flag
		/// again. Example: with the counter at 2, Yes drops it to 1, the flag stays true and Close
		/// still returns. An exception falls through to the current flag.
		/// </summary>
		private bool ValidateLongOperation()
		{
			L.Debug();
			L.Debug("Enter method");

			try
			{
				L.Debug("m_LongOperationInProgress == {0}", this.m_LongOperationInProgress);
				Boolean result = this.m_LongOperationInProgress;
				L.Debug("result == {0}", result);

				if (result)
				{
					Window window = Window.GetWindow(this);

					// Invoke, not BeginInvoke, so the dialog runs on the UI thread and its outcome
					// is written to result before the method returns.
					this.Dispatcher.Invoke(() =>
					{
						if (WELVOLORMessageBox.Show(
							window,
							Properties.Resources.LongOperationMessage,
							Properties.Resources.Message,
							MessageBoxButton.YesNoCancel,
							MessageBoxImage.Asterisk) == MessageBoxResult.Yes)
						{
							this.StopProgressBar();
							result = this.m_LongOperationInProgress;
						}
					});
				}

				return result;
			}
			catch (Exception ex)
			{
				L.Exception(ex);
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}

			return this.m_LongOperationInProgress;
		}

		/// <summary> True if some long UI operation in progress </summary>
		public bool LongOperationInProgress
		{
			get { return this.m_LongOperationInProgress; }
		}

		/// <summary> Force close mask </summary>
		/// <remarks> Must be called only in UI thread. </remarks>
		public void StopProgressBar()
		{
			L.Debug();
			L.Debug("Enter method");

			try
			{
				lock (this.m_LongOperationsLocker)
				{
					if (this.m_LongOperationsCounter == 0)
					{
						L.Debug("m_LongOperationsCounter already zero: {0}, returning", this.m_LongOperationsCounter);
						return;
					}

					L.Debug("Before decrement: m_LongOperationsCounter == {0}", this.m_LongOperationsCounter);
					this.m_LongOperationsCounter = this.m_LongOperationsCounter - 1;
					L.Debug("After increment: m_LongOperationsCounter == {0}", this.m_LongOperationsCounter);

					if (this.m_LongOperationsCounter != 0)
					{
						L.Debug("m_LongOperationsCounter still > 0, so progressbar in use yet, returning");
						return;
					}
				}

				this.m_LongOperationInProgress = false;

				L.Debug("Setting m_LongOperationWaitEvent...");
				this.m_LongOperationWaitEvent.Set();
				L.Debug("Setting m_LongOperationWaitEvent... Done.");

				#region mask invisible

				// Posted for the same reason as in StartProgressBar: the pool threads running
				// Apply, Cancel and Refresh call this method.
				this.Dispatcher.BeginInvoke(new Action(() =>
				{
					this.gridMask.Visibility = Visibility.Hidden;
					this.waitingControl.WaitingProcess = false;
				}));

				#endregion
			}
			catch (Exception ex)
			{
				L.Exception(ex);
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}


		#endregion
		#endregion
		#endregion

		#region Message thread
		#region --------- Defs

		/// <summary>
		/// Base type for every message in the queue; tabs send instances of it through
		/// ITabMessager.
		/// </summary>
		public class TabMessage
		{
		}
		/// <summary>
		/// Routing codes for the message thread's switch; each case there runs on the message
		/// thread.
		/// </summary>
		enum TabMessageCode
		{
			Refresh = 0,
			SendCustomMessage = 1,
		}
		/// <summary>
		/// Internal control message that carries only a routing code; Refresh requests are sent as
		/// this type.
		/// </summary>
		class NativeTabMessage : TabMessage
		{
			public TabMessageCode Code { get; set; }
		}
		/// <summary>
		/// Wraps a message sent by a tab together with its source; the constructor fixes the code
		/// so the loop routes it to SetTabMessage.
		/// </summary>
		class CustomMessage : NativeTabMessage
		{
			public CustomMessage()
			{
				this.Code = TabMessageCode.SendCustomMessage;
			}

			public ITab SourceTab { get; set; }
			public TabMessage Message { get; set; }
		}


		/// <summary>
		/// Shared by the UI thread, the tab event handlers and the message thread; every access
		/// locks on the queue.
		/// </summary>
		private Queue<TabMessage> m_TabMessageQueue = new Queue<TabMessage>();
		/// <summary>
		/// Created at most once, in UserControl_Loaded, because the null check there guards it.
		/// </summary>
		private Thread m_MessageThread = null;
		/// <summary>
		/// Loop condition for the message thread; Close clears it after raising Closed, and the
		/// loop exits after its current 100 ms sleep.
		/// </summary>
		private Boolean m_RunMessageThread = true;

		#endregion

		#endregion


		#region -------- Commands

		#region --------- Validate and apply

		/// <summary>
		/// A non-editor tab has nothing to apply, so applySuccess runs synchronously on the
		/// caller's thread. For an editor, the work runs on a pool thread and this method returns
		/// at once: validate; on failure show the message and run applyCancelled on the UI thread;
		/// otherwise disable Apply, run the editor's Apply under the mask, clear the changed flag,
		/// then run applySuccess and raise Applied on the pool thread.
		/// </summary>
		public void Apply(Action applySuccess = null, Action applyCancelled = null)
		{
			L.Debug();
			L.Debug("Enter method: applySuccess={0}, applyCancelled={1}", applySuccess, applyCancelled);

			try
			{
				if (this.Tab == null)
				{
					L.Warn("Tab == null");
					return;
				}

				IEditorTab editorTab = this.Tab as IEditorTab;
				if (editorTab != null)
				{
					L.Debug("Tab is editor, start apply");

					L.Debug("Starting async work...");
					ThreadPool.QueueUserWorkItem((a) =>
					{
						try
						{
							ValidationResult validationResult = null;
							try
							{
								validationResult = editorTab.Validate();
								// A null validation result counts as passing.
								if (validationResult != null && !validationResult.Ok)
								{
									L.Debug("Validation is not Ok, message = {0}", validationResult.Message);

									this.Dispatcher.BeginInvoke(new Action(() =>
									{
										#region Display validation result

										// The first letter is upper-cased before display, so "name
										// is required" becomes "Name is required". With an empty
										// message no box appears, but applyCancelled still runs.
										if (!string.IsNullOrEmpty(validationResult.Message))
										{
											if (validationResult.Message.Length >= 1)
											{
												String firstCharacter = validationResult.Message.First().ToString().ToUpper();
												if (validationResult.Message.Length > 1)
												{
													firstCharacter += validationResult.Message.Substring(1);
												}
												validationResult.Message = firstCharacter;
											}

											Window window = Window.GetWindow(this);

											WELVOLORMessageBox.Show(
												window,
												validationResult.Message,
												Properties.Resources.ValidationMessageBoxCaption,
												MessageBoxButton.OK,
												MessageBoxImage.Exclamation);

										}

										#endregion


										if (applyCancelled != null)
										{
											L.Debug("Calling applyCancelled()...");
											applyCancelled();
											L.Debug("Calling applyCancelled()... Done");
										}
									}));

									return;
								}
								else
								{
									// Invoke, not BeginInvoke, so Apply is already disabled before
									// the editor's Apply starts.
									this.Dispatcher.Invoke(() =>
									{
										L.Debug("Disabling buttons...");

										this.buttonApply.IsEnabled = false;
										this.buttonCancel.Content = Properties.Resources.Close;

										L.Debug("Disabling buttons... Done.");
									});
								}
							}
							catch (Exception ex)
							{
								this.Dispatcher.Invoke(() =>
								{
									L.Exception(ex, "Exception in editorTab.Validate()");
									WELVOLORWindow.ShowException(ex);
								});
							}

							#region editorTab.Apply()

							// The mask is counted up before Apply; the finally always counts it
							// back down, and the return on failure skips applySuccess and Applied.
							this.StartProgressBar();
							try
							{
								editorTab.Apply();
								// The flag is cleared only after Apply returns normally.
								m_Changed = false;
							}
							catch (Exception ex)
							{
								this.Dispatcher.Invoke(() =>
								{
									L.Exception(ex, "Exception in editorTab.Apply()");
									WELVOLORWindow.ShowException(ex);
								});
								return;
							}
							finally
							{
								this.StopProgressBar();
							}

							#endregion

							// For editors, applySuccess runs on the pool thread, so a Close passed
							// in as this callback runs off the UI thread; that is why Close uses
							// Dispatcher.Invoke for its dialogs.
							if (applySuccess != null)
							{
								L.Debug("Calling applySuccess()...");
								applySuccess();
								L.Debug("Calling applySuccess()... Done.");
							}

							if (this.Applied != null) this.Applied(this);
						}
						catch (Exception ex)
						{
							L.Exception(ex, "Exception in editorTab.Apply() async call");
							WELVOLORWindow.ShowException(ex);
						}
					});

					L.Debug("Starting async work... Done.");
				}
				else
				{
					L.Debug("Tab is not editor, so no apply, select only");
					if (applySuccess != null) applySuccess();
				}
			}
			catch (Exception ex)
			{
				L.Exception(ex);
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}

		#endregion

		#region --------- Cancel

		/// <summary>
		/// An unchanged tab needs no revert, so cancelSuccess runs synchronously and Cancelled is
		/// not raised. A changed tab is reverted on a pool thread: the editor's Cancel runs under
		/// the mask, the changed flag is cleared, Apply is disabled, and then Cancelled and
		/// cancelSuccess run on that thread.
		/// </summary>
		public void Cancel(Action cancelSuccess = null, Action cancelAborted = null)
		{
			L.Debug();
			L.Debug("Enter method: cancelSuccess={0}, cancelAborted={1}", cancelSuccess, cancelAborted);

			try
			{
				if (this.Tab == null)
				{
					L.Warn("Tab == null");
					return;
				}

				if (this.Changed)
				{
					L.Debug("Starting async work...");
					ThreadPool.QueueUserWorkItem(a =>
					{
						IEditorTab editorTab = this.Tab as IEditorTab;

						#region editorTab.Cancel()...

						// Changed is read again on the worker, because the tab's IsChanged can
						// differ by the time the pool runs the item.
						if (this.Changed)
						{
							this.StartProgressBar();
							try
							{
								editorTab.Cancel();
							}
							catch (Exception ex)
							{
								L.Exception(ex, "Exception in editorTab.Cancel()");
								this.Dispatcher.Invoke(() =>
								{
									WELVOLORWindow.ShowException(ex);
								});
							}
							finally
							{
								this.StopProgressBar();
							}
						}

						// Cleared even when the editor's Cancel threw, so after this point the tab
						// counts as unchanged either way.
						m_Changed = false;

						this.Dispatcher.BeginInvoke(new Action(() =>
						{
							this.buttonApply.IsEnabled = false;
							this.buttonCancel.Content = Properties.Resources.Close;
						}));

						#endregion

						if (this.Cancelled != null) this.Cancelled(this);

						if (cancelSuccess != null)
						{
							cancelSuccess();
						}
					});

					L.Debug("Starting async work... Done.");
				}
				else
				{
					if (cancelSuccess != null)
					{
						cancelSuccess();
					}
				}
			}
			catch (Exception ex)
			{
				L.Exception(ex);
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}

		#endregion

		#region --------- Close

		/// <summary>
		/// Steps run in order and any of them can stop the close: long-operation check, null tab,
		/// Closable, the unsaved-changes prompt, the tab's Closing veto, then Closed. okPressed
		/// skips the prompt because the caller has already applied; read-only editors skip it too.
		/// </summary>
		public void Close(bool okPressed, Action closeSuccess = null, Action closeAborted = null)
		{
			L.Debug();
			L.Debug("Enter method: closeSuccess={0}, closeAborted={1}", closeSuccess, closeAborted);

			try
			{
				if (this.ValidateLongOperation()) return;

				if (this.Tab == null)
				{
					L.Warn("Tab == null");
					return;
				}

				try
				{
					#region if not closable

					if (!this.Tab.Closable)
					{
						L.Debug("Tried to close none-closble tab. Returning...");
						return;
					}

					#endregion

					// if editor and edited then show prompt
					if (this.Changed && !okPressed && !(this.Tab is IEditorTab && (this.Tab as IEditorTab).IsReadonly))
					{
						L.Debug("Tab data was changed. Confirm before close");

						L.Debug("Asking user...");

						Window window = Window.GetWindow(this);

						// Close can run on a pool thread through an Apply callback, so the dialog
						// is invoked on the UI thread; the Func<object> cast selects the Invoke
						// overload that returns the dialog result.
						MessageBoxResult dlgResult = (MessageBoxResult)this.Dispatcher.Invoke((Func<object>)(() =>
						{
							return WELVOLORMessageBox.Show(
								window,
								Properties.Resources.SelectApplyCancelMessage,
								Properties.Resources.AreYouSureCancelMessageTitle,
								MessageBoxButton.YesNoCancel,
								MessageBoxImage.Question);
						}));

						L.Debug("Asking user... Done. dlgResult = {0}", dlgResult);

						switch (dlgResult)
						{
							// Cancel leaves everything as it is and only reports the abort.
							case MessageBoxResult.Cancel:
								L.Debug("Operation cancelled by user. Returning...");

								if (closeAborted != null)
								{
									closeAborted();
								}

								return;
							// No starts a Cancel without callbacks and falls through to the
							// Closing step below.
							case MessageBoxResult.No:
								L.Debug("User selected Not to save changes");
								this.Cancel();
								break;
							// Yes applies first and then re-enters Close with okPressed set, which
							// skips this prompt; a failed validation reports the abort instead.
							// The return keeps this call from continuing to Closing.
							case MessageBoxResult.Yes:
								L.Debug("User selected Save canges");

								if (this.DialogConfirmed != null)
								{
									this.DialogConfirmed(this, true);
								}

								okPressed = true;
								this.Apply(() =>
								{
									this.Close(okPressed);
								},
								() =>
								{
									if (closeAborted != null)
									{
										closeAborted();
									}
								});

								return;
						}
					}

					// The default does not cancel, so a Closing call that throws still lets the
					// close go ahead.
					ClosingResult closingResult = new ClosingResult() { CancelClosing = false };
					try
					{
						closingResult = this.Tab.Closing(new ClosingParams() { OkPressed = okPressed });
					}
					catch (Exception ex)
					{
						L.Exception(ex, "Exception in Tab.Closing()");
						this.Dispatcher.Invoke(() =>
						{
							WELVOLORWindow.ShowException(ex);
						});
					}

					// A null result from Closing is treated the same as permission to close.
					if (closingResult == null || !closingResult.CancelClosing)
					{
						L.Debug("Tab.Closing() returned result.CancelClosing == false. Returning true...");

						if (this.Closed != null)
						{
							this.Closed(this);

							// Stops the message thread's loop once the Closed handlers have
							// returned.
							m_RunMessageThread = false;

							if (closeSuccess != null)
							{
								closeSuccess();
							}
						}


					}
					else
					{
						L.Debug("Tab.Closing() returned result.CancelClosing == true, message = {0}. Returning false...", closingResult.Message);

						// A veto with a message shows it to the user; closeAborted runs whether or
						// not a message was shown.
						if (!String.IsNullOrWhiteSpace(closingResult.Message))
						{
							this.Dispatcher.Invoke(() =>
							{
								Window window = Window.GetWindow(this);

								WELVOLORMessageBox.Show(
									window,
									closingResult.Message,
									Properties.Resources.Message,
									MessageBoxButton.OK,
									MessageBoxImage.Asterisk);
							});

						}
						else
						{
							L.Debug("closingResult.Message is empty -> no message on closing cancel");
						}


						if (closeAborted != null)
						{
							closeAborted();
						}

						return;
					}
				}
				catch (Exception ex)
				{
					L.Exception(ex, "Exception in Tab.Closing");
				}
			}
			catch (Exception ex)
			{
				L.Exception(ex);
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}

		#endregion
		#region --------- Refresh

		/// <summary>
		/// An editor with pending changes is reverted through Cancel instead of reloaded, and this
		/// path raises no Refreshed. Otherwise the flag is cleared and Tab.Refresh runs under the
		/// mask. Queued refreshes reach this method on the message thread, so errors are shown
		/// through the dispatcher.
		/// </summary>
		public void Refresh()
		{
			L.Debug();
			L.Debug("Enter method");

			try
			{
				if (this.Tab == null)
				{
					L.Warn("Tab == null");
					return;
				}

				IEditorTab editorTab = this.Tab as IEditorTab;
				if (editorTab != null && this.Changed)
				{
					this.Cancel();
				}
				else
				{
					m_Changed = false;

					this.StartProgressBar();
					try
					{
						this.Tab.Refresh();
					}
					catch (Exception ex)
					{
						L.Exception(ex, "Exception in editorTab.Refresh()");
						this.Dispatcher.Invoke(() =>
						{
							WELVOLORWindow.ShowException(ex);
						});
					}
					// Tab.Refresh errors are caught just above, so this call is always reached and
					// the mask counter stays balanced.
					this.StopProgressBar();

					if (this.Refreshed != null) this.Refreshed(this);
				}
			}
			catch (Exception ex)
			{
				L.Exception(ex);
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}

		#endregion

		private void buttonApply_Click(object sender, RoutedEventArgs e)
		{
			L.Debug();
			L.Debug("Enter method: sender={0}", sender);

			try
			{
				// Apply with no callbacks; for an editor, validation and saving continue on a pool
				// thread after this handler returns.
				this.Apply();
			}
			catch (Exception ex)
			{
				L.Exception(ex);
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}

		private void buttonCancel_Click(object sender, RoutedEventArgs e)
		{
			L.Debug();
			L.Debug("Enter method: sender={0}", sender);

			try
			{
				// This button appears only outside a window, where it is labelled Close; it closes
				// through the full Close sequence, including the unsaved-changes prompt.
				this.Close(false);
			}
			catch (Exception ex)
			{
				L.Exception(ex);
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}

		private void buttonRefresh_Click(object sender, RoutedEventArgs e)
		{
			L.Debug();
			L.Debug("Enter method: sender={0}", sender);

			try
			{
				// Queued like a tab-raised refresh, so Tab.Refresh never blocks the UI thread and
				// all refreshes run one after another on the message thread.
				lock (m_TabMessageQueue)
				{
					m_TabMessageQueue.Enqueue(new NativeTabMessage() { Code = TabMessageCode.Refresh });
				}
			}
			catch (Exception ex)
			{
				L.Exception(ex);
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}

		/// <summary>
		/// A tab implementing IOkAware decides whether OK is enabled; for any other tab it always
		/// is. Handled stops the query from routing further, and an exception leaves CanExecute at
		/// its default of false.
		/// </summary>
		private void commandOk_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
		{
			try
			{
				if (this.Tab is IOkAware)
				{
					e.CanExecute = ((this.Tab as IOkAware).EnableOkButton);
				}
				else
				{
					e.CanExecute = true;
				}

				e.Handled = true;
			}
			catch (Exception ex)
			{
				L.Exception(ex, "General exception in commandOk_CanExecute");
			}
		}

		/// <summary>
		/// Applies first; only a successful apply confirms the dialog and closes with okPressed
		/// set, and a vetoed close then reports DialogConfirmed(false). A failed validation does
		/// nothing more, because no applyCancelled is passed. For editors the callback runs on a
		/// pool thread.
		/// </summary>
		private void commandOk_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
		{
			L.Debug();
			L.Debug("Enter method: sender={0}", sender);

			try
			{
				if (sender == null) { L.Error("sender is null"); throw new ArgumentNullException("sender"); }

				try
				{
					this.Apply(
						() =>
						{
							#region callback

							if (this.DialogConfirmed != null)
							{
								L.Debug("Calling DialogConfirmed event...");
								this.DialogConfirmed(this, true);
								L.Debug("Calling DialogConfirmed event... Done.");
							}
							this.Close(true, null, () =>
							{
								if (this.DialogConfirmed != null)
								{
									L.Debug("Calling DialogConfirmed cancel event...");
									this.DialogConfirmed(this, false);
									L.Debug("Calling DialogConfirmed cancel event... Done.");
								}
							});

							#endregion
						},
						null);
				}
				catch (Exception ex)
				{
					L.Exception(ex);
					throw;
				}
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}

		/// <summary>
		/// Closes without OK; after a successful close, Cancel reverts any edits that Changed still
		/// reports, and does nothing when there are none.
		/// </summary>
		private void buttonCancelAndClose_Click(object sender, RoutedEventArgs e)
		{
			L.Debug();
			L.Debug("Enter method: sender={0}", sender);

			try
			{
				if (sender == null) { L.Error("sender is null"); throw new ArgumentNullException("sender"); }

				try
				{
					this.Close(
						false,
						() =>
						{
							#region callbacks

							this.Cancel();

							#endregion
						},
						null);
				}
				catch (Exception ex)
				{
					L.Exception(ex);
					throw;
				}
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}

		#endregion

		#region - Mixed properties

		/// <summary> Флаг, что вкладка редактировалась пользователем </summary>
		private Boolean m_Changed = false;
		/// <summary>
		/// Cached DisplayName of the current tab; null means TitleWithStar must read it again. The
		/// Tab setter clears it and NameChanged refills it.
		/// </summary>
		private String m_DisplayName = null;

		/// <summary> Признак, что были внесены изменения в содержимое контрола </summary>
		public Boolean Changed
		{
			// A tab implementing IChanged overrides the stored flag, and its value is written
			// back; for any other tab this returns the last value set by editorTab_Changed, Apply,
			// Cancel, Refresh or the Tab setter.
			get
			{
				L.Debug();
				L.Debug("Enter method");

				try
				{
					if (this.Tab is IChanged)
					{
						m_Changed = ((IChanged)this.Tab).IsChanged;
					}

					return m_Changed;
				}
				catch (Exception ex)
				{
					L.Exception(ex);
					throw;
				}
				finally
				{
					L.Debug("Leave method");
					L.Debug();
				}
			}
		}

		/// <summary> Заголовок таба. В случае, если он был изменён, добавляется *. </summary>
		public String TitleWithStar
		{
			// Reads the name through the dispatcher, so this works from any thread. Example:
			// "Orders" with changes gives "Orders*". A null tab gives "". If reading the name
			// fails, the cache stays null and the result is "*" or "", depending only on Changed.
			get
			{
				L.Debug();
				L.Debug("Enter method");

				try
				{
					if (this.Tab != null)
					{
						if (m_DisplayName == null)
						{
							try
							{
								m_DisplayName = this.Dispatcher.Invoke<String>(() =>
								{
									return this.Tab.DisplayName;
								});
							}
							catch (Exception ex)
							{
								L.Exception(ex, "Exception inTab.DisplayName ");
							}

						}

						return m_DisplayName + (this.Changed ? "*" : "");
					}
					else
					{
						L.Warn("Tab is null");
					}
				}
				catch (Exception ex)
				{
					L.Exception(ex);
				}
				finally
				{
					L.Debug("Leave method");
					L.Debug();
				}

				return "";
			}
		}


		/// <summary> Показать/скрыть кнопки </summary>
		public Boolean ShowButtons
		{
			get { return this.stackButtons.Visibility == System.Windows.Visibility.Visible; }
			// Collapsed rather than Hidden, so a hidden button row takes no layout space.
			set { this.stackButtons.Visibility = value ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed; }
		}

		#endregion


		/// <summary>
		/// Loaded can fire more than once, for example when the control is re-added to the visual
		/// tree, so the null check keeps it to a single message thread. The loop takes at most one
		/// message per pass and then sleeps 100 ms, so five queued refreshes take at least half a
		/// second. IsBackground keeps the thread from holding the process open.
		/// </summary>
		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			L.Debug();
			L.Debug("Enter method");

			try
			{
				#region MessageThread

				if (m_MessageThread == null)
				{
					m_MessageThread = new Thread(() =>
						{
							while (m_RunMessageThread)
							{
								TabMessage tabMessage = null;

								#region Dequeue message

								lock (m_TabMessageQueue)
								{
									if (m_TabMessageQueue.Count > 0)
									{
										tabMessage = m_TabMessageQueue.Dequeue();
									}
								}

								#endregion

								if (tabMessage != null)
								{
									{
										NativeTabMessage nativeMessage = tabMessage as NativeTabMessage;
										if (nativeMessage != null)
										{
											switch (nativeMessage.Code)
											{
												case TabMessageCode.Refresh:
													Refresh();
													break;
												case TabMessageCode.SendCustomMessage:

													CustomMessage customMessage = nativeMessage as CustomMessage;

													// The message goes back to its source tab's
													// SetTabMessage, with the source itself as the first
													// argument; a source that is not an ITabMessager
													// drops the message. Exceptions are caught so the
													// loop keeps running.
													ITabMessager sourceMessager = customMessage.SourceTab as ITabMessager;
													if (sourceMessager != null)
													{
														try
														{
															sourceMessager.SetTabMessage(customMessage.SourceTab, customMessage.Message);
														}
														catch (Exception ex)
														{
															L.Exception(ex,
																String.Format("Exception in sourceMessager.SetTabMessage: source tab = {0}, custom message = {1}",
																customMessage.SourceTab, customMessage.Message));
														}
													}

													break;
											}
										}
									}
								}

								// The thread sleeps even after handling a message, so each pass
								// takes at least 100 ms.
								Thread.Sleep(100);
							}

						});
					m_MessageThread.Name = "Tab message thread";
					m_MessageThread.IsBackground = true;
					m_MessageThread.Start();
				}


				#endregion
			}
			catch (Exception ex)
			{
				L.Exception(ex);
				throw;
			}
			finally
			{
				L.Debug("Leave method");
				L.Debug();
			}
		}

	}
}
