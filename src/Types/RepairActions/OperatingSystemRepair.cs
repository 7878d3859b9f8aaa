/*
 * Wraps a set of operating system changes in one repair action, so the base class receives only
 * OperatingSystemChange items from this type.
 */
using System.Collections.Generic;

using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Types.RepairTypes.OperatingSystem;

namespace ELLEDEX.Monitor.Installer.Types.RepairActions
{
    class OperatingSystemRepair : RepairAction
    {
        public OperatingSystemRepair(IEnumerable<OperatingSystemChange> changes) : base(changes) { }
    }
}
