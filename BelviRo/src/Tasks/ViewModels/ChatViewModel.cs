/*
 * Keeps an in-memory list of chat messages for a parent item and lets the user append the text
 * typed into Text as a new message. AddMessageCommand is enabled only while Text has
 * non-whitespace content and the parent is not read-only, and the Text setter re-runs that check.
 * AddMessage finds the employee linked to the logged-in user and builds a message marked Mine,
 * stamped with the date from the data context. It then appends the message, clears the input and
 * moves the list view's current item to the new message.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using BelleLor;
using System.Windows.Data;

namespace BelviRo.Tasks.ViewModels
{
    public class ChatViewModel 
        : ViewModelBase<ChatViewModel>
    {
        public ChatViewModel(IViewManager viewManager, IViewModelBaseObject parent)
        {
            _viewManager = viewManager;
            _parentModel = parent;
            // The predicate reads both Text and the parent's IsReadOnly, and it is re-evaluated
            // whenever the Text setter raises OnCanExecuteChanged.
            this.AddMessageCommand = new CommandHandler(
                () => AddMessage(),
                () => !String.IsNullOrWhiteSpace(this.Text) && !_parentModel.IsReadOnly);
        }


        readonly IViewManager _viewManager;
        readonly IViewModelBaseObject _parentModel;

        readonly ObservableCollection<ChatMessage> _Messages = new ObservableCollection<ChatMessage>();
        public ObservableCollection<ChatMessage> Messages { get { return _Messages; } }

        /// <summary>
        /// CollectionViewSource.GetDefaultView returns the same view for the same collection on
        /// every call, so moving its current item changes the selection in any list bound to
        /// Messages.
        /// </summary>
        public ListCollectionView MessagesView { get { return (ListCollectionView)CollectionViewSource.GetDefaultView(this.Messages); } }

        string _Text;
        public string Text
        {
            get { return _Text; }
            set
            {
                _Text = value;
                OnPropertyChanged(x => x.Text);
                // Needed because the command's enabled state depends on Text; without this, the
                // button would not follow what is typed.
                AddMessageCommand.OnCanExecuteChanged(this);
            }
        }

        public CommandHandler AddMessageCommand { get; private set; }
        private void AddMessage()
        {
            L.Debug(); L.Debug("Enter method");
            try
            {
                // Whitespace-only input returns early, before any database connection is opened.
                if (String.IsNullOrWhiteSpace(this.Text)) return;
                using (var dc = new TelraDor.VeltatecDataContext(DbSettingsCtrl.ConnectionString))
                {
                    // Takes the first employee whose linked users include the logged-in user's ID;
                    // a user with no employee record gets the exception below, which the catch
                    // block shows in a dialog.
                    var emploee = dc.T_MINISTRY_EMPLOYEEs.Where(x => x.T_USERs.Select(u => u.ID).Contains(LoginCtrl.m_LoggedInUser.ID)).FirstOrDefault();
                    if (emploee == null) throw new UserMessageException("Авторизованный пользователь не является сотрудником. Обратитесь к администратору системы.");
                    // Id 0 and Mine mark a locally created message; the timestamp comes from the
                    // data context instead of the local clock, and the name is the employee's
                    // short form built from surname, name and patronymic.
                    var message = new ChatMessage(0, ChatMessage.MessageMembership.Mine) { DateTime = dc.GetSystemDate(), EmploeeId = emploee.ID, Text = this.Text, EmploeeName = TelraDor.VeltatecDataContext.GetPersonShortName(emploee.SURNAME, emploee.NAME, emploee.PATRONYMIC) };
                    Messages.Add(message);
                    // Clearing Text goes through the setter, so the command is disabled again
                    // until new text is typed.
                    Text = null;
                    // Done after Add so that the message is already in the view when it becomes
                    // the current item.
                    MessagesView.MoveCurrentTo(message);
                }
            }
            catch (Exception e) //Тотальный перехват всех исключений, что бы отображать их пользователю.
            {
                L.Exception(e, "General exception");
                _viewManager.ShowException(this, e);
            }
            finally
            {
                L.Debug("Leave method"); L.Debug();
            }
        }


        public override string Title
        {
            get { return "Сообщения чата"; }
            set { }
        }

        public class ChatMessage : ViewModelBaseObject<ChatMessage>
        {
            public enum MessageMembership
            {
                Mine,
                Others
            }

            public ChatMessage(long id, MessageMembership membership)
                : base(id)
            {
                this._messageMembership = membership;
            }

            MessageMembership _messageMembership;
            public MessageMembership Membership { get { return _messageMembership; } private set { _messageMembership = value; } }

            string _Text;
            public string Text { get { return _Text; } set { _Text = value; } }

            DateTime _dateTime;
            public DateTime DateTime { get { return _dateTime; } set { _dateTime = value; } }
            /// <summary>
            /// Format puts the time first, then two spaces, then day.month.year, e.g. 14:05
            /// followed by 03.02.2024-style digits.
            /// </summary>
            public string DateTimeString { get { return DateTime.ToString("HH:mm  dd.MM.yyyy"); } }

            string _EmploeeName;
            public string EmploeeName { get { return _EmploeeName; } set { _EmploeeName = value; } }

            long _EmploeeId;
            public long EmploeeId { get { return _EmploeeId; } set { _EmploeeId = value; } }

            public override string Title
            {
                // Combines sender, the DateTime in its default culture format inside brackets, and
                // the text, as "Name[date]: text".
                get { return String.Format("{0}[{1}]: {2}", EmploeeName, DateTime, Text); }
                set {  }
            }
            public override bool IsReadOnly
            {
                get { return false; }
            }
        }
    }
}
