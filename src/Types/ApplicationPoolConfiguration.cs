/*
 * Holds the settings for an IIS application pool. Create fills them with fixed values: auto-start,
 * integrated pipeline, runtime v4.0, LocalSystem identity and no idle timeout.
 */
namespace ELLEDEX.Monitor.Installer.Types
{
    using System;
    using Microsoft.Web.Administration;

    public struct ApplicationPoolConfiguration
    {
        public bool AutoStart;
        public ManagedPipelineMode ManagedPipelineMode;
        public string ManagedRuntimeVersion;
        public ProcessModelIdentityType IdentityType;
        public TimeSpan IdleTimeout;
        public TimeSpan RestartTime;

        public static ApplicationPoolConfiguration Create(int restartTime = 7200)
        {
            return new ApplicationPoolConfiguration
            {
                AutoStart = true,
                ManagedPipelineMode = ManagedPipelineMode.Integrated,
                ManagedRuntimeVersion = "v4.0",
                IdentityType = ProcessModelIdentityType.LocalSystem,
                IdleTimeout = TimeSpan.Zero,
                RestartTime = TimeSpan.FromMinutes(
                    restartTime)
            };
       }
    }
}
