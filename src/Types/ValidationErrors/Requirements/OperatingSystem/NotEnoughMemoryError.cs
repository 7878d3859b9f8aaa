/*
 * Requirement error for too little memory. Its Solution tells the user to add memory or raise a
 * virtual machine's allocation, stating the minimum from InstallerData.MINIMUM_RAM.
 */
using System;

using System.Management;
using System.Runtime.InteropServices;

using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Types.RepairActions;
using ELLEDEX.Monitor.Installer.Types.RepairTypes.Registry;
using ELLEDEX.Monitor.Installer.Types.RepairTypes.OperatingSystem;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.OperatingSystem
{
    class NotEnoughMemoryError : InstallerValidationError
    {
        public NotEnoughMemoryError(Type source, String message) : base(source, message, false) { }

        public override string Solution
        {
            get
            {
                // MINIMUM_RAM is joined to the text unchanged and followed by " MBs", so it is
                // read as megabytes. For example, 4096 shows as "4096 MBs".
                return @"In order to increase the RAM memory you will need to add more memory banks to the computer, or if the operating system is under a virtualization hypervisor increase the dedicated memory to: " + InstallerData.MINIMUM_RAM + " MBs";
            }
        }
    }
}
