using System.Windows;
using TelraDor;

namespace BelviRo.Services
{
    /// <summary>
    /// Puts the case card into bankruptcy mode: the case is marked as a bankruptcy and the card's
    /// bankruptcy tab is shown and opened.
    /// </summary>
    public class CaseEditorBancruptcySwitchService
    {
        public void SwitchBancruptcyMode(CaseEditor editor, T_ACT act)
        {
            if (act == null) return;

            act.IsBankruptcy = true;
            editor.tabBankruptcy.Visibility = Visibility.Visible;
            editor.tabBankruptcy.IsSelected = true;
        }
    }
}
