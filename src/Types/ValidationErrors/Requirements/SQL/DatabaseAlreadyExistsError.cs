/*
 * Validation error raised when the product's SQL database already exists, offering a repair that
 * deletes it.
 */
namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.SQL
{
    using System;
    using System.Collections.Generic;
    using ELLEDEX.Monitor.Installer.Types.RepairTypes.SQL;
    using ELLEDEX.Monitor.Installer.Types.RepairActions;
    using ELLEDEX.Monitor.Installer.Types.Abstract;

    class DatabaseAlreadyExistsError : InstallerValidationError
    {
        public DatabaseAlreadyExistsError(Type source, string message) : base(source, message, false)
        {


            // The database name is fixed, so the repair always targets the product's database.
            var arguments = new Dictionary<string, object>
            {
                {"ChangeType", SQLChangeType.DeleteDatabase},
                {"Value", InstallerData.SQL_DATABASE_NAME}
            };

            // The repair carries one SQLChange of type DeleteDatabase, and its description names
            // the same database as the Value argument.
            RepairActions.Add(new SQLRepair(new List<SQLChange>
            {
                new SQLChange($"Delete the '{InstallerData.SQL_DATABASE_NAME}' database.",arguments)
            }));
        }
    }
}
