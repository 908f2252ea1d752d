using System;
using System.ComponentModel;
using System.Windows.Media.Imaging;

namespace BelleLor.TabFramework
{
    /// <summary>
    ///     Интерфейс содержимого вкладки
    /// </summary>
    public interface ITab
    {
        /// <summary>
        ///     фильтр, передается в таб при её создании
        /// </summary>

        void Created(IFilter filter);
        /// <summary>
        /// The filter given to Created; IFilter.Compare uses it to decide whether an open tab is
        /// reused or a new one is made.
        /// </summary>
        IFilter Filter { get; }

        /// <summary>
        ///     Признак, можно ли закрыть вкладку
        /// </summary>
        bool Closable { get; }

        /// <summary>
        ///     Признак, можно ли обновить данные таба
        /// </summary>
        bool Refreshable { get; }

        /// <summary>
        ///     Событие, происходящее перед закрытием вкладки
        /// </summary>
        /// <param name="closingParams">Параметры закрытия</param>
        /// <returns>Результат проверки возможности закрытия</returns>
        ClosingResult Closing(ClosingParams closingParams);

        /// <summary>
        ///     Метод вызывается при закрытии таба
        /// </summary>
        void Closed();

        /// <summary>
        ///     Текст для заголовка вкладки
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        ///     Метод, вызываемый при активации/деактивации таба
        /// </summary>
        /// <param name="activated">true - таб активировался, false - таб деактивировался</param>
        void Activated(bool activated);

        /// <summary>
        ///     Событие, генерирующееся при возникновения желания закрыть таб
        /// </summary>
        event DelegateNeedClose NeedClose;

        /// <summary>
        ///     Событие, генерирующееся при возникновении необходимости обновления таба
        /// </summary>
        event DelegateTab NeedRefresh;

        /// <summary>
        /// Reloads the tab's data; hosts should check Refreshable before calling.
        /// </summary>
        void Refresh();

        /// <summary>
        ///     Событие, генерирующееся при необходимости сфокусировать главное окно на данном табе
        /// </summary>
        event DelegateTab NeedSelect;

        /// <summary>
        ///     Событие, которое генерируется при изменении имени таба
        /// </summary>
        event DelegateTab NameChanged;

        /// <summary>
        ///     Значок закладки
        /// </summary>
        BitmapFrame Icon { get; }


        /// <summary>
        /// Raised with the tab itself so the host can read Icon again.
        /// </summary>
        event DelegateTab IconChanged;

        /// <summary>
        ///     Событие, генерирующееся при необходимости создать новый Tab
        /// </summary>
        /// <remarks>
        ///     Позволяет таб "запросить" из главного окна создание нового таба
        /// </remarks>
        event DelegateCreateTab CreateTab;

        /// <summary>
        ///     Событие, генерирующееся при необходимости создать новый Modal Window
        /// </summary>
        event DelegateCreateModalWindow CreateModalWindow;

        /// <summary>
        /// Настройка отображения Modal Window из таба.
        /// Вызывается перед выводом окна на экран
        /// </summary>
        /// <param name="welvolorWindow">Диалоговое окно для настройки</param>
        /// <param name="filter">Фильтр таба</param>
        void SetupWindow(DialogWindow welvolorWindow, IFilter filter);

        /// <summary>
        /// Результат, передаваемый из Modal Window в таб после его закрытия
        /// </summary>
        object Result { get; }

        /// <summary>
        /// Метод, вызываемый табом, для того, чтоб узнать, показывается таб в модальном окне, или в главном.
        /// Вызывается только, если у таба выставлена опция, что он может показываться и в том, и в другом
        /// </summary>
        event Func<bool> IsInWindow;
    }

    /// <summary>
    ///     Обработчик события, генерируемого при выдаче сообщений табами.
    /// </summary>
    /// <param name="tab">Источник сообщения</param>
    public delegate void DelegateTab(ITab tab);

    /// <summary>
    ///     Обработчик события, генерируемого при необходимости закрытия таба
    /// </summary>
    /// <param name="tab">Таб, у которого было выдано сообщение о необходимости закрытия</param>
    /// <param name="resultSelected">
    ///     true - нажата кнопка OK или есть аналогичный выбор
    ///     false - нажата кнопка СlOSE  или есть аналогичный выбор, сохранение результата не требуется.
    /// </param>
    public delegate void DelegateNeedClose(ITab tab, bool resultSelected = false);

    /// <summary>
    ///     Обработчик события, генерируемого при необходимости создать новый таб
    /// </summary>
    /// <param name="callerTab">Таб, из которого запрашивают таб</param>
    /// <param name="tabType">Тип создаваемого таба</param>
    /// <param name="filter">Фильтр для таба</param>
    public delegate void DelegateCreateTab(ITab callerTab, Type tabType, IFilter filter, bool autoSelect = true);

    /// <summary>
    ///     Обработчик события, генерируемого при необходимости создать новый модальный dialog window
    /// </summary>
    /// <param name="callerTab">Таб, из которого запрашивают таб</param>
    /// <param name="tabType">Тип создаваемого таба</param>
    /// <param name="filter">Фильтр для таба</param>
    public delegate ModalDialogResult DelegateCreateModalWindow(ITab callerTab, Type tabType, IFilter filter);

    /// <summary>
    ///     Обработчик события начала длительной операции
    /// </summary>
    /// <param name="description">описание длительной операции</param>
    /// <returns>хэндл на созданную пользователем операцию</returns>
    public delegate ProgressHandle DelegateStartOperation(ProgressDescription description = null);

    /// <summary>
    ///     Обработчик события текущего информацинного результата выполнения длительной операции
    /// </summary>
    /// <param name="handle">хэндл, созданный при старте выполнения длительной операции</param>
    /// <param name="description">описание операции</param>
    public delegate void DelegateReportProgress(ProgressHandle handle, ProgressDescription description = null);

    /// <summary>
    ///     Обработчик события окончания выполнения длительной операции
    /// </summary>
    /// <param name="handle">Хэндл на операцию</param>
    public delegate void DelegateEndOperation(ProgressHandle handle);
}
