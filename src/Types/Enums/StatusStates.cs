namespace ELLEDEX.Monitor.Installer.Types.Enums
{
    /// <summary>
    /// The state of a check, feature or install action. Pending is the default, so an action
    /// that never ran stays Pending.
    /// </summary>
    internal enum StatusStates
    {
        Pending,
        Waiting,
        InProgress,
        Success,
        Fail,
        Warning,
        MissingFeatures
    }
}
