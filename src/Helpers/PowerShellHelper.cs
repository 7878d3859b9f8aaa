using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;

namespace ELLEDEX.Monitor.Installer.Helpers
{
    /// <summary>
    /// Helper methods relating to PowerShell runspaces.
    /// </summary>
    internal class PowerShellHelper: IDisposable
    {
        #region Fields

        /// <summary>
        /// Both are created by each RunScriptWithServerModule call; a second call on the same
        /// instance disposes the earlier ones first.
        /// </summary>
        private Pipeline pipeline = null;
        private Runspace runspace = null;

        #endregion

        /// <summary>
        /// Disposes all used resources by helper instance.
        /// </summary>
        public void Dispose()
        {
            // The runspace is closed before it is disposed; the pipeline is disposed last.
            if (runspace != null)
            {
                if (runspace.RunspaceStateInfo.State == RunspaceState.Opened)
                {
                    runspace.Close();
                }
                runspace.Dispose();
            }

            if (pipeline != null)
            {
                pipeline.Dispose();
            }
        }

        /// <summary>
        /// Runs the given script which requires the 'servermanager' PowerShell module
        /// and returns the result returned by the script.
        /// </summary>
        /// <param name="script">The script to be run</param>
        /// <param name="parameters">Parameters to set for the script</param>
        /// <returns>A collection of objects returned by the script</returns>
        public List<PSObject> RunScriptWithServerModule(string script, params string[] parameters)
        {
            // Any failure, including the module import or the script itself, is thrown to the
            // caller, so an error is never taken for the script's output.
            Dispose();
            InitialSessionState initialSettings = InitialSessionState.CreateDefault();
            initialSettings.ImportPSModule(new[] { "servermanager" });
            runspace = RunspaceFactory.CreateRunspace(initialSettings);
            runspace.Open();

            pipeline = runspace.CreatePipeline();

            Command command = new Command(script);
            if (parameters != null && parameters.Length > 0)
            {
                foreach (var item in parameters)
                {
                    // A null name adds each value as a positional argument, in the order
                    // given.
                    command.Parameters.Add(null, item);
                }
            }

            pipeline.Commands.Add(command);

            return pipeline.Invoke().ToList();
        }
    }
}
