using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using obdaNo.Serv.Interface;
using Xunit;
using static obdaNo.Tests.TestUi;

namespace obdaNo.Tests
{
    [Collection("service")]
    public class AutoLockProcessTests
    {
        public AutoLockProcessTests(ServiceFixture fixture) { }

        [Fact]
        public void EndsByItselfWithNothingToDoAndStaysWithAutoLockOn()
        {
            obdaNo.Client.Client client = ServiceFixture.Connected();
            client.Refresh(RefreshType.HotKeyText, "");
            client.Refresh(RefreshType.AutoLockStatus, "false");
            using (Process program = Start())
                Assert.True(program.WaitForExit(15000));
            client.Refresh(RefreshType.AutoLockStatus, "true");
            using (Process program = Start())
            {
                Assert.False(program.WaitForExit(5000));
                program.Kill();
            }
        }

        [Fact]
        public void HotkeyLocksAllThenUnlocksAllOnlyAfterThePassword()
        {
            obdaNo.Client.Client client = ServiceFixture.Connected();
            client.UnlockAll();
            client.SetDevLockStatus(DeviceType.BT, LockStatus.Lock);
            client.Refresh(RefreshType.HotKeyText, "Ctrl + Alt + K");
            SetPassword("secret");
            WithForm(form =>
            {
                Hotkey(form);
                for (int i = 0; i < 9; i++)
                    Assert.Equal(LockStatus.Lock, client.GetDevLockStatus((DeviceType)i));
                Assert.Equal(8, form.ChangeStateCount);

                // The eight changes come back as the client's events, and only then is the
                // hotkey heard again.
                Until(() => form.ChangeStateCount == 0);
                Hotkey(form);
                Assert.Equal(LockStatus.Lock, client.GetDevLockStatus(DeviceType.RHD));
                Assert.Equal(0, form.ChangeStateCount);

                // An unlock that fails (no icon for the password dialog) leaves the hotkey heard.
                WithAutoLockProcess("obdaNoNoIcon", program => Hotkey(form));
                Hotkey(form, Pw("wrong"), Pw("secret"));
                for (int i = 0; i < 9; i++)
                    Assert.Equal(LockStatus.Unlock, client.GetDevLockStatus((DeviceType)i));
            });
        }

        [Fact]
        public void IdleTimerLocksAllAfterTheSetMinutes()
        {
            obdaNo.Client.Client client = ServiceFixture.Connected();
            client.Refresh(RefreshType.AutoLockStatus, "true");
            client.Refresh(RefreshType.AutoLockTime, "1");
            client.UnlockAll();
            WithForm(form =>
            {
                // The test ticks for the form's one-second timer.
                Get<System.Timers.Timer>(form, "AutoLockPollingTimer").Enabled = false;
                // The first tick takes the last input time; each later one is a second without input.
                for (int tick = 0; tick <= 60; tick++)
                    Call(form, "AutoLockTimerElapsed", null, null);
                Assert.Equal(LockStatus.Unlock, client.GetDevLockStatus(DeviceType.RHD));
                Call(form, "AutoLockTimerElapsed", null, null);
                for (int i = 0; i < 9; i++)
                    Assert.Equal(LockStatus.Lock, client.GetDevLockStatus((DeviceType)i));
            });
        }

        [Fact]
        public void SettingsChangeFromTheServiceRereadsTheTimer()
        {
            obdaNo.Client.Client other = ServiceFixture.Connected();
            other.Refresh(RefreshType.AutoLockStatus, "true");
            other.Refresh(RefreshType.AutoLockTime, "1");
            WithForm(form =>
            {
                Assert.Equal(60, Get<int>(form, "autoLocktime"));
                other.Refresh(RefreshType.AutoLockTime, "3");
                Until(() => Get<int>(form, "autoLocktime") == 180);
            });
        }

        [Fact]
        public void LoggingGoesOnPastALogFileThatIsInUse()
        {
            ServiceFixture.Connected().Refresh(RefreshType.AutoLockStatus, "true");
            string log = Path.GetTempFileName();
            WithForm(form =>
            {
                typeof(AutoLockProcess.AutoLockProcess).GetField("bShowLog", Private).SetValue(form, true);
                // Another user's instance is writing to the shared log.
                using (new FileStream(log, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    form.WriteLog(log, "while in use");
                form.WriteLog(log, "afterwards");
                typeof(AutoLockProcess.AutoLockProcess).GetField("bShowLog", Private).SetValue(form, false);
            });
            Assert.EndsWith(" afterwards", File.ReadAllText(log).Trim());
            File.Delete(log);
        }

        private static Process Start()
        {
            string program = Framework.Library.Helper.BaseFolder + "/eLock/AutoLockProcess/AutoLockProcess.exe";
            return Process.Start(new ProcessStartInfo("mono", "\"" + program + "\"") { UseShellExecute = false });
        }

        // Runs the test on the form as the program creates it: its constructor connects through
        // ClientLogon to the running service. Its timer and client outlive the form, so they stop
        // with the test.
        private static void WithForm(Action<AutoLockProcess.AutoLockProcess> test)
        {
            using (AutoLockProcess.AutoLockProcess form = new AutoLockProcess.AutoLockProcess())
            {
                Assert.True(form.client.IsConnected);
                try
                {
                    test(form);
                }
                finally
                {
                    Get<System.Timers.Timer>(form, "AutoLockPollingTimer").Enabled = false;
                    form.client.DisConnect();
                }
            }
        }

        // Sends WM_HOTKEY to the form, answering the check-password dialog that it may open.
        private static void Hotkey(AutoLockProcess.AutoLockProcess form, params string[][] passwords)
        {
            Answer(() => Call(form, "WndProc", Message.Create(form.Handle, 0x0312, IntPtr.Zero, IntPtr.Zero)), passwords);
        }
    }
}
