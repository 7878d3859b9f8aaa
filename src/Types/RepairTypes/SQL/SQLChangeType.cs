namespace ELLEDEX.Monitor.Installer.Types.RepairTypes.SQL
{
    /// <summary>
    /// The only SQL change a repair can make.
    /// </summary>
    enum SQLChangeType
    {
        DeleteDatabase
    }
}
