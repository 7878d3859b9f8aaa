/*
 * Wraps a set of registry changes in one repair action, so the base class receives only
 * RegistryChange items from this type.
 */
using System.Collections.Generic;

using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Types.RepairTypes.Registry;

namespace ELLEDEX.Monitor.Installer.Types.RepairActions
{
    class RegistryRepair : RepairAction
    {
        public RegistryRepair(IEnumerable<RegistryChange> changes) : base(changes) { }
    }
}
