using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Framework.PasswordCenter;
using Framework.PasswordCenter.Dialog;
using Framework.PluginInterface;
using obdaNo.Serv.Interface;
using obdaNoMenuPlugin;
using Xunit;

namespace obdaNo.Tests
{
    [Collection("service")]
    public class MenuPluginTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public MenuPluginTests(ServiceFixture fixture) { }

        [Fact]
        public void TurnsReadyAfterThreeSecondsAndAsksForItsText()
        {
            obdaNoMenuPlugin.obdaNoMenuPlugin plugin = new obdaNoMenuPlugin.obdaNoMenuPlugin();
            UpdateEventArgs update = null;
            plugin.OnUpdateMenu += (sender, e) => update = e;
            Stopwatch watch = Stopwatch.StartNew();
            Assert.False(plugin.Ready);
            while (update == null && watch.ElapsedMilliseconds < 6000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.InRange(watch.ElapsedMilliseconds, 2900, 6000);
            Assert.True(plugin.Ready);
            Assert.Equal(3000, update.ID);
            Assert.Equal(UpdateObject.Text, Assert.Single(update.UpdateObjects));
        }

        [Fact]
        public void CountsOnlyLockedDevicesInItsText()
        {
            obdaNo.Client.Client client = ServiceFixture.Connected();
            client.UnlockAll();
            client.SetDevLockStatus(DeviceType.Printer, LockStatus.Lock);
            client.SetDevLockStatus(DeviceType.BT, LockStatus.Lock);
            client.SetDevLockStatus(DeviceType.IR, LockStatus.RdOnly);
            using (obdaNoMenu panel = Panel())
                Assert.Equal("2 devices are locked", Get<Label>(panel, "titleLabel").Text);
        }

        [Fact]
        public void LockAllSetsAPasswordFirstThenLocksEveryDevice()
        {
            obdaNo.Client.Client client = ServiceFixture.Connected();
            client.UnlockAll();
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\alririo\Empowering Technology 3.0\Framework\PasswordCenter", false);
            using (obdaNoMenu panel = Panel())
            {
                Click(panel, "topBtn_Click", new[] { "txtNewPassword", "secret", "txtConfirmPassword", "secret" });
                for (int i = 0; i < 9; i++)
                    Assert.Equal(LockStatus.Lock, client.GetDevLockStatus((DeviceType)i));
                Assert.Equal("All devices are locked", Get<Label>(panel, "titleLabel").Text);
                Assert.False(Get<Control>(panel, "topBtn").Enabled);
                Assert.True(Get<Control>(panel, "bottomBtn").Enabled);
            }
        }

        [Fact]
        public void UnlockAllOnlyAfterTheRightPassword()
        {
            obdaNo.Client.Client client = ServiceFixture.Connected();
            client.LockAll();
            typeof(PasswordFunctions).GetMethod("SetPassword", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { "secret" });
            using (obdaNoMenu panel = Panel())
            {
                Click(panel, "bottomBtn_Click", new[] { "txtPassword", "wrong" });
                Assert.Equal(LockStatus.Lock, client.GetDevLockStatus(DeviceType.RHD));

                Click(panel, "bottomBtn_Click", new[] { "txtPassword", "secret" });
                for (int i = 0; i < 9; i++)
                    Assert.Equal(LockStatus.Unlock, client.GetDevLockStatus((DeviceType)i));
                Assert.Equal("No device is locked", Get<Label>(panel, "titleLabel").Text);
            }
        }

        // The panel as the plug-in's Menu builds it. Under Mono its constructor stops at
        // ServiceController.Status (no service manager); the test then connects the panel's own
        // client, as ClientLogon does once the service runs, and goes on as the connected
        // constructor does.
        private static obdaNoMenu Panel()
        {
            obdaNoMenu panel = (obdaNoMenu)FormatterServices.GetUninitializedObject(typeof(obdaNoMenu));
            TargetInvocationException stop = Assert.Throws<TargetInvocationException>(() => typeof(obdaNoMenu).GetConstructor(Type.EmptyTypes).Invoke(panel, null));
            Assert.IsType<NotImplementedException>(stop.InnerException);
            Get<obdaNo.Client.Client>(panel, "client").Connect();
            typeof(obdaNoMenu).GetMethod("initSlideMenu", Private).Invoke(panel, null);
            return panel;
        }

        private static T Get<T>(obdaNoMenu panel, string field)
        {
            return (T)typeof(obdaNoMenu).GetField(field, Private).GetValue(panel);
        }

        // Runs a button's handler and answers the password dialogs that it opens, from inside
        // their modal loop: each tick types one set of boxes and presses OK; with no set left, it
        // closes the dialog (Cancel).
        private static void Click(obdaNoMenu panel, string handler, params string[][] entries)
        {
            Queue<string[]> queue = new Queue<string[]>(entries);
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                timer.Interval = 300;
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (!(form is PasswordDialog) || !form.Visible)
                            continue;
                        if (queue.Count == 0)
                        {
                            form.Close();
                            return;
                        }
                        string[] entry = queue.Dequeue();
                        for (int i = 0; i < entry.Length; i += 2)
                            form.Controls[entry[i]].Text = entry[i + 1];
                        ((Button)form.Controls["btnOK"]).PerformClick();
                        return;
                    }
                };
                timer.Start();
                typeof(obdaNoMenu).GetMethod(handler, Private).Invoke(panel, new object[] { null, EventArgs.Empty });
            }
        }
    }
}
