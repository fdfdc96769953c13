/*
 * Calls each job of the library once and prints what comes back. It works under its own keys in
 * HKEY_CURRENT_USER and HKEY_LOCAL_MACHINE, deletes them at the end, and only reads the proxy
 * setting.
 */
using Microsoft.Win32;
using System;
using IXVEVO.Displays.Utilities;

namespace IXVEVO.Displays.Example
{
    /// <summary>
    /// Runs the helpers in a fixed order and prints each result: string and number helpers, then
    /// values under UserPath, then HKEY_LOCAL_MACHINE lookups, then full-path and proxy reads, then
    /// cleanup. Each read, check and delete relies on an earlier write, and the final deletes throw
    /// if their keys are missing.
    /// </summary>
    public static class Program
    {
        const string UserPath = @"Software\IXVEVO\DisplaysExample";
        const string MachinePath = @"software\ixvevo\displaysexample";
        const string Display = "DISPLAY1";

        public static void Main()
        {
            // With the roughly 1e-7 tolerance the tests pin down, a gap of 1e-11 prints True and a
            // gap of 0.1 prints False.
            Console.WriteLine($"AlmostEqualTo: {0.1.AlmostEqualTo(0.10000000001)} {0.1.AlmostEqualTo(0.2)}");
            Console.WriteLine($"CreatePath: {StringOperator.CreatePath("displays", "monitor1", "settings")}");
            Console.WriteLine($"Between: {"x[ab]y".Between("[", "]")}");
            Console.WriteLine($"Before: {"key=value".Before("=")}");
            // After cuts at the last marker, so this prints c.
            Console.WriteLine($"After: {"a.b.c".After(".")}");

            Console.WriteLine($"Write: {RegistryHandler.Write(Display, "brightness", 80, UserPath)}");
            // Value names are case-insensitive, so BRIGHTNESS finds the value written as
            // brightness, and it comes back as the string 80.
            Console.WriteLine($"Read: {RegistryHandler.Read(Display, "BRIGHTNESS", UserPath)}");
            Console.WriteLine($"CheckExistance: {RegistryHandler.CheckExistance(Display, UserPath)}");
            Console.WriteLine($"CheckKeyNameExistance: {RegistryHandler.CheckKeyNameExistance(Display, "BRIGHTNESS", UserPath)}");
            Console.WriteLine($"DeleteKey: {RegistryHandler.DeleteKey(Display, "BRIGHTNESS", UserPath)}");
            Console.WriteLine($"CheckKeyNameExistance after DeleteKey: {RegistryHandler.CheckKeyNameExistance(Display, "BRIGHTNESS", UserPath)}");

            Console.WriteLine($"WriteBaseKey: {RegistryHandler.WriteBaseKey("language", "en", UserPath)}");
            Console.WriteLine($"ReadBaseKey: {RegistryHandler.ReadBaseKey("LANGUAGE", UserPath)}");
            Console.WriteLine($"WriteHotKey: {RegistryHandler.WriteHotKey("Ctrl+Alt+B", "Brightness", UserPath)}");
            RegistryHandler.ReadHotKey(out string hotKey, "Brightness", UserPath);
            Console.WriteLine($"ReadHotKey: {hotKey}");

            // The HKEY_LOCAL_MACHINE calls below only look keys up, so their target is made with
            // Registry directly. This needs write rights on that hive, and the using block closes
            // the handle first.
            using (RegistryKey monitor = Registry.LocalMachine.CreateSubKey(MachinePath + @"\monitor1"))
            {
                monitor.SetValue("Model", "M27");
            }
            Console.WriteLine($"CheckRegExistanceLocMachine: {RegistryHandler.CheckRegExistanceLocMachine("monitor1", MachinePath)}");
            // The path is split into parent and folder here, and monitor1, the only subkey of the
            // folder, is what prints.
            Console.WriteLine($"ReadLocalMachineReg: {RegistryHandler.ReadLocalMachineReg(@"software\ixvevo", "displaysexample")}");
            Console.WriteLine($"ReadLocalMachineRegKeyValue: {RegistryHandler.ReadLocalMachineRegKeyValue(MachinePath, "monitor1", "Model")}");

            // This call takes a full path led by the hive name and prints the en stored by
            // WriteBaseKey above; none is what it gives when the value is missing.
            Console.WriteLine($"GetRegistryValue: {RegistryHandler.GetRegistryValue(@"HKEY_CURRENT_USER\" + UserPath, "LANGUAGE", "none")}");
            Console.WriteLine($"GetProxyEnableValue: {RegistryHandler.GetProxyEnableValue()}");

            // DeleteSubKeyTree removes only the named key and its children, so Software\IXVEVO
            // itself stays behind.
            Registry.CurrentUser.DeleteSubKeyTree(UserPath);
            Registry.LocalMachine.DeleteSubKeyTree(MachinePath);
        }
    }
}
