/*
 * Groups a download's URL and MD5 checksum with the install steps to go back to or on to; only the
 * class itself can set these values.
 */
namespace ELLEDEX.Monitor.Installer.Types
{
    using Enums;

    class DownloadJob
    {
        public InstallSteps BackStep { get; private set; }
        public InstallSteps NextStep { get; private set; }

        public string DownloadURL { get; private set; }
        public string DownloadMD5 { get; private set; }

        public DownloadJob()
        {
            
        }
    }
}
