/*
 * Requirement error for a missing .NET Framework 4.5. Its Solution text sends the user to a
 * download page to install it.
 */
using System;
using System.Linq;

using ELLEDEX.Monitor.Installer.Types.Abstract;

namespace ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.OperatingSystem
{
    class NET45IsMissing : InstallerValidationError
    {
        public NET45IsMissing(Type source, String message) : base(source, message, false) { }
        public override string Solution
        {
            get
            {
                return @"Download and install .NET Framework 4.5 from here: https://www.microsoft.com/en-us/download/details.aspx?id=30653";
            }
        }
    }
}
