namespace BelviRo.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ResourceK {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourceK() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BelviRo.Properties.ResourceK", typeof(ResourceK).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string ActiveCaseList {
            get {
                return ResourceManager.GetString("ActiveCaseList", resourceCulture);
            }
        }
        
        public static string ActiveClaimList {
            get {
                return ResourceManager.GetString("ActiveClaimList", resourceCulture);
            }
        }
        
        public static string ActiveExecutoryList {
            get {
                return ResourceManager.GetString("ActiveExecutoryList", resourceCulture);
            }
        }
        
        public static string ActiveInspectionList {
            get {
                return ResourceManager.GetString("ActiveInspectionList", resourceCulture);
            }
        }
        
        public static string ActiveNoticeList {
            get {
                return ResourceManager.GetString("ActiveNoticeList", resourceCulture);
            }
        }
        
        public static string ArchiveCaseList {
            get {
                return ResourceManager.GetString("ArchiveCaseList", resourceCulture);
            }
        }
        
        public static string ArchiveClaimList {
            get {
                return ResourceManager.GetString("ArchiveClaimList", resourceCulture);
            }
        }
        
        public static string ArchiveExecutoryList {
            get {
                return ResourceManager.GetString("ArchiveExecutoryList", resourceCulture);
            }
        }
        
        public static string ArchiveInspectionList {
            get {
                return ResourceManager.GetString("ArchiveInspectionList", resourceCulture);
            }
        }
        
        public static string ArchiveNoticeList {
            get {
                return ResourceManager.GetString("ArchiveNoticeList", resourceCulture);
            }
        }
        
        public static string ArchiveTaskList {
            get {
                return ResourceManager.GetString("ArchiveTaskList", resourceCulture);
            }
        }
        
        public static string Calendar {
            get {
                return ResourceManager.GetString("Calendar", resourceCulture);
            }
        }
        
        public static string CalendarList {
            get {
                return ResourceManager.GetString("CalendarList", resourceCulture);
            }
        }
        
        public static string CaseActorList {
            get {
                return ResourceManager.GetString("CaseActorList", resourceCulture);
            }
        }
        
        public static string CaseActorListAll {
            get {
                return ResourceManager.GetString("CaseActorListAll", resourceCulture);
            }
        }
        
        public static string CaseActorListLegalPerson {
            get {
                return ResourceManager.GetString("CaseActorListLegalPerson", resourceCulture);
            }
        }
        
        public static string CaseActorListPerson {
            get {
                return ResourceManager.GetString("CaseActorListPerson", resourceCulture);
            }
        }
        
        public static string CaseList {
            get {
                return ResourceManager.GetString("CaseList", resourceCulture);
            }
        }
        
        public static string Claim {
            get {
                return ResourceManager.GetString("Claim", resourceCulture);
            }
        }
        
        public static string ClaimList {
            get {
                return ResourceManager.GetString("ClaimList", resourceCulture);
            }
        }
        
        public static string CourtsList {
            get {
                return ResourceManager.GetString("CourtsList", resourceCulture);
            }
        }
        
        public static string Deparments {
            get {
                return ResourceManager.GetString("Deparments", resourceCulture);
            }
        }
        
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        public static string Description_star {
            get {
                return ResourceManager.GetString("Description_star", resourceCulture);
            }
        }
        
        public static string DictionaryList {
            get {
                return ResourceManager.GetString("DictionaryList", resourceCulture);
            }
        }
        
        public static string DictionaryValues {
            get {
                return ResourceManager.GetString("DictionaryValues", resourceCulture);
            }
        }
        
        public static string EmployeeList {
            get {
                return ResourceManager.GetString("EmployeeList", resourceCulture);
            }
        }
        
        public static string EnumDescription_Notice {
            get {
                return ResourceManager.GetString("EnumDescription_Notice", resourceCulture);
            }
        }
        
        public static string ExecutoryList {
            get {
                return ResourceManager.GetString("ExecutoryList", resourceCulture);
            }
        }
        
        public static string IngoingTaskList {
            get {
                return ResourceManager.GetString("IngoingTaskList", resourceCulture);
            }
        }
        
        public static string Inspection {
            get {
                return ResourceManager.GetString("Inspection", resourceCulture);
            }
        }
        
        public static string InspectionList {
            get {
                return ResourceManager.GetString("InspectionList", resourceCulture);
            }
        }
        
        public static string InstanceResultList {
            get {
                return ResourceManager.GetString("InstanceResultList", resourceCulture);
            }
        }
        
        public static string IsJudicalWork {
            get {
                return ResourceManager.GetString("IsJudicalWork", resourceCulture);
            }
        }
        
        public static string IsOrganization {
            get {
                return ResourceManager.GetString("IsOrganization", resourceCulture);
            }
        }
        
        public static string MainWindowTitle {
            get {
                return ResourceManager.GetString("MainWindowTitle", resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string NoticeList {
            get {
                return ResourceManager.GetString("NoticeList", resourceCulture);
            }
        }
        
        public static string OutgoingTaskList {
            get {
                return ResourceManager.GetString("OutgoingTaskList", resourceCulture);
            }
        }
        
        public static string PropertiesList {
            get {
                return ResourceManager.GetString("PropertiesList", resourceCulture);
            }
        }
        
        public static string RemovedCaseList {
            get {
                return ResourceManager.GetString("RemovedCaseList", resourceCulture);
            }
        }
        
        public static string RemovedClaimList {
            get {
                return ResourceManager.GetString("RemovedClaimList", resourceCulture);
            }
        }
        
        public static string RemovedExecutoryList {
            get {
                return ResourceManager.GetString("RemovedExecutoryList", resourceCulture);
            }
        }
        
        public static string RemovedInspectionList {
            get {
                return ResourceManager.GetString("RemovedInspectionList", resourceCulture);
            }
        }
        
        public static string ReportDocTemplates {
            get {
                return ResourceManager.GetString("ReportDocTemplates", resourceCulture);
            }
        }
        
        public static string ReportPeriod {
            get {
                return ResourceManager.GetString("ReportPeriod", resourceCulture);
            }
        }
        
        public static string Reports {
            get {
                return ResourceManager.GetString("Reports", resourceCulture);
            }
        }
        
        public static string ReportStatistic {
            get {
                return ResourceManager.GetString("ReportStatistic", resourceCulture);
            }
        }
        
        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        public static string SettingsDatabase {
            get {
                return ResourceManager.GetString("SettingsDatabase", resourceCulture);
            }
        }
        
        public static string SettingsGoogleCalendar {
            get {
                return ResourceManager.GetString("SettingsGoogleCalendar", resourceCulture);
            }
        }
        
        public static string SettingsProgram {
            get {
                return ResourceManager.GetString("SettingsProgram", resourceCulture);
            }
        }
        
        public static string SettingsUsers {
            get {
                return ResourceManager.GetString("SettingsUsers", resourceCulture);
            }
        }
        
        public static string TaskList {
            get {
                return ResourceManager.GetString("TaskList", resourceCulture);
            }
        }
    }
}
