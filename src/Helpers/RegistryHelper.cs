using System;
using System.Linq;
using Microsoft.Win32;

namespace ELLEDEX.Monitor.Installer.Helpers
{
    /// <summary>
    /// Collection of methods that support the interaction with the Windows registry.
    /// </summary>
    internal static class RegistryHelper
    {
        #region Misc

        /// <summary>
        /// Check whether the given registry value exists for the given registry path or not.
        /// </summary>
        /// <param name="valueName">Name of the registry value to check</param>
        /// <param name="path">The registry path to be checked at</param>
        /// <returns>Whether the given value exists for the given registry path or not</returns>
        public static bool ValueExists(string valueName, string path)
        {
            // A value that exists but cannot be read also counts as missing, because GetValue
            // returns null on any error.
            return GetValue(valueName, path) != null;
        }

        /// <summary>
        /// Checks whether the registry key for the given registry path exists or not.
        /// </summary>
        /// <param name="path">The path of the registry key to be checked</param>
        /// <returns>Whether the given registry key exists or not</returns>
        public static bool KeyExists(string path)
        {
            // GetKey returns null for a missing or unreadable key, and disposing null in a using
            // block is allowed.
            using (var key = GetKey(path))
            {
                return key != null;
            }
        }

        /// <summary>
        /// Creates the given registry key.
        /// </summary>
        /// <param name="path">The path of the registry key to be checked</param>
        public static void CreateKey(string path)
        {
            RegistryKey key = null;

            try
            {
                // All paths are relative to HKEY_LOCAL_MACHINE in the default view, so writing
                // needs administrative rights.
                key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default);
                // CreateSubKey also creates any missing parent keys and opens an existing key
                // without error; the returned key is closed again at once.
                using (key.CreateSubKey(path)) { }
            }
            finally
            {
                if (key != null)
                {
                    key.Dispose();
                }
            }
        }

        /// <summary>
        /// Checks whether the registry key with the given name for the given registry path exists or not.
        /// </summary>
        /// <param name="keyName">The name of the registry key to be checked</param>
        /// <param name="path">The containing path to be checked for the existence of the given registry key</param>
        /// <returns>Whether the given registry key exists or not</returns>
        public static bool KeyExists(string keyName, string path)
        {
            var key = GetKey(path);
            try
            {
                // Registry key names are not case-sensitive, so neither is the comparison.
                return key != null && key.GetSubKeyNames().Contains(keyName, StringComparer.OrdinalIgnoreCase);

            }
            catch
            {
                // Failing to list subkeys counts as not existing.
                return false;
            }
            finally
            {
                if (key != null)
                {
                    key.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns an integer value stored in the given registry value with the given path.
        /// </summary>
        /// <returns>A nullable integer containing the value or null</returns>
        public static Nullable<int> GetIntValue(string valueName, string path)
        {
            var value = GetValue(valueName, path);

            if (value == null)
            {
                return null;
            }

            int result;
            // Numbers stored as text also parse, for example "42" gives 42; anything non-numeric
            // gives null.
            return int.TryParse(value.ToString(), out result) ? (int?)result : null;
        }

        /// <summary>
        /// Returns a string value stored in the given registry value with the given path.
        /// </summary>
        /// <returns>A string containing the value</returns>
        public static string GetStringValue(string valueName, string path)
        {
            var value = GetValue(valueName, path);
            return value == null ? null : value.ToString();
        }

        /// <summary>
        /// Removes the registry value with the given name for the given registry key path.
        /// </summary>
        /// <param name="valueName">The name of the registry value to be removed</param>
        /// <param name="path">The path of the registry value to be removed</param>
        public static void RemoveValue(string valueName, string path)
        {
            // Returning early on a missing value keeps DeleteValue from throwing on it.
            if (!ValueExists(valueName, path))
            {
                return;
            }
            var subkey = GetKey(path);
            try
            {
                subkey.DeleteValue(valueName);
                subkey.Flush();
            }
            finally
            {
                subkey.Dispose();
            }
        }

        /// <summary>
        /// Sets the registry value with the given name with the given value for the given registry path.
        /// </summary>
        /// <param name="valueName">The name of the registry value for the value</param>
        /// <param name="value">The value to be set on the registry</param>
        /// <param name="path">The registry path</param>
        public static void SetValue(string valueName, object value, string path)
        {
            var storedValue = GetStringValue(valueName, path);
            // The value is compared in its text form, so an integer such as 0 matches a stored 0.
            // A matching value is not written again.
            if (storedValue != null && storedValue == Convert.ToString(value))
            {
                return;
            }
            if (!KeyExists(path))
            {
                // A write on a path that does not exist yet creates the key first, including its
                // parents.
                CreateKey(path);
            }
            SetValue(valueName, path, value);
        }

        /// <summary>
        /// Gets the registry key for the given path.
        /// </summary>
        /// <param name="path">The path of the registry key to be get</param>
        /// <returns>The registry key</returns>
        private static RegistryKey GetKey(string path)
        {
            RegistryKey root = null;

            try
            {
                root = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default);
                // The key is opened writable, so every read also needs write access to the key.
                return root.OpenSubKey(path, true);
            }
            catch
            {
                return null;
            }
            finally
            {
                if (root != null)
                {
                    // Disposing the root key leaves the returned subkey open; the caller owns it
                    // and must dispose it.
                    root.Dispose();
                }
            }
        }

        /// <summary>
        /// Gets the value of the regsitry value with the given name for the given registry key path.
        /// </summary>
        /// <param name="valueName">The name of the registry value to be get</param>
        /// <param name="path">The path of the registry value to be get</param>
        /// <returns>The registry value</returns>
        private static object GetValue(string valueName, string path)
        {
            var subkey = GetKey(path);
            try
            {
                // A missing value returns null, which callers treat as absent.
                return subkey == null ? null : subkey.GetValue(valueName);
            }
            catch
            {
                return null;
            }
            finally
            {
                if (subkey != null)
                {
                    subkey.Dispose();
                }
            }
        }

        /// <summary>
        /// Sets the given value for the given registry key and value path.
        /// </summary>
        /// <param name="valueName">The name of the registry value for the value</param>
        /// <param name="value">The value to be stored</param>
        /// <param name="path">The registry path of the value to be set</param>
        private static void SetValue(string valueName, string path, object value)
        {
            var subkey = GetKey(path);
            try
            {
                // When the key cannot be opened, subkey is null and this line throws
                // NullReferenceException.
                subkey.SetValue(valueName, value);
            }
            finally
            {
                if (subkey != null)
                {
                    subkey.Dispose();
                }
            }
        }

        #endregion
    }
}
