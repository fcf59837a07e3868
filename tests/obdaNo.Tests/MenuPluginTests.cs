/*
 * Tests the menu plug-in and its panel against the service that ServiceFixture hosts in this
 * process. Each test first puts the devices into a known state through a client, because all
 * classes in the "service" collection share one running service and its states outlast a restart.
 * The panel is driven through TestUi's reflection helpers: Get reads private fields, Click calls
 * private handlers, and Answer fills in the modal password dialogs those handlers open. Any test
 * that stops the service restarts it in a finally block, so the tests after it still find the
 * service running.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Framework.PluginInterface;
using obdaNo.Serv.Interface;
using obdaNoMenuPlugin;
using Xunit;
using static obdaNo.Tests.TestUi;

namespace obdaNo.Tests
{
    /// <summary>
    /// Shares the single ServiceFixture instance with the other "service" classes; the assembly
    /// turns off parallel runs, so these tests never overlap.
    /// </summary>
    [Collection("service")]
    public class MenuPluginTests
    {
        /// <summary>
        /// Used only to stop and restart the hosted service.
        /// </summary>
        private readonly ServiceFixture fixture;

        public MenuPluginTests(ServiceFixture fixture) { this.fixture = fixture; }

        /// <summary>
        /// Checks that a new plug-in is not Ready and then raises OnUpdateMenu once, about three
        /// seconds later, asking for its text.
        /// </summary>
        [Fact]
        public void TurnsReadyAfterThreeSecondsAndAsksForItsText()
        {
            obdaNoMenuPlugin.obdaNoMenuPlugin plugin = new obdaNoMenuPlugin.obdaNoMenuPlugin();
            UpdateEventArgs update = null;
            plugin.OnUpdateMenu += (sender, e) => update = e;
            Stopwatch watch = Stopwatch.StartNew();
            Assert.False(plugin.Ready);
            // Application.DoEvents dispatches this thread's window messages, which lets the
            // plug-in's delayed update arrive; after six seconds the loop gives up.
            while (update == null && watch.ElapsedMilliseconds < 6000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // The lower bound allows 100 ms of slack under three seconds, and the upper bound
            // matches the wait limit.
            Assert.InRange(watch.ElapsedMilliseconds, 2900, 6000);
            Assert.True(plugin.Ready);
            Assert.Equal(3000, update.ID);
            Assert.Equal(UpdateObject.Text, Assert.Single(update.UpdateObjects));
        }

        /// <summary>
        /// Printer and BT are locked and IR is read-only, giving "2": the text counts only Lock,
        /// not RdOnly.
        /// </summary>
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

        /// <summary>
        /// Deleting the PasswordCenter key leaves no password, so the top button first asks for a
        /// new one; NewSecret fills in the new and the confirm box.
        /// </summary>
        [Fact]
        public void LockAllSetsAPasswordFirstThenLocksEveryDevice()
        {
            obdaNo.Client.Client client = ServiceFixture.Connected();
            client.UnlockAll();
            Registry.LocalMachine.DeleteSubKeyTree(FrameworkKey + @"\PasswordCenter", false);
            using (obdaNoMenu panel = Panel())
            {
                Answer(() => Click(panel, "topBtn_Click"), NewSecret);
                // Device types 0 through 8 are the nine the service keeps.
                for (int i = 0; i < 9; i++)
                    Assert.Equal(LockStatus.Lock, client.GetDevLockStatus((DeviceType)i));
                Assert.Equal("All devices are locked", Get<Label>(panel, "titleLabel").Text);
                Assert.False(Get<Control>(panel, "topBtn").Enabled);
                Assert.True(Get<Control>(panel, "bottomBtn").Enabled);
            }
        }

        /// <summary>
        /// A wrong password must leave RHD locked; only the right one unlocks all nine devices and
        /// changes the title.
        /// </summary>
        [Fact]
        public void UnlockAllOnlyAfterTheRightPassword()
        {
            obdaNo.Client.Client client = ServiceFixture.Connected();
            client.LockAll();
            SetPassword("secret");
            using (obdaNoMenu panel = Panel())
            {
                Answer(() => Click(panel, "bottomBtn_Click"), Pw("wrong"));
                Assert.Equal(LockStatus.Lock, client.GetDevLockStatus(DeviceType.RHD));

                Answer(() => Click(panel, "bottomBtn_Click"), Pw("secret"));
                for (int i = 0; i < 9; i++)
                    Assert.Equal(LockStatus.Unlock, client.GetDevLockStatus((DeviceType)i));
                Assert.Equal("No device is locked", Get<Label>(panel, "titleLabel").Text);
            }
        }

        /// <summary>
        /// Builds the panel while the service is down, so its client starts unconnected. It then
        /// checks that the later connection updates the title on the thread that owns the panel's
        /// window.
        /// </summary>
        [Fact]
        public void ServiceAnsweringLateBuildsThePanelOnItsOwnThread()
        {
            obdaNoMenu panel;
            fixture.Stop();
            try
            {
                panel = (obdaNoMenu)new obdaNoMenuPlugin.obdaNoMenuPlugin().Menu;
                Assert.False(Get<obdaNo.Client.Client>(panel, "client").IsConnected);
            }
            finally
            {
                fixture.Start();
            }
            using (panel)
            {
                // The window that the host's ShowMenu creates; the retry timer then connects.
                Assert.NotEqual(IntPtr.Zero, panel.Handle);
                Thread builtOn = null;
                // Subscribed only after the restart; the title changes when the panel refreshes
                // after connecting.
                Get<Label>(panel, "titleLabel").TextChanged += delegate { builtOn = Thread.CurrentThread; };
                Until(() => builtOn != null);
                Assert.Same(Thread.CurrentThread, builtOn);
            }
        }

        /// <summary>
        /// A fresh GUID name means no other holder; once the first instance is disposed, a second
        /// one with the same name is the single instance again.
        /// </summary>
        [Fact]
        public void DisposedSingleInstanceFreesItsName()
        {
            string id = Guid.NewGuid().ToString();
            new SingleInstance(id).Dispose();
            using (SingleInstance next = new SingleInstance(id))
                Assert.True(next.IsSingleInstance);
        }

        // The panel as the plug-in's Menu builds it: with both services running, its constructor
        // connects through ClientLogon and reads the devices.
        private static obdaNoMenu Panel()
        {
            obdaNoMenu panel = (obdaNoMenu)new obdaNoMenuPlugin.obdaNoMenuPlugin().Menu;
            // Reads the panel's private client field, so a test using this helper stops here if
            // the constructor did not connect.
            Assert.True(Get<obdaNo.Client.Client>(panel, "client").IsConnected);
            return panel;
        }
    }
}
