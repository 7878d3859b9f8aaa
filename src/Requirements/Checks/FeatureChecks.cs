/*
 * Checks the Windows features the product needs. It reports one error for each feature that has
 * been removed from the system. Only when nothing has been removed does it report one error for
 * each feature that is not installed. Any exception becomes a single critical error.
 */
namespace ELLEDEX.Monitor.Installer.Requirements.Checks
{
    using System;
    using System.Collections.Generic;

    using ELLEDEX.Monitor.Installer.Features;
    using ELLEDEX.Monitor.Installer.Requirements.Abstract;
    using ELLEDEX.Monitor.Installer.Types.Abstract;
    using ELLEDEX.Monitor.Installer.Types.Enums;
    using ELLEDEX.Monitor.Installer.Types.ValidationErrors;
    using ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.Features;

    internal class FeatureChecks 
        : RequirementCheck
    {
        public FeatureChecks()
            : base("Installed Features Checks")
        {
        }

        public override List<InstallerValidationError> ExecuteCheck()
        {
            try
            {
                State = StatusStates.InProgress;
                // Clearing first keeps a rerun from reporting errors left over from an earlier
                // run.
                Errors.Clear();

                var engine = new WindowsFeatureEngine();
                var removedWindowsFeatures = engine.GetRemovedWindowsFeatures();

                // Removed features take precedence: missing features are queried only when nothing
                // is removed, so two removed features give two RemovedFeatureError entries and no
                // missing-feature errors at all.
                if (removedWindowsFeatures.Count == 0)
                {
                    var missingFeatures = engine.GetMissingWindowsFeatures();

                    if (missingFeatures.Count > 0)
                    {
                        foreach (var feature in missingFeatures)
                        {
                            Errors.Add(new MissingFeatureError(GetType(),string.Format("{0} is not installed.", feature.DisplayName)));
                        }
                    }
                }
                else
                {
                    foreach (var feature in removedWindowsFeatures)
                    {
                        Errors.Add(new RemovedFeatureError(GetType(),string.Format("{0} is not available.", feature.DisplayName)));
                    }
                }
            }
            catch (Exception ex)
            {
                Errors.Add(new CriticalError(GetType(), ex.Message));
            }

            // This runs after the catch as well, so a check that threw still gets its result and
            // state updated.
            UpdateResultAndState();
            return Errors;
        }
    }
}
