/*
 * Shows, checks and stores the property values of one object in a grouped DataGrid. Load reads the
 * properties bound to an object type, lays stored values over their defaults, runs the
 * required-value check and sets a grouped view as the grid's source. Save reads that same view
 * back, so Load must run first. Each edit raised through the SourceUpdated handler may convert a
 * tagged value and then rechecks validity, walking _Properties, the list from the last Load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using TelraDor;
using System.Data.Linq;
using BelleLor;
using System.Windows.Controls.Primitives;

namespace BelviRo.Dictionaries
{
    /// <summary>
    /// Interaction logic for PropertyValuesCtrl.xaml
    /// </summary>
    public partial class PropertyValuesCtrl : UserControl
    {
        /// <summary>
        /// The object type of the last Load.
        /// </summary>
        PropertyObjectType m_PropertyObjectType;
        /// <summary>
        /// Null until the first Load; while it is null, ValidRefresh leaves IsAllValid as it is.
        /// </summary>
        List<PropertyValueElement> _Properties;
        bool _IsAllValid = true;

        public PropertyValuesCtrl()
        {
            InitializeComponent();
        }

        public bool IsAllValid
        {
            get { return _IsAllValid; }
            private set { _IsAllValid = value; }
        }

        /// <summary>
        /// Sets the row's flag only when the row is required, matching it by name in _Properties,
        /// then recomputes the overall flag from all rows; a row that is not required keeps the
        /// flag it had.
        /// </summary>
        bool IsValid(PropertyValueElement property)
        {
            if (property.IsRequired == true)
            {
                var t = _Properties.Where(x => x.PropertyName == property.PropertyName).FirstOrDefault();
                if (t.Value == null || t.Value == "") t.IsValid = false;
                else t.IsValid = true;
            }
            ValidRefresh();
            return IsAllValid;
        }

        /// <summary>
        /// Stores the list for later checks and sets each row's flag: false only for a required row
        /// whose value is null or empty, true otherwise, so a value of spaces counts as present.
        /// </summary>
        void CheckAllValid(List<PropertyValueElement> properties)
        {
            _Properties = properties;
            foreach (var p in properties)
            {
                if (p.IsRequired == true && (p.Value == null || p.Value == "")) p.IsValid = false;
                else p.IsValid = true;
            }

            ValidRefresh();
        }

        /// <summary>
        /// Stops at the first required row with a null or empty value and sets the overall flag
        /// false; if none is found it is set true. For example, required rows A with "" and B with
        /// "x" give false.
        /// </summary>
        void ValidRefresh()
        {
            if (_Properties == null) return;
            foreach (var p in _Properties)
            {
                if (p.IsRequired == true)
                {
                    if (p.Value == null || p.Value == "")
                    {
                        _IsAllValid = false;
                        return;
                    }
                }
            }
            _IsAllValid = true;

        }

        /// <summary>
        /// Загрузка значений
        /// </summary>
        public void Load(long objectId, PropertyObjectType propertyObjectType)
        {
            try
            {
                m_PropertyObjectType = propertyObjectType;
                using (var db = new VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    // Takes properties that are not removed and are bound to the given object
                    // type, matched by its enum number.
                    var query = db.T_PROPERTies
                        .Where(x => !x.IsRemoved)
                        .Where(x => x.T_BIND_PROPERTY_OBJECT_TYPEs.Any(t => t.T_PROPERTY_OBJECT_TYPE.EnumNumber == (int)propertyObjectType));

                    //access for default user only
                    if (AccessControl.DefaultPropertyAccess.LimitVisibility)
                    {
                        // The allowed ids are put into an array before the query runs, so the
                        // query can test against them with Contains.
                        var allow = AccessControl.DefaultPropertyAccess.Properties.Where(x => x.InEditor).Select(x => x.Id).ToArray();
                        query = query.Where(x => allow.Contains(x.Id));
                    }
                    // Rows come back in PropertyOrder, and each one starts with the property's
                    // default value as its PropertyValue.
                    var propertiesq = query.OrderBy(x => x.PropertyOrder)
                        .Select(x => new PropertyValueElement
                        {
                            PropertyId = x.Id,
                            PropertyName = x.Name,
                            PropertyType = (PropertyType)x.T_PROPERTY_TYPE.EnumNumber,
                            PropertyValue = x.DefaultValue,
                            GroupName = x.T_PROPERTY_GROUP.Name,
                            EnumValues = x.T_PROPERTY_ENUMERATORs.Select(y => y.Name).ToList(),
                            PropertyTypeTag = x.PropertyTypeTag,
                            IsRequired = x.IsRequired
                        })
                        .ToList();

                    var propIds = propertiesq.Select(x => x.PropertyId).ToList();
                    // The objectId != 0 condition makes an id of zero match nothing, so a new
                    // object shows only defaults.
                    var values = db.T_PROPERTY_VALUEs
                        .Where(x => propIds.Contains(x.PropertyId))
                        .Where(x => x.ObjectId == objectId && objectId != 0)
                        .Where(x => x.ObjectTypeId == (int)propertyObjectType)
                        .Select(x => new { y = x.PropertyId, t = x.Value });



                    foreach (var item in values)
                    {
                        // Overwrites the default with the stored value for the same property; a
                        // stored value with no loaded row is skipped.
                        var val = propertiesq.Where(x => x.PropertyId == item.y).FirstOrDefault();
                        if (val == null)
                        {
                            continue;
                        }
                        val.PropertyValue = item.t;
                    }
                    // Validity is set on the raw values, before ConvertValuesToDictionaryValues
                    // runs on the list.
                    CheckAllValid(propertiesq);
                    db.ConvertValuesToDictionaryValues(propertiesq);
                    //create groups
                    var source = CollectionViewSource.GetDefaultView(propertiesq) as ListCollectionView;
                    // Groups the view by GroupName; this ListCollectionView over the list is what
                    // Save later reads through ItemsSource.
                    source.GroupDescriptions.Add(new PropertyGroupDescription("GroupName"));
                    dataGridValues.ItemsSource = source;
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                throw;
            }

        }

        public void Save(long objectId, PropertyObjectType objType)
        {
            try
            {
                //save data
                var source = dataGridValues.ItemsSource as ListCollectionView;
                // The cast relies on Load having set a view whose source is a List of
                // PropertyValueElement.
                var properties = source.SourceCollection as List<PropertyValueElement>;
                var propertiesIds = properties.Select(x => x.PropertyId).ToList();

                using (var db = new TelraDor.VeltatecDataContext(WELVOLORSettings.Default.DbSettings.ConnectionString))
                {
                    var existedVals = db.T_PROPERTY_VALUEs.Where(x => propertiesIds.Contains(x.PropertyId) && x.ObjectId == objectId && x.ObjectTypeId == (int)objType).ToList();

                    foreach (var prop in properties)
                    {
                        var existedValue = existedVals
                            .Where(x => x.PropertyId == prop.PropertyId).FirstOrDefault();
                        // With no stored row and a non-blank value, a new row is inserted, with
                        // the object type looked up by its enum number.
                        if (existedValue == null && !string.IsNullOrWhiteSpace( prop.PropertyValue))
                        {
                            existedValue = new T_PROPERTY_VALUE();
                            existedValue.PropertyId = prop.PropertyId;
                            existedValue.ObjectId = objectId;
                            existedValue.T_PROPERTY_OBJECT_TYPE = db.T_PROPERTY_OBJECT_TYPEs.Where(x => x.EnumNumber == (int)objType).First();
                            existedValue.Value = prop.PropertyValue;
                            db.T_PROPERTY_VALUEs.InsertOnSubmit(existedValue);
                        }
                        else if (existedValue != null)
                        {
                            // A blank value, including one of only spaces, deletes the stored row;
                            // otherwise the row is updated. A property with no row and a blank
                            // value is left alone.
                            if (string.IsNullOrWhiteSpace(prop.PropertyValue))
                            {
                                db.T_PROPERTY_VALUEs.DeleteOnSubmit(existedValue);
                            }
                            else
                            {
                                existedValue.Value = prop.PropertyValue;
                            }
                        }

                    }
                    // All the inserts, updates and deletes queued above are sent in one
                    // SubmitChanges call.
                    db.SubmitChanges();
                }
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                throw;
            }



        }

        private void PropertyValueEditor_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            L.Debug();
            L.Debug("Enter method");
            try
            {
                var cell = e.Source as FrameworkElement;
                var elem = cell.DataContext as PropertyValueElement;

                // Only rows with a PropertyTypeTag go through ConvertValuesToDictionaryValues,
                // passed as a one-item list, before the validity recheck.
                if (elem != null && !string.IsNullOrWhiteSpace(elem.PropertyTypeTag))
                {
                    using (var db = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
                    {
                        db.ConvertValuesToDictionaryValues(new List<IPropertyValueToDictionaryConverter>() { elem });
                    }
                }
                IsValid(elem);
            }
            catch (Exception ex)
            {
                L.Exception(ex);
                // Errors here are shown in a message box and not rethrown, unlike in Load and
                // Save.
                WELVOLORMessageBox.ShowException(ex);
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }

        }
    }
}
