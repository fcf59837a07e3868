namespace obdaNo.Serv.Interface
{
    /// <summary>
    /// The nine device types that the service locks. Each part of the suite spells them its own way;
    /// every spelling is a member of the same value.
    /// </summary>
    public enum DeviceType
    {
        RHD = 0, HardDisk = RHD, DT_FDD = RHD, DEVICETYPE_REMOVABLE = RHD, FileSystem = RHD, USB = RHD, Removable = RHD,
        RemovableDisk = RHD, FirewireStorage = RHD, CARD_READER = RHD,
        ODD = 1, CDRom = ODD, DT_CDROM = ODD, DEVICETYPE_CDDVD = ODD, CDROM = ODD,
        FPY = 2, FloppyPuls165 = FPY, DT_FPY = FPY, DEVICETYPE_FD = FPY, FLOPPY = FPY,
        NHD = 3, NetWorkFolder = NHD, DT_NHD = NHD, DEVICETYPE_NETWORKDRIVE = NHD, Network = NHD,
        Printer = 4, DT_PRINTER = Printer, DEVICETYPE_PRINTER = Printer, IMAGE = Printer,
        BT = 5, BlueTooth = BT, DT_BT = BT, DEVICETYPE_BLUETOOTH = BT,
        IR = 6, IRDA = IR, DT_IR = IR, DEVICETYPE_INFRARED = IR,
        SerPort = 7, SerialPort = SerPort, DT_SERIAL = SerPort, DEVICETYPE_SERIALPORT = SerPort, FirewireDevice = SerPort,
        ParPort = 8, ParallelPort = ParPort, DT_PARALLEL = ParPort, DEVICETYPE_PARALLELPORT = ParPort
    }

    public enum LockStatus
    {
        Unlock = 0, UnLocked = Unlock, UNLOCK = Unlock, LOCK_OFF = Unlock,
        Lock = 1, Locked = Lock, LOCK = Lock, LockedOut = Lock, LOCKSTATUS_LOCK = Lock, LOCK_ON = Lock, On = Lock, Disable = Lock,
        RdOnly = 2, Readonly = RdOnly, ReadOnly = RdOnly, RDONLY = RdOnly, LOCK_READONLY = RdOnly,
        UnSupport = 3, Undetermined = UnSupport, NoStatus = UnSupport,
        Service_Disconnect = 4, COMM_ERROR = Service_Disconnect
    }

    public enum RefreshType
    {
        HotKeyValue = 0, RefreshHotkey = HotKeyValue,
        HotKeyModifiers = 1, RefreshHotkeyModifiers = HotKeyModifiers,
        HotKeyText = 2, RefreshHotkeyDesp = HotKeyText,
        AutoLockStatus = 3, RefreshAutoLockState = AutoLockStatus,
        AutoLockTime = 4, RefreshAutoLockMins = AutoLockTime,
        REFRESH_TYPE_TIMER = 5,
        REFRESH_TYPE_HOTKEY = 6,
        REFRESH_TYPE_ALL = 7
    }

    public delegate void LockStatusChangedHandler(DeviceType type, LockStatus status);

    public delegate void AutoLockProcessChangeHandler(RefreshType type);

    /// <summary>
    /// What the service publishes over IPC. The server passes no delegates, so a client learns of
    /// changes by comparing lock states and the refresh counts of REFRESH_TYPE_TIMER and
    /// REFRESH_TYPE_HOTKEY.
    /// </summary>
    public interface IeLockServ
    {
        LockStatus GetDevLockStatus(DeviceType type);
        void SetDevLockStatus(DeviceType type, LockStatus status);
        void LockAll();
        void UnlockAll();
        void Refresh(RefreshType type, string value);
        int GetRefreshCount(RefreshType kind);
        void CreateAuthFile(string drive);
        void RemoveAuthData(string drive);
        void Uninstall();
    }
}
