/*
 * A repair applies a sequence of system changes in order and describes itself as the joined
 * descriptions of those changes.
 */
namespace ELLEDEX.Monitor.Installer.Types.Abstract
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    internal abstract class RepairAction
    {
        private readonly IEnumerable<SystemChange> changes;

        protected RepairAction(IEnumerable<SystemChange> changes)
        {
            this.changes = changes;
        }

        public bool Execute()
        {
            foreach (var change in this.changes)
            {
                try
                {
                    // The first change that throws shows an error box and makes Execute return
                    // false; later changes are skipped and nothing undoes the earlier ones.
                    change.ExecuteChange();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("An error occured while applying the fix. The error was: '{0}'",ex.Message), "Pulseway Server Installer", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }

            return true;
        }

        public override string ToString()
        {
            // Each change adds its text plus a newline, so changes described as A and B yield A,
            // newline, B, newline, and a null change adds an empty line.
            return
                this.changes.Aggregate(
                    "",
                    (current, change) => current + ((change == null) ? null : change.ToString()) + Environment.NewLine);
        }
    }
}
