/*
 * Stores and reads settings in the current user's registry hive. Per-display values go in a subkey
 * "subKey\displayName" under a caller-given path, and other methods handle values on a plain path,
 * hotkey strings and the system proxy flag. Each method opens the key it needs on every call; the
 * only shared state is the two proxy constants. Most methods turn failures into return values
 * instead of throwing: false for checks and writes, an empty string for reads. Writes create a
 * missing key first, so a value can be written before anything has been read.
 */
using Microsoft.Win32;
using System;
using System.Linq;

namespace IXVEVO.Displays.Utilities
{
    public static class RegistryHandler
    {
        /// <summary>
        /// Path and value name of the per-user Internet Settings that GetProxyEnableValue reads.
        /// </summary>
        private static readonly string ProxySettingPath = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings";
        private static readonly string ProxyEnableKey = @"ProxyEnable";

        /// <summary>
        /// True when the display's subkey exists under subKey; a missing key and an access error
        /// both give false, so the two cannot be told apart.
        /// </summary>
        public static bool CheckExistance(string displaySerialNum, string subKey)
        {
            try
            {
                using var key = Registry.CurrentUser.OpenSubKey($"{subKey}\\{displaySerialNum}");
                if (key != null)
                    return true;

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool CheckKeyNameExistance(string displaySerialNumber, string keyName, string regPath)
        {
            var result = false;
            try
            {
                using var key = Registry.CurrentUser.OpenSubKey($"{regPath}\\{displaySerialNumber}");
                if (key != null)
                {
                    // Value names are matched ignoring case, as the registry does, so a name
                    // stored in another case is found.
                    var names = key.GetValueNames();
                    if (names.Contains(keyName, StringComparer.OrdinalIgnoreCase))
                        result = true;
                }
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Returns empty when the display key is missing or opening throws, but null when the key
        /// exists without the value, since GetValue yields null and ?. passes it on.
        /// </summary>
        public static string Read(string displayName, string keyName, string subKey)
        {
            var result = string.Empty;
            try
            {
                var key = Registry.CurrentUser.OpenSubKey($"{subKey}\\{displayName}");
                if (key != null)
                {
                    result = key.GetValue(keyName)?.ToString();
                    key.Close();
                }
            }
            catch (Exception)
            {
                return result;
            }

            return result;
        }

        public static bool Write(string displayName, string keyName, object value, string subKey)
        {
            try
            {
                var rootKey = Registry.CurrentUser;
                using var key = rootKey.OpenSubKey($"{subKey}\\{displayName}", true) ?? rootKey.CreateSubKey($"{subKey}\\{displayName}", true);
                // Value names are stored upper-cased; lookups still find them because registry
                // names ignore case, but GetValueNames reports the upper-case form.
                key.SetValue(keyName.ToUpper(), value);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Like Write but on regPath itself, with no display subkey; a null regPath is replaced by
        /// an empty string.
        /// </summary>
        public static bool WriteBaseKey(string keyName, object value, string regPath)
        {
            try
            {
                var rootKey = Registry.CurrentUser;
                var setKey = rootKey.OpenSubKey(regPath ?? "", true) ?? rootKey.CreateSubKey(regPath ?? "", true);
                setKey.SetValue(keyName.ToUpper(), value);
                rootKey.Close();
                setKey.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same return rules as Read: empty when the key is missing or opening throws, null when
        /// the value is absent.
        /// </summary>
        public static string ReadBaseKey(string keyName, string regPath)
        {
            var result = string.Empty;
            try
            {
                var key = Registry.CurrentUser.OpenSubKey(regPath ?? "");
                if (key != null)
                {
                    result = key.GetValue(keyName)?.ToString();
                    key.Close();
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Removes one value from the display key. A missing key counts as success, but a missing
        /// value makes DeleteValue throw, so the method returns false.
        /// </summary>
        public static bool DeleteKey(string displayName, string keyName, string subKey)
        {
            try
            {
                using var key = Registry.CurrentUser.OpenSubKey($"{subKey}\\{displayName}", true);
                if (key == null) return true;
                key.DeleteValue(keyName);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike Write, the value name is kept as given and the data is stored as a string.
        /// </summary>
        public static bool WriteHotKey(string data, string name, string path)
        {
            try
            {
                var rootKey = Registry.CurrentUser;
                var key = rootKey.OpenSubKey(path ?? "", true);
                if (key == null)
                    key = rootKey.CreateSubKey(path ?? "", true);

                key.SetValue(name, data);
                key.Close();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// data starts empty and becomes null only if the key exists without the named value.
        /// </summary>
        public static void ReadHotKey(out string data, string name, string path)
        {
            data = string.Empty;
            try
            {
                var key = Registry.CurrentUser.OpenSubKey(path ?? "");
                if (key != null)
                {
                    data = key.GetValue(name)?.ToString();
                    key.Close();
                }
            }
            catch (Exception)
            {
                data = string.Empty;
            }
        }

        /// <summary>
        /// Registry.GetValue needs a full path that starts with a root name such as
        /// HKEY_CURRENT_USER. It returns null when the key is missing and defaultValue when only
        /// the value is missing. Exceptions are not caught here.
        /// </summary>
        public static object GetRegistryValue(string path, string keyName, object defaultValue)
        {
            return Registry.GetValue(path, keyName, defaultValue);
        }

        public static bool GetProxyEnableValue()
        {
            var result = false;

            try
            {
                var key = Registry.CurrentUser.OpenSubKey(ProxySettingPath);
                if (key != null)
                {
                    // The value is converted through its text form, so a DWORD of 1 parses to 1
                    // and gives true, and 0 gives false; a non-numeric value leaves the result
                    // false.
                    if (int.TryParse(key.GetValue(ProxyEnableKey)?.ToString(), out var value))
                        result = Convert.ToBoolean(value);
                    key.Close();
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }
    }
}
