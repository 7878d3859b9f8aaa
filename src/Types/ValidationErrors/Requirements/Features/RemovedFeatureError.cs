/*
 * Requirement error for a removed feature; it overrides Tag with an empty string and keeps the
 * base Solution.
 */
using System;

using ELLEDEX.Monitor.Installer.Types.Abstract;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.Features
{
    class RemovedFeatureError : InstallerValidationError
    {
        public RemovedFeatureError(Type source, String message) : base(source, message, false) { }
        public override string Tag
        {
            get { return ""; }
        }
    }
}
