namespace ELLEDEX.Monitor.Installer.Types.Enums
{
    /// <summary>
    /// The classified operating system, ordered so that a newer system compares greater.
    /// </summary>
    internal enum OperatingSystemVersion
    {
        UnsupportedOperatingSystem,
        WindowsServer2008,
        WindowsServer2012OrHigher
    }
}
