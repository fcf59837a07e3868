/*
 * Holds shared constants: a string key, the Windows SID authority and relative ID numbers that
 * identify the built-in Administrators group, a marshaling array length, and plugin lock, message
 * and management codes.
 */
namespace obdaNoMenuPlugin
{
    class Constant
    {
        public static string REGSTR_ADMINWORK_MANAGEMENT = "_AdminWork_Management_";

        public const int SECURITY_NULL_SID_AUTHORITY = 0;
        public const int SECURITY_WORLD_SID_AUTHORITY = 1;
        public const int SECURITY_LOCAL_SID_AUTHORITY = 2;
        public const int SECURITY_CREATOR_SID_AUTHORITY = 3;
        public const int SECURITY_NT_AUTHORITY = 5;

        public const int SECURITY_BUILTIN_DOMAIN_RID = 32;
        public const int DOMAIN_ALIAS_RID_ADMINS = 544;
        /// <summary>
        /// Sets the fixed length that Struct.TOKEN_GROUPS uses when marshaling its Groups array,
        /// whatever GroupCount says.
        /// </summary>
        public const int ANYSIZE_ARRAY = 100;

        public const int TotalDeviceCount = 9;
        public const int ShowCheckPWDMSG = 16963;
        public const int LockAll = 1;
        public const int UnlockAll = 2;


        public const int AWM_MANAGED = 1001;
        public const int AWM_UNMANAGED = 1002;
    }
}
