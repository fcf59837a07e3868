/*
 * Matches a key file against this machine: AuthDrive reads the file's first line, XORs each
 * space-separated number with a value derived from the WMI system UUID, and compares the result
 * with the number GetPassword builds. GetSystemUUID runs lazily from AuthDrive, and its result is
 * cached in GuidVaule. The drive-index methods scan letters A to Z by drive type on their own, and
 * every method turns an exception into a default result.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Management;
using NativeAPI = Framework.Utility.NativeAPI;

namespace ellaVia
{
    public class AuthPageFunctions
    {

        #region FIELD

        /// <summary>
        /// Cached output of GetSystemUUID. Zero means not yet computed, so a zero result from that
        /// method is computed again for the next token.
        /// </summary>
        private long GuidVaule = 0;

        #endregion


        #region METHODS

        /// <summary>
        /// Returns the index (A = 0, C = 2) of the first letter whose drive type is Fixed. It
        /// returns 0 both when A: is fixed and when no fixed drive exists.
        /// </summary>
        public int iGetFixedDriveStartIndex()
        {
            string szDrive = "";

            for(int i=0 ; i < 26 ; i++)
            {
                szDrive = Convert.ToChar(65 + i).ToString() + ":\\";
                
                if(Win32Lib.GetDriveType(szDrive).ToString().Equals("Fixed"))
                    return i;
            }
            return 0;
        }

        /// <summary>
        /// After a fixed drive has been seen at a nonzero index, the next letter that is not fixed
        /// stops the scan and its index is returned, one past the run. Example: with C: and D:
        /// fixed and E: not, iNDX goes 2, then 3, then the method returns 4. A run reaching Z:
        /// gives 25, and no fixed drive gives 0.
        /// </summary>
        public int iGetFixedDriveEndIndex()
        {
            int iNDX = 0;
            string szDrive = "";
            
            for(int i = 0; i < 26; i++)
            {
                szDrive = Convert.ToChar(65 + i).ToString() + ":\\";

                NativeAPI.DevNotification.DriveType drvType = Win32Lib.GetDriveType(szDrive);
                if(drvType.ToString().Equals("Fixed"))
                    iNDX = i;

                if(iNDX != 0)
                {
                    if(false == drvType.ToString().Equals("Fixed"))
                    {
                        iNDX = i;
                        return iNDX;
                    }
                }
            }
            return iNDX;
        }

       /// <summary>
       /// Only the first line of the file is read. Every token is tested, and any match gives true.
       /// A token that is not a 64-bit integer, including an empty one from two adjacent spaces,
       /// throws, and the catch returns false for the whole file. Example: with GuidVaule 3, token
       /// 10 gives 10 ^ 3 = 9, which must equal GetPassword's value as text.
       /// </summary>
       public bool AuthDrive(string strDest)              
       {
            try
            {
                bool bRet = false;

                if(File.Exists(strDest) == true)
                {
                    StreamReader mySR_Key = File.OpenText(strDest);
                    string szKeyData = mySR_Key.ReadLine();
                    mySR_Key.Close();

                    if(szKeyData != null)
                    {
                        long iMyPassword = GetPassword();

                        string strRoot = @" ";
                        string[] strSplit;
                        string szDecodingKey = null;
                        
                        Int64 iTmpKey1Encode = 0;

                        strSplit = (szKeyData.ToString()).Split(strRoot.ToCharArray()); //Split string

                        for (int k = 0; k < strSplit.Length; k++) //Get correct key
                        {
                            if (GuidVaule == 0)
                                GuidVaule = GetSystemUUID();                

                            iTmpKey1Encode = (Convert.ToInt64(strSplit[k]) ^ GuidVaule);

                            szDecodingKey = iTmpKey1Encode.ToString();

                            if (szDecodingKey.Equals(iMyPassword.ToString()))
                            {
                                bRet = true;
                            }
                        }              
                    }
                    return bRet;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }
       }

        public long GetPassword()
        {
	        try
            {
                string strPasswordKey = "";
                long Key_2 = 0;
	            ASCIIEncoding asciiEncode = new ASCIIEncoding();

	            byte[] paassword = new byte[4];
            
                //Change string to Byte
	            asciiEncode.GetBytes(strPasswordKey.ToCharArray(), 0, 3, paassword, 0);

	            //Calculate Key
                int i = 0;
	            if(paassword.Length >8)
	            {
		            for(i=0;i<8;i++)
			            Key_2 = Key_2 + (paassword[i]*(long)Math.Pow(8, i));
	            }
	            else	
	            {
		            // Each of the four bytes is weighted by 8 to the power of its position, with
		            // the first byte lowest.
		            for(i=0;i<4;i++)
			            Key_2 = Key_2 + (paassword[i]*(long)Math.Pow(8, i));	
	            }
                return Key_2;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Byte values of the UUID's ASCII text are weighted by powers of 8, counting backwards
        /// from the last character and using at most the last eight. For example, "AB" gives 66 +
        /// 65 * 8 = 586. The total is not reset between WMI results, so several rows add up, and no
        /// rows give 0.
        /// </summary>
        public long GetSystemUUID()
        {
            try
            {
                int nMaxLen = 0;
                long UUID = 0;
                Byte[] ID_STR;
                // Default value used when WMI returns no UUID
                string tempStr = "FFFFFFFF";  
                /*
                 * produces an ASCII string. In its simplest terms, this means that each
                 * character in the string is represented by an 8-bit integer that is stored
                 * by using ASCII encoding.
                 */
                ASCIIEncoding asciiEncode= new ASCIIEncoding();

                WqlObjectQuery query = new WqlObjectQuery("select * from Win32_ComputerSystemProduct");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);

                foreach (ManagementObject mgtObject in searcher.Get())
                {
                    if (mgtObject["UUID"] != null)
                    {
                        tempStr = mgtObject["UUID"].ToString();

                        //Change string to Byte   
	                    ID_STR = asciiEncode.GetBytes(tempStr.ToCharArray());

                        //Get length to ID_STR
                        nMaxLen = ID_STR.Length;

                        if(nMaxLen > 8)
                        {
                            //MakingLongKEY
                            for(int i=0;i<8;i++)
                                UUID = UUID + (ID_STR[(nMaxLen-i)-1] * (long)Math.Pow(8,i));
                        }
                        else
                        {
                            //MakingLongKEY
                            for(int i=0;i<ID_STR.Length;i++)
                                UUID = UUID + (ID_STR[(nMaxLen-i)-1] * (long)Math.Pow(8,i));
                        }
                    }
                    else
                    {
                        //Change string to Byte   
	                    ID_STR = asciiEncode.GetBytes(tempStr.ToCharArray());

                        //MakingLongKEY
                        for(int i=0;i<8;i++)  // First 8 value
                            UUID = UUID + (ID_STR[i] * (long)Math.Pow(8,i));
                    }
                }

                return UUID;
            }
            catch
            {
                return 0;
            }
        }

        #endregion
    }
}
