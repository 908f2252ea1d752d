/*
 * Edits one property record in a WPF dialog. ShowDialog hosts the control in a window and sets
 * ContentObject, which loads or creates the record through one data context, fills the type combo,
 * the object-binding checklist and the enumerator or dictionary editors, and then binds the record
 * as DataContext. Edits reach the tracked entity through bindings and handlers, and Apply
 * reconciles the checklist, removes detached enumerators and submits everything in one
 * SubmitChanges. ContentObject must be set before Apply or any handler runs, since they all
 * dereference m_Object. The two converters map a property type to its enum value, and a stored
 * type name to a tab entry and back.
 */
using TelraDor;
using BelleLor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace BelviRo.Dictionaries
{
  public partial class PropertyCtrl : UserControl, IPSKWindow
  {
    /// <summary>
    /// One context per control instance tracks every entity loaded or inserted here, so the single
    /// SubmitChanges in Apply writes all pending edits together.
    /// </summary>
    private VeltatecDataContext m_VeltatecDataContext = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString);

    private T_PROPERTY m_Object = null;
    /// <summary>
    /// Snapshot of the record's enumerators taken at load time, which Apply scans for rows that no
    /// longer belong to the property.
    /// </summary>
    private List<T_PROPERTY_ENUMERATOR> m_OldEnumerators;

    public PropertyCtrl()
    {
      InitializeComponent();
    }

    public void Apply()
    {
      try
      {
        if (m_OldEnumerators != null)
        {
          // A snapshot row whose PropertyId is now empty has been detached from the property, so
          // it is deleted rather than left behind without an owner.
          m_OldEnumerators.Where(x => !x.PropertyId.HasValue).ToList().ForEach(x => m_VeltatecDataContext.T_PROPERTY_ENUMERATORs.DeleteOnSubmit(x));
        }

        // Each checked object type gets a binding row if it has none, and each unchecked type
        // loses any rows it has. For example, bound {1,2} with {2,3} checked adds 3, deletes 1 and
        // keeps 2, and a second Apply changes nothing.
        foreach (CheckedElement element in listObjectsBind.ItemsSource)
        {
          if (element.IsChecked)
          {
            if (m_Object.T_BIND_PROPERTY_OBJECT_TYPEs.All(x => x.PropertyObjectTypeId != element.Id))
            {
              m_Object.T_BIND_PROPERTY_OBJECT_TYPEs.Add(new T_BIND_PROPERTY_OBJECT_TYPE()
              {
                T_PROPERTY = m_Object,
                PropertyObjectTypeId = element.Id
              });
            }
          }
          else
          {
            if (m_Object.T_BIND_PROPERTY_OBJECT_TYPEs.Where(x => x.PropertyObjectTypeId == element.Id).Count() > 0)
            {
              m_VeltatecDataContext.T_BIND_PROPERTY_OBJECT_TYPEs.DeleteAllOnSubmit(m_Object.T_BIND_PROPERTY_OBJECT_TYPEs.Where(x => x.PropertyObjectTypeId == element.Id));
            }
          }
        }        

        // A failure is logged and shown but not rethrown, so the caller gets no signal and the
        // context keeps its pending changes.
        m_VeltatecDataContext.SubmitChanges();
      }
      catch (Exception ex)
      {
        L.Exception(ex);
        WELVOLORMessageBox.ShowException(ex);
      }
    }

    public bool IsReadySave
    {
      get { return Validator.IsValid(this); }
    }

    public long ContentObject
    {
      get
      {
        return m_Object.Id;
      }

      set
      {
        try
        {
          // The view groups types by GroupName and sorts by GroupName and then Name, so the combo
          // shows alphabetical groups with alphabetical entries inside each.
          var objectIds = m_VeltatecDataContext.T_PROPERTY_TYPEs.ToList();
          ICollectionView view = CollectionViewSource.GetDefaultView(objectIds);
          view.GroupDescriptions.Add(new PropertyGroupDescription("GroupName"));
          view.SortDescriptions.Add(new System.ComponentModel.SortDescription("GroupName", System.ComponentModel.ListSortDirection.Ascending));
          view.SortDescriptions.Add(new System.ComponentModel.SortDescription("Name", System.ComponentModel.ListSortDirection.Ascending));
          comboPropertyTypes.ItemsSource = view;

          // An id with no match, such as 0, yields a new record that is only queued for insert and
          // reaches the database when Apply submits.
          m_Object = m_VeltatecDataContext.T_PROPERTies.Where(x => x.Id == value).FirstOrDefault();

          if (m_Object == null)
          {
            m_Object = new T_PROPERTY();
            m_VeltatecDataContext.T_PROPERTies.InsertOnSubmit(m_Object);
          }

          // The snapshot is taken before subscribing, and from then on list changes keep the value
          // editor's choices current.
          m_OldEnumerators = m_Object.T_PROPERTY_ENUMERATORs.ToList();
          m_Object.T_PROPERTY_ENUMERATORs.ListChanged += T_PROPERTY_ENUMERATORs_ListChanged;

          var propertieIds = m_Object.T_BIND_PROPERTY_OBJECT_TYPEs.Select(x => x.PropertyObjectTypeId).ToList();

          // Every object type is listed by name, pre-checked when the record already binds it.
          listObjectsBind.ItemsSource = m_VeltatecDataContext.T_PROPERTY_OBJECT_TYPEs.OrderBy(x => x.Name).Select(x => new CheckedElement(x.Id)
          {
            Name = x.Name,
            IsChecked = propertieIds.Contains(x.Id)
          }).ToList();

          RefreshEnumeratorElements();
          RefreshEnumeratorList();
          // Bound after the dictionary list is filled, so the stored dictionary is among its items.
          this.DataContext = m_Object;
          // A null IsRequired shows as unchecked, the same as false, and the click handler writes
          // the box state back.
          if (m_Object.IsRequired == true)
            checkBoxIsRequired.IsChecked = true;
          else
            checkBoxIsRequired.IsChecked = false;
        }
        catch (Exception ex)
        {
          L.Exception(ex);
          // Rethrown so that ShowDialog's handler reports the error and returns 0.
          throw;
        }
      }
    }

    private void T_PROPERTY_ENUMERATORs_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
    {
      RefreshEnumeratorList();
    }

    private void RefreshEnumeratorList()
    {
      // The value editor receives enumerator names in sorted order; CellEditEnding also calls this
      // so that renamed entries reach it.
      propertyValueEditor.EnumeratorValues = m_Object.T_PROPERTY_ENUMERATORs.OrderBy(x => x.Name).Select(x => x.Name).ToList();
    }

    public static long ShowDialog(long objectId)
    {
      try
      {
        var window = new WELVOLORWindow();
        var ctrl = new PropertyCtrl();
        window.Title = "Настраиваемое поле";
        window.SizeToContent = SizeToContent.WidthAndHeight;
        window.ContentGrid.Child = ctrl;
        ctrl.ContentObject = objectId;

        var result = window.ShowDialog();
        // Cancelling yields 0 and OK yields the record's id, which is read after the window has
        // closed.
        var resultId = result.Value ? ctrl.ContentObject : 0;

        // Unsubscribing keeps the entity's list from holding a reference to this control through
        // the handler.
        ctrl.m_Object.T_PROPERTY_ENUMERATORs.ListChanged -= ctrl.T_PROPERTY_ENUMERATORs_ListChanged;

        return resultId;
      }
      catch (Exception ex)
      {
        L.Exception(ex);
        WELVOLORMessageBox.ShowException(ex);
        return 0;
      }
    }

    private void comboPropertyTypes_SourceUpdated(object sender, DataTransferEventArgs e)
    {
      // Runs after the combo pushes a new type. A date type trims the default to its date part in
      // the current culture's short format, and reference types clear it, because a free-text
      // default would not fit them.
      if (m_Object.T_PROPERTY_TYPE.EnumValue == PropertyType.Date)
      {
        DateTime date;
        if (DateTime.TryParse(m_Object.DefaultValue, out date))
        {
          m_Object.DefaultValue = date.Date.ToShortDateString();
        }
      }
      else if (m_Object.T_PROPERTY_TYPE.EnumValue == PropertyType.Results ||
        m_Object.T_PROPERTY_TYPE.EnumValue == PropertyType.Court ||
        m_Object.T_PROPERTY_TYPE.EnumValue == PropertyType.Organization ||
        m_Object.T_PROPERTY_TYPE.EnumValue == PropertyType.Persons ||
        m_Object.T_PROPERTY_TYPE.EnumValue == PropertyType.DictionaryValues ||
        m_Object.T_PROPERTY_TYPE.EnumValue == PropertyType.Department ||
        m_Object.T_PROPERTY_TYPE.EnumValue == PropertyType.Employee)
      {
        m_Object.DefaultValue = null;
      }

      RefreshEnumeratorElements();
    }

    private void RefreshEnumeratorElements()
    {
      // Everything is hidden first, so at most one editor group is visible for the current type
      // and none when no type is set.
      labelEnumerator.Visibility = Visibility.Collapsed;
      dataGridEnumerator.Visibility = Visibility.Collapsed;
      labelDictionaryValue.Visibility = Visibility.Collapsed;
      comboDictionaryValue.Visibility = Visibility.Collapsed;
      comboDictionaryValue.ItemsSource = null;

      if (m_Object.T_PROPERTY_TYPE != null && m_Object.T_PROPERTY_TYPE.EnumValue == PropertyType.Enumerator)
      {
        labelEnumerator.Visibility = Visibility.Visible;
        dataGridEnumerator.Visibility = Visibility.Visible;
      }
      else if (m_Object.T_PROPERTY_TYPE != null && 
        (m_Object.T_PROPERTY_TYPE.EnumValue == PropertyType.Results || m_Object.T_PROPERTY_TYPE.EnumValue == PropertyType.DictionaryValues))
      {
        labelDictionaryValue.Visibility = Visibility.Visible;
        comboDictionaryValue.Visibility = Visibility.Visible;

        // Results offers ResultTabs and DictionaryValues offers DictionaryTabs as the choices of
        // dictionary.
        if (m_Object.T_PROPERTY_TYPE.EnumValue == PropertyType.Results)
          comboDictionaryValue.ItemsSource = EnumeratorTab.ResultTabs;
        else if (m_Object.T_PROPERTY_TYPE.EnumValue == PropertyType.DictionaryValues)
          comboDictionaryValue.ItemsSource = EnumeratorTab.DictionaryTabs;
      }
    }

    private void dataGridEnumerator_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
    {
      RefreshEnumeratorList();
    }

    private void buttonSelectGroup_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        // The current group id is passed in, with 0 when none is set, so the list can start on it.
        long selected = EnumeratorListCtrl<T_PROPERTY_GROUP>.ShowDialog<T_PROPERTY_GROUP>("Группы настраиваемых полей",
          m_Object.PropertyGroupId.HasValue ? m_Object.PropertyGroupId.Value : 0);

        // A result of 0 means nothing was chosen, and the group stays unchanged.
        if (selected != 0)
        {
          var objs = m_VeltatecDataContext.T_PROPERTY_GROUPs.Where(g => g.ID == selected);

          m_Object.T_PROPERTY_GROUP = objs.FirstOrDefault();
        }
      }
      catch (Exception ex)
      {
        L.Exception(ex);
        WELVOLORMessageBox.ShowException(ex);
      }
    }

    private void buttonClearGroup_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        m_Object.T_PROPERTY_GROUP = null;
      }
      catch (Exception ex)
      {
        L.Exception(ex);
        WELVOLORMessageBox.ShowException(ex);
      }
    }

    private void checkBoxIsRequired_Click(object sender, RoutedEventArgs e)
    {
      // Copies the nullable check state straight into the record, so the box's state decides the
      // stored value.
      m_Object.IsRequired = (sender as CheckBox).IsChecked;
    }
  }

  public class PropertyTypeToEnumConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      var prop = value as T_PROPERTY_TYPE;
      // With no type, the enum's default value is returned so that bindings still receive a
      // PropertyType.
      if (prop == null) return default(PropertyType);
      return prop.EnumValue;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }

  public class PropertyTypeTagToTypeConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      var typeName = value as string;
      if (!string.IsNullOrWhiteSpace(typeName))
      {

        // DictionaryTabs is searched first and ResultTabs only if nothing matched there. When
        // neither list has the name, the default pair with a null key is returned rather than
        // null.
        var type = EnumeratorTab.DictionaryTabs.Where(x => x.Key.AssemblyQualifiedName == typeName).FirstOrDefault();
        if (type.Equals(default(KeyValuePair<Type, string>)))
          type = EnumeratorTab.ResultTabs.Where(x => x.Key.AssemblyQualifiedName == typeName).FirstOrDefault();
        return type;
      }
      else
        return null;

    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (value != null)
      {
        // Stores the assembly-qualified name of the chosen tab's type, the same form that Convert
        // matches against.
        return ((KeyValuePair<Type, string>)value).Key.AssemblyQualifiedName;
      }
      else
        return null;
    }
  }
}
