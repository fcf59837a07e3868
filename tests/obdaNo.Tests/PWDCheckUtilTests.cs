using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using obdaNo.Serv.Interface;
using Xunit;
using static obdaNo.Tests.TestUi;

namespace obdaNo.Tests
{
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
            SetPassword("secret");
            // A process that Process.GetProcessesByName finds as "AutoLockProcess".
            string named = Path.Combine(Path.GetTempPath(), "AutoLockProcess");
            File.Copy("/bin/sleep", named, true);
            using (Process autoLock = Process.Start(named, "60"))
            {
                PWDCheckUtil.PWDCheckUtil form = Run(Pw("wrong"), Pw("secret"));
                Assert.True(autoLock.WaitForExit(5000));
                Assert.True(form.IsDisposed);
            }
            for (int i = 0; i < 9; i++)
                Assert.Equal(LockStatus.Unlock, client.GetDevLockStatus((DeviceType)i));
            Assert.Equal("1", Uninstallable(RegistryView.Default));
            Assert.Equal("1", Uninstallable(RegistryView.Registry64));
        }

        [Fact]
        public void CancelRefusesRemoval()
        {
            ServiceFixture.Connected().LockAll();
            Assert.True(Run().IsDisposed);
            Assert.Equal("0", Uninstallable(RegistryView.Default));
            Assert.Equal("0", Uninstallable(RegistryView.Registry64));
        }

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

        private static string Uninstallable(RegistryView view)
        {
            using (RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view).OpenSubKey(obdaNo.Serv.Main.Main.PluginKey))
                return (string)key.GetValue("Uninstallable");
        }

        // Shows the form and runs its Activated handler (a window manager would activate it),
        // answering the password dialog that it opens.
        private static PWDCheckUtil.PWDCheckUtil Run(params string[][] passwords)
        {
            Registry.LocalMachine.CreateSubKey(obdaNo.Serv.Main.Main.PluginKey).SetValue("Uninstallable", "");
            PWDCheckUtil.PWDCheckUtil form = new PWDCheckUtil.PWDCheckUtil();
            form.Show();
            Answer(() => Call(form, "obdaNo2Monitor_Activated", form, EventArgs.Empty), passwords);
            return form;
        }
    }
}
