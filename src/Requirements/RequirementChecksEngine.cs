/*
 * Holds the ordered requirement checks and runs them in one of two ways. They can run on a
 * background thread that reports the outcome through the fail and complete events, or inline for a
 * caller that enumerates the errors. Initialize must run first, since it builds the list that
 * every other member reads.
 */
namespace ELLEDEX.Monitor.Installer.Requirements
{
    using System.Linq;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Threading;

    using ELLEDEX.Monitor.Installer.Requirements.Abstract;
    using ELLEDEX.Monitor.Installer.Requirements.Checks;
    using ELLEDEX.Monitor.Installer.Types.Abstract;

    internal class RequirementChecksEngine
    {
        public delegate void RequirementCheckComplete();

        public delegate void RequirementCheckFail();

        /// <summary>
        /// When true, the background run stops at the first check with a non-warning error instead
        /// of running the rest.
        /// </summary>
        public bool StopOnFail;

        private bool failed;

        private BindingList<RequirementCheck> requirementChecks;

        public event RequirementCheckFail OnRequirementCheckFail;

        public event RequirementCheckComplete OnRequirementCheckComplete;

        public void Initialize()
        {
            this.requirementChecks = new BindingList<RequirementCheck>
            {
                new OperatingSystemChecks(),
                new SQLServerChecks(),
                new NetworkChecks(),
                new LicenseChecks(),
                new IISChecks(),
                new FeatureChecks()
            };

            StopOnFail = false;
            failed = false;
        }

        public void ExecuteChecks()
        {
            // The events are raised on this new thread, not on the thread that called
            // ExecuteChecks.
            var requirementChecksThread = new Thread(InternalExecuteChecks);
            requirementChecksThread.Start();
        }

        public IEnumerable<InstallerValidationError> ExecuteChecksInSameThread()
        {
            // SelectMany is lazy: nothing runs until the result is enumerated, and each
            // enumeration runs every check again.
            return requirementChecks.SelectMany(check => check.ExecuteCheck());
        }

        private void InternalExecuteChecks()
        {
            // Select is lazy as well, so the checks run one at a time as the loop advances. A
            // check counts as failed only if it has at least one error that is not a warning. With
            // StopOnFail set, the first such check ends the loop and later checks never run.
            foreach (var errors in requirementChecks.Select(check => check.ExecuteCheck()).Where(errors => errors.Count(error => !error.Warning) > 0))
            {
                if (StopOnFail)
                {
                    Failed();
                    return;
                }

                failed = true;
            }

            if (failed)
            {
                Failed();
                return;
            }

            Completed();
        }

        private void Failed()
        {
            // Notify the UI for the failure of the requirement checks.
            if (OnRequirementCheckFail != null)
            {
                OnRequirementCheckFail();
            }
        }

        private void Completed()
        {
            // Notify the UI for the successfull completion of the requirement checks.
            if (OnRequirementCheckComplete != null)
            {
                OnRequirementCheckComplete();
            }
        }

        public BindingList<RequirementCheck> GetDataSource()
        {
            return this.requirementChecks;
        }

        public void GetDetailMessageBox(int index)
        {
            this.requirementChecks[index].ShowDetail();
        }

        public IEnumerable<InstallerValidationError> GetValidationErrors()
        {
            return this.requirementChecks.SelectMany(check => check.GetValidationErrors());
        }
    }
}
