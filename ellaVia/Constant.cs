namespace ellaVia
{
    class Constant
    {
        public static string REGSTR_ADMINWORK_MANAGEMENT = "_AdminWork_Management_";

        public const int ShowCheckPWDMSG = 16963;
        public const int LockAll = 1;
        public const int UnlockAll = 2;

        /// <summary>
        /// WM_DEVICECHANGE event codes: a device was inserted, a device was removed.
        /// </summary>
        public const int DBT_DEVICEARRIVAL = 0x8000;
        public const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
    }
}
