/*
 * Carries out an operating system repair step chosen by the ChangeType entry. Its one handled case
 * restarts the machine by launching the shutdown command.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using ELLEDEX.Monitor.Installer.Types.Abstract;

namespace ELLEDEX.Monitor.Installer.Types.RepairTypes.OperatingSystem
{
    class OperatingSystemChange : SystemChange
    {
        public OperatingSystemChange(String description, Dictionary<String, Object> properties) : base(description, properties) { }

        public override void ExecuteChange()
        {
            switch((OperatingSystemChangeType)Properties["ChangeType"])
            {
                case OperatingSystemChangeType.Restart :
                {
                    // The arguments ask for a restart after a 15 second delay. Start does not wait
                    // for the process, so ExecuteChange returns before the reboot.
                    Process process = new Process() 
                    { 
                        StartInfo = { UseShellExecute = true, FileName = "shutdown", Arguments = "-r -t 15" }
                    };

                    process.Start();

                    break;
                }
            }
        }
    }
}
