using System;
using System.Collections.Generic;

namespace WELVOLOR.Interop.Nalog
{
    /// <summary>
    /// Short and full names of the legal forms, as participants are named in the arbitration
    /// file ("ООО «Ромашка»") and in the register (ЕГРЮЛ: "ОБЩЕСТВО С ОГРАНИЧЕННОЙ ОТВЕТСТВЕННОСТЬЮ
    /// «РОМАШКА»"). The form is read at the start of the name, as a whole word, whatever its case.
    /// </summary>
    public static class EgrulLegalFormClassificator
    {
        private static readonly KeyValuePair<string, string>[] LegalForms =
        {
            Form("ООО", "Общество с ограниченной ответственностью"),
            Form("ОДО", "Общество с дополнительной ответственностью"),
            Form("ПАО", "Публичное акционерное общество"),
            Form("НАО", "Непубличное акционерное общество"),
            Form("ОАО", "Открытое акционерное общество"),
            Form("ЗАО", "Закрытое акционерное общество"),
            Form("АО", "Акционерное общество"),
            Form("ФГУП", "Федеральное государственное унитарное предприятие"),
            Form("ГУП", "Государственное унитарное предприятие"),
            Form("МУП", "Муниципальное унитарное предприятие"),
            Form("ФГБУ", "Федеральное государственное бюджетное учреждение"),
            Form("ФГКУ", "Федеральное государственное казенное учреждение"),
            Form("ФГАУ", "Федеральное государственное автономное учреждение"),
            Form("ГБУ", "Государственное бюджетное учреждение"),
            Form("ГКУ", "Государственное казенное учреждение"),
            Form("ГАУ", "Государственное автономное учреждение"),
            Form("МБУ", "Муниципальное бюджетное учреждение"),
            Form("МКУ", "Муниципальное казенное учреждение"),
            Form("МАУ", "Муниципальное автономное учреждение"),
            Form("ГУ", "Государственное учреждение"),
            Form("МУ", "Муниципальное учреждение"),
            Form("АНО", "Автономная некоммерческая организация"),
            Form("НКО", "Некоммерческая организация"),
            Form("ТСЖ", "Товарищество собственников жилья"),
            Form("СНТ", "Садоводческое некоммерческое товарищество"),
            Form("СПК", "Сельскохозяйственный производственный кооператив"),
            Form("ПК", "Производственный кооператив"),
            Form("КФХ", "Крестьянское (фермерское) хозяйство"),
            Form("ИП", "Индивидуальный предприниматель"),
        };

        private static KeyValuePair<string, string> Form(string shortName, string fullName)
        {
            return new KeyValuePair<string, string>(shortName, fullName);
        }

        /// <summary>
        /// "ООО «Ромашка»" → "Общество с ограниченной ответственностью «Ромашка»"; a name without a
        /// known short form (or null) comes back as it is.
        /// </summary>
        public static string ShortToFullOrganuzationName(string name)
        {
            foreach (var form in LegalForms)
            {
                string rest;
                if (StartsWithForm(name, form.Key, out rest))
                    return Join(form.Value, rest);
            }
            return name;
        }

        /// <summary>
        /// "ОБЩЕСТВО С ОГРАНИЧЕННОЙ ОТВЕТСТВЕННОСТЬЮ «РОМАШКА»" → "ООО «РОМАШКА»"; a name without a
        /// known full form (or null) comes back as it is.
        /// </summary>
        public static string FullToShortOrganuzationName(string name)
        {
            foreach (var form in LegalForms)
            {
                string rest;
                if (StartsWithForm(name, form.Value, out rest))
                    return Join(form.Key, rest);
            }
            return name;
        }

        private static bool StartsWithForm(string name, string form, out string rest)
        {
            rest = null;
            if (string.IsNullOrWhiteSpace(name))
                return false;
            var trimmed = name.TrimStart();
            if (trimmed.Length < form.Length || string.Compare(Normalize(trimmed.Substring(0, form.Length)), Normalize(form), StringComparison.OrdinalIgnoreCase) != 0)
                return false;
            // Whole word only: "АО" is not the start of "АОЗТ".
            if (trimmed.Length > form.Length && char.IsLetterOrDigit(trimmed[form.Length]))
                return false;
            rest = trimmed.Substring(form.Length).Trim();
            return true;
        }

        private static string Normalize(string text)
        {
            return text.ToUpperInvariant().Replace('Ё', 'Е');
        }

        private static string Join(string form, string rest)
        {
            return rest.Length == 0 ? form : form + " " + rest;
        }
    }
}
