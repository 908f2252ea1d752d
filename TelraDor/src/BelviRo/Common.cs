/*
 * Holds lookup data for display: a table from chronology-result GUID strings to Russian names, the
 * same GUIDs as named constants, and a switch that turns an InstanceType into a Russian label. The
 * constants and the dictionary keys are separate literals, so a changed GUID must be edited in
 * both places.
 */
using System.Collections.Generic;

namespace BelviRo
{
    public class Common
    {
        /// <summary>
        /// Keys are upper-case GUID strings compared with the default case-sensitive comparer, so a
        /// lower-case GUID does not match. Use TryGetValue or ContainsKey for unknown ids, because
        /// the indexer throws KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<string, string> ChronologyResultNames = new Dictionary<string, string>
        {
             {"5BC76198-E2C0-41C4-BA9D-E77446962B78", "Досудебная подготовка окончена" },
             {"FCDC78AC-4A90-49B0-8806-762B3C2ED6FB", "Отложено" },
             {"B8FBECFD-0D76-408B-8D82-D3F0C4DEA776", "Объявлен перерыв" },
             {"5B6D8675-7BB5-433E-A565-F610EF7AD9D8", "Приостановлено" },
             {"A3A4ACC7-9DB2-4BC7-AF5A-0CD90E5E6D1E", "Решение принято" },
             {"AAD2C151-D872-4A3D-B89F-6BCAEBCB8827", "Судебное заседание" },
             {"82258273-DAE0-4C18-8E01-343F1FEFD2B3", "Начало заседания" }
        };

        /// <summary>
        /// Each constant equals one dictionary key, so ChronologyResultNames[Postponed] returns
        /// that entry's name.
        /// </summary>
        public const string PreTrialPreparationIsOver = "5BC76198-E2C0-41C4-BA9D-E77446962B78";
        public const string Postponed = "FCDC78AC-4A90-49B0-8806-762B3C2ED6FB";
        public const string Adjourned = "B8FBECFD-0D76-408B-8D82-D3F0C4DEA776";
        public const string Suspended = "5B6D8675-7BB5-433E-A565-F610EF7AD9D8";
        public const string DecisionMade = "A3A4ACC7-9DB2-4BC7-AF5A-0CD90E5E6D1E";
        public const string JudicialSitting = "AAD2C151-D872-4A3D-B89F-6BCAEBCB8827";
        public const string StartingTheMeeting = "82258273-DAE0-4C18-8E01-343F1FEFD2B3";

        /// <summary>
        /// Returns the Russian label for instance types 1 through 7. Act and any undefined value
        /// fall through every case and keep the initial empty result.
        /// </summary>
        public static string GetNameInstance(InstanceType instanceType)
        {
            string result = "";
            switch (instanceType)
            {
                case InstanceType.FirstInstance:
                    result = "Первая инстанция";
                    break;

                case InstanceType.Appeal:
                    result = "Апелляция";
                    break;

                case InstanceType.Cassation:
                    result = "Кассация";
                    break;

                case InstanceType.WatchSubject:
                    result = "Надзор (субъект)";
                    break;

                case InstanceType.WatchSupCourt:
                    result = "Надзор (Верховный Суд РФ)";
                    break;

                case InstanceType.Execution:
                    result = "Исполнительное производство";
                    break;

                case InstanceType.Common:
                    result = "Общая юрисдикция";
                    break;
            }

            return result;
        }
    }
}
