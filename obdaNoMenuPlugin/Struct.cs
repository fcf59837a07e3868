/*
 * Declares sequential-layout structures that mirror the Windows token and SID layouts, so token
 * data can be marshaled between native memory and managed code. TOKEN_GROUPS and TOKEN_USER both
 * embed SID_AND_ATTRIBUTES.
 */
using System;
using System.Runtime.InteropServices;

namespace obdaNoMenuPlugin
{
    class Struct
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct SID_AND_ATTRIBUTES
        {
            public IntPtr Sid;  // PSID 指针
            public Int32 Attributes; // DWORD
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct TOKEN_GROUPS  // SID，GROUP列表
        {
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 GroupCount;  // DWORD 组个数
            /// <summary>
            /// Only the first GroupCount entries of this fixed-size array hold real groups.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constant.ANYSIZE_ARRAY)]
            public SID_AND_ATTRIBUTES[] Groups;
        }


        [StructLayout(LayoutKind.Sequential)]
        public struct SID_IDENTIFIER_AUTHORITY
        {
            /// <summary>
            /// Windows stores the authority as six big-endian bytes, so NT authority 5 goes in the
            /// last byte.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public Byte[] value;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct TOKEN_USER
        {
            public SID_AND_ATTRIBUTES User;
        }

    }
}
