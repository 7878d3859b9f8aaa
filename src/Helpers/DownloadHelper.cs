namespace ELLEDEX.Monitor.Installer.Helpers
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using ELLEDEX.Monitor.Installer.Types;

    /// <summary>
    /// The helper is a singleton-style wrapper: each new instance replaces the static Instance
    /// reference.
    /// </summary>
    class DownloadHelper : IDisposable
    {
        static DownloadHelper instance;
        readonly WebClient client;
        readonly Stopwatch stopwatch;

        public DownloadHelper()
        {
            instance = this;
            
            client = new WebClient();
            // The system default proxy is used so downloads work behind configured proxies.
            client.Proxy = WebRequest.DefaultWebProxy;
            stopwatch = new Stopwatch();

            // Add the appropriate event handlers.
            client.DownloadProgressChanged += OnInternalDownloadProgressChanged;
            client.DownloadFileCompleted += OnInternalDownloadCompleted;
        }

        /// <summary>
        /// Triggered when the download progress is changed.
        /// </summary>
        public event DownloadProgressChangedEventHandler OnDownloadProgressChanged;

        /// <summary>
        /// Triggered when the download is completed.
        /// </summary>
        public event AsyncCompletedEventHandler OnDownloadCompleted;

        /// <summary>
        /// Returns the time since the download was started.
        /// </summary>
        public TimeSpan Elapsed
        {
            get { return stopwatch.Elapsed; }
        }

        public static DownloadHelper Instance
        {
            get { return instance; }
        }

        public void Dispose()
        {
            if (client == null) return;

            // A busy download is cancelled before the client is disposed.
            if (client.IsBusy) client.CancelAsync();
            client.Dispose();

            if (stopwatch == null) return;

            if (stopwatch.IsRunning) stopwatch.Stop();
        }

        /// <summary>
        /// Begins downloading a file asynchronously.
        /// </summary>
        /// <param name="url">The url of the file to download.</param>
        /// <param name="targetFileName">The target file path.</param>
        public void DownloadFile(string url, string targetFileName)
        {
            stopwatch.Reset();
            stopwatch.Start();
            
            // Create the hosting folder
            if (!Directory.Exists(InstallerData.INSTALL_DIR)) Directory.CreateDirectory(InstallerData.INSTALL_DIR);

            // Delete the existing file
            if (File.Exists(targetFileName)) File.Delete(targetFileName); 

            // The call returns immediately. Completion or failure arrives through
            // OnDownloadCompleted, where the error is in e.Error.
            client.DownloadFileAsync(new Uri(url), targetFileName);
        }

        /// <summary>
        /// Triggered when a download is completed.
        /// </summary>
        private void OnInternalDownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Elapsed stops advancing once the download finishes, whether it succeeded, failed or
            // was cancelled.
            stopwatch.Stop();
            if (OnDownloadCompleted != null)
            {
                // The WebClient is passed through as the sender, not this helper.
                OnDownloadCompleted.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Triggered when the download progress is changed.
        /// </summary>
        private void OnInternalDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (OnDownloadProgressChanged != null)
            {
                OnDownloadProgressChanged.Invoke(sender, e);
            }
        }
    }
}
