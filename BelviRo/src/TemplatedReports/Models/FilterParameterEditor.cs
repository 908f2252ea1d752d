/*
 * Kinds of input control a report filter parameter can use, from text boxes and pickers to combo
 * boxes.
 */
namespace BelviRo.TemplatedReports.Models
{
    public enum FilterParameterEditor
    {
        ObjectSelector, 
        TextBox, 
        Autocomplete,
        CurrencyBox, 
        DatePicker, 
        MultilineTextBox,
        IntegerBox,
        DecimalBox, 
        DateTimePicker,
        Checker,
        ComboBox,
    }
}
