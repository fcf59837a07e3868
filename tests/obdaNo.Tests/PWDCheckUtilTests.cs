using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Framework.PasswordCenter;
using Framework.PasswordCenter.Dialog;
using obdaNo.Serv.Interface;
using Xunit;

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
            typeof(PasswordFunctions).GetMethod("SetPassword", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { "secret" });
            // A process that Process.GetProcessesByName finds as "AutoLockProcess".
            string named = Path.Combine(Path.GetTempPath(), "AutoLockProcess");
            File.Copy("/bin/sleep", named, true);
            using (Process autoLock = Process.Start(named, "60"))
            {
                PWDCheckUtil.PWDCheckUtil form = Run("wrong", "secret");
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

        // Shows the form and runs its Activated handler (a window manager would activate it), typing
        // each password in turn into the dialog it opens and pressing OK; with none left, Cancel.
        private static PWDCheckUtil.PWDCheckUtil Run(params string[] passwords)
        {
            Registry.LocalMachine.CreateSubKey(obdaNo.Serv.Main.Main.PluginKey).SetValue("Uninstallable", "");
            Queue<string> queue = new Queue<string>(passwords);
            PWDCheckUtil.PWDCheckUtil form = new PWDCheckUtil.PWDCheckUtil();
            form.Show();
            using (Timer timer = new Timer())
            {
                timer.Interval = 300;
                timer.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms)
                        if (open is CheckPassword && open.Visible)
                        {
                            if (queue.Count == 0)
                            {
                                ((Button)open.Controls["btnCancel"]).PerformClick();
                                return;
                            }
                            open.Controls["txtPassword"].Text = queue.Dequeue();
                            ((Button)open.Controls["btnOK"]).PerformClick();
                            return;
                        }
                };
                timer.Start();
                typeof(PWDCheckUtil.PWDCheckUtil).GetMethod("obdaNo2Monitor_Activated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
            }
            return form;
        }
    }
}
