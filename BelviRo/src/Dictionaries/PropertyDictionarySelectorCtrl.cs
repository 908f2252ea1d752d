/*
 * Registers the selector control's two dependency properties. When the selected id changes, the
 * change callback clears the text box and, for a non-null id, looks up that id's NAME in the table
 * mapped to the current property type, then shows it. A null id only clears the text and never
 * opens a database connection. A non-null id with no property type set throws.
 */
using TelraDor;
using BelleLor;
using System;
using System.Linq;
using System.Windows;

namespace BelviRo.Dictionaries
{
    /// <summary>
    /// Interaction logic for PropertyDictionarySelectorCtrl.xaml
    /// </summary>
    public partial class PropertyDictionarySelectorCtrl
    {
        /// <summary>
        /// WPF runs this callback only when the stored value actually changes, including when the
        /// select and clear handlers assign it.
        /// </summary>
        public static readonly DependencyProperty SelectedItemIdProperty =
            DependencyProperty.Register(
                nameof(SelectedItemId),
                typeof (long?),
                typeof (PropertyDictionarySelectorCtrl),
                new PropertyMetadata(
                    null,
                    (o, e) =>
                    {
                        var id = (long?) e.NewValue;
                        var ctrl = o as PropertyDictionarySelectorCtrl;

                        if (id == null)
                        {
                            ctrl._textBox.Text = null;
                            return;
                        }
                        // The check comes after the null case, so clearing works even when
                        // PropType is unset.
                        if (ctrl.PropType == null)
                            throw new InvalidOperationException(
                                "Before invoke 'Select' set 'ObjectType' property.");
                        ctrl._textBox.Text = null;
                        using (var mynDb = new VeltatecDataContext(DbSettingsCtrl.ConnectionString))
                        {
                            // The dictionary indexer throws for a type with no entry; the select
                            // handler checks this key before it assigns an id.
                            var type = T_PROPERTY._DataTypes[ctrl.PropType.Value];
                            var table = mynDb.GetTable(type);
                            // ToList loads the matching rows before NAME is read. If no row has
                            // this id, FirstOrDefault yields null and the text box stays empty.
                            ctrl._textBox.Text = table
                                .Cast<IEnumeratorTable>()
                                .Where(x => x.ID == id)
                                .ToList()
                                .Select(x => x.NAME)
                                .FirstOrDefault();
                        }
                    }));

        public static readonly DependencyProperty PropTypeProperty =
            DependencyProperty.Register(
                nameof(PropType),
                typeof(PropertyType?),
                typeof (PropertyDictionarySelectorCtrl));
    }
}
