/*
 * Static helpers shared by the plugin's pages: IsAdmin decides Administrators membership from the
 * token's group list, two methods read values under the obdaNo key in HKLM, and ClientLogon
 * connects a service client with a bounded wait. They share no state and may be called in any
 * order. The registry readers swallow every exception and fall back to Unmanaged or null.
 */
using System;
using obdaNo.Client;
using System.Security.Principal;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace ellaVia
{
    class CommonFunction
    {
         #region PROPERTIES

        public static bool IsAdmin
        {
            get
            {
                // Sets the domain's principal policy as a side effect; the membership test below
                // reads the token itself.
                AppDomain.CurrentDomain.SetPrincipalPolicy(System.Security.Principal.PrincipalPolicy.WindowsPrincipal);
                //Declare and initial the object
                using (WindowsIdentity objIdentity = WindowsIdentity.GetCurrent())
                {
                    WindowsPrincipal objPrincipal = new WindowsPrincipal(objIdentity);

                    //Obtain the size of the token groups information
                    UInt32 dwLength = 0;
                    Boolean bRet = Win32Lib.GetTokenInformation(objIdentity.Token, Enum.TOKEN_INFORMATION_CLASS.TokenGroup, IntPtr.Zero, dwLength, out dwLength);
                    // The buffer is sized from the first call, which passed no buffer, and it is
                    // freed on both the true and the false path.
                    IntPtr pTokenGroupsBuffer = Marshal.AllocHGlobal((Int32)dwLength);

                    //Initial the SID_IDENTIFIER_AUTHORITY
                    Struct.SID_IDENTIFIER_AUTHORITY sidNTAuthority;
                    sidNTAuthority = new Struct.SID_IDENTIFIER_AUTHORITY();
                    sidNTAuthority.value = new byte[6];
                    // Authority bytes 0,0,0,0,0,5 with sub-authorities 32 and 544 below form
                    // S-1-5-32-544, the built-in Administrators group.
                    sidNTAuthority.value[5] = 5;

                    //Allocate a SID for the Administrator group
                    IntPtr adminSid = IntPtr.Zero;
                    bRet = Win32Lib.AllocateAndInitializeSid(ref sidNTAuthority, 2, 32, 544, 0, 0, 0, 0, 0, 0, out adminSid);
                    if (Win32Lib.IsValidSid(adminSid))
                    {
                        //Obtain the TOKEN_GROUPS information
                        bRet = Win32Lib.GetTokenInformation(objIdentity.Token, Enum.TOKEN_INFORMATION_CLASS.TokenGroup, pTokenGroupsBuffer, dwLength, out dwLength);
                        // The second call fills the buffer. The group count is read as its first
                        // DWORD, and the array start comes from OffsetOf, which includes alignment
                        // padding on 64-bit.
                        if (bRet)
                        {
                            //Format TOKENGROUPS
                            UInt32 dwGroups = (UInt32)Marshal.ReadInt32(pTokenGroupsBuffer);
                            //Point to TOKEN_GROUPS.Groups[0]
                            IntPtr pTokenGroup = (IntPtr)((Int64)pTokenGroupsBuffer + (Int64)Marshal.OffsetOf(typeof(Struct.TOKEN_GROUPS), "Groups"));

                            for (UInt32 i = 0; i < dwGroups; i++)
                            {
                                //Get the SID and ATTRIBUTE of current group
                                Struct.SID_AND_ATTRIBUTES sidAndAttribute = (Struct.SID_AND_ATTRIBUTES)Marshal.PtrToStructure(pTokenGroup, typeof(Struct.SID_AND_ATTRIBUTES));
                                // Attributes are not checked, so a group present only for deny
                                // purposes, as in a filtered token, still counts as membership.
                                if (Win32Lib.IsValidSid(sidAndAttribute.Sid) && Win32Lib.EqualSid(sidAndAttribute.Sid, adminSid))
                                {
                                    Win32Lib.FreeSid(adminSid);
                                    Marshal.FreeHGlobal(pTokenGroupsBuffer);

                                    return true;
                                }
                                //Move to next element in TOKEN_GROUPS.Groups[1...]
                                pTokenGroup = (IntPtr)((Int64)pTokenGroup + Marshal.SizeOf(typeof(Struct.SID_AND_ATTRIBUTES)));
                            }
                        }
                    }
                    // Reached when no group matches.
                    Win32Lib.FreeSid(adminSid);
                    Marshal.FreeHGlobal(pTokenGroupsBuffer);
                }
                return false;
            }
        }

        #endregion


        #region METHODS

        public static Enum.LanScopeStatus CheckCurrentNodeManaged()
        {
            try
            {
                Enum.LanScopeStatus retVal = Enum.LanScopeStatus.Unmanaged;
                RegistryKey subKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\alririo\Empowering Technology 3.0\Framework\Plugins\obdaNo", false);

                if (null != subKey)
                {
                    // A missing value makes ToString throw, and a non-numeric one makes Convert
                    // throw; both land in the catch and give Unmanaged. Only a number equal to the
                    // Managed member counts.
                    if (Convert.ToInt32(subKey.GetValue("ISManagedByLANScope").ToString()) == (int)Enum.LanScopeStatus.Managed)
                        retVal = Enum.LanScopeStatus.Managed;
                    else
                        retVal = Enum.LanScopeStatus.Unmanaged;

                    subKey.Close();
                }
                else
                    retVal = Enum.LanScopeStatus.Unmanaged;
                
                return retVal;
            }
            catch
            {
                return Enum.LanScopeStatus.Unmanaged;
            }
        }

        public static void ClientLogon(Client client)
        {
            if (null != client)
            {
                // A null or already connected client is left untouched. Otherwise Connect is
                // called once, and IsConnected is then polled once a second.
                if (false == client.IsConnected)
                {
                    client.Connect();  //Connect to the service if it's not connected

                    // Waits up to three seconds; a service that does not answer leaves the client
                    // unconnected instead of holding the caller forever.
                    for (int i = 0; i < 3; i++)
                    {
                        if (client.IsConnected)
                            break;
                        System.Threading.Thread.Sleep(1000);
                    }
                }
            }
        }

        /// <summary>
        /// The value is expected as a multi-string. A missing key, a missing value or a value of
        /// any other type all give null, so callers must check for null.
        /// </summary>
        public static string[] GetExcludeDriveList()
        {
            try
            {
                string[] szDriveArray;
                RegistryKey SubKey = Registry.LocalMachine.OpenSubKey(@"Software\alririo\Empowering Technology 3.0\Framework\Plugins\obdaNo");
                szDriveArray = (string[])SubKey.GetValue("ExcludeDriveList");
                SubKey.Close();

                return szDriveArray;
            }
            catch
            {
                return null;
            }
        }

        #endregion
    }
}
