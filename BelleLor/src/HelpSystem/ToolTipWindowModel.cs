/*
 * Data behind the tooltip window: the element id, its help text, whether editing is allowed, and a
 * command that writes the current text back through HelpProcessor.Default.SaveConfiguration.
 */
using System;
using BelleLor.HelpSystem;

namespace BelleLor.HelpSystem
{
    public class ToolTipWindowModel
    {
        public ToolTipWindowModel()
        {
            L.Debug();
            L.Debug("Enter method:");
            try
            {
                // The lambda reads FrameworkElementId and ToolTip when the command runs, not when
                // it is built, so the values set by the object initializer and later edits are
                // saved.
                SaveChanges = new CommandHandler(() =>
                {
                    HelpProcessor.Default.SaveConfiguration(this.FrameworkElementId, ToolTip);
                });
            }
            catch (Exception ex)
            {
                L.Exception(ex, "General exception");
                throw;
            }
            finally
            {
                L.Debug("Leave method");
                L.Debug();
            }
        }

        public string ToolTip { get; set; }

        public bool EnableEdit { get; set; }

        public CommandHandler SaveChanges { get; private set; }

        public string FrameworkElementId { get; set; }
    }
}
