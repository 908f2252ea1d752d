/*
 * Backs a dialog that asks for confirmation before a database update. It holds an Agree flag that
 * a validation rule flags with a message while it is false. It also holds optional text fields
 * whose Visibility properties collapse when the text is null or whitespace. Each text setter
 * raises change notifications for both the text and its Visibility property, so bound views
 * refresh together.
 */
using System.Windows;
using BelviRo.Validation;
using BelleLor;

namespace BelviRo.ViewModels
{
	public class ConfirmUpdateViewModel : ValidatingScreen, IDialogWindowContent, IHaveWindowSettings, IHaveDialogWindowSettings
	{
		public ConfirmUpdateViewModel()
		{
			DisplayName = "Предупреждение перед обновлением БД";

			Agree = false;

			// The rule's condition holds while Agree is false, and Agree starts false above, so a
			// fresh dialog begins in the failing state until the user ticks agreement.
			AddValidationRule(() => Agree).Condition(() => Agree == false).Message("Необходимо согласие для совершения обновления");
		}

		bool _Agree;
		public bool Agree
		{
			get { return _Agree; }
			set
			{
				_Agree = value;
				NotifyOfPropertyChange(() => Agree);
			}
		}

		string _TopTextMessage;
		public string TopTextMessage
		{
			get { return _TopTextMessage; }
			set
			{
				_TopTextMessage = value;
				NotifyOfPropertyChange(() => TopTextMessage);
				// The Visibility property is computed and has no setter, so this extra
				// notification is the only thing that makes the view re-read it when the text
				// changes.
				NotifyOfPropertyChange(() => TopTextMessageVisibility);
			}
		}

		public Visibility TopTextMessageVisibility
		{
			get { return string.IsNullOrWhiteSpace(TopTextMessage) ? Visibility.Collapsed : Visibility.Visible; }
		}

		string _CurrentVersion;
		public string CurrentVersion
		{
			get { return _CurrentVersion; }
			set
			{
				_CurrentVersion = value;
				NotifyOfPropertyChange(() => CurrentVersion);
				NotifyOfPropertyChange(() => CurrentVersionVisibility);
			}
		}

		public Visibility CurrentVersionVisibility
		{
			// Reads the field directly; the result is the same as going through CurrentVersion.
			get { return string.IsNullOrWhiteSpace(_CurrentVersion) ? Visibility.Collapsed : Visibility.Visible; }
		}

		string _ProposalVersion;
		public string ProposalVersion
		{
			get { return _ProposalVersion; }
			set
			{
				_ProposalVersion = value;
				NotifyOfPropertyChange(() => ProposalVersion);
				NotifyOfPropertyChange(() => ProposalVersionVisibility);
			}
		}

		public Visibility ProposalVersionVisibility
		{
			get { return string.IsNullOrWhiteSpace(_ProposalVersion) ? Visibility.Collapsed : Visibility.Visible; }
		}

		public void OnApply()
		{
			// OnApply only writes debug log lines and changes no state.
			L.Debug("");
			L.Debug("Enter method:}");
			L.Debug("Leave method");
			L.Debug("");
		}

		public WindowSettings WindowSettings
		{
			get { return new WindowSettings { SizeToContent = System.Windows.SizeToContent.WidthAndHeight }; }
		}

		public DialogWindowSettings DialogWindowSettings
		{
			// The built-in apply button is hidden.
			get { return new DialogWindowSettings { HideApplyButton = true }; }
		}
	}
}
