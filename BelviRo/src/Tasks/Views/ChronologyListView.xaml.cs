/*
 * Lists a ChronologyListViewModel's chronology entries for single selection and returns the
 * selected entry's Id as the window result. SetModel makes the model the DataContext, which the
 * selection binding from the constructor resolves against. Each later Chronologies change rebuilds
 * the shown collection until Closed detaches the handler.
 */
using BelviRo.Tasks.ViewModels;
using BelleLor;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace BelviRo.Tasks.Views
{
    /// <summary>
    /// Логика взаимодействия для ChronologyListView.xaml
    /// </summary>
    public partial class ChronologyListView : UserControl, IPSKWindow, IPSKViewModelWindow<ChronologyListViewModel>
    {
        private ChronologyListViewModel _model;

        public ChronologyListView()
        {
            InitializeComponent();
            // Starts as an empty collection so the change handler can clear and refill it later.
            list.ElementCollection = new ObservableCollection<Object>();
            list.SetSourceItemType(typeof(ChronologyListViewModel.ChronologyElement), new List<WELVOLORColumn> {
                new WELVOLORColumn<ChronologyListViewModel.ChronologyElement>(x=>x.DateTime,"Дата и время", 120, converter: new DateToLongDateTime()),
                new WELVOLORColumn<ChronologyListViewModel.ChronologyElement>(x=>x.Result,"Запись", 140),
                new WELVOLORColumn<ChronologyListViewModel.ChronologyElement>(x=>x.InstanceName,"Инстанция", 100),
                new WELVOLORColumn<ChronologyListViewModel.ChronologyElement>(x=>x.Comment,"Комментарий", 180),
                new WELVOLORColumn<ChronologyListViewModel.ChronologyElement>(x=>x.CourtName,"Суд", 200) });
            list.ListView.SelectionMode = SelectionMode.Single;
            // The binding has no explicit source, so it targets SelectedChronology on whatever
            // DataContext the control receives in SetModel.
            var bind = new Binding("SelectedChronology");
            list.ListView.SetBinding(ListView.SelectedItemProperty, bind);
        }

        public void Apply()
        {
            
        }

        /// <summary>
        /// False until a model is set and an entry is selected, and this gates the double-click
        /// apply.
        /// </summary>
        public bool IsReadySave => _model != null && _model.SelectedChronology != null;


        /// <summary>
        /// Always -1, and any assigned value is discarded.
        /// </summary>
        public long ContentObject { get => -1; set { } }

        private void list_ElementDoubleClick(object arg1, MouseButtonEventArgs arg2, object arg3)
        {
            if (IsReadySave) WELVOLORWindow.ApplyWindow(this);
        }

        public ChronologyListViewModel Model => _model;

        public void SetModel(ViewModelBase model)
        {
            _model = model as ChronologyListViewModel;
            // Subscribed before Refresh so that a Chronologies change raised while refreshing
            // already fills the list.
            _model.PropertyChanged += _model_PropertyChanged;
            DataContext = _model;
            _model.Refresh();
        }

        

        private void _model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(_model.Chronologies))
            {
                list.ElementCollection.Clear();
                // The list is rebuilt in full rather than merged, and changes to other property
                // names are ignored.
                _model.Chronologies.ToList().ForEach(x => { list.ElementCollection.Add(x); });
            }
        }

        public long? GetResultId()
        {
            return _model.SelectedChronology == null ? null : (long?)_model.SelectedChronology.Id;
        }

        public void Closed()
        {
            _model.PropertyChanged -= _model_PropertyChanged;
        }
    }
}
