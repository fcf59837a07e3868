// Stand-in for the maker's framework library (Framework.dll), namespaces Framework.Library,
// Framework.Library.Enum and Framework.Library.Struct: only the members that the parts call.
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Framework.Library.Enum;
using Framework.Library.Struct;

namespace Framework.Library
{
    public static class Helper
    {
        /// <summary>The suite's install folder, as the installer writes it (null when it has not).</summary>
        public static string BaseFolder
        {
            get
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\alririo\Empowering Technology 3.0\Framework", false))
                    return key == null ? null : key.GetValue("BaseFolder") as string;
            }
        }
    }

    public static class Win32Lib
    {
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool GetTokenInformation(IntPtr TokenHandle, TOKEN_INFORMATION_CLASS TokenInformationClass, IntPtr TokenInformation, uint TokenInformationLength, out uint ReturnLength);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool AllocateAndInitializeSid(ref SID_IDENTIFIER_AUTHORITY pIdentifierAuthority, byte nSubAuthorityCount,
            int dwSubAuthority0, int dwSubAuthority1, int dwSubAuthority2, int dwSubAuthority3,
            int dwSubAuthority4, int dwSubAuthority5, int dwSubAuthority6, int dwSubAuthority7, out IntPtr pSid);

        [DllImport("advapi32.dll")]
        public static extern bool IsValidSid(IntPtr pSid);

        [DllImport("advapi32.dll")]
        public static extern bool EqualSid(IntPtr pSid1, IntPtr pSid2);

        [DllImport("advapi32.dll")]
        public static extern IntPtr FreeSid(IntPtr pSid);
    }
}

namespace Framework.Library.Enum
{
    public enum UIStyle
    {
        Aspire = 0,
        TravelMate = 1
    }

    /// <summary>The screen's DPI: 96 is 100 %, 120 is 125 %.</summary>
    public enum DPISetting
    {
        DPI_96 = 0,
        DPI_100 = DPI_96,
        DPI_120 = 1
    }

    public enum RegistryRoot
    {
        LOCAL_MACHINE = 0,
        LocalMachine = LOCAL_MACHINE,
        HKLM = LOCAL_MACHINE,
        RootLocalMachine = LOCAL_MACHINE,
        RootCurUser = 1,
        /// <summary>HKLM's 64-bit view, the one that WOW64 does not redirect.</summary>
        LOCAL_MACHINE_NONE_WOW64 = 2,
        HKLM64OnX64 = LOCAL_MACHINE_NONE_WOW64
    }

    public enum PasswordOperation
    {
        NewPassword,
        SetPassword,
        InstallPassword
    }

    public enum TOKEN_INFORMATION_CLASS
    {
        TokenGroups = 2
    }
}

namespace Framework.Library.Struct
{
    [StructLayout(LayoutKind.Sequential)]
    public struct SID_IDENTIFIER_AUTHORITY
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] value;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct SID_AND_ATTRIBUTES
    {
        public IntPtr Sid;
        public uint Attributes;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct TOKEN_GROUPS
    {
        public uint GroupCount;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public SID_AND_ATTRIBUTES[] Groups;
    }
}
