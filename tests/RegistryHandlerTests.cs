/*
 * Drives RegistryHandler against a fresh key under HKEY_CURRENT_USER in each test and fixes what
 * comes back, including the edge cases: empty string when the subkey is missing, null when the
 * subkey exists but the value does not, and which way DeleteKey answers in each. Dispose removes
 * the tree after every test.
 */
using System;
using Microsoft.Win32;
using Xunit;

namespace IXVEVO.Displays.Utilities.Tests
{
    public class RegistryHandlerTests : IDisposable
    {
        // Each test gets its own key path, since tests may run in parallel.
        readonly string path = @"Software\IXVEVO.Tests\" + Guid.NewGuid().ToString("N");
        const string Display = "DISPLAY1";

        public void Dispose()
        {
            // false keeps this from throwing in tests that never created the key.
            Registry.CurrentUser.DeleteSubKeyTree(path, false);
        }

        [Fact]
        public void PerDisplaySettings_WriteReadCheckDelete()
        {
            Assert.True(RegistryHandler.Write(Display, "brightness", 80, path));
            // The integer 80 comes back as the string 80, and the upper-case name finds the
            // lower-case value.
            Assert.Equal("80", RegistryHandler.Read(Display, "BRIGHTNESS", path));
            Assert.True(RegistryHandler.CheckExistance(Display, path));
            Assert.True(RegistryHandler.CheckKeyNameExistance(Display, "BRIGHTNESS", path));
            Assert.True(RegistryHandler.DeleteKey(Display, "BRIGHTNESS", path));
            // Null rather than empty shows the DISPLAY1 subkey survives and only the value is
            // gone.
            Assert.Null(RegistryHandler.Read(Display, "BRIGHTNESS", path));
        }

        [Fact]
        public void WriteBaseKey_ThenReadBaseKey()
        {
            Assert.True(RegistryHandler.WriteBaseKey("language", "en", path));
            Assert.Equal("en", RegistryHandler.ReadBaseKey("LANGUAGE", path));
        }

        [Fact]
        public void WriteHotKey_ThenReadHotKey_KeepsNameCasing()
        {
            Assert.True(RegistryHandler.WriteHotKey("Ctrl+B", "Brightness", path));
            RegistryHandler.ReadHotKey(out string data, "Brightness", path);
            Assert.Equal("Ctrl+B", data);
        }

        [Fact]
        public void GetRegistryValue_ReadsFullPath_OrGivesDefault()
        {
            RegistryHandler.WriteBaseKey("mode", "dark", path);
            // The path here starts with the hive name, unlike the relative paths the other calls
            // take.
            Assert.Equal("dark", RegistryHandler.GetRegistryValue(@"HKEY_CURRENT_USER\" + path, "MODE", "none"));
            Assert.Equal("none", RegistryHandler.GetRegistryValue(@"HKEY_CURRENT_USER\" + path, "MISSING", "none"));
        }

        [Fact]
        public void LocalMachineLookups_FindAWrittenKey()
        {
            string folder = @"software\ixvevo.tests\" + Guid.NewGuid().ToString("N");
            using (RegistryKey monitor = Registry.LocalMachine.CreateSubKey(folder + @"\displays\monitor1"))
            {
                monitor.SetValue("Model", "M27");
            }
            // Dispose only cleans HKEY_CURRENT_USER, so the HKEY_LOCAL_MACHINE tree is removed
            // here even when an assert fails.
            try
            {
                Assert.True(RegistryHandler.CheckRegExistanceLocMachine("monitor1", folder + @"\displays"));
                // ReadLocalMachineReg takes the parent and the folder separately and gives
                // monitor1, the only subkey there.
                Assert.Equal("monitor1", RegistryHandler.ReadLocalMachineReg(folder, "displays"));
                Assert.Equal("M27", RegistryHandler.ReadLocalMachineRegKeyValue(folder + @"\displays", "monitor1", "Model"));
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(folder);
            }
        }

        [Fact]
        public void Reads_GiveEmptyForMissingKey_AndNullForMissingValue()
        {
            Assert.Equal("", RegistryHandler.Read(Display, "BRIGHTNESS", path));
            Assert.Equal("", RegistryHandler.ReadBaseKey("LANGUAGE", path));
            RegistryHandler.ReadHotKey(out string data, "Brightness", path);
            Assert.Equal("", data);

            // Writing another value creates the DISPLAY1 subkey, so the reads below find a key
            // without the value.
            RegistryHandler.Write(Display, "other", 1, path);
            Assert.Null(RegistryHandler.Read(Display, "BRIGHTNESS", path));
            // Using the DISPLAY1 subkey as base path gives the base-key and hotkey reads an
            // existing key that lacks their value.
            Assert.Null(RegistryHandler.ReadBaseKey("LANGUAGE", path + @"\" + Display));
            RegistryHandler.ReadHotKey(out data, "Brightness", path + @"\" + Display);
            Assert.Null(data);
        }

        [Fact]
        public void CheckKeyNameExistance_FindsAWrittenNameInAnyCase()
        {
            Assert.True(RegistryHandler.Write(Display, "contrast", 50, path));
            Assert.True(RegistryHandler.CheckKeyNameExistance(Display, "contrast", path));
        }

        [Fact]
        public void DeleteKey_TrueForMissingSubkey_FalseForMissingValue()
        {
            Assert.True(RegistryHandler.DeleteKey(Display, "BRIGHTNESS", path));
            RegistryHandler.Write(Display, "other", 1, path);
            // Now the subkey exists but BRIGHTNESS does not, which DeleteKey reports as false,
            // unlike the missing subkey above.
            Assert.False(RegistryHandler.DeleteKey(Display, "BRIGHTNESS", path));
        }
    }
}
