/*
 * Sets ProxyEnable in the current user's Internet Settings key and checks that GetProxyEnableValue
 * reads 1 as true and 0 or a string as false. xUnit builds a new instance per test, so the
 * constructor saves the value and Dispose restores it around each one.
 */
using System;
using Microsoft.Win32;
using Xunit;

namespace IXVEVO.Displays.Utilities.Tests
{
    // The only tests that touch the Internet Settings key; they restore what was there.
    public class ProxyTests : IDisposable
    {
        const string ProxySettingPath = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings";
        readonly RegistryKey key = Registry.CurrentUser.CreateSubKey(ProxySettingPath);
        readonly object saved;

        public ProxyTests()
        {
            saved = key.GetValue("ProxyEnable");
        }

        public void Dispose()
        {
            // A null saved value means none existed, so it is removed again; false stops
            // DeleteValue from throwing if it is already gone.
            if (saved == null) key.DeleteValue("ProxyEnable", false);
            else key.SetValue("ProxyEnable", saved);
            key.Close();
        }

        [Fact]
        public void GetProxyEnableValue_TrueFor1_FalseFor0()
        {
            key.SetValue("ProxyEnable", 1);
            Assert.True(RegistryHandler.GetProxyEnableValue());
            key.SetValue("ProxyEnable", 0);
            Assert.False(RegistryHandler.GetProxyEnableValue());
        }

        [Fact]
        public void GetProxyEnableValue_FalseForNonNumeric()
        {
            key.SetValue("ProxyEnable", "yes");
            Assert.False(RegistryHandler.GetProxyEnableValue());
        }
    }
}
