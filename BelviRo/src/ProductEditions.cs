/*
 * Holds the active product edition and gates features on it. Editions are ordered Demo < Basic <
 * Extended < Maximal, and both ApplyEditionLimits and IsCurrentEditionSatisfy rely on that numeric
 * order. ApplyEditionLimits hides UI elements whose string Tag names an edition above the current
 * one, while IsCurrentEditionSatisfy answers the same question for code. The DemoMode setting
 * overrides both: nothing is hidden and every check passes. All members are static, so
 * CurrentProductEdition must be set before either method is used, otherwise it stays at its
 * default, Demo.
 */
using BelleLor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BelviRo
{
    /// <summary>
    /// Класс работы с редакциями продукта
    /// </summary>
    public class ProductEditions
    {
        /// <summary>
        /// Тег базовой редакции
        /// </summary>
        public static string TagBasic { get { return "basic_edition"; } }

        /// <summary>
        /// Тег расширенной редакции
        /// </summary>
        public static string TagExtended { get { return "extended_edition"; } }

        /// <summary>
        /// Тег максимальной редакции
        /// </summary>
        public static string TagMaximal { get { return "maximal_edition"; } }

        /// <summary>
        /// Private, so the class is used only through its static members.
        /// </summary>
        private ProductEditions()
        { }
        #region Публичные свойства
        /// <summary>
        /// Текущая редакция
        /// </summary>
        public static ProductEdition CurrentProductEdition { get; set; }

        /// <summary>
        /// Returns the Russian display name. A value outside the four defined editions, such as a
        /// cast 7, yields an empty string.
        /// </summary>
        public static string GetEditionName(ProductEdition productEdition)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                switch (productEdition)
                {
                    case ProductEdition.Demo:
                        return "Демонстрационная редакция";
                    case ProductEdition.Basic:
                        return "Базовая редакция";
                    case ProductEdition.Extended:
                        return "Расширенная редакция";
                    case ProductEdition.Maximal:
                        return "Максимальная редакция";
                    default:
                        return "";
                }
            }
            catch (Exception exception)
            {
                L.Exception(exception, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        /// <summary>
        /// Текущая редакция
        /// </summary>
        public static string CurrentEditionName
        {
            // Recomputed on each read, so it follows any later change to CurrentProductEdition.
            get { return GetEditionName(CurrentProductEdition); }
        }
        #endregion
        #region Публичные методы
        /// <summary>
        /// Скрывает элементы, расположенные в frameworkElement, которые являются недоступными для текущей редакции продукта
        /// </summary>
        /// <param name="frameworkElement"></param>
        public static void ApplyEditionLimits(FrameworkElement frameworkElement)
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                // A null root or DemoMode returns without hiding anything, so in demo mode every
                // tagged element keeps the visibility it already has.
                if (frameworkElement == null || WELVOLORSettings.Default.DemoMode) return;
                IEnumerable<FrameworkElement> elements = frameworkElement.GetFrameworkElementsRecursive();
                // Compared as an integer: 0 hides all three tags, 1 hides extended and maximal, 2
                // hides maximal only, and 3 or above hides nothing.
                int stat = (int)CurrentProductEdition;
                if (stat < 1)
                {
                    // Tags are lowercased and matched by substring, so a Tag such as
                    // "Basic_Edition panel" matches TagBasic. Elements with a non-string or null
                    // Tag are never hidden.
                    elements = elements.Where(x => x.Tag != null && (x.Tag is String) && ((x.Tag as string).ToLower().Contains(TagBasic) 
                    || (x.Tag as string).ToLower().Contains(TagExtended) 
                    || (x.Tag as string).ToLower().Contains(TagMaximal))).ToList();
                }
                else if (stat < 2)
                {
                    elements = elements.Where(x => x.Tag != null && (x.Tag is String) && ((x.Tag as string).ToLower().Contains(TagExtended) 
                    || (x.Tag as string).ToLower().Contains(TagMaximal))).ToList();
                }
                else if (stat < 3)
                {
                    elements = elements.Where(x => x.Tag != null && (x.Tag is String) && (x.Tag as string).ToLower().Contains(TagMaximal)).ToList();
                }
                else
                {
                    // Maximal, or any larger cast value, leaves nothing to hide.
                    elements = new List<FrameworkElement>();
                }
                foreach (FrameworkElement element in elements)
                {
                    // Only collapses. An element hidden by an earlier call is not made visible
                    // again if the edition is later raised and the method is called again.
                    element.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception exception)
            {
                L.Exception(exception, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }
        #endregion
        #region Внутренние методы
        /// <summary>
        /// Метод позволяет определить, удовлетворяет ли текущая редакция уровню редакции, указанной в аргументе
        /// </summary>
        /// <param name="productEdition">Редакция, уровень которой проверяется</param>
        internal static bool IsCurrentEditionSatisfy(ProductEdition productEdition)
        {
            L.Debug();
            L.Debug($"Enter method: {nameof(productEdition)}={productEdition}");
            try
            {
                // Example: with Extended current, asking for Basic gives true (2 >= 1) and asking
                // for Maximal gives false (2 >= 3 fails). DemoMode makes every check true, even
                // while the current edition is Demo.
                return WELVOLORSettings.Default.DemoMode ? true : CurrentProductEdition >= productEdition;
            }
            catch (Exception exception)
            {
                L.Exception(exception, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }
        #endregion
        /// <summary>
        /// Редакции
        /// </summary>
        public enum ProductEdition
        {
            /// <summary>
            /// Демонстрационная редакция
            /// </summary>
            Demo = 0
            ,
            /// <summary>
            /// Базовая редакция
            /// </summary>
            Basic = 1
            ,
            /// <summary>
            /// Расширенная редакция
            /// </summary>
            Extended = 2
            ,
            /// <summary>
            /// Максимальная редакция
            /// </summary>
            Maximal = 3
        }
    }
}
