namespace ELLEDEX.Monitor.Installer.Types.Enums
{
    /// <summary>
    /// Codes of the events reported to the web service.
    /// </summary>
    internal enum EventCode
    {
        ParameterInformation = 1,
        UnknownLogLevel = 2,
        IISStartError = 3,
        ServiceError = 4,
        InvalidMD5Hash = 5,
        DownloadEvent = 6
    }
}
