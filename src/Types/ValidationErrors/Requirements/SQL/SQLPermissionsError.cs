/*
 * Validation error for missing SQL rights. Its Solution names the account to fix and is built on
 * each read: the current Windows user when Windows authentication is on, otherwise the configured
 * SQL username.
 */
namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.SQL
{
    using System;
    using ELLEDEX.Monitor.Installer.Types.Abstract;

    class SQLPermissionsError : InstallerValidationError
    {
        public SQLPermissionsError(Type source, string message) : base(source, message, false)
        {
            
        }

        public override string Solution => "Using SQL Server Management Studio make sure user: " +
                                           $"{(InstallerData.Instance.SQLUseWindowsAuthentication ? Environment.UserName : InstallerData.Instance.SQLUsername)} has database creation, alteration and login rights";
    }
}
