/*
 * Holds the court-hearing tab: number, nullable date, result, resume, comment, extra text and a
 * judge picked from a court dictionary. Each setter stores its value and raises change
 * notification. SelectJudge opens the court list dialog and assigns its selection, and ClearJudge
 * empties the judge.
 */
using BelviRo.Criminal.Services;
using BelviRo.Validation;
using System;
using System.Linq.Expressions;

namespace BelviRo.Criminal.ViewModels
{
    public class HearingTabViewModel : ValidatingScreen
    {
        private Caliburn.Micro.IWindowManager _WindowManager = null;
        private CriminalRepository _CriminalRepository = null;

        private string _Number;
        private DateTime? _Date;
        private string _Result;
        private string _Resume;
        private string _Comment;
        private string _More;
        private Dictionary_Court_List.ListItem _Judge;

        /// <summary>
        /// Stores the repository and window manager, and sets the tab title.
        /// </summary>
        public HearingTabViewModel(CriminalRepository criminalRepository, Caliburn.Micro.IWindowManager windowManager) : base()
        {
            _WindowManager = windowManager;
            _CriminalRepository = criminalRepository;

            DisplayName = "Разбирательство";
        }

        public string Number {
            get { return _Number; }
            set
            {
                _Number = value;
                NotifyOfPropertyChange(() => Number);
            }
        }
        public DateTime? Date {
            get { return _Date; }
            set
            {
                _Date = value;
                NotifyOfPropertyChange(() => Date);
            }
        }
        public string Result {
            get { return _Result; }
            set
            {
                _Result = value;
                NotifyOfPropertyChange(() => Result);
            }
        }
        public string Resume {
            get { return _Resume; }
            set
            {
                _Resume = value;
                NotifyOfPropertyChange(() => Resume);
            }
        }
        public string Comment {
            get { return _Comment; }
            set
            {
                _Comment = value;
                NotifyOfPropertyChange(() => Comment);
            }
        }
        public string More {
            get { return _More; }
            set
            {
                _More = value;
                NotifyOfPropertyChange(() => More);
            }
        }
        /// <summary>
        /// Holds the item object returned by the dialog, not an id. Null means no judge is chosen.
        /// </summary>
        public Dictionary_Court_List.ListItem Judge { get { return _Judge; }
            set
            {
                _Judge = value;
                NotifyOfPropertyChange(() => Judge);
            }
        }
        public void SelectJudge()
        {
            // The id passed by ref starts at -1, not at the current Judge's id.
            long judgeId = -1;
            var res = Dictionary_Court_List.ShowDialog(ref judgeId, InstanceType.Common, true);
            // On a null result or a result without Ok, Judge keeps its previous value.
            if ((res != null) && (res.Ok))
            {
                // Reads the result's SlectedItem member under that exact name.
                Judge = res.SlectedItem;
            }
        }

        /// <summary>
        /// Guard read by Caliburn.Micro's Can-prefix convention for the SelectJudge action.
        /// Returning true keeps the action enabled.
        /// </summary>
        public bool CanSelectJudge
        {
            get
            {
                return true;
            }
        }

        public void ClearJudge()
        {
            Judge = null;
        }
    }
}
