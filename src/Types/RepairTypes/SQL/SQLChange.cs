/*
 * Carries out a SQL repair step. Its one handled case deletes the database named by the Value
 * entry, using a SQLHelper built from InstallerData.Instance.
 */
using System;
using System.Collections.Generic;

using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Helpers;

namespace ELLEDEX.Monitor.Installer.Types.RepairTypes.SQL
{
    class SQLChange : SystemChange
    {
        public SQLChange(String description, Dictionary<String, Object> properties) : base(description, properties) { }

        public override void ExecuteChange()
        {
            switch((SQLChangeType)Properties["ChangeType"])
            {
                case SQLChangeType.DeleteDatabase :
                {
                    // A new helper is built on each run, so it takes the InstallerData settings
                    // current at execution time.
                    SQLHelper sqlHelper = new SQLHelper(InstallerData.Instance);

                    sqlHelper.DeleteDatabase(Properties["Value"].ToString());

                    break;
                }
            }   
        }
    }
}
