/*
 * Requirement error for missing features. It clears its Tag and gives a two-part Solution: use the
 * Install button once the checks pass, or add the features manually in server manager.
 */
using System;

using ELLEDEX.Monitor.Installer.Types.Abstract;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.Features
{
    class MissingFeatureError : InstallerValidationError
    {
        public MissingFeatureError(Type source, String message) : base(source, message, false) { }

        public override String Tag
        {
            get
            {
                return "";
            }
        }

        public override String Solution
        {
            get
            {
                // Environment.NewLine gives the platform's own line break, and the doubled break
                // puts a blank line between the two solutions.
                return "Solution 1:" + Environment.NewLine + "Once all the requirement checks are passed, to install the missing features press the Install button after closing this dialog." + Environment.NewLine + Environment.NewLine + "Solution 2:" + Environment.NewLine + "Run server manager and manually install the missing features.";
            }
        }
    }
}
