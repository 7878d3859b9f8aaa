/*
 * Wraps a set of IIS changes in one repair action, so the base class receives only IISChange items
 * from this type.
 */
using System.Collections.Generic;

using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Types.RepairTypes.IIS;

namespace ELLEDEX.Monitor.Installer.Types.RepairActions
{
    class IISRepair : RepairAction
    {
        public IISRepair(IEnumerable<IISChange> changes) : base(changes) { }
    }
}
