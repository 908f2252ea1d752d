/*
 * Holds the objects chosen for a report filter, each an id with a display name, and renders them
 * as one comma-separated string for display.
 */
using System.Collections.Generic;
using System.Linq;

namespace BelviRo.TemplatedReports.Models
{
    public class ObjectSelectorFilterParameter
    {
        #region ObjectDefinitions - Объекты, которые следует включить в отчёт или исключить из него.

        /// <summary>
        ///     Объекты, которые следует включить в отчёт или исключить из него.
        /// </summary>
        public List<ObjectDefinition> ObjectDefinitions { get; set; }

        #endregion

        public override string ToString()
        {
            // A null or empty list gives an empty string; otherwise names are joined left to
            // right, so A, B, C becomes "A, B" and then "A, B, C".
            return ObjectDefinitions == null || ObjectDefinitions.Count == 0
                ? string.Empty
                : ObjectDefinitions.Select(x => x.DisplayName).Aggregate((x, c) => string.Format("{0}, {1}", x, c));
        }

        #region Вспомогательные структуры данных

        public class ObjectDefinition
        {
            #region Id - Идентификатор объекта в БД

            public long Id { get; set; }

            #endregion

            #region DisplayName - Человеко-читаемое описание объекта

            public string DisplayName { get; set; }

            #endregion

            #region Переопределения

            /// <summary>
            /// Two definitions are equal only when both Id and DisplayName match; an object of any
            /// other type is unequal.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (!(obj is ObjectDefinition)) return false;

                var im = (ObjectDefinition)obj;

                return im.DisplayName == DisplayName && im.Id == Id;
            }

            public override int GetHashCode()
            {
                // The hash uses Id alone, which stays consistent with Equals because equal items
                // always share an Id.
                return Id.GetHashCode();
            }

            public override string ToString()
            {
                return DisplayName;
            }

            #endregion
        }

        #endregion
    }
}
