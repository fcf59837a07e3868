/*
 * Tests the service through its client. It checks that each device's lock state can be set and
 * read back, and that LockAll locks all nine device types. It also checks that changes made by one
 * client reach another as events and as values in the plug-in registry key. The auth file must be
 * written to a folder and removed again, and device states must survive a stop and restart of the
 * hosted service. The nine device types are numbered 0 through 8 and are reached by casting the
 * loop index.
 */
using System.IO;
using System.Threading;
using Microsoft.Win32;
using obdaNo.Serv.Interface;
using Xunit;

namespace obdaNo.Tests
{
    [Collection("service")]
    public class ServiceTests
    {
        private readonly ServiceFixture fixture;

        public ServiceTests(ServiceFixture fixture) { this.fixture = fixture; }

        [Fact]
        public void SetsEachStateAndLocksAll()
        {
            obdaNo.Client.Client client = ServiceFixture.Connected();
            client.UnlockAll();
            for (int i = 0; i < 9; i++)
                Assert.Equal(LockStatus.Unlock, client.GetDevLockStatus((DeviceType)i));
            // Sets each of the three states in turn on Printer and reads it back.
            foreach (LockStatus status in new[] { LockStatus.Lock, LockStatus.RdOnly, LockStatus.Unlock })
            {
                client.SetDevLockStatus(DeviceType.Printer, status);
                Assert.Equal(status, client.GetDevLockStatus(DeviceType.Printer));
            }
            client.LockAll();
            for (int i = 0; i < 9; i++)
                Assert.Equal(LockStatus.Lock, client.GetDevLockStatus((DeviceType)i));
            client.DisConnect();
        }

        [Fact]
        public void EventsReachAnotherClient()
        {
            obdaNo.Client.Client watcher = ServiceFixture.Connected(), other = ServiceFixture.Connected();
            other.UnlockAll();
            // Waits two PollMilliseconds periods so that changes from UnlockAll have passed before
            // the handlers below subscribe.
            Thread.Sleep(2 * obdaNo.Client.Client.PollMilliseconds);
            ManualResetEvent changed = new ManualResetEvent(false), refreshed = new ManualResetEvent(false);
            // Starts at a value other than the expected REFRESH_TYPE_ALL, so the assertion shows
            // the handler set it.
            RefreshType seen = RefreshType.HotKeyValue;
            watcher.LockStatusChanged += (type, status) => { if (type == DeviceType.BT && status == LockStatus.Lock) changed.Set(); };
            watcher.AutoLockProcessChanged += type => { seen = type; refreshed.Set(); };

            other.SetDevLockStatus(DeviceType.BT, LockStatus.Lock);
            // These refreshes are also written to the plug-in key as AutoLockState and
            // HotKeyValue, which is checked below.
            other.Refresh(RefreshType.AutoLockStatus, "true");
            other.Refresh(RefreshType.HotKeyText, "Ctrl + Alt + L");
            Assert.True(changed.WaitOne(5000));
            Assert.True(refreshed.WaitOne(5000));
            Assert.Equal(RefreshType.REFRESH_TYPE_ALL, seen);
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(obdaNo.Serv.Main.Main.PluginKey))
            {
                Assert.Equal("true", key.GetValue("AutoLockState"));
                Assert.Equal("Ctrl + Alt + L", key.GetValue("HotKeyValue"));
            }
            watcher.DisConnect();
            other.DisConnect();
        }

        [Fact]
        public void AuthFileIsWrittenAndRemoved()
        {
            obdaNo.Client.Client client = ServiceFixture.Connected();
            // A temp folder named "E:" serves as the drive root; the file name is appended after a
            // backslash.
            string drive = Path.Combine(Path.GetTempPath(), "E:");
            client.CreateAuthFile(drive);
            Assert.True(File.Exists(drive + "\\alririo"));
            // AuthPageFunctions must accept the file that the service wrote.
            Assert.True(new ellaVia.AuthPageFunctions().AuthDrive(drive + "\\alririo"));
            client.RemoveAuthData(drive);
            Assert.False(File.Exists(drive + "\\alririo"));
        }

        /// <summary>
        /// ParPort's read-only state must still be there after a stop and restart. A client
        /// connecting while the service is down must report that it is not connected.
        /// </summary>
        [Fact]
        public void StatesOutlastRestartAndNoServiceMeansNotConnected()
        {
            obdaNo.Client.Client client = ServiceFixture.Connected();
            client.UnlockAll();
            client.SetDevLockStatus(DeviceType.ParPort, LockStatus.RdOnly);
            fixture.Stop();
            try
            {
                obdaNo.Client.Client none = new obdaNo.Client.Client();
                none.Connect();
                Assert.False(none.IsConnected);
            }
            finally
            {
                fixture.Start();
            }
            Assert.Equal(LockStatus.RdOnly, ServiceFixture.Connected().GetDevLockStatus(DeviceType.ParPort));
        }
    }
}
