using BelviRo.Criminal.Services;
using BelviRo.Dictionaries;
using BelviRo.Validation;
using BelviRo.ViewModels;
using TelraDor;
using System;

namespace BelviRo.Criminal.ViewModels
{
    /// <summary>
    /// One contract of a case, edited in a dialog and kept as a row of ContractsViewModel; it is
    /// stored with the case. The kind is required, as every stored contract has one.
    /// </summary>
    public class ContractsEditorViewModel : ValidatingScreen, IDialogWindowContent, IHaveWindowSettings
    {
        private CriminalRepository _CriminalRepository = null;

        private long _Id;
        private DateTime? _ContractDate;
        private EnumeratorElement _ContractKind;
        private string _ContractNumber;
        private decimal? _ContractSum;

        public ContractsEditorViewModel(CriminalRepository criminalRepository)
        {
            _CriminalRepository = criminalRepository;

            DisplayName = "Договор";

            AddValidationRule(() => ContractKind)
                .Condition(() => ContractKind == null)
                .Message("Необходимо выбрать тип договора");
        }

        public long Id
        {
            get { return _Id; }
            set
            {
                _Id = value;
                NotifyOfPropertyChange(() => Id);
            }
        }

        public DateTime? ContractDate
        {
            get { return _ContractDate; }
            set
            {
                _ContractDate = value;
                NotifyOfPropertyChange(() => ContractDate);
            }
        }

        public EnumeratorElement ContractKind
        {
            get { return _ContractKind; }
            set
            {
                _ContractKind = value;
                NotifyOfPropertyChange(() => ContractKind);
            }
        }

        public string ContractNumber
        {
            get { return _ContractNumber; }
            set
            {
                _ContractNumber = value;
                NotifyOfPropertyChange(() => ContractNumber);
            }
        }

        public decimal? ContractSum
        {
            get { return _ContractSum; }
            set
            {
                _ContractSum = value;
                NotifyOfPropertyChange(() => ContractSum);
            }
        }

        /// <summary>
        /// Picks the kind from the contract kinds dictionary; cancelling keeps the current kind.
        /// </summary>
        public void SelectContractKind()
        {
            long id = EnumeratorListCtrl<T_CRIME_CONTRACT_KIND>.ShowDialog<T_CRIME_CONTRACT_KIND>("Типы договоров", ContractKind != null ? ContractKind.Id : 0);
            if (id == 0) return;

            ContractKind = _CriminalRepository.GetEnumeratorElement<T_CRIME_CONTRACT_KIND>(id);
        }

        /// <summary>
        /// The contract stays in the case's list until the case is saved.
        /// </summary>
        public void OnApply()
        {
        }

        public WindowSettings WindowSettings
        {
            get
            {
                return new WindowSettings()
                {
                    Width = 500,
                    Height = 300
                };
            }
        }
    }
}
