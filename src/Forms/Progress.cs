namespace ELLEDEX.Monitor.Installer.Forms
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A small borderless window that shows a message while the wizard does blocking work.
    /// </summary>
    internal class Progress : Form
    {
        private readonly Label messageLabel;

        public Progress()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            // No close box, so the user cannot dismiss the window while the work it reports is
            // still running.
            ControlBox = false;
            ShowInTaskbar = false;
            // Kept above other windows so the message stays visible.
            TopMost = true;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(300, 60);
            Text = "Jalnelin Server Installer";

            messageLabel = new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter
            };
            Controls.Add(messageLabel);
        }

        public void SetMessage(string message)
        {
            messageLabel.Text = message;
        }
    }
}
