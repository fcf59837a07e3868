/*
 * Tests the form that checks the password before removal. On the right password, the form unlocks
 * every device, ends any process named AutoLockProcess, writes "1" to the plug-in key's
 * Uninstallable value in both registry views and disposes itself. Cancelling or having no service
 * writes "0" instead. Run clears Uninstallable to "" before each run, so the value asserted
 * afterwards is the one the form wrote. The form's Activated handler is called directly through
 * reflection, and Answer fills in the password dialog it opens.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using obdaNo.Serv.Interface;
using Xunit;
using static obdaNo.Tests.TestUi;

namespace obdaNo.Tests
{
    /// <summary>
    /// Joins the shared "service" collection, so these tests run against the same hosted service,
    /// one at a time.
    /// </summary>
    [Collection("service")]
    public class PWDCheckUtilTests
    {
        private readonly ServiceFixture fixture;

        public PWDCheckUtilTests(ServiceFixture fixture) { this.fixture = fixture; }

        [Fact]
        public void RightPasswordEndsAutoLockProcessUninstallsAndAllowsRemoval()
        {
            obdaNo.Client.Client client = ServiceFixture.Connected();
            client.LockAll();
            // Stores "secret" through PasswordFunctions' private static SetPassword.
            SetPassword("secret");
            // A process that Process.GetProcessesByName finds as "AutoLockProcess".
            string named = Path.Combine(Path.GetTempPath(), "AutoLockProcess");
            // A copy of sleep under this name is found by a lookup by process name. Its 60-second
            // argument keeps it alive, so an exit within five seconds shows the form ended it.
            File.Copy("/bin/sleep", named, true);
            using (Process autoLock = Process.Start(named, "60"))
            {
                // The wrong answer goes to the first password dialog the timer finds, and the
                // right one to the next.
                PWDCheckUtil.PWDCheckUtil form = Run(Pw("wrong"), Pw("secret"));
                Assert.True(autoLock.WaitForExit(5000));
                Assert.True(form.IsDisposed);
            }
            for (int i = 0; i < 9; i++)
                Assert.Equal(LockStatus.Unlock, client.GetDevLockStatus((DeviceType)i));
            // Both the default and the 64-bit view must hold "1".
            Assert.Equal("1", Uninstallable(RegistryView.Default));
            Assert.Equal("1", Uninstallable(RegistryView.Registry64));
        }

        /// <summary>
        /// With no answers queued, Answer closes the password dialog, which acts as Cancel.
        /// </summary>
        [Fact]
        public void CancelRefusesRemoval()
        {
            ServiceFixture.Connected().LockAll();
            Assert.True(Run().IsDisposed);
            Assert.Equal("0", Uninstallable(RegistryView.Default));
            Assert.Equal("0", Uninstallable(RegistryView.Registry64));
        }

        /// <summary>
        /// The devices are locked before the service stops. The form then cannot reach the service,
        /// so it writes "0" and closes; the service is restarted in the finally block.
        /// </summary>
        [Fact]
        public void NoServiceRefusesRemovalAndCloses()
        {
            ServiceFixture.Connected().LockAll();
            fixture.Stop();
            try
            {
                Assert.True(Run().IsDisposed);
                Assert.Equal("0", Uninstallable(RegistryView.Default));
            }
            finally
            {
                fixture.Start();
            }
        }

        /// <summary>
        /// With every device read-only and none locked, the form opens no password dialog (no
        /// Answer is used) and allows removal, recreating the plug-in key it finds deleted.
        /// </summary>
        [Fact]
        public void NoLockSettingAllowsRemovalWithThePluginKeyGone()
        {
            obdaNo.Client.Client client = ServiceFixture.Connected();
            for (int i = 0; i < 9; i++)
                client.SetDevLockStatus((DeviceType)i, LockStatus.RdOnly);
            const string Key = obdaNo.Serv.Main.Main.PluginKey, Saved = Key + "Saved";
            // Copies the whole plug-in key to a sibling key named with "Saved" appended, so the
            // finally block can put it back.
            using (RegistryKey from = Registry.LocalMachine.OpenSubKey(Key), to = Registry.LocalMachine.CreateSubKey(Saved))
                Copy(from, to);
            Registry.LocalMachine.DeleteSubKeyTree(Key);
            try
            {
                PWDCheckUtil.PWDCheckUtil form = new PWDCheckUtil.PWDCheckUtil();
                form.Show();
                Call(form, "PWDCheckUtil_Activated", form, EventArgs.Empty);
                Assert.True(form.IsDisposed);
                Assert.Equal("1", Uninstallable(RegistryView.Default));
                Assert.Equal("1", Uninstallable(RegistryView.Registry64));
            }
            finally
            {
                // The false argument tolerates the key being absent if the form did not recreate
                // it.
                Registry.LocalMachine.DeleteSubKeyTree(Key, false);
                using (RegistryKey from = Registry.LocalMachine.OpenSubKey(Saved), to = Registry.LocalMachine.CreateSubKey(Key))
                    Copy(from, to);
                Registry.LocalMachine.DeleteSubKeyTree(Saved);
            }
        }

        /// <summary>
        /// Copies each value with its registry kind, then recurses into each subkey, creating it
        /// under the target.
        /// </summary>
        private static void Copy(RegistryKey from, RegistryKey to)
        {
            foreach (string name in from.GetValueNames())
                to.SetValue(name, from.GetValue(name), from.GetValueKind(name));
            foreach (string name in from.GetSubKeyNames())
                using (RegistryKey source = from.OpenSubKey(name), target = to.CreateSubKey(name))
                    Copy(source, target);
        }

        private static string Uninstallable(RegistryView view)
        {
            using (RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view).OpenSubKey(obdaNo.Serv.Main.Main.PluginKey))
                return (string)key.GetValue("Uninstallable");
        }

        // Shows the form and runs its Activated handler (a window manager would activate it),
        // answering the password dialog that it opens.
        private static PWDCheckUtil.PWDCheckUtil Run(params string[][] passwords)
        {
            // Blanks Uninstallable so a leftover "0" or "1" from an earlier test cannot pass the
            // assertions.
            Registry.LocalMachine.CreateSubKey(obdaNo.Serv.Main.Main.PluginKey).SetValue("Uninstallable", "");
            PWDCheckUtil.PWDCheckUtil form = new PWDCheckUtil.PWDCheckUtil();
            form.Show();
            Answer(() => Call(form, "PWDCheckUtil_Activated", form, EventArgs.Empty), passwords);
            return form;
        }
    }
}
