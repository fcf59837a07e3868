/*
 * Gathers the plugin's static helpers, which share no state and need no order of calls. The admin
 * check walks the current Windows token's groups through Win32Lib P/Invoke calls and looks for the
 * built-in Administrators SID. Two helpers read the managed-client flag and the exclude-drive list
 * from one HKLM key; any exception makes them fall back to Unmanaged or null. Another connects a
 * Client only when it is not already connected.
 */
using System;
using System.Security.Principal;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using obdaNo.Client;
using System.Windows;

namespace obdaNoMenuPlugin
{
    /// <summary>
    /// Contain common functions of obdano UI
    /// </summary>
    class CommonFunction
    {

        /// <summary>
        /// Check current obdano is running with admin right. 
        /// </summary>
        public static bool IsAdmin
        {
            get
            {
                AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
                WindowsIdentity windowsIdentity = WindowsIdentity.GetCurrent();
                try
                {
                    WindowsPrincipal pricipal = new WindowsPrincipal(windowsIdentity);

                    uint ReturnLength = 0;

                    bool ret = false;
                    // The first call passes no buffer and a length of 0, so it only reports the
                    // needed size in ReturnLength; its result is overwritten later.
                    ret = Win32Lib.GetTokenInformation(windowsIdentity.Token, Enum.TOKEN_INFORMATION_CLASS.TokenGroup, (IntPtr)0, ReturnLength, out ReturnLength);

                    // The buffer is sized from that query and freed either on the match path or
                    // after the loop.
                    IntPtr Group_ptr = Marshal.AllocHGlobal((int)ReturnLength);

                    Struct.SID_IDENTIFIER_AUTHORITY pIdentifierAuthority = new Struct.SID_IDENTIFIER_AUTHORITY();
                    pIdentifierAuthority.value = new byte[6];
                    // The 6-byte authority carries its value in the last byte; with the built-in
                    // domain and admins-alias subauthorities it forms the Administrators group
                    // SID.
                    pIdentifierAuthority.value[5] = Constant.SECURITY_NT_AUTHORITY;

                    IntPtr AllocAndInitSID_ptr = (IntPtr)0;
                    ret = Win32Lib.AllocateAndInitializeSid(ref pIdentifierAuthority, 2, Constant.SECURITY_BUILTIN_DOMAIN_RID, Constant.DOMAIN_ALIAS_RID_ADMINS, 0, 0, 0, 0, 0, 0, out AllocAndInitSID_ptr);

                    if (Win32Lib.IsValidSid(AllocAndInitSID_ptr))
                    {
                        // The second call fills the buffer using the size learned from the first
                        // call.
                        ret = Win32Lib.GetTokenInformation(windowsIdentity.Token, Enum.TOKEN_INFORMATION_CLASS.TokenGroup, Group_ptr, ReturnLength, out ReturnLength);

                        if (ret)
                        {

                            // TOKEN_GROUPS begins with a 32-bit group count, and the entry array
                            // starts at the marshaled offset of Groups, which accounts for any
                            // padding before it.
                            uint GroupCount = (uint)Marshal.ReadInt32(Group_ptr);
                            IntPtr Group_index_ptr = (IntPtr)(Group_ptr.ToInt64() + Marshal.OffsetOf(typeof(Struct.TOKEN_GROUPS), "Groups").ToInt64());

                            // Each pass reads one entry and then advances by the marshaled entry
                            // size; if that size is 16 bytes, the third entry sits 32 bytes past
                            // the array start.
                            for (uint i = 0; i < GroupCount; i++)
                            {
                                Struct.SID_AND_ATTRIBUTES sid_and_attributes = (Struct.SID_AND_ATTRIBUTES)Marshal.PtrToStructure(Group_index_ptr, typeof(Struct.SID_AND_ATTRIBUTES));

                                if (Win32Lib.IsValidSid(sid_and_attributes.Sid) && Win32Lib.EqualSid(sid_and_attributes.Sid, AllocAndInitSID_ptr))
                                {
                                    // On a match both the SID and the buffer are freed before the
                                    // early return, since the cleanup after the loop is skipped.
                                    Win32Lib.FreeSid(AllocAndInitSID_ptr);
                                    Marshal.FreeHGlobal(Group_ptr);
                                    return true;
                                }

                                Group_index_ptr = (IntPtr)(Group_index_ptr.ToInt64() + Marshal.SizeOf(typeof(Struct.SID_AND_ATTRIBUTES)));
                            }

                        }
                    }

                    if (AllocAndInitSID_ptr != IntPtr.Zero) Win32Lib.FreeSid(AllocAndInitSID_ptr);
                    Marshal.FreeHGlobal(Group_ptr);
                }
                finally
                {
                    // The finally block disposes the identity on every path, including the early
                    // return true.
                    if (windowsIdentity != null) windowsIdentity.Dispose();
                }
                return false;
            }
        }

        /// <summary>
        /// Check current node if is a managed client
        /// </summary>
        /// <returns>Enum.LanScopeStatus</returns>
        public static Enum.LanScopeStatus CheckCurrentNodeManaged()
        {

            //新增Registry KEY:ISManagedByLANScope
            //代表此NB是否為LanScope管理的client
            try
            {
                Enum.LanScopeStatus ret;
                using (RegistryKey IsClientRegKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", false))
                    if (IsClientRegKey != null)
                    {
                        // The value must parse as an integer, and only 1 means Managed. A missing
                        // value makes ToString throw, and the catch then reports Unmanaged.
                        if (System.Convert.ToInt32(IsClientRegKey.GetValue("ISManagedByLANScope").ToString()) == 1)
                        {
                            ret = Enum.LanScopeStatus.Managed;
                        }
                        else
                            ret = Enum.LanScopeStatus.Unmanaged;
                        IsClientRegKey.Close();
                    }
                    else
                        ret = Enum.LanScopeStatus.Unmanaged;

                return ret;
            }
            catch
            {
                return Enum.LanScopeStatus.Unmanaged;
            }

        }

        /// <summary>
        /// Client logon to server
        /// </summary>
        /// <param name="client"></param>
        public static void ClientLogon(Client client)
        {
            // A null client is ignored, and Connect is called only while the client reports it is
            // not connected.
            if (client != null)
            {
                if (!client.IsConnected)
                {
                    client.Connect();
                }
            }
        }

        /// <summary>
        /// Get exclude drive list from registry
        /// </summary>
        /// <returns></returns>
        public static string[] GetExcludeDriveList()
        {
            try
            {
                string[] ret;
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", false))
                    ret = (string[])key.GetValue("ExcludeDriveList");
                return ret;
            }
            catch
            {
                return null;
            }
        }
    }
}
