/*
 * Edits a supervision-subject card: it loads an existing record by instance ID or builds a new one
 * tied to an act, and writes it back through one LINQ to SQL data context. ShowDialog hosts the
 * control in a window and sets ContentObject, which loads or creates the entity, binds it and
 * fills the file panel, property values and judge list. Apply inserts a new record once, submits,
 * then saves the dependent panels. Rights are recomputed each time the control becomes visible and
 * whenever the access-control cache updates, and that subscription is dropped while hidden.
 */
using BelviRo.Google_sync_panel;
using TelraDor;
using BelleLor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BelviRo
  {
  /// <summary>
  /// Interaction logic for WatchSubjectEditor.xaml
  /// </summary>
  public partial class WatchSubjectEditor : IPSKWindow
    {
    #region Поля

    /// <summary>
    /// One context serves every load and save, so entities fetched here stay tracked and
    /// SubmitChanges writes the edits made through bindings.
    /// </summary>
    VeltatecDataContext m_DataContext = new VeltatecDataContext( WELVOLORSettings.Default.DbSettings.ConnectionString );


    /// <summary>
    /// Null until ContentObject is set; most members dereference it without a check, so
    /// ContentObject must be set first.
    /// </summary>
    T_WATCH_SUBJECT m_T_WATCH_SUBJECT = null;
    bool isNew = false;
    /// <summary>
    /// Act used to attach a new record and passed to the file editor; -1 until the caller sets it.
    /// </summary>
    public long m_ActID = -1;

    #endregion

    #region Конструктор и статики

    public WatchSubjectEditor()
      {
      InitializeComponent();
      }

    public static bool? ShowDialog( long watchSubjectID, long actID )
      {
      WatchSubjectEditor ctrl = new WatchSubjectEditor();
      // Must precede the ContentObject assignment below, because the setter reads m_ActID when it
      // creates a new record.
      ctrl.m_ActID = actID;
      var window = new WELVOLORWindow()
        {
        Height = 760,
        MinHeight = 760,
        Width = 680,
        MinWidth = 570,
        Title = "Редактирование карточки \"Надзор (субъект)\""
        };
      window.ContentGrid.Child = ctrl;
      ctrl.ContentObject = watchSubjectID;
      return window.ShowDialog();
      }

    public void Apply()
      {
      try
        {
        // Only a new record is inserted, with its instance type set first; clearing isNew makes
        // later Apply calls only submit.
        if ( isNew )
          {
          m_T_WATCH_SUBJECT.T_INSTANCE.INSTANCE_TYPE = 4;
          m_DataContext.T_WATCH_SUBJECTs.InsertOnSubmit( m_T_WATCH_SUBJECT );
          isNew = false;
          }

        m_DataContext.SubmitChanges();
        CreateNotice.CreateNoticeInstance( this.m_T_WATCH_SUBJECT.INSTANCE );
        GoogleWrapper.BreakGoogleSync( new System.Collections.Generic.List<long>() { m_T_WATCH_SUBJECT.T_INSTANCE.ID }, GoogleWrapper.SyncBreakObjectType.Instance, true );
        m_FileEditor.Instance = m_T_WATCH_SUBJECT.INSTANCE;
        // isNew is false at this point in both paths, so the file editor is always marked applied
        // after a save.
        m_FileEditor.CardApplied = !isNew;

        propertyValuesCtrl.Save( m_T_WATCH_SUBJECT.ID, PropertyObjectType.Supervision );
        judgeList.InstanceId = m_T_WATCH_SUBJECT.INSTANCE;
        judgeList.Apply();
        }
      catch ( Exception ex )
        {
        // Any failure skips the remaining steps and is logged and shown; nothing is rethrown, so
        // callers cannot see it.
        L.Exception( ex );
        WELVOLORMessageBox.ShowException( ex );
        }
      }

    public bool IsReadySave
      {
      get
        {
        // Ready only when both the control's validation rules and every property value pass.
        var isValid = BelleLor.Validator.IsValid( this );
        return isValid && propertyValuesCtrl.IsAllValid;
        }
      }

    public long ContentObject
      {
      // The getter returns the record's ID, while the setter matches its value against the
      // INSTANCE column.
      get { return m_T_WATCH_SUBJECT.ID; }
      set
        {
        try
          {
          var en = m_DataContext.T_WATCH_SUBJECTs.Where( i => value == i.INSTANCE );
          m_T_WATCH_SUBJECT = en.FirstOrDefault();
          // No match, such as a card not yet saved, yields a new entity with a new instance,
          // DUTY_RETURN false and the act found by m_ActID; if no act has that ID, T_ACT stays
          // null.
          if ( m_T_WATCH_SUBJECT == null )
            {
            isNew = true;
            m_T_WATCH_SUBJECT = new T_WATCH_SUBJECT();
            m_T_WATCH_SUBJECT.T_INSTANCE = new T_INSTANCE();
            m_T_WATCH_SUBJECT.T_INSTANCE.DUTY_RETURN = false;
            var actEn = m_DataContext.T_ACTs.Where( q => this.m_ActID == q.ID );
            m_T_WATCH_SUBJECT.T_INSTANCE.T_ACT = actEn.FirstOrDefault();
            }
          else
            isNew = false;

          m_FileEditor.CardApplied = !isNew;

          DrawWatchSubject();
          // Binding is set after the record is resolved so the form shows the loaded or new
          // entity.
          this.DataContext = m_T_WATCH_SUBJECT;

          // For a new record these keys are unassigned until Apply submits it.
          propertyValuesCtrl.Load( m_T_WATCH_SUBJECT.ID, PropertyObjectType.Supervision );
          judgeList.InstanceId = m_T_WATCH_SUBJECT.INSTANCE;
          judgeList.InstanceType = InstanceType.WatchSubject;
          judgeList.Refresh();
          }
        catch ( Exception ex )
          {
          L.Exception( ex );
          WELVOLORMessageBox.ShowException( ex );
          }
        }
      }

    #endregion

    #region Загрузка панели "Дело"

    private void DrawWatchSubject()
      {
      m_FileEditor.Instance = m_T_WATCH_SUBJECT.INSTANCE;
      m_FileEditor.ContentObject = m_ActID;
      }
    #endregion

    private void buttonSelectCourt_Click( object sender, RoutedEventArgs e )
      {
      // Preselects the current court, or 0 when none is set.
      long selectItem = 0;
      if ( m_T_WATCH_SUBJECT.T_INSTANCE.COURT.HasValue )
        selectItem = m_T_WATCH_SUBJECT.T_INSTANCE.COURT.Value;

      var res = Dictionary_Court_List.ShowDialog( ref selectItem, InstanceType.WatchSubject, false );
      // Only a confirmed choice is resolved; if no court has the chosen ID, the current court is
      // kept.
      if ( res.Ok )
        {
        var en = m_DataContext.T_COURTs.Where( q => selectItem == q.ID );
        if ( en.Count() != 0 )
          m_T_WATCH_SUBJECT.T_INSTANCE.T_COURT = en.FirstOrDefault();
        }
      }

    private void ButtonViewSession_Click( object sender, RoutedEventArgs e )
      {
      // An INSTANCE of 0 means the card has not been saved; the user must agree to save and
      // required fields must validate, otherwise the chronology is not opened.
      if ( m_T_WATCH_SUBJECT.INSTANCE == 0 )
        {
        if ( WELVOLORMessageBox.Show( "Карточка не сохранена. Для продолжения необходимо сохранить карточку. Сохранить и продолжить?", "Сохранение", MessageBoxButton.YesNo, MessageBoxImage.Question ) == MessageBoxResult.Yes )
          {
          if ( !IsReadySave )
            {
            WELVOLORMessageBox.Show( "Чтобы сохранить карточку, необходимо заполнить обязательные поля, выделенные красной рамкой", "Внимание!", MessageBoxButton.OK, MessageBoxImage.Asterisk );
            return;
            }
          Apply();
          }
        else
          return;
        }

      SessionChronologyEditor.ShowDialog( m_T_WATCH_SUBJECT.INSTANCE, InstanceType.WatchSubject );
      }
    private void buttonExportToWord_Click( object sender, RoutedEventArgs e )
      {
      L.Debug();
      L.Debug( "Enter method:" );
      try
        {
        // Export needs a saved record, so a non-positive ID stops here with a prompt to press
        // Apply.
        if ( m_T_WATCH_SUBJECT.ID <= 0 )
          {
          WELVOLORMessageBox.Show( @"Сначала необходимо сохранить карточку инстанции нажав кнопку 'Применить'", @"Вывод в MS Word", MessageBoxButton.OK, MessageBoxImage.Exclamation );
          return;
          }

        DocGenerator.GenerateInstanceDocument( new List<T_INSTANCE>() { m_T_WATCH_SUBJECT.T_INSTANCE } );
        }
      catch ( Exception ex )
        {
        L.Exception( ex );
        WELVOLORMessageBox.ShowException( ex );
        }
      finally
        {
        L.Debug( "Leave method" );
        L.Debug();
        }
      }

    void RefreshRights()
      {
      L.Debug();
      L.Debug( "Enter method:" );
      try
        {
        // Rights are applied later on the dispatcher; this try block covers only queuing, not
        // errors inside the delegate.
        Dispatcher.BeginInvoke( new Action(
          () =>
          {
            var rt = new List<AccessControl.Right>();
            var vrt = new List<AccessControl.Right>() { AccessControl.Right.ViewCases };

        // Owner when the card's act belongs to the logged-in employee or the act ID is not
        // positive; false when there is no record or no act.
        bool
              isOwner = false ||
                        ( m_T_WATCH_SUBJECT != null && m_T_WATCH_SUBJECT.T_INSTANCE.T_ACT != null &&
                        ( ( m_T_WATCH_SUBJECT.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE != null &&
                                m_T_WATCH_SUBJECT.T_INSTANCE.T_ACT.T_MINISTRY_EMPLOYEE.ID == LoginCtrl.m_LoggedInUser.EmploeeId )
                                || m_T_WATCH_SUBJECT.T_INSTANCE.T_ACT.ID <= 0 )
                        );

            // Owners get both edit rights; others get modify rights, with the own-cases right
            // added to the view list passed to CaseEditor.
            if ( isOwner )
            {
              rt.Add( AccessControl.Right.AddRemoveEditOwnCases );
          rt.Add( AccessControl.Right.ViewAndModifyCases );
        }
        else
        {
          rt.Add( AccessControl.Right.ViewAndModifyCases );
          vrt.Add( AccessControl.Right.AddRemoveEditOwnCases );
        }

        AccessControl.ApplyAnyRightOnVisualTree( this, rt.ToArray() );
          // Export, sessions and document viewing stay enabled with any one of the three case
          // rights.
          AccessControl.ApplyAnyRightOnEnable( this.buttonExportToWord, AccessControl.Right.ViewCases, AccessControl.Right.ViewAndModifyCases, AccessControl.Right.AddRemoveEditOwnCases );
          AccessControl.ApplyAnyRightOnEnable( this.ButtonViewSession, AccessControl.Right.ViewCases, AccessControl.Right.ViewAndModifyCases, AccessControl.Right.AddRemoveEditOwnCases );
          AccessControl.ApplyAnyRightOnEnable( this.m_FileEditor.ButtonViewDoc, AccessControl.Right.ViewCases, AccessControl.Right.ViewAndModifyCases, AccessControl.Right.AddRemoveEditOwnCases );
          // These two fields are read-only whatever rights the user holds.
          this.textSeniorCourt.IsReadOnly = true;
          this.textCaseNumber.IsReadOnly = true;

          CaseEditor.ApplyCaseRightsOnWelvolorWindow( this, rt, vrt );
          }
        ) );
        }
      catch ( Exception ex )
        {
        L.Exception( ex );
        throw;
        }
      finally
        {
        L.Debug( "Leave method" );
        L.Debug();
        }
      }

    private void UserControl_IsVisibleChanged( object sender, DependencyPropertyChangedEventArgs e )
      {
      // Subscribing on show and unsubscribing on hide keeps a hidden editor from refreshing
      // rights; each show also refreshes at once.
      if ( this.IsVisible )
        {
        RefreshRights();
        AccessControl.CacheUpdated += AccessControl_CacheUpdated;
        }

      else
        AccessControl.CacheUpdated -= AccessControl_CacheUpdated;
      }

    private void AccessControl_CacheUpdated()
      {
      RefreshRights();
      }

    }
  }
