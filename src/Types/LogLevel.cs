namespace ELLEDEX.Monitor.Installer.Types
{
    /// <summary>
    /// Event levels from the least to the most severe; the command line sets them as 1 to 5.
    /// </summary>
    internal enum LogLevel
    {
        Audit = 1,
        Information = 2,
        Warning = 3,
        Error = 4,
        Critical = 5
    }
}
