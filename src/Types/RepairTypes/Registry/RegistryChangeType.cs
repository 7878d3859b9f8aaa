namespace ELLEDEX.Monitor.Installer.Types.RepairTypes.Registry
{
    /// <summary>
    /// Whether a registry repair adds or removes.
    /// </summary>
    enum RegistryChangeType
    {
        Add,
        Remove
    }
}
