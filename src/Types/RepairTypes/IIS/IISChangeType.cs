namespace ELLEDEX.Monitor.Installer.Types.RepairTypes.IIS
{
    /// <summary>
    /// The kinds of IIS change a repair can record.
    /// </summary>
    enum IISChangeType
    {
        RemoveWebsite,
        RemoveApplicationPool,
        ClearWebsiteBinding
    }
}
