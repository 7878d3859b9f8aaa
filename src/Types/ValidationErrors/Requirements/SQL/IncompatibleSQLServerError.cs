/*
 * Validation error for a SQL Server below the supported version. Its Solution names
 * InstallerData.SQLMinimumVersion, read each time the text is requested.
 */
namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.SQL
{
    using System;
    using ELLEDEX.Monitor.Installer.Types.Abstract;

    class IncompatibleSQLServerError : InstallerValidationError
    {
        public override string Solution => "In order to have a supported SQL Server you need to upgrade your SQL Server to version: " +
                                           $"{InstallerData.SQLMinimumVersion}" + " by applying all service packs and updates.";

        public IncompatibleSQLServerError(Type source, string message) : base(source, message, false)
        {

        }
    }
}
