/*
 * Bindable list entry for a report template: each settable property except Id stores its value and
 * then raises a change notification through the base class, naming the property by a lambda.
 */
using System.Linq.Expressions;

namespace BelviRo.TemplatedReports.Models
{
    public class ReportTemplateListItemModel : ViewModelBase<ReportTemplateListItemModel>
    {
        private string _Description;
        private string _Name = "";
        private string _ReportOwner;
        private long? _ReportOwnerId;
        private string _Title = "";

        /// <summary>
        /// Id raises no change notification, unlike the other properties.
        /// </summary>
        public long Id { get; set; }

        public override string Title
        {
            // A null, empty or whitespace-only title falls back to a fixed default caption, so
            // after setting "  " the getter returns the default while the stored field keeps "  ".
            get { return string.IsNullOrWhiteSpace(_Title) ? "Шаблон отчёта" : _Title; }
            set
            {
                // The field is set before notifying so that handlers reading Title see the new
                // value.
                _Title = value;
                OnPropertyChanged(x => x.Title);
            }
        }

        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                OnPropertyChanged(x => x.Name);
            }
        }

        public string Description
        {
            get { return _Description; }
            set
            {
                _Description = value;
                OnPropertyChanged(x => x.Description);
            }
        }

        public string ReportOwner
        {
            get { return _ReportOwner; }
            set
            {
                _ReportOwner = value;
                OnPropertyChanged(x => x.ReportOwner);
            }
        }

        public long? ReportOwnerId
        {
            get { return _ReportOwnerId; }
            set
            {
                _ReportOwnerId = value;
                OnPropertyChanged(x => x.ReportOwnerId);
            }
        }
    }
}
