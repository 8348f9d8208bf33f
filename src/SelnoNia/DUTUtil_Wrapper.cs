/*
 * Wraps a native device-control library so managed callers can read and change router settings,
 * run firmware and config transfers, and query WAN detection, QoS and client-list state. Instance
 * methods pass the shared hDUT handle as the first native argument, while the static methods take
 * a host address, port, protocol type and timeout instead. Text results come back through
 * unmanaged buffers: each is allocated with AllocHGlobal, zero-filled, filled by the native call,
 * read with PtrToStringAnsi and released in a finally block. Some getters make one retry with a
 * larger buffer when the first call fails and reports a bigger length. Every method returns the
 * native status code unchanged.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace SelnoNia
{
    public partial class DUTUtil
    {
        #region [System]

        /// <summary>
        /// Reads the wireless configuration JSON into result_json with up to two native calls: the
        /// first uses a SMARTSYNC_PATHNAME_MAXLEN-byte buffer and, if it fails while reporting a
        /// larger length, a second uses a buffer of that length.
        /// </summary>
        public int RT_getWirelessConfig(ref string result_json)
        {
            UInt32 retJsonLen = 0;
            int bufLen = SMARTSYNC_PATHNAME_MAXLEN;
            int retCode = -1;
            // One byte beyond bufLen is allocated but never offered to the native call, so after
            // zeroing it stays 0 and PtrToStringAnsi always finds a terminator even when all
            // bufLen bytes are written.
            IntPtr pInBuffer = Marshal.AllocHGlobal(bufLen + 1);
            try
            {
                RtlZeroMemory(pInBuffer, bufLen + 1);
                // retJsonLen receives the length the device reports; together with a nonzero
                // return code it is the only signal that the first buffer was too small.
                retCode = NativeMethods.DUT_RT_GetWirelessConfig(hDUT, pInBuffer, (UInt32)bufLen, ref retJsonLen);
                // The string is read even when retCode is nonzero, so a failed call with no retry
                // still leaves whatever text was written (possibly empty) in result_json.
                result_json = Marshal.PtrToStringAnsi(pInBuffer);
                // The second attempt uses the length the device reports, sized to retJsonLen
                // bytes plus one.
                if (retCode != 0 && retJsonLen > bufLen)
                {
                    // Resetting the pointer to IntPtr.Zero right after freeing means that, if the
                    // next allocation throws, the outer finally never frees the released block a
                    // second time.
                    Marshal.FreeHGlobal(pInBuffer);
                    pInBuffer = IntPtr.Zero;

                    // For example, if the device reports 5000 bytes, a 5001-byte block is
                    // allocated and 5000 is passed as the usable size.
                    bufLen = (int)retJsonLen;
                    pInBuffer = Marshal.AllocHGlobal(bufLen + 1);
                    try
                    {
                        RtlZeroMemory(pInBuffer, bufLen + 1);
                        // The second result replaces the first completely; there is no third
                        // attempt, even if this call fails again.
                        retCode = NativeMethods.DUT_RT_GetWirelessConfig(hDUT, pInBuffer, (UInt32)bufLen, ref retJsonLen);
                        result_json = Marshal.PtrToStringAnsi(pInBuffer);
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(pInBuffer);
                        pInBuffer = IntPtr.Zero;
                    }
                }
            }
            finally
            {
                // Runs on every path; when the retry branch ran, its inner finally has already
                // freed the block and set the pointer to IntPtr.Zero.
                Marshal.FreeHGlobal(pInBuffer);
                pInBuffer = IntPtr.Zero;
            }

            return retCode;
        }

        /// <summary>
        /// Sends wireless settings to the device as a NUL-terminated UTF-8 byte string rather than
        /// letting the marshaller convert the string.
        /// </summary>
        public int RT_setWirelessConfig(string jsonBuffer)
        {
            int retCode = -1;

            // Null or empty input returns the invalid-parameter code without calling the native
            // method.
            if (jsonBuffer == null || jsonBuffer.Length <= 0)
                return (int)ErrorCode.API_ERROR_CODE_PARAM_INVALID;

            byte[] tmpChar = Encoding.UTF8.GetBytes(jsonBuffer);
            // The array is one byte longer than the encoded text, and its last element keeps the
            // default 0, which acts as the terminator; "abc" gives 3 bytes copied into a 4-byte
            // array ending in 0.
            byte[] tmpFilter = new byte[tmpChar.Length + 1];
            for (int i = 0; i < tmpChar.Length; i++)
            {
                tmpFilter[i] = tmpChar[i];
            }

            // Passing the first element by ref hands the native side the address of the array's
            // start.
            retCode = NativeMethods.DUT_RT_SetWirelessConfig(hDUT, ref tmpFilter[0]);

            return retCode;
        }

        /// <summary>
        /// Fixed-size read: one native call with a 2048-byte zeroed buffer and no retry, so only
        /// what the native call writes into those 2048 bytes comes back.
        /// </summary>
        public int RT_getSambaService(ref string result_json)
        {
            int retCode = -1;
            IntPtr pInBuffer = Marshal.AllocHGlobal(2048);
            try
            {
                RtlZeroMemory(pInBuffer, 2048);
                retCode = NativeMethods.DUT_RT_GetSambaService(hDUT, pInBuffer, 2048);
                result_json = Marshal.PtrToStringAnsi(pInBuffer);
            }
            finally
            {
                Marshal.FreeHGlobal(pInBuffer);
            }

            return retCode;
        }

        /// <summary>
        /// Passes the JSON string straight to the native method; the default string marshalling
        /// does the conversion, unlike the explicit UTF-8 copy in RT_setWirelessConfig.
        /// </summary>
        public int RT_setSambaService(string jsonBuffer)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_SetSambaService(hDUT, jsonBuffer);

            return retCode;
        }

        /// <summary>
        /// Same single-call 2048-byte pattern as RT_getSambaService, returning firmware information
        /// text in retJson.
        /// </summary>
        public int RT_firmwareInfo(ref string retJson)
        {
            int retCode = -1;
            IntPtr pInBuffer = Marshal.AllocHGlobal(2048);
            try
            {
                RtlZeroMemory(pInBuffer, 2048);
                retCode = NativeMethods.DUT_RT_FirmwareInfo(hDUT, pInBuffer, 2048);
                retJson = Marshal.PtrToStringAnsi(pInBuffer);
            }
            finally
            {
                Marshal.FreeHGlobal(pInBuffer);
            }

            return retCode;
        }

        /// <summary>
        /// Triggers the native update check and returns its status; this wrapper carries no result
        /// data.
        /// </summary>
        public int RT_liveUpdate_CheckUpdate()
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_LiveUpdate_CheckUpdate(hDUT);

            return retCode;
        }

        /// <summary>
        /// Starts the native upgrade step and returns its status code unchanged.
        /// </summary>
        public int RT_liveUpdate_DoUpgrade()
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_LiveUpdate_DoUpgrade(hDUT);

            return retCode;
        }

        /// <summary>
        /// Single-call read with a larger fixed buffer of 8192 bytes.
        /// </summary>
        public int RT_liveUpdate_CheckResult(ref string retJson)
        {
            int retCode = -1;
            IntPtr pInBuffer = Marshal.AllocHGlobal(8192);
            try
            {
                RtlZeroMemory(pInBuffer, 8192);
                retCode = NativeMethods.DUT_RT_LiveUpdate_CheckResult(hDUT, pInBuffer, 8192);
                retJson = Marshal.PtrToStringAnsi(pInBuffer);
            }
            finally
            {
                Marshal.FreeHGlobal(pInBuffer);
            }
            return retCode;
        }

        /// <summary>
        /// Reads release-note text with an 8192-byte first attempt and one retry sized to outlen
        /// when the call fails and outlen exceeds 8192.
        /// </summary>
        public int RT_liveUpdate_GetReleaseNote(ref string retBuffer)
        {
            UInt32 outlen = 0;
            int bufLen = 8192;
            int retCode = -1;

            IntPtr pInBuffer = Marshal.AllocHGlobal(bufLen + 1);
            try
            {
                RtlZeroMemory(pInBuffer, bufLen + 1);
                retCode = NativeMethods.DUT_RT_LiveUpdate_GetReleaseNote(hDUT, pInBuffer, (UInt32)bufLen, ref outlen);
                retBuffer = Marshal.PtrToStringAnsi(pInBuffer);
                // The retry needs both a nonzero code and a reported length above the buffer; a
                // failure with outlen of 8192 or less keeps the first result.
                if (retCode != 0 && outlen > bufLen)
                {
                    Marshal.FreeHGlobal(pInBuffer);
                    pInBuffer = IntPtr.Zero;

                    bufLen = (int)outlen;
                    // Clearing outlen before the second call keeps the first call's value from
                    // surviving if the native side does not write it again.
                    outlen = 0;

                    pInBuffer = Marshal.AllocHGlobal(bufLen + 1);
                    try
                    {
                        RtlZeroMemory(pInBuffer, bufLen + 1);
                        retCode = NativeMethods.DUT_RT_LiveUpdate_GetReleaseNote(hDUT, pInBuffer, (UInt32)bufLen, ref outlen);
                        retBuffer = Marshal.PtrToStringAnsi(pInBuffer);
                    }
                    finally
                    {
                        // The null-pointer guards here and in the outer finally make sure each
                        // block is freed exactly once: whichever finally runs first clears the
                        // pointer, and the other then skips it.
                        if (pInBuffer != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(pInBuffer);
                            pInBuffer = IntPtr.Zero;
                        }
                    }
                }
            }
            finally
            {
                if (pInBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pInBuffer);
                    pInBuffer = IntPtr.Zero;
                }
            }

            return retCode;
        }

        /// <summary>
        /// Single-call 2048-byte read of the device name text.
        /// </summary>
        public int RT_getDeviceName(ref string retJson)
        {
            int retCode = -1;
            IntPtr pInBuffer = Marshal.AllocHGlobal(2048);
            try
            {
                RtlZeroMemory(pInBuffer, 2048);
                retCode = NativeMethods.DUT_RT_GetDeviceName(hDUT, pInBuffer, 2048);
                retJson = Marshal.PtrToStringAnsi(pInBuffer);
            }
            finally
            {
                Marshal.FreeHGlobal(pInBuffer);
            }
            return retCode;
        }

        /// <summary>
        /// Single-call 2048-byte read of the FTP service settings JSON.
        /// </summary>
        public int RT_getFTPService(ref string result_json)
        {
            int retCode = -1;
            IntPtr pInBuffer = Marshal.AllocHGlobal(2048);
            try
            {
                RtlZeroMemory(pInBuffer, 2048);
                retCode = NativeMethods.DUT_RT_GetFTPService(hDUT, pInBuffer, 2048);
                result_json = Marshal.PtrToStringAnsi(pInBuffer);
            }
            finally
            {
                Marshal.FreeHGlobal(pInBuffer);
            }

            return retCode;
        }

        /// <summary>
        /// Passes FTP settings JSON directly to the native setter.
        /// </summary>
        public int RT_setFTPService(string jsonBuffer)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_SetFTPService(hDUT, jsonBuffer);

            return retCode;
        }

        /// <summary>
        /// Reads parental-control JSON; unlike the length-driven retries, this one retries only
        /// when the first call returns -51 and grows the buffer by a fixed factor instead of using
        /// a reported length.
        /// </summary>
        public int RT_getParentalControl(ref string result_json)
        {
            int bufLen = 8192;
            int retCode = -1;
            IntPtr pInBuffer = Marshal.AllocHGlobal(bufLen + 1);
            try
            {
                RtlZeroMemory(pInBuffer, bufLen + 1);
                retCode = NativeMethods.DUT_RT_GetParentalControl(hDUT, pInBuffer, (UInt32)bufLen);
                result_json = Marshal.PtrToStringAnsi(pInBuffer);
                if (retCode == -51)
                {
                    Marshal.FreeHGlobal(pInBuffer);
                    pInBuffer = IntPtr.Zero;

                    // 8192 * 1.5 gives 12288, so the second call gets a 12289-byte block and a
                    // usable size of 12288; there is no further growth if that is still too small.
                    bufLen = (int)(bufLen * 1.5);

                    pInBuffer = Marshal.AllocHGlobal(bufLen + 1);
                    try
                    {
                        RtlZeroMemory(pInBuffer, bufLen + 1);
                        retCode = NativeMethods.DUT_RT_GetParentalControl(hDUT, pInBuffer, (UInt32)bufLen);
                        result_json = Marshal.PtrToStringAnsi(pInBuffer);
                    }
                    finally
                    {
                        if (pInBuffer != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(pInBuffer);
                            pInBuffer = IntPtr.Zero;
                        }
                    }
                }
            }
            finally
            {
                if (pInBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pInBuffer);
                    pInBuffer = IntPtr.Zero;
                }
            }

            return retCode;
        }

        /// <summary>
        /// Hands the parental-control JSON to the native setter unchanged.
        /// </summary>
        public int RT_setParentalControl(string jsonBuffer)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_SetParentalControl(hDUT, jsonBuffer);

            return retCode;
        }

        #endregion

        #region [AiCloud]

        /// <summary>
        /// Calls the native SmartSync delete for this handle and returns its code.
        /// </summary>
        public int RT_delSmartSync()
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_DelSmartSync(hDUT);

            return retCode;
        }

        /// <summary>
        /// Forwards the cloud type, credentials, sync rule and path to the native add call without
        /// checking them.
        /// </summary>
        public int RT_addSmartSync(byte cloud_type, string username, string password, byte sync_rule, string sync_path)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_AddSmartSync(hDUT, cloud_type, username, password, sync_rule, sync_path);

            return retCode;
        }

        /// <summary>
        /// Fills a SMARTSYNC_INFO struct from native memory; result is assigned only when the
        /// native call returns 0, otherwise the caller's value stays as it was.
        /// </summary>
        public int RT_getSmartSync(ref SMARTSYNC_INFO result)
        {
            int retCode = -1;
            // The block is sized to the marshalled size of the struct and is not zeroed, because
            // it is only read back after a successful call.
            IntPtr pInBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SMARTSYNC_INFO)));

            try
            {
                retCode = NativeMethods.DUT_RT_GetSmartSync(hDUT, pInBuffer);

                if (retCode == 0)
                {
                    result = (SMARTSYNC_INFO)Marshal.PtrToStructure(pInBuffer, typeof(SMARTSYNC_INFO));
                }
            }
            finally
            {
                Marshal.FreeHGlobal(pInBuffer);
            }

            return retCode;
        }

        /// <summary>
        /// Sends the DDNS enable flag and hostname; a null hostname reaches the native call as
        /// null.
        /// </summary>
        public int RT_setDDNSName(int enable, string ddns_hostname)
        {
            int retCode = -1;

            if (ddns_hostname == null)
            {
                retCode = NativeMethods.DUT_RT_SetDDNSService(hDUT, enable, null);
            }
            else
            {
                retCode = NativeMethods.DUT_RT_SetDDNSService(hDUT, enable, ddns_hostname);
            }

            return retCode;
        }

        /// <summary>
        /// Passes the three WebDAV integers through without range checks.
        /// </summary>
        public int RT_setWebdavService(int enable_aidisk, int enable_smartaccess, int webdav_protocols_type)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_SetWebdavService(hDUT, enable_aidisk, enable_smartaccess, webdav_protocols_type);
            
            return retCode;
        }

        /// <summary>
        /// Sets DDNS and WebDAV in a single native call, passing the hostname and protocol type
        /// along with both enable flags.
        /// </summary>
        public int RT_enableAiCloud(int enable_ddns_service, int enable_webdav_service, 
            string ddns_hostname, int webdav_protocols_type)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_EnableAiCloud(hDUT, enable_ddns_service, enable_webdav_service, ddns_hostname,
                webdav_protocols_type);

            return retCode;
        }

        /// <summary>
        /// Static: it needs no open handle and instead addresses the device by host IP, port,
        /// protocol type and timeout, writing the level into retLevel.
        /// </summary>
        public static int RT_getAiHomeAPILevel(string HostIP, uint HostPort, uint ProtocolType, uint timeout_sec, ref byte retLevel)
        {
            int retCode = -1;

            retCode = NativeMethods.DUTUtil_RT_GetAiHomeAPILevel(HostIP, HostPort, ProtocolType, timeout_sec, ref retLevel);

            return retCode;
        }

        /// <summary>
        /// Static like RT_getAiHomeAPILevel, reporting the version through retVer.
        /// </summary>
        public static int RT_getHttpdAiHomeVer(string HostIP, uint HostPort, uint ProtocolType, uint timeout_sec, ref byte retVer)
        {
            int retCode = -1;

            retCode = NativeMethods.DUTUtil_RT_GetHttpdAiHomeVer(HostIP, HostPort, ProtocolType, timeout_sec, ref retVer);

            return retCode;
        }

        /// <summary>
        /// Handle-based counterpart of the static API-level query, using the already opened hDUT.
        /// </summary>
        public int RT_getAiHomeAPILevelExt(ref byte retLevel)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_GetAiHomeAPILevelExt(hDUT, ref retLevel);

            return retCode;
        }

        /// <summary>
        /// Makes one call with a 1024-byte buffer and no retry; outlen is filled by the native call
        /// but this method does not act on it.
        /// </summary>
        public int RT_getAllAPILevel(ref string retJsonBuffer)
        {
            UInt32 outlen = 0;
            int bufLen = 1024;
            int retCode = -1;

            IntPtr pInBuffer = Marshal.AllocHGlobal(bufLen + 1);
            try
            {
                RtlZeroMemory(pInBuffer, bufLen + 1);
                retCode = NativeMethods.DUT_RT_GetAllAPILevel(hDUT, pInBuffer, (UInt32)bufLen, ref outlen);
                retJsonBuffer = Marshal.PtrToStringAnsi(pInBuffer);
            }
            finally
            {
                Marshal.FreeHGlobal(pInBuffer);
            }


            return retCode;
        }

        /// <summary>
        /// Static query that fills an APP_GET_INFO struct; info is assigned only when the native
        /// call returns 0, otherwise the caller's value is unchanged.
        /// </summary>
        public static int RT_getInfo(string HostIP, UInt32 HostPort, UInt32 ProtocolType, UInt32 timeout_sec, ref APP_GET_INFO info)
        {
            int retcode = -1;
            IntPtr pInBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(APP_GET_INFO)));

            try
            {
                retcode = NativeMethods.DUTUtil_RT_GetInfo(HostIP, HostPort, ProtocolType, timeout_sec, pInBuffer);

                if (retcode == 0)
                {
                    info = (APP_GET_INFO)Marshal.PtrToStructure(pInBuffer, typeof(APP_GET_INFO));
                }
            }
            finally
            {
                Marshal.FreeHGlobal(pInBuffer);
            }

            return retcode;
        }

        /// <summary>
        /// Static single-call read into an 8192-byte buffer, addressed by host details rather than
        /// hDUT.
        /// </summary>
        public static int RT_getImagePath(string HostIP, uint HostPort, uint ProtocolType, uint timeout_sec, ref string result_json)
        {
            int retCode = -1;
            IntPtr pInBuffer = Marshal.AllocHGlobal(8192);
            try
            {
                RtlZeroMemory(pInBuffer, 8192);
                retCode = NativeMethods.DUTUtil_RT_GetImagePath(HostIP, HostPort, ProtocolType, timeout_sec, pInBuffer, 8192);
                result_json = Marshal.PtrToStringAnsi(pInBuffer);
            }
            finally
            {
                Marshal.FreeHGlobal(pInBuffer);
            }

            return retCode;
        }

        #endregion

        /// <summary>
        /// Reads the configuration JSON of the WAN interface chosen by wanif_index into an
        /// 8192-byte buffer.
        /// </summary>
        public int RT_getWanConfig(UInt32 wanif_index, ref string result_json)
        {
            int retCode = -1;
            IntPtr pInBuffer = Marshal.AllocHGlobal(8192);
            try
            {
                RtlZeroMemory(pInBuffer, 8192);
                retCode = NativeMethods.DUT_RT_GetWanConfig(hDUT, wanif_index, pInBuffer, 8192);
                result_json = Marshal.PtrToStringAnsi(pInBuffer);
            }
            finally
            {
                Marshal.FreeHGlobal(pInBuffer);
            }
            return retCode;
        }

        /// <summary>
        /// Issues the native reboot for this handle and returns its code.
        /// </summary>
        public int RT_systemReboot()
        {
            int retCode = -1;
            retCode = NativeMethods.DUT_RT_SystemReboot(hDUT);
            return retCode;
        }

        /// <summary>
        /// Issues the native factory reset for this handle and returns its code.
        /// </summary>
        public int RT_factoryDefault()
        {
            int retCode = -1;
            retCode = NativeMethods.DUT_RT_FactoryDefault(hDUT);
            return retCode;
        }

        /// <summary>
        /// Passes the new username and password to the native call without checking them.
        /// </summary>
        public int RT_changeLoginAccount(string new_username, string new_password)
        {
            int retCode = -1;
            retCode = NativeMethods.DUT_RT_ChangeLoginAccount(hDUT, new_username, new_password);
            return retCode;
        }

        /// <summary>
        /// Empty strings are sent as null to the native call; a null argument throws
        /// NullReferenceException on the Length check before any native call.
        /// </summary>
        public int RT_setWanPPPoE(uint wanif_index, string pppoe_account, string pppoe_password)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_SetWanPPPoE(
                hDUT, 
                wanif_index, 
                (pppoe_account.Length > 0) ? (pppoe_account) : (null),
                (pppoe_password.Length > 0) ? (pppoe_password) : (null)
            );

            return retCode;
        }

        /// <summary>
        /// Each of the five address strings becomes null when empty, and each must be non-null
        /// because Length is read on every one.
        /// </summary>
        public int RT_setWanStaticIP(uint wanif_index, 
            string IPAddress, string IPMask, string GatewayIP, string DNS1IP, string DNS2IP)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_SetWanStaticIP(hDUT, wanif_index, 
                IPAddress.Length > 0 ? IPAddress : null,
                IPMask.Length > 0 ? IPMask : null,
                GatewayIP.Length > 0 ? GatewayIP : null,
                DNS1IP.Length > 0 ? DNS1IP : null,
                DNS2IP.Length > 0 ? DNS2IP : null);

            return retCode;
        }

        /// <summary>
        /// DNS strings follow the same rule: empty becomes null, and null input throws before the
        /// native call.
        /// </summary>
        public int RT_setWanDHCP(uint wanif_index, 
            string DNS1IP, string DNS2IP)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_SetWanDHCP(hDUT, wanif_index,
                (DNS1IP.Length > 0) ? (DNS1IP) : (null),
                (DNS2IP.Length > 0) ? (DNS2IP) : (null));

            return retCode;
        }

        /// <summary>
        /// An empty MAC address is sent as null; the string itself must not be null.
        /// </summary>
        public int RT_setWanMACAddress(uint wanif_index, string MACAddress)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_SetWanMACAddress(hDUT, wanif_index, 
                (MACAddress.Length > 0) ? (MACAddress) : (null));

            return retCode;
        }

        /// <summary>
        /// Passes the WAN type value through without checking it.
        /// </summary>
        public int RT_setWanType(uint wanif_index, UInt32 wan_type)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_SetWanType(hDUT, wanif_index, wan_type);

            return retCode;
        }

        /// <summary>
        /// Reads the wireless interface list JSON into an 8192-byte buffer, and the native call
        /// writes the interface count into total.
        /// </summary>
        public int RT_totalWirelessIf(ref string retIfListJson, ref UInt32 total)
        {
            int retCode = -1;
            IntPtr pInBuffer = Marshal.AllocHGlobal(8192);
            try
            {
                RtlZeroMemory(pInBuffer, 8192);
                retCode = NativeMethods.DUT_RT_TotalWirelessIf(hDUT, pInBuffer, 8192, ref total);
                retIfListJson = Marshal.PtrToStringAnsi(pInBuffer);
            }
            finally
            {
                Marshal.FreeHGlobal(pInBuffer);
            }

            return retCode;
        }

        /// <summary>
        /// All eight string arguments become null when empty and must not be null; the two UInt32
        /// flags pass through unchanged.
        /// </summary>
        public int RT_setWanPPTPL2TP(uint wanif_index, string ServerName,
                                          UInt32 EnableDHCP, string IPAddress, string IPMask, string GatewayIP,
                                          UInt32 EnableDNS, string DNS1IP, string DNS2IP,
                                          string PPPOE_Account, string PPPOE_Password)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_SetWanPPTPL2TP(hDUT, wanif_index, 
                (ServerName.Length > 0) ? (ServerName) : (null),
                EnableDHCP,
                (IPAddress.Length > 0) ? (IPAddress) : (null),
                (IPMask.Length > 0) ? (IPMask) : (null),
                (GatewayIP.Length > 0) ? (GatewayIP) : (null),
                EnableDNS,
                (DNS1IP.Length > 0) ? (DNS1IP) : (null),
                (DNS2IP.Length > 0) ? (DNS2IP) : (null),
                (PPPOE_Account.Length > 0) ? (PPPOE_Account) : (null),
                (PPPOE_Password.Length > 0) ? (PPPOE_Password) : (null));

            return retCode;
        }

        /// <summary>
        /// Same shape as RT_totalWirelessIf, for WAN interfaces.
        /// </summary>
        public int RT_totalWanIf(ref string retIfListJson, ref UInt32 total)
        {
            int retCode = -1;
            IntPtr pInBuffer = Marshal.AllocHGlobal(8192);
            try
            {
                RtlZeroMemory(pInBuffer, 8192);
                retCode = NativeMethods.DUT_RT_TotalWanIf(hDUT, pInBuffer, 8192, ref total);
                retIfListJson = Marshal.PtrToStringAnsi(pInBuffer);
            }
            finally
            {
                Marshal.FreeHGlobal(pInBuffer);
            }

            return retCode;
        }

        /// <summary>
        /// Allocates MAX_DNSNAME_LENGTH bytes but zeroes and declares 132 bytes to the native call,
        /// so it relies on that constant being at least 132.
        /// </summary>
        public int RT_firmwareExtNumber(ref string retExtNumber)
        {
            int retCode = -1;
            IntPtr pInBuffer = Marshal.AllocHGlobal(DUTUtil.MAX_DNSNAME_LENGTH);
            try
            {
                RtlZeroMemory(pInBuffer, 132);
                retCode = NativeMethods.DUT_RT_FirmwareExtNumber(hDUT, pInBuffer, 132);
                retExtNumber = Marshal.PtrToStringAnsi(pInBuffer);
            }
            finally
            {
                Marshal.FreeHGlobal(pInBuffer);
            }

            return retCode;
        }

        /// <summary>
        /// Calls the native WAN-detection start for this handle.
        /// </summary>
        public int RT_startWanDetect()
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_StartWanDetect(hDUT);

            return retCode;
        }

        /// <summary>
        /// Reads the detected WAN type into type and detail JSON into the buffer, with one retry
        /// sized to outlen when the 2048-byte first attempt fails and reports more.
        /// </summary>
        public int RT_getDetectWanType(ref UInt32 type, ref string retJsonBuffer)
        {
            UInt32 outlen = 0;
            int bufLen = 2048;
            int retCode = -1;

            IntPtr pInBuffer = Marshal.AllocHGlobal(bufLen + 1);
            try
            {
                RtlZeroMemory(pInBuffer, bufLen + 1);
                retCode = NativeMethods.DUT_RT_GetDetectWanType(hDUT, ref type, pInBuffer, (UInt32)bufLen, ref outlen);
                retJsonBuffer = Marshal.PtrToStringAnsi(pInBuffer);
                if (retCode != 0 && outlen > bufLen)
                {
                    Marshal.FreeHGlobal(pInBuffer);
                    pInBuffer = IntPtr.Zero;

                    bufLen = (int)outlen;

                    pInBuffer = Marshal.AllocHGlobal(bufLen + 1);
                    try
                    {
                        RtlZeroMemory(pInBuffer, bufLen + 1);
                        // type is passed by ref again, so the second call's value overwrites
                        // whatever the first call wrote.
                        retCode = NativeMethods.DUT_RT_GetDetectWanType(hDUT, ref type, pInBuffer, (UInt32)bufLen, ref outlen);
                        retJsonBuffer = Marshal.PtrToStringAnsi(pInBuffer);
                    }
                    finally
                    {
                        if (pInBuffer != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(pInBuffer);
                            pInBuffer = IntPtr.Zero;
                        }
                    }
                }
            }
            finally
            {
                if (pInBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pInBuffer);
                    pInBuffer = IntPtr.Zero;
                }
            }

            return retCode;
        }

        /// <summary>
        /// Same retry pattern as RT_getDetectWanType, returning a status value and detail JSON.
        /// </summary>
        public int RT_getDetectWanStatus(ref UInt32 status, ref string retJsonBuffer)
        {
            UInt32 outlen = 0;
            int bufLen = 2048;
            int retCode = -1;

            IntPtr pInBuffer = Marshal.AllocHGlobal(bufLen + 1);
            try
            {
                RtlZeroMemory(pInBuffer, bufLen + 1);
                retCode = NativeMethods.DUT_RT_GetDetectWanStatus(hDUT, ref status, pInBuffer, (UInt32)bufLen, ref outlen);
                retJsonBuffer = Marshal.PtrToStringAnsi(pInBuffer);
                if (retCode != 0 && outlen > bufLen)
                {
                    Marshal.FreeHGlobal(pInBuffer);
                    pInBuffer = IntPtr.Zero;

                    bufLen = (int)outlen;

                    pInBuffer = Marshal.AllocHGlobal(bufLen + 1);
                    try
                    {
                        RtlZeroMemory(pInBuffer, bufLen + 1);
                        retCode = NativeMethods.DUT_RT_GetDetectWanStatus(hDUT, ref status, pInBuffer, (UInt32)bufLen, ref outlen);
                        retJsonBuffer = Marshal.PtrToStringAnsi(pInBuffer);
                    }
                    finally
                    {
                        if (pInBuffer != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(pInBuffer);
                            pInBuffer = IntPtr.Zero;
                        }
                    }
                }
            }
            finally
            {
                if (pInBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pInBuffer);
                    pInBuffer = IntPtr.Zero;
                }
            }

            return retCode;
        }

        /// <summary>
        /// All five values are written by the native call through ref parameters; this method does
        /// no conversion.
        /// </summary>
        public int RT_getDetectWanIPConfig(ref UInt32 IPAddress, ref UInt32 GatewayIP, ref UInt32 DNSIP, ref UInt32 LeaseTime, ref UInt32 ExpiresTime)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_GetDetectWanIPConfig(hDUT, ref IPAddress, ref GatewayIP, ref DNSIP, ref LeaseTime, ref ExpiresTime);

            return retCode;
        }

        /// <summary>
        /// Calls the native abort for this handle; the shown code does not track whether a transfer
        /// is active.
        /// </summary>
        public int RT_abortFileTransfer()
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_AbortFileTransfer(hDUT);

            return retCode;
        }

        /// <summary>
        /// Uploads the named config file, passing the configUploadProgressCB member as the native
        /// progress callback.
        /// </summary>
        public int RT_config_Upload(string filename)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_Config_Upload(hDUT, filename, configUploadProgressCB);

            return retCode;
        }

        /// <summary>
        /// Downloads the config into the named file, reporting progress through
        /// configDownloadProgressCB.
        /// </summary>
        public int RT_config_Download(string filename)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_Config_Download(hDUT, filename, configDownloadProgressCB);

            return retCode;
        }

        /// <summary>
        /// Downloads the system log to the named file with syslogDownloadProgressCB as the progress
        /// callback.
        /// </summary>
        public int RT_syslog_Download(string filename)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_Syslog_Download(hDUT, filename, syslogDownloadProgressCB);

            return retCode;
        }

        /// <summary>
        /// Uploads firmware from the file, passing timeout_sec and firmwareUploadProgressCB to the
        /// native call.
        /// </summary>
        public int RT_firmwareUpgrade(string filename, UInt32 timeout_sec)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_FirmwareUpgrade(hDUT, filename, timeout_sec, firmwareUploadProgressCB);

            return retCode;
        }

        /// <summary>
        /// Same two-attempt, length-driven read as RT_getWirelessConfig, for the wireless log text.
        /// </summary>
        public int RT_getWirelessLog(ref string result_buffer)
        {
            UInt32 retJsonLen = 0;
            int bufLen = SMARTSYNC_PATHNAME_MAXLEN;
            int retCode = -1;

            IntPtr pInBuffer = Marshal.AllocHGlobal(bufLen + 1);
            try
            {
                RtlZeroMemory(pInBuffer, bufLen + 1);
                retCode = NativeMethods.DUT_RT_GetWirelessLog(hDUT, pInBuffer, (UInt32)bufLen, ref retJsonLen);
                result_buffer = Marshal.PtrToStringAnsi(pInBuffer);
                if (retCode != 0 && retJsonLen > bufLen)
                {
                    Marshal.FreeHGlobal(pInBuffer);
                    pInBuffer = IntPtr.Zero;

                    bufLen = (int)retJsonLen;
                    pInBuffer = Marshal.AllocHGlobal(bufLen + 1);
                    try
                    {
                        RtlZeroMemory(pInBuffer, bufLen + 1);
                        retCode = NativeMethods.DUT_RT_GetWirelessLog(hDUT, pInBuffer, (UInt32)bufLen, ref retJsonLen);
                        result_buffer = Marshal.PtrToStringAnsi(pInBuffer);
                    }
                    finally
                    {
                        if (pInBuffer != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(pInBuffer);
                            pInBuffer = IntPtr.Zero;
                        }
                    }
                }
            }
            finally
            {
                if (pInBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pInBuffer);
                    pInBuffer = IntPtr.Zero;
                }
            }

            return retCode;
        }


        #region [QoS]

        /// <summary>
        /// Both enable and qos_type are written by the native call through ref parameters.
        /// </summary>
        public int RT_getQoS(ref UInt32 enable, ref UInt32 qos_type)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_GetQoS(hDUT, ref enable, ref qos_type);

            return retCode;
        }

        /// <summary>
        /// Passes the enable flag and QoS type to the native setter as they are.
        /// </summary>
        public int RT_setQoS(UInt32 enable, UInt32 qos_type)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_SetQoS(hDUT, enable, qos_type);

            return retCode;
        }

        /// <summary>
        /// Allocates exactly bufLen bytes with no spare byte, so the text is read up to the first
        /// zero byte in the block.
        /// </summary>
        public int RT_getQoSBandwidthLimiter(ref string retRuleBuffer)
        {
            int bufLen = 8192;
            int retCode = -1;

            IntPtr pInBuffer = Marshal.AllocHGlobal(bufLen);
            try
            {
                RtlZeroMemory(pInBuffer, bufLen);
                retCode = NativeMethods.DUT_RT_GetQoSBandwidthLimiter(hDUT, pInBuffer, (UInt32)bufLen);
                retRuleBuffer = Marshal.PtrToStringAnsi(pInBuffer);
            }
            finally
            {
                Marshal.FreeHGlobal(pInBuffer);
            }

            return retCode;
        }

        /// <summary>
        /// Passes the rule string directly to the native setter.
        /// </summary>
        public int RT_setQoSBandwidthLimiter(string rule)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_SetQoSBandwidthLimiter(hDUT, rule);

            return retCode;
        }

        /// <summary>
        /// The bandwidths come back as 64-bit values through ref parameters.
        /// </summary>
        public int RT_getQoSTraditionalBandWidth(ref UInt64 upload_bandwidth, ref UInt64 download_bandwidth)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_GetQoSTraditionalBandwidth(hDUT, ref upload_bandwidth, ref download_bandwidth);

            return retCode;
        }

        /// <summary>
        /// Reads adaptive QoS settings through ref parameters plus custom-priority JSON; bufLen
        /// starts at 8193, so the first block is 8194 bytes.
        /// </summary>
        public int RT_getQoSAdaptive(ref UInt32 adaptive_type, ref UInt32 upload_bandwidth, ref UInt32 download_bandwidth, ref string retCustomPrio_JsonBuffer)
        {
            UInt32 outlen = 0;
            int bufLen = 8192 + 1;
            int retCode = -1;

            IntPtr pInBuffer = Marshal.AllocHGlobal(bufLen + 1);
            try
            {
                RtlZeroMemory(pInBuffer, bufLen + 1);
                retCode = NativeMethods.DUT_RT_GetQoSAdaptive(hDUT, ref adaptive_type, ref upload_bandwidth, ref download_bandwidth, pInBuffer, (UInt32)bufLen, ref outlen);
                retCustomPrio_JsonBuffer = Marshal.PtrToStringAnsi(pInBuffer);
                // When the call fails and outlen exceeds 8193, the retry calls again with a buffer
                // of outlen, and the three numeric refs are overwritten by that second call.
                if (retCode != 0 && outlen > bufLen)
                {
                    Marshal.FreeHGlobal(pInBuffer);
                    pInBuffer = IntPtr.Zero;

                    bufLen = (int)outlen;

                    pInBuffer = Marshal.AllocHGlobal(bufLen + 1);
                    try
                    {
                        RtlZeroMemory(pInBuffer, bufLen + 1);
                        retCode = NativeMethods.DUT_RT_GetQoSAdaptive(hDUT, ref adaptive_type, ref upload_bandwidth, ref download_bandwidth, pInBuffer, (UInt32)bufLen, ref outlen);
                        retCustomPrio_JsonBuffer = Marshal.PtrToStringAnsi(pInBuffer);
                    }
                    finally
                    {
                        if (pInBuffer != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(pInBuffer);
                            pInBuffer = IntPtr.Zero;
                        }
                    }
                }
            }
            finally
            {
                if (pInBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pInBuffer);
                    pInBuffer = IntPtr.Zero;
                }
            }

            return retCode;
        }

        /// <summary>
        /// Passes the three numbers and the JSON string straight to the native setter.
        /// </summary>
        public int RT_setQoSAdaptive(UInt32 adaptive_type, UInt32 upload_bandwidth, UInt32 download_bandwidth, string customPrio_JsonBuffer)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_SetQoSAdaptive(hDUT, adaptive_type, upload_bandwidth, download_bandwidth, customPrio_JsonBuffer);

            return retCode;
        }

        /// <summary>
        /// Reads the up/down state of the WAN interface chosen by wanif_index into result.
        /// </summary>
        public int RT_getWanUpDown(UInt32 wanif_index, ref UInt32 result)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_GetWanUpDown(hDUT, wanif_index, ref result);

            return retCode;
        }

        /// <summary>
        /// Passes the interface index and flag through without checking them.
        /// </summary>
        public int RT_setWanUpDown(UInt32 wanif_index, UInt32 flag)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_SetWanUpDown(hDUT, wanif_index, flag);

            return retCode;
        }

        /// <summary>
        /// Calls the native LAN IP conflict fix for this handle.
        /// </summary>
        public int RT_fixLanIPconfict()
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_FixLanIPconfict(hDUT);

            return retCode;
        }

        /// <summary>
        /// Reads the guard mode value into guard_mode through a ref parameter.
        /// </summary>
        public int RT_getWirelessGuardMode(ref UInt32 guard_mode)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_GetWirelessGuardMode(hDUT, ref guard_mode);

            return retCode;
        }

        /// <summary>
        /// Passes guard_mode through unchanged.
        /// </summary>
        public int RT_setWirelessGuardMode(UInt32 guard_mode)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_SetWirelessGuardMode(hDUT, guard_mode);

            return retCode;
        }

        /// <summary>
        /// Reads the client-list on/off value into enable.
        /// </summary>
        public int RT_getClientListONOFF(ref UInt32 enable)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_GetClientListONOFF(hDUT, ref enable);

            return retCode;
        }

        /// <summary>
        /// Passes the enable value straight to the native call.
        /// </summary>
        public int RT_enableClientList(UInt32 enable)
        {
            int retCode = -1;

            retCode = NativeMethods.DUT_RT_EnableClientList(hDUT, enable);

            return retCode;
        }

        /// <summary>
        /// Reads client-list name JSON with a 2048-byte first attempt and one retry sized to
        /// outlen, following the same free-and-clear pattern as RT_getDetectWanType.
        /// </summary>
        public int RT_getClientListName(ref string retJsonBuffer)
        {
            UInt32 outlen = 0;
            int bufLen = 2048;
            int retCode = -1;

            IntPtr pInBuffer = Marshal.AllocHGlobal(bufLen + 1);
            try
            {
                RtlZeroMemory(pInBuffer, bufLen + 1);
                retCode = NativeMethods.DUT_RT_GetClientListName(hDUT, pInBuffer, (UInt32)bufLen, ref outlen);
                retJsonBuffer = Marshal.PtrToStringAnsi(pInBuffer);
                if (retCode != 0 && outlen > bufLen)
                {
                    Marshal.FreeHGlobal(pInBuffer);
                    pInBuffer = IntPtr.Zero;

                    bufLen = (int)outlen;

                    pInBuffer = Marshal.AllocHGlobal(bufLen + 1);
                    try
                    {
                        RtlZeroMemory(pInBuffer, bufLen + 1);
                        retCode = NativeMethods.DUT_RT_GetClientListName(hDUT, pInBuffer, (UInt32)bufLen, ref outlen);
                        retJsonBuffer = Marshal.PtrToStringAnsi(pInBuffer);
                    }
                    finally
                    {
                        if (pInBuffer != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(pInBuffer);
                            pInBuffer = IntPtr.Zero;
                        }
                    }
                }
            }
            finally
            {
                if (pInBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pInBuffer);
                    pInBuffer = IntPtr.Zero;
                }
            }

            return retCode;
        }


        #endregion

    }
}
