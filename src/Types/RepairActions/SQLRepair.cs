/*
 * Wraps a set of SQL changes in one repair action, so the base class receives only SQLChange items
 * from this type.
 */
using System.Collections.Generic;

using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Types.RepairTypes.SQL;

namespace ELLEDEX.Monitor.Installer.Types.RepairActions
{
    class SQLRepair : RepairAction
    {
        public SQLRepair(IEnumerable<SQLChange> changes) : base(changes) { }
    }
}
