/*
 * Reads, writes and deletes registry data, mostly under HKEY_CURRENT_USER; three methods read
 * HKEY_LOCAL_MACHINE instead, and GetRegistryValue takes a full path naming its own root. Most
 * methods join a folder path and a display identifier with a backslash, giving one subkey per
 * display. The class keeps no mutable state, and each call opens its own key. Every method except
 * GetRegistryValue catches exceptions and reports failure as false, an empty string or null.
 */
using Microsoft.Win32;
using System;
using System.Linq;
using System.Collections.Generic;

#nullable enable

namespace IXVEVO.Displays.Utilities
{
    public static class RegistryHandler
    {
        private static readonly string ProxySettingPath = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings";
        private static readonly string ProxyEnableKey = "ProxyEnable";
        /// <summary>
        /// Reports whether HKEY_CURRENT_USER\subKey\displaySerialNum can be opened. Only the key's
        /// presence counts, not its values, and any exception counts as absent.
        /// </summary>
        public static bool CheckExistance(string displaySerialNum, string subKey)
        {
            try
            {
                using RegistryKey? key = Registry.CurrentUser.OpenSubKey(subKey + "\\" + displaySerialNum);
                if (key != null) { return true; }
                else { return false; }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Does the same probe as CheckExistance but under HKEY_LOCAL_MACHINE. Every catch branch
        /// returns false, so a key the process may not read looks the same as a missing one.
        /// </summary>
        public static bool CheckRegExistanceLocMachine(string displaySerialNum, string subKey)
        {

            try
            {
                using RegistryKey? key = Registry.LocalMachine.OpenSubKey(subKey + "\\" + displaySerialNum);
                if (key != null) { return true; }
                else { return false; }
            }
            catch (UnauthorizedAccessException)
            {
                // Handle unauthorized access to the registry key
                return false;
            }
            catch (KeyNotFoundException)
            {
                // Handle case where registry key not found
                return false;
            }
            catch (Exception)
            {
                // Handle other exceptions
                return false;
            }
        }

        /// <summary>
        /// Returns the name of the first subkey of HKEY_LOCAL_MACHINE\regFolder\Key, in the order
        /// the registry lists them. A key that cannot be opened, or an exception, gives an empty
        /// string.
        /// </summary>
        public static string ReadLocalMachineReg(string regFolder, string Key)
        {
            string res = string.Empty;
            try
            {
                RegistryKey? display = Registry.LocalMachine.OpenSubKey(regFolder + "\\" + Key);

                if (display != null)
                {
                    var displayArray = display.GetSubKeyNames();
                    // With no subkeys FirstOrDefault yields null, so the result is null rather
                    // than empty.
                    res = displayArray.FirstOrDefault()!;
                    display.Close();
                }
            }
            catch (Exception)
            {
                return res; // Return an empty string on exceptions
            }
            return res;
        }

        /// <summary>
        /// Reads one value from HKEY_LOCAL_MACHINE\regFolder\subKey as text. A missing key or an
        /// exception gives an empty string, while a key that lacks the value gives null.
        /// </summary>
        public static string? ReadLocalMachineRegKeyValue(string regFolder, string subKey, string KeyName)
        {
            string? res = string.Empty;
            try
            {
                RegistryKey? display = Registry.LocalMachine.OpenSubKey(regFolder + "\\" + subKey);

                if (display != null)
                {
                    res = display.GetValue(KeyName)?.ToString();
                    display.Close();
                }
            }
            catch (Exception)
            {
                return res; // Return an empty string on exceptions
            }
            return res;
        }

        public static bool CheckKeyNameExistance(string displaySerialNumber, string keyName, string regPath)
        {
            bool result = false;
            try
            {
                using RegistryKey? myKey = Registry.CurrentUser.OpenSubKey(regPath + "\\" + displaySerialNumber);

                if (myKey != null)
                {
                    var names = myKey.GetValueNames();
                    // Names are matched ignoring case, as the registry does, so a name that Write
                    // stored upper-cased is found in any case.
                    if (names.Contains(keyName, StringComparer.OrdinalIgnoreCase))
                    {
                        result = true;
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reads a per-display value from HKEY_CURRENT_USER\subKey\displayName. A missing key gives
        /// an empty string and a missing value gives null, so callers can tell the two apart.
        /// </summary>
        public static string? Read(string displayName, string keyName, string subKey)
        {
            string? res = string.Empty;
            try
            {
                RegistryKey? myKey = Registry.CurrentUser.OpenSubKey(subKey + "\\" + displayName);

                if (myKey != null)
                {
                    res = myKey.GetValue(keyName)?.ToString();
                    myKey.Close();
                }
            }
            catch (Exception)
            {
                return res; // Return an empty string on exceptions
            }
            return res;
        }

        public static bool Write(string displayName, string keyName, object value, string subKey)
        {
            try
            {
                RegistryKey currentUser = Registry.CurrentUser;

                // Opens the per-display key for writing, or creates it along with any missing
                // parent keys, so the first write for a new display succeeds.
                using var createKey = currentUser.OpenSubKey(subKey + "\\" + displayName, writable: true) ?? currentUser.CreateSubKey(subKey + "\\" + displayName, writable: true);
                // The name is stored upper-cased, so "brightness" becomes "BRIGHTNESS"; registry
                // lookups ignore case, so Read still finds it. SetValue stores an int as a DWORD
                // and a string as a string value.
                createKey.SetValue(keyName.ToUpper(), value);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes directly under HKEY_CURRENT_USER\regPath rather than under a per-display subkey,
        /// and upper-cases the name like Write. A null path is replaced by an empty string.
        /// </summary>
        public static bool WriteBaseKey(string keyName, object value, string regPath)
        {
            try
            {
                RegistryKey currentUser = Registry.CurrentUser;
                var key = currentUser.OpenSubKey(regPath ?? "", writable: true) ?? currentUser.CreateSubKey(regPath ?? "", writable: true);
                key.SetValue(keyName.ToUpper(), value);
                currentUser.Close();
                key.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads a value from HKEY_CURRENT_USER\regPath. A missing key or an exception gives an
        /// empty string, and a missing value gives null.
        /// </summary>
        public static string? ReadBaseKey(string keyName, string regPath)
        {
            string? res = string.Empty;
            try
            {
                RegistryKey? myKey = Registry.CurrentUser.OpenSubKey(regPath ?? "");

                if (myKey != null)
                {
                    res = myKey.GetValue(keyName)?.ToString();
                    myKey.Close();
                }
            }
            catch
            {
            }
            return res;
        }

        /// <summary>
        /// Removes the value keyName from HKEY_CURRENT_USER\subKey\displayName and leaves the
        /// subkey in place. Because name matching ignores case, "brightness" removes a value stored
        /// as "BRIGHTNESS".
        /// </summary>
        public static bool DeleteKey(string displayName, string keyName, string subKey)
        {
            try
            {
                using var key = Registry.CurrentUser.OpenSubKey(subKey + "\\" + displayName, writable: true);
                //if key exist ,delete the Key otherwise return true
                if (key == null)
                {
                    return true;
                }
                // DeleteValue throws when the value is absent, so deleting a value that is already
                // gone returns false, whereas a missing subkey returns true.
                key.DeleteValue(keyName);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Stores data as a string value under HKEY_CURRENT_USER\path and creates the key if
        /// needed. Unlike Write, the name keeps its casing.
        /// </summary>
        public static bool WriteHotKey(string data, string name, string path)
        {
            try
            {
                RegistryKey currentUser = Registry.CurrentUser;
                using var key = currentUser.OpenSubKey(path ?? "", writable: true) ?? currentUser.CreateSubKey(path ?? "", writable: true);

                key.SetValue(name, data);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static void ReadHotKey(out string data, string name, string path)
        {
            data = string.Empty;
            try
            {
                RegistryKey? myKey = Registry.CurrentUser.OpenSubKey(path ?? "");

                if (myKey != null)
                {
                    // A key that exists but lacks the named value leaves data null; a missing key
                    // or an exception leaves it empty.
                    data = myKey.GetValue(name)?.ToString()!;
                    myKey.Close();
                }
            }
            catch (Exception)
            {
                data = string.Empty;
            }
        }

        /// <summary>
        /// Passes straight to Registry.GetValue, so path must begin with a root name such as
        /// HKEY_CURRENT_USER. It returns null for a missing key and defaultValue for a missing
        /// value, and exceptions reach the caller.
        /// </summary>
        public static object? GetRegistryValue(string path, string keyName, object? defaultValue)
        {
            return Registry.GetValue(path, keyName, defaultValue);
        }


        public static bool GetProxyEnableValue()
        {

            bool value = false;
            try
            {
                RegistryKey? myKey = Registry.CurrentUser.OpenSubKey(ProxySettingPath);
                if (myKey != null)
                {
                    int keyValue;
                    // The value is parsed from text: a stored 1 gives true and 0 gives false, and
                    // any nonzero number counts as true. A missing or non-numeric value, a missing
                    // key or an exception leaves the result false.
                    string? regResult = myKey.GetValue(ProxyEnableKey)?.ToString();
                    if (int.TryParse(regResult, out keyValue))
                        value = Convert.ToBoolean(keyValue);
                    myKey.Close();
                }
            }
            catch
            {
                value = false;
            }
            return value;
        }

    }
}
