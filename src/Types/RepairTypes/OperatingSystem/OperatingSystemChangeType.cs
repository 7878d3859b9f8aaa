namespace ELLEDEX.Monitor.Installer.Types.RepairTypes.OperatingSystem
{
    /// <summary>
    /// The only operating system change a repair can request.
    /// </summary>
    enum OperatingSystemChangeType
    {
        Restart
    }
}
