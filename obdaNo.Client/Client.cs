/*
 * Wraps the service's remote IeLockServ object and turns changes in its state into local events.
 * Connect registers the client channel once and builds a proxy. It then snapshots all nine lock
 * states and both refresh counts, and starts a timer. Each tick compares fresh readings with that
 * snapshot and raises one event per difference. The public methods go through Serv, so they need a
 * successful Connect first; DisConnect stops the timer and drops the proxy.
 */
using System;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using obdaNo.Serv.Interface;

namespace obdaNo.Client
{
    /// <summary>
    /// The one way that every part of the suite reaches the service (ipc://obdaNoServ26/obdaNo).
    /// The service takes no delegates, so the client watches the service's state and raises its
    /// events in its own process, on the thread that connected when that thread has a
    /// synchronization context (a form's), else on a pool thread.
    /// </summary>
    public class Client
    {
        public const string ServiceUrl = "ipc://obdaNoServ26/obdaNo";
        public const int PollMilliseconds = 500;

        /// <summary>
        /// Static so every instance in the process shares it; a channel name can be registered only
        /// once, so the check and the register must not interleave across threads.
        /// </summary>
        private static readonly object channelLock = new object();
        private readonly object watching = new object();
        private IeLockServ serv;
        private Timer watch;
        private SynchronizationContext context;
        private LockStatus[] lastStatus;
        private int lastTimerCount, lastHotkeyCount;

        public event LockStatusChangedHandler LockStatusChanged;
        public event AutoLockProcessChangeHandler AutoLockProcessChanged;

        public bool IsConnected { get; private set; }

        /// <summary>
        /// Connects when the service answers; otherwise leaves IsConnected false and does not throw.
        /// </summary>
        public void Connect()
        {
            lock (channelLock)
            {
                if (ChannelServices.GetChannel("obdaNo client") == null)
                    ChannelServices.RegisterChannel(new IpcClientChannel("obdaNo client", new BinaryClientFormatterSinkProvider()), false);
            }
            try
            {
                // GetObject only builds a proxy; the first remote call, in ReadAll, is what throws
                // when the service is not running, leaving IsConnected false.
                serv = (IeLockServ)Activator.GetObject(typeof(IeLockServ), ServiceUrl);
                lastStatus = ReadAll();
                lastTimerCount = serv.GetRefreshCount(RefreshType.REFRESH_TYPE_TIMER);
                lastHotkeyCount = serv.GetRefreshCount(RefreshType.REFRESH_TYPE_HOTKEY);
            }
            catch (Exception)
            {
                serv = null;
                IsConnected = false;
                return;
            }
            // Taken only after the service answered, from the thread that called Connect; it is
            // null on a plain or pool thread.
            context = SynchronizationContext.Current;
            IsConnected = true;
            watch = new Timer(Watch, null, PollMilliseconds, PollMilliseconds);
        }

        public void DisConnect()
        {
            if (watch != null)
                watch.Dispose();
            watch = null;
            serv = null;
            IsConnected = false;
        }

        private LockStatus[] ReadAll()
        {
            // Nine slots, one per DeviceType value 0 to 8, since the index is cast straight to the
            // enum.
            LockStatus[] status = new LockStatus[9];
            for (int i = 0; i < status.Length; i++)
                status[i] = serv.GetDevLockStatus((DeviceType)i);
            return status;
        }

        private void Watch(object state)
        {
            IeLockServ s = serv;
            // TryEnter skips a tick while the previous one still waits on the service, so slow
            // replies never stack up overlapping reads.
            if (s == null || !Monitor.TryEnter(watching))
                return;
            try
            {
                LockStatus[] status = ReadAll();
                for (int i = 0; i < status.Length; i++)
                {
                    // Declared inside the loop so each queued lambda keeps its own type and
                    // status, not the last iteration's.
                    DeviceType type = (DeviceType)i;
                    LockStatus now = status[i];
                    if (now != lastStatus[i])
                        Raise(() => { if (LockStatusChanged != null) LockStatusChanged(type, now); });
                }
                // Replaced only after a full successful read; if ReadAll throws, the old snapshot
                // stays and the change is reported on a later tick.
                lastStatus = status;

                int timerCount = s.GetRefreshCount(RefreshType.REFRESH_TYPE_TIMER);
                int hotkeyCount = s.GetRefreshCount(RefreshType.REFRESH_TYPE_HOTKEY);
                bool timer = timerCount != lastTimerCount, hotkey = hotkeyCount != lastHotkeyCount;
                lastTimerCount = timerCount;
                lastHotkeyCount = hotkeyCount;
                if (timer || hotkey)
                {
                    // Example: the timer count goes 3 to 4 while hotkey stays 7, so
                    // REFRESH_TYPE_TIMER is raised; if both moved since the last tick, one
                    // REFRESH_TYPE_ALL event covers both.
                    RefreshType type = timer && hotkey ? RefreshType.REFRESH_TYPE_ALL : timer ? RefreshType.REFRESH_TYPE_TIMER : RefreshType.REFRESH_TYPE_HOTKEY;
                    Raise(() => { if (AutoLockProcessChanged != null) AutoLockProcessChanged(type); });
                }
            }
            catch (Exception)
            {
                // The service is gone for now; the next tick tries again.
            }
            finally
            {
                Monitor.Exit(watching);
            }
        }

        private void Raise(Action raise)
        {
            // Post queues the handler and returns at once; without a context the handler runs on
            // the timer thread while watching is still held.
            if (context != null)
                context.Post(_ => raise(), null);
            else
                raise();
        }

        private IeLockServ Serv
        {
            get
            {
                // Checks the flag, so a call after DisConnect or a failed Connect gets
                // InvalidOperationException instead of a null proxy.
                if (!IsConnected)
                    throw new InvalidOperationException("Not connected to the service.");
                return serv;
            }
        }

        /// <summary>
        /// Throws when not connected; answers Service_Disconnect when the service stops answering.
        /// </summary>
        public LockStatus GetDevLockStatus(DeviceType type)
        {
            IeLockServ s = Serv;
            try
            {
                return s.GetDevLockStatus(type);
            }
            catch (Exception)
            {
                return LockStatus.Service_Disconnect;
            }
        }

        /// <summary>
        /// Unlike GetDevLockStatus, these wrappers let any remote failure reach the caller.
        /// </summary>
        public void SetDevLockStatus(DeviceType type, LockStatus status) { Serv.SetDevLockStatus(type, status); }

        public void LockAll() { Serv.LockAll(); }

        public void UnlockAll() { Serv.UnlockAll(); }

        public void Refresh(RefreshType type, string value) { Serv.Refresh(type, value); }

        public void CreateAuthFile(string drive) { Serv.CreateAuthFile(drive); }

        public void RemoveAuthData(string drive) { Serv.RemoveAuthData(drive); }

        public void Uninstall() { Serv.Uninstall(); }
    }
}
