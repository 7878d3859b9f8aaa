namespace ELLEDEX.Monitor.Installer.Controls
{
    using System.Windows.Forms;
    using ELLEDEX.Monitor.Installer.Types.Enums;

    /// <summary>
    /// A tab control whose pages the user cannot pick: only SelectPage changes the page, so the
    /// wizard buttons decide the flow.
    /// </summary>
    internal class UnselectableTabControl : TabControl
    {
        private bool selectingPage;

        /// <summary>
        /// Shows the page of the given step; the step value is the page index.
        /// </summary>
        public void SelectPage(InstallSteps step)
        {
            selectingPage = true;
            try
            {
                SelectedIndex = (int) step;
            }
            finally
            {
                selectingPage = false;
            }
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            // Clicks and keyboard shortcuts are refused once the control is shown.
            if (Created && !selectingPage)
            {
                e.Cancel = true;
                return;
            }
            base.OnSelecting(e);
        }
    }
}
