/*
 * Runs the operating-system stage of the installer's prerequisite checks and collects its errors
 * and warnings in the inherited Errors list. ExecuteCheck first fills in the OS version and server
 * flag on the shared InstallerData instance if they are not already set. It then checks memory
 * through WMI, 64-bit, server edition, supported version and pending restart. After that it checks
 * SCHANNEL registry settings for weak protocols, ciphers and key exchange, a leftover install
 * folder and a certificate for the configured hostname. The private helpers read the registry
 * through RegistryHelper and either return a bool or throw a coded exception, which ExecuteCheck
 * turns into an error. An unexpected exception cuts the run short with a CriticalError, but
 * UpdateResultAndState still runs before the list is returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using ELLEDEX.Monitor.Installer.Helpers;
using ELLEDEX.Monitor.Installer.Requirements.Abstract;
using ELLEDEX.Monitor.Installer.Types;
using ELLEDEX.Monitor.Installer.Types.Abstract;
using ELLEDEX.Monitor.Installer.Types.Enums;
using ELLEDEX.Monitor.Installer.Types.ValidationErrors;
using ELLEDEX.Monitor.Installer.Types.ValidationErrors.Install.IIS;
using ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.OperatingSystem;

namespace ELLEDEX.Monitor.Installer.Requirements.Checks
{
    /// <summary>
    /// A requirement check for the host machine; every problem found is added to Errors rather than
    /// thrown, so one run reports all failures together.
    /// </summary>
    internal class OperatingSystemChecks : RequirementCheck
    {
        #region Constructors

        /// <summary>
        /// Passes the display name of this check to the RequirementCheck base.
        /// </summary>
        public OperatingSystemChecks() : base( "Operating System Checks" )
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Executes the requirement check
        /// and returns all validation errors.
        /// </summary>
        public override List<InstallerValidationError> ExecuteCheck()
        {
            try
            {
                // Marks the check as running and empties Errors, so running the check again does
                // not keep errors from an earlier run.
                this.State = StatusStates.InProgress;
                this.Errors.Clear();

                // The OS version and server flag live on the shared InstallerData singleton and
                // are looked up only when still null, so values already set elsewhere are reused
                // as they are.
                if ( InstallerData.Instance.OperatingSystem == null )
                {
                    InstallerData.Instance.OperatingSystem = NetworkHelper.GetOperatingSystemVersion();
                }

                if ( InstallerData.Instance.ServerOperatingSystem == null )
                {
                    InstallerData.Instance.ServerOperatingSystem = NetworkHelper.IsServerOperatingSystem();
                }

                //Test if system has minimum amount of memorys
                var totalMemoryQueryResult = WMIHelper.QueryWMI( "SELECT TotalVisibleMemorySize FROM Win32_OperatingSystem" );

                // WMI reports TotalVisibleMemorySize in kilobytes, and only that property is used;
                // the query yields nothing else of interest.
                foreach ( var property in totalMemoryQueryResult )
                {
                    if ( property.Name == "TotalVisibleMemorySize" )
                    {
                        // Integer division turns kilobytes into whole megabytes, e.g. 8388608 KB /
                        // 1024 = 8192 MB, and any remainder is dropped; a value that int.Parse
                        // cannot read throws to the outer catch and ends the remaining checks.
                        var totalMemory = int.Parse( property.Value.ToString() ) / 1024;

                        if ( totalMemory < InstallerData.MINIMUM_RAM )
                        {
                            Errors.Add( new NotEnoughMemoryError( GetType(), string.Format( "Operating System does not have {0} MB of RAM.", InstallerData.MINIMUM_RAM ) ) );
                        }
                    }
                }

                //Test if 64 bit os
                if ( !Environment.Is64BitOperatingSystem )
                {
                    Errors.Add( new OperatingSystemIsNot64BitError( GetType(), "Operating System is not running on a 64 bit platform." ) );
                }

                //Test if server os
                if ( InstallerData.Instance.ServerOperatingSystem == false )
                {
                    Errors.Add( new OperatingSystemIsNotAServerError( GetType(), "Operating System is not a server." ) );
                }

                //Test if supported os
                if ( InstallerData.Instance.OperatingSystem == OperatingSystemVersion.UnsupportedOperatingSystem )
                {
                    Errors.Add( new OperatingSystemIsNotSupportedError( GetType(), "Operating System is not supported." ) );
                }

                //Other checks
                try
                {
                    // Wrapped in its own try so a pending restart does not stop the checks that
                    // follow; any exception thrown inside, including from the registry reads, is
                    // reported the same way.
                    CheckIfRestartRequired();
                }
                catch ( Exception e )
                {
                    // The exception message is the short code thrown by CheckIfRestartRequired,
                    // e.g. "P4" gives "Operating System is pending for a restart (Code: P4).".
                    Errors.Add( new PendingRestartError( GetType(), "Operating System is pending for a restart (Code: " + e.Message + ")." ) );
                }

                // The SCHANNEL checks that follow each add a warning independently; since their
                // helpers treat a missing registry setting as enabled, a machine with default
                // settings can get several of these warnings.
                if ( IsSSL2ProtocolEnabled() )
                {
                    Errors.Add( new SSL2ProtocolIsEnabledWarning( GetType(), "SSL 2.0 protocol is enabled." ) );
                }

                if ( IsSSL3ProtocolEnabled() )
                {
                    Errors.Add( new SSL3ProtocolIsEnabledWarning( GetType(), "SSL 3.0 protocol is enabled." ) );
                }

                if ( IsDiffieHellmanAlgorithmEnabled() )
                {
                    Errors.Add( new DiffieHellmanAlgorithmEnabledWarning( GetType(), "Diffie-Hellman key exchange algorithm is enabled." ) );
                }

                if ( IsPCT1ProtocolEnabled() )
                {
                    Errors.Add( new PCT1ProtocolIsEnabledWarning( GetType(), "PCT 1.0 protocol is enabled." ) );
                }

                if ( IsDES5656CipherEnabled() )
                {
                    Errors.Add( new DES5656CipherIsEnabledWarning( GetType(), "DES 56/56 cipher is enabled." ) );
                }

                if ( IsNULLCipherEnabled() )
                {
                    Errors.Add( new NULLCipherIsEnabledWarning( GetType(), "NULL cipher is enabled." ) );
                }

                if ( IsRC240128CipherEnabled() )
                {
                    Errors.Add( new RC240128CipherIsEnabledWarning( GetType(), "RC2 40/128 cipher is enabled." ) );
                }

                if ( IsRC256128CipherEnabled() )
                {
                    Errors.Add( new RC256128CipherIsEnabledWarning( GetType(), "RC2 56/128 cipher is enabled." ) );
                }

                if ( IsRC440128CipherEnabled() )
                {
                    Errors.Add( new RC440128CipherIsEnabledWarning( GetType(), "RC4 40/128 cipher is enabled." ) );
                }

                if ( IsRC456128CipherEnabled() )
                {
                    Errors.Add( new RC456128CipherIsEnabledWarning( GetType(), "RC4 56/128 cipher is enabled." ) );
                }

                if ( IsRC464128CipherEnabled() )
                {
                    Errors.Add( new RC464128CipherIsEnabledWarning( GetType(), "RC4 64/128 cipher is enabled." ) );
                }

                // An existing install folder counts as an error instead of being overwritten; the
                // user has to remove it by hand.
                if ( Directory.Exists( InstallerData.INSTALL_DIR ) )
                {
                    Errors.Add( new HostingFolderExistsError( GetType(), "Hosting folder already exists, to prevent data loss you need to manually remove the folder." ) );
                }

                // Looks up a certificate matching the hostname stored on InstallerData; a null
                // result means none was found and adds MissingCertificateError.
                var certificate = NetworkHelper.GetCertificateForHostname( InstallerData.Instance.NetworkHostname );

                if ( certificate == null )
                {
                    Errors.Add( new MissingCertificateError( GetType(), "Certificate is missing." ) );
                }

            }
            catch ( Exception e )
            {
                // Any exception not caught above ends all checks that had not yet run, and its
                // message becomes a CriticalError alongside whatever was already collected.
                Errors.Add( new CriticalError( GetType(), e.Message ) );
            }

            // Runs whether or not the try block finished, so State and the result always reflect
            // the Errors collected.
            UpdateResultAndState(); // Update State

            return Errors;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Checks if a restart is pending;
        /// https://blogs.technet.microsoft.com/heyscriptingguy/2011/11/13/use-powershell-to-discover-the-pending-reboot-status-on-a-local-or-remote-computer/
        /// </summary>
        private static void CheckIfRestartRequired()
        {
            // Registry paths under HKLM used by the checks below; the two ComputerName keys hold
            // the active name and the name set for the next boot.
            var sessionManager = "SYSTEM\\CurrentControlSet\\Control\\Session Manager";
            var activeName = "SYSTEM\\CurrentControlSet\\Control\\ComputerName\\ActiveComputerName";
            var computerName = "SYSTEM\\CurrentControlSet\\Control\\ComputerName\\ComputerName";

            // The checks run in a fixed order, and the first one that matches throws, so the code
            // reported is always the earliest match and later conditions are not looked at.
            if ( RegistryHelper.ValueExists( "PendingFileRenameOperations", sessionManager ) )
            {
                throw new Exception( "P1" );
            }

            if ( RegistryHelper.ValueExists( "PendingFileRenameOperations2", sessionManager ) )
            {
                throw new Exception( "P2" );
            }

            var value = RegistryHelper.GetIntValue( "CurrentRebootAttempts", "SOFTWARE\\Microsoft\\ServerManager" );

            // GetIntValue returns null when the value is absent, which counts as no reboot
            // attempts; only a positive count throws "P3".
            if ( value != null && value > 0 )
            {
                throw new Exception( "P3" );
            }

            var activeComputerName = RegistryHelper.GetStringValue( "ComputerName", activeName );
            var currentComputerName = RegistryHelper.GetStringValue( "ComputerName", computerName );

            // A different name in the configured key than in the active key means a rename that
            // only takes effect after a restart; if both reads give null they compare equal and
            // nothing is thrown.
            if ( currentComputerName != activeComputerName )
            {
                throw new Exception( "P4" );
            }

            if ( RegistryHelper.ValueExists( "RebootPending", @"SOFTWARE\Microsoft\Windows\CurrentVersion\Component Based Servicing" ) )
            {
                throw new Exception( "P5" );
            }

            if ( RegistryHelper.ValueExists( "RebootRequired", @"SOFTWARE\Microsoft\Windows\CurrentVersion\WindowsUpdate\Auto Update" ) )
            {
                throw new Exception( "P6" );
            }
        }

        /// <summary>
        /// Checks if SSL 2 protocol is enabled.
        /// </summary>
        /// <returns>True if SSL 2 protocol is enabled, otherwise false.</returns>
        private static bool IsSSL2ProtocolEnabled()
        {
            // A missing Server subkey under SSL 2.0 means no explicit setting, which is treated as
            // enabled.
            if ( !RegistryHelper.KeyExists( "Server", @"SYSTEM\CurrentControlSet\Control\SecurityProviders\SCHANNEL\Protocols\SSL 2.0" ) )
            {
                return true;
            }

            var value = RegistryHelper.GetIntValue( "Enabled", @"SYSTEM\CurrentControlSet\Control\SecurityProviders\SCHANNEL\Protocols\SSL 2.0\Server" );

            // Only an explicit Enabled of 0 counts as disabled; a missing value comes back null,
            // null == 0 is false, and the method returns true.
            if ( value == 0 )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks if SSL 3 protocol is enabled.
        /// </summary>
        /// <returns>True if SSL 3 protocol is enabled, otherwise false.</returns>
        private static bool IsSSL3ProtocolEnabled()
        {
            // Both the Server and the Client subkeys must exist; if either is missing, SSL 3.0 is
            // reported as enabled without reading any values.
            if ( !RegistryHelper.KeyExists( "Server", @"SYSTEM\CurrentControlSet\Control\SecurityProviders\SCHANNEL\Protocols\SSL 3.0" ) || !RegistryHelper.KeyExists( "Client", @"SYSTEM\CurrentControlSet\Control\SecurityProviders\SCHANNEL\Protocols\SSL 3.0" ) )
            {
                return true;
            }

            var value = RegistryHelper.GetIntValue( "Enabled", @"SYSTEM\CurrentControlSet\Control\SecurityProviders\SCHANNEL\Protocols\SSL 3.0\Server" );

            // Any Server Enabled value other than 0, including a missing one (null != 0 is true),
            // counts as enabled.
            if ( value != 0 )
            {
                return true;
            }

            value = RegistryHelper.GetIntValue( "DisabledByDefault", @"SYSTEM\CurrentControlSet\Control\SecurityProviders\SCHANNEL\Protocols\SSL 3.0\Client" );

            // With the server side disabled, the result depends on the client side: only
            // DisabledByDefault equal to 1 gives false, and 0, other values or a missing value
            // give true.
            if ( value == 1 )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks if DiffieHellman algorithms is enabled.
        /// </summary>
        /// <returns>True if DiffieHellman algorithm is enabled, otherwise false.</returns>
        private static bool IsDiffieHellmanAlgorithmEnabled()
        {
            // Reads Enabled straight from the Diffie-Hellman key with no key-existence check; only
            // an explicit 0 gives false.
            var value = RegistryHelper.GetIntValue( "Enabled", @"SYSTEM\CurrentControlSet\Control\SecurityProviders\SCHANNEL\KeyExchangeAlgorithms\Diffie-Hellman" );

            if ( value == 0 )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks if PCT1 protocol is enabled.
        /// </summary>
        /// <returns>True if PCT1 protocol is enabled, otherwise false.</returns>
        private static bool IsPCT1ProtocolEnabled()
        {
            // Follows the same pattern as the SSL 2.0 check: a missing Server subkey or a missing
            // Enabled value both count as enabled.
            if ( !RegistryHelper.KeyExists( "Server", @"SYSTEM\CurrentControlSet\Control\SecurityProviders\SCHANNEL\Protocols\PCT 1.0" ) )
            {
                return true;
            }

            var value = RegistryHelper.GetIntValue( "Enabled", @"SYSTEM\CurrentControlSet\Control\SecurityProviders\SCHANNEL\Protocols\PCT 1.0\Server" );

            if ( value == 0 )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks if DES56/56 cipher is enabled.
        /// </summary>
        /// <returns>True if DES56/56 cipher is enabled, otherwise false.</returns>
        private static bool IsDES5656CipherEnabled()
        {
            // Each cipher check below reads Enabled directly from its cipher key under
            // SCHANNEL\Ciphers; only an explicit 0 gives false, so a missing key or value is
            // reported as enabled.
            var value = RegistryHelper.GetIntValue( "Enabled", @"SYSTEM\CurrentControlSet\Control\SecurityProviders\SCHANNEL\Ciphers\DES 56/56" );

            if ( value == 0 )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks if NULL cipher is enabled.
        /// </summary>
        /// <returns>True if NULL cipher is enabled, otherwise false.</returns>
        private static bool IsNULLCipherEnabled()
        {
            var value = RegistryHelper.GetIntValue( "Enabled", @"SYSTEM\CurrentControlSet\Control\SecurityProviders\SCHANNEL\Ciphers\NULL" );

            if ( value == 0 )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks if RC2 40/128 cipher is enabled.
        /// </summary>
        /// <returns>True if RC2 40/128 cipher is enabled, otherwise false.</returns>
        private static bool IsRC240128CipherEnabled()
        {
            var value = RegistryHelper.GetIntValue( "Enabled", @"SYSTEM\CurrentControlSet\Control\SecurityProviders\SCHANNEL\Ciphers\RC2 40/128" );

            if ( value == 0 )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks if RC2 56/128 cipher is enabled.
        /// </summary>
        /// <returns>True if RC2 56/128 cipher is enabled, otherwise false.</returns>
        private static bool IsRC256128CipherEnabled()
        {
            var value = RegistryHelper.GetIntValue( "Enabled", @"SYSTEM\CurrentControlSet\Control\SecurityProviders\SCHANNEL\Ciphers\RC2 56/128" );

            if ( value == 0 )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks if RC4 40/128 cipher is enabled.
        /// </summary>
        /// <returns>True if RC4 40/128 cipher is enabled, otherwise false.</returns>
        private static bool IsRC440128CipherEnabled()
        {
            var value = RegistryHelper.GetIntValue( "Enabled", @"SYSTEM\CurrentControlSet\Control\SecurityProviders\SCHANNEL\Ciphers\RC4 40/128" );

            if ( value == 0 )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks if RC4 56/128 cipher is enabled.
        /// </summary>
        /// <returns>True if RC4 56/128 cipher is enabled, otherwise false.</returns>
        private static bool IsRC456128CipherEnabled()
        {
            var value = RegistryHelper.GetIntValue( "Enabled", @"SYSTEM\CurrentControlSet\Control\SecurityProviders\SCHANNEL\Ciphers\RC4 56/128" );

            if ( value == 0 )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks if RC4 64/128 cipher is enabled.
        /// </summary>
        /// <returns>True if RC4 64/128 cipher is enabled, otherwise false.</returns>
        private static bool IsRC464128CipherEnabled()
        {
            var value = RegistryHelper.GetIntValue( "Enabled", @"SYSTEM\CurrentControlSet\Control\SecurityProviders\SCHANNEL\Ciphers\RC4 64/128" );

            if ( value == 0 )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks if the .NET framework 4.5 is installed.
        /// </summary>
        /// <returns>
        /// Whether or not if the .NET framework 4.5 is installed.
        /// </returns>
        private static bool CheckFor45DotVersion()
        {
            // Opens HKLM through the 32-bit registry view; OpenSubKey returns null when the key is
            // missing, which the next line handles.
            using ( RegistryKey ndpKey = RegistryKey.OpenBaseKey( RegistryHive.LocalMachine, RegistryView.Registry32 ).OpenSubKey( "SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full\\" ) )
            {
                if ( ndpKey != null && ndpKey.GetValue( "Release" ) != null )
                {
                    // Release is read again and cast to int, which assumes a DWORD value; a value
                    // of another type would throw InvalidCastException here.
                    return ( int )ndpKey.GetValue( "Release" ) >= 378389; //v4.5
                }
                else
                {
                    // A missing key or a missing Release value both mean the framework is treated
                    // as not installed.
                    return false;
                }
            }
        }

        #endregion
    }
}
