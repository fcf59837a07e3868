using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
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
            SetPassword("secret");
            using (AutoLockProcess.AutoLockProcess form = NewForm())
            {
                Hotkey(form);
                for (int i = 0; i < 9; i++)
                    Assert.Equal(LockStatus.Lock, client.GetDevLockStatus((DeviceType)i));
                Assert.Equal(8, form.ChangeStateCount);

                form.ChangeStateCount = 0;
                Hotkey(form);
                Assert.Equal(LockStatus.Lock, client.GetDevLockStatus(DeviceType.RHD));
                Assert.Equal(0, form.ChangeStateCount);

                Hotkey(form, Pw("wrong"), Pw("secret"));
                for (int i = 0; i < 9; i++)
                    Assert.Equal(LockStatus.Unlock, client.GetDevLockStatus((DeviceType)i));
            }
        }

        [Fact]
        public void IdleTimerLocksAllAfterTheSetMinutes()
        {
            obdaNo.Client.Client client = ServiceFixture.Connected();
            client.Refresh(RefreshType.AutoLockStatus, "true");
            client.Refresh(RefreshType.AutoLockTime, "1");
            client.UnlockAll();
            using (AutoLockProcess.AutoLockProcess form = NewForm())
            {
                Call(form, "SetAutoLockTimer");
                // The first tick takes the last input time; each later one is a second without input.
                for (int tick = 0; tick <= 60; tick++)
                    Call(form, "AutoLockTimerElapsed", null, null);
                Assert.Equal(LockStatus.Unlock, client.GetDevLockStatus(DeviceType.RHD));
                Call(form, "AutoLockTimerElapsed", null, null);
                for (int i = 0; i < 9; i++)
                    Assert.Equal(LockStatus.Lock, client.GetDevLockStatus((DeviceType)i));
            }
        }

        [Fact]
        public void SettingsChangeFromTheServiceRereadsTheTimer()
        {
            obdaNo.Client.Client other = ServiceFixture.Connected();
            other.Refresh(RefreshType.AutoLockStatus, "true");
            other.Refresh(RefreshType.AutoLockTime, "1");
            using (AutoLockProcess.AutoLockProcess form = NewForm())
            {
                form.client.AutoLockProcessChanged += (AutoLockProcessChangeHandler)Delegate.CreateDelegate(typeof(AutoLockProcessChangeHandler), form, "client_AutoLockProcessChanged");
                Call(form, "SetAutoLockTimer");
                FieldInfo seconds = typeof(AutoLockProcess.AutoLockProcess).GetField("autoLocktime", Private);
                Assert.Equal(60, seconds.GetValue(form));
                other.Refresh(RefreshType.AutoLockTime, "3");
                Stopwatch watch = Stopwatch.StartNew();
                while ((int)seconds.GetValue(form) != 180 && watch.ElapsedMilliseconds < 5000)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                Assert.Equal(180, seconds.GetValue(form));
            }
        }

        private static Process Start()
        {
            string program = Framework.Library.Helper.BaseFolder + "/eLock/AutoLockProcess/AutoLockProcess.exe";
            return Process.Start(new ProcessStartInfo("mono", "\"" + program + "\"") { UseShellExecute = false });
        }

        // The form as the program creates it. Under Mono its constructor's ClientLogon stops at
        // ServiceController.Status (no service manager); the test then gives it the client that a
        // running service would have connected.
        private static AutoLockProcess.AutoLockProcess NewForm()
        {
            AutoLockProcess.AutoLockProcess form = new AutoLockProcess.AutoLockProcess();
            form.client = ServiceFixture.Connected();
            return form;
        }

        // Sends WM_HOTKEY to the form, answering the check-password dialog that it may open.
        private static void Hotkey(AutoLockProcess.AutoLockProcess form, params string[][] passwords)
        {
            Answer(() => Call(form, "WndProc", Message.Create(form.Handle, 0x0312, IntPtr.Zero, IntPtr.Zero)), passwords);
        }
    }
}
