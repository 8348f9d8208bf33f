using System;
using System.Runtime.InteropServices;

//API for plugins:ASUSDUTUtil.dll

namespace SelnoNia
{
    public partial class DUTUtil
    {
        /// <summary>Get GreenLed Scheme</summary>
        /// <param name="retJsonBuffer">return Json buf</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getLEDGScheme(ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int nReplyBufLen = 1024;
            int nResult = -1;

            // The unmanaged buffer is released in finally, so it is freed even if the native call
            // throws.
            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen);
            try
            {
                // Zeroing the buffer makes retJsonBuffer an empty string when the library writes
                // nothing, for example on failure.
                RtlZeroMemory(pJsonBuf, nReplyBufLen);

                // neededLength is not checked here, so a reply longer than 1024 bytes is not retried.
                nResult = NativeMethods.DUT_RT_GetLEDGScheme(hDUT, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                // The reply is read as ANSI text up to the first zero byte, whatever the return
                // value, so on failure it may hold partial or empty text.
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Get QOS mobile_dev mode client list</summary>
        /// <param name="retJsonBuffer">return Json buf</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getQOSMobileDevModeClientList(ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int nReplyBufLen = 1024;
            int nResult = -1;

            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen);

                nResult = NativeMethods.DUT_RT_GetQOSMobileDevModeClientList(hDUT, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Set QOS mobile_game mode client list</summary>
        /// <param name="jsonBuffer">Set Json buf</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_setQOSMobileGameModeClientList(string jsonBuffer)
        {
            return NativeMethods.DUT_RT_SetQOSMobileGameModeClientList(hDUT, jsonBuffer);
        }

        /// <summary>Set QOS mobile_dev mode client list</summary>
        /// <param name="jsonBuffer">Set Json buf</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_setQOSMobileDevModeClientList(string jsonBuffer)
        {
            return NativeMethods.DUT_RT_SetQOSMobileDevModeClientList(hDUT, jsonBuffer);
        }

        /// <summary>Get the VPN Server IKEv2 cert file [type] to [filename] from local</summary>
        /// <param name="type">1 = User cert file, 2 = CA cert file</param>
        /// <param name="filename">file save name with full path</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getVPNServ_IKEV2CertFile(uint type, string filename)
        {
            // The download reports progress through configDownloadProgressCB. That delegate must
            // stay referenced for as long as the library can call it.
            return NativeMethods.DUT_RT_GetVPNServ_IKEV2CertFile(hDUT, type, filename, configDownloadProgressCB);
        }

        /// <summary>Get the VPN Server renew IKEv2 cert file [type] to [filename] from local</summary>
        /// <param name="type">1 = User cert file, 2 = CA cert file</param>
        /// <param name="filename">file save name with full path</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getVPNServ_ReNewIKEV2CertFile(uint type, string filename)
        {
            // This uses the same progress callback as the plain certificate download.
            return NativeMethods.DUT_RT_GetVPNServ_ReNewIKEV2CertFile(hDUT, type, filename, configDownloadProgressCB);
        }

        /// <summary>Get the VPN Server IPSEC client list</summary>
        /// <param name="retJsonBuffer">return Json buf</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getVPNServ_IPSECClientList(ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int nReplyBufLen = 2048;
            int nResult = -1;

            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen);

                nResult = NativeMethods.DUT_RT_GetVPNServ_IPSECClientList(hDUT, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Set the VPN Server IPSEC client list</summary>
        /// <param name="jsonBuffer">Set Json buffer</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_setVPNServ_IPSECClientList(string jsonBuffer)
        {
            return NativeMethods.DUT_RT_SetVPNServ_IPSECClientList(hDUT, jsonBuffer);
        }

        /// <summary>Get the VPN Server IPSEC certificate information</summary>
        /// <param name="retJsonBuffer">return Json buf</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getVPNServ_IPSECCertInfo(ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int nReplyBufLen = 2048;
            int nResult = -1;

            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen);

                nResult = NativeMethods.DUT_RT_GetVPNServ_IPSECCertInfo(hDUT, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Get the VPN Server IPSEC profile list</summary>
        /// <param name="retJsonBuffer">return Json buf</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getVPNServ_IPSECProfile(ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int nReplyBufLen = 2048;
            int nResult = -1;

            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen);

                nResult = NativeMethods.DUT_RT_GetVPNServ_IPSECProfile(hDUT, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Re-detect the WAN Real IP for VPN Fusion</summary>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_setWANRealIPReDetect()
        {
            return NativeMethods.DUT_RT_SetWANRealIPReDetect(hDUT);
        }

        /// <summary>Get the VPN Server IPSEC connection state</summary>
        /// <param name="retJsonBuffer">return Json buf</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getVPNServ_IPSECConnState(ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int nReplyBufLen = 2048;
            int nResult = -1;

            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen);

                nResult = NativeMethods.DUT_RT_GetVPNServ_IPSECConnState(hDUT, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Get Client List Icon MD5</summary>
        /// <param name="client_mac_list">ex: 12:34:56:aa:bb:cc.;21:43:65:cc:bb:aa.</param>
        /// <param name="retJsonBuffer">return Json buf</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getClientListIconMD5(string client_mac_list, ref string retJsonBuffer)
        {
            uint neededLength = 0;
            // The reply size here is SMARTSYNC_PATHNAME_MAXLEN rather than a fixed number, and a
            // longer reply is not retried.
            int nReplyBufLen = SMARTSYNC_PATHNAME_MAXLEN;
            int nResult = -1;

            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen);

                // client_mac_list is passed through as given. The expected format is MAC entries
                // ending in '.' and separated by ';'.
                nResult = NativeMethods.DUT_RT_GetClientListIconMD5(hDUT, client_mac_list, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Get Network Tool Stat Log File</summary>
        /// <param name="save_filename">save this file to local path</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getNetworkToolStatLogFile(string save_filename)
        {
            // Progress for the log download goes through feedbackLogDownloadProgressCB, not the
            // configuration download callback.
            return NativeMethods.DUT_RT_GetNetworkToolStatLogFile(hDUT, save_filename, feedbackLogDownloadProgressCB);
        }

        /// <summary>Get Parental control reward</summary>
        /// <param name="retJsonBuffer">return Json buf</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getParentalControlReward(ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int nReplyBufLen = SMARTSYNC_PATHNAME_MAXLEN;
            int nResult = -1;

            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen);

                nResult = NativeMethods.DUT_RT_GetParentalControlReward(hDUT, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Set Parental control reward</summary>
        /// <param name="jsonBuffer">Set Json buf</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_setParentalControlReward(string jsonBuffer)
        {
            return NativeMethods.DUT_RT_SetParentalControlReward(hDUT, jsonBuffer);
        }

        /// <summary>Get Wireless Band Type</summary>
        /// <param name="retJsonBuffer">return Json buf</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getWirelessBandType(ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int nReplyBufLen = 512;
            int nResult = -1;

            // One extra byte beyond the length given to the library always stays zero, so even a
            // reply that fills all 512 bytes still ends in a terminator for PtrToStringAnsi.
            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen + 1);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen + 1);

                nResult = NativeMethods.DUT_RT_GetWirelessBandType(hDUT, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);

                // The library reports the size it needs in neededLength when the reply does not fit.
                // Example: the first call gets 512, neededLength comes back as 1500, so the retry
                // allocates 1501 bytes and passes 1500. There is only one retry; if the second
                // call also fails, its result and whatever text it wrote are returned as they are.
                if (nResult != 0 && neededLength > nReplyBufLen)
                { // nReplyBufLen is too small
                    nReplyBufLen = (int)neededLength;
                    // The old buffer is freed before pJsonBuf is reassigned. The finally block
                    // then frees only the newer buffer, so each allocation is released exactly
                    // once.
                    Marshal.FreeHGlobal(pJsonBuf);
                    pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen + 1);

                    // The new buffer is zeroed again so that a short or failed second reply still
                    // reads as a terminated string.
                    RtlZeroMemory(pJsonBuf, nReplyBufLen + 1);
                    nResult = NativeMethods.DUT_RT_GetWirelessBandType(hDUT, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                    retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Get Feature Define</summary>
        /// <param name="retJsonBuffer">return Json buffer</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getFeatureDefine(ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int nReplyBufLen = 512;
            int nResult = -1;

            // The spare byte past nReplyBufLen keeps the string terminated when the reply fills
            // the whole length. Retry on a too-small buffer works as in RT_getWirelessBandType.
            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen + 1);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen + 1);

                nResult = NativeMethods.DUT_RT_GetFeatureDefine(hDUT, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);

                // Retry once with the size the library reported in neededLength, for example 512 -> 900
                // bytes plus one for the terminator.
                if (nResult != 0 && neededLength > nReplyBufLen)
                { // nReplyBufLen is too small
                    nReplyBufLen = (int)neededLength;
                    Marshal.FreeHGlobal(pJsonBuf);
                    pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen + 1);

                    RtlZeroMemory(pJsonBuf, nReplyBufLen + 1);
                    nResult = NativeMethods.DUT_RT_GetFeatureDefine(hDUT, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                    retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Update Network Map</summary>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_updateNetworkMap()
        {
            return NativeMethods.DUT_RT_UpdateNetworkMap(hDUT);
        }

        /// <summary>Get the VPN Server IGShare link</summary>
        /// <param name="retJsonBuffer">return Json buffer</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getVPNServ_IGShareLink(ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int nReplyBufLen = 512;
            int nResult = -1;

            // The allocation is one byte larger than the length passed to the library, so the last
            // byte is always zero.
            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen + 1);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen + 1);

                nResult = NativeMethods.DUT_RT_GetVPNServ_IGShareLink(hDUT, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);

                // When the share link does not fit in 512 bytes, the call is repeated once with
                // the size reported in neededLength.
                if (nResult != 0 && neededLength > nReplyBufLen)
                { // nReplyBufLen is too small
                    nReplyBufLen = (int)neededLength;
                    Marshal.FreeHGlobal(pJsonBuf);
                    pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen + 1);

                    RtlZeroMemory(pJsonBuf, nReplyBufLen + 1);
                    nResult = NativeMethods.DUT_RT_GetVPNServ_IGShareLink(hDUT, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                    retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Decode IGShare ticket</summary>
        /// <param name="ticket">IGShare ticket.</param>
        /// <param name="retJsonBuffer">return Json buffer</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public static int RT_getVPNServ_DecodeIGShareLink(string ticket, ref string retJsonBuffer)
        {
            // This method is static and uses no device handle, so it can run before a device is
            // opened.
            uint neededLength = 0;
            int nReplyBufLen = 2048;
            int nResult = -1;

            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen);

                // Only the ticket string is sent. No hDUT is involved.
                nResult = NativeMethods.DUT_RT_GetVPNServ_DecodeIGShareLink(ticket, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Enable IStream Guest</summary>
        /// <param name="jsonBuffer">Set Json buf</param>
        /// <param name="retJsonBuffer">return Json buffer</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public static int RT_setVPNServ_EnableIGGuest(string jsonBuffer, ref string retJsonBuffer)
        {
            // This method is static and works without a device handle. The reply is limited to
            // SMARTSYNC_PATHNAME_MAXLEN bytes.
            uint neededLength = 0;
            int nReplyBufLen = SMARTSYNC_PATHNAME_MAXLEN; 
            int nResult = -1;

            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen);

                nResult = NativeMethods.DUT_RT_SetVPNServ_EnableIGGuest(jsonBuffer, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Get the IStream Guest configurations</summary>
        /// <param name="retJsonBuffer">return Json buffer</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getVPNServ_IGGuestConfig(ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int nReplyBufLen = SMARTSYNC_PATHNAME_MAXLEN;
            int nResult = -1;

            // The allocation is one byte larger than the length passed to the library, so the last
            // byte is always zero.
            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen + 1);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen + 1);

                nResult = NativeMethods.DUT_RT_GetVPNServ_IGGuestConfig(hDUT, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);

                // When the guest configuration does not fit, the call is repeated once at the size
                // the library reported in neededLength.
                if (nResult != 0 && neededLength > nReplyBufLen)
                { // nReplyBufLen is too small
                    nReplyBufLen = (int)neededLength;
                    Marshal.FreeHGlobal(pJsonBuf);
                    pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen + 1);

                    RtlZeroMemory(pJsonBuf, nReplyBufLen + 1);
                    nResult = NativeMethods.DUT_RT_GetVPNServ_IGGuestConfig(hDUT, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                    retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Set the IStream Guest configurations</summary>
        /// <param name="enable">Enable or disable IStream Guest. 1= enable 0=disable</param>
        /// <param name="jsonBuffer">Set Json buffer</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_setVPNServ_IGGuestConfig(int enable, string jsonBuffer)
        {
            // enable is passed as an int with 1 = enable and 0 = disable. Other values go to the
            // library unchanged.
            return NativeMethods.DUT_RT_SetVPNServ_IGGuestConfig(hDUT, enable, jsonBuffer);
        }

        /// <summary>Get the Group Time Quota Profile list.</summary>
        /// <param name="retJsonBuffer">return Json buffer</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getGroupTimeQuotaProfileList(ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int nReplyBufLen = 8192;
            int nResult = -1;

            // The profile list starts at 8192 bytes plus one terminator byte and grows once if the
            // library asks for more.
            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen + 1);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen + 1);

                nResult = NativeMethods.DUT_RT_GetGroupTimeQuotaProfileList(hDUT, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);

                // A retry happens only on a non-zero result that also reports a needed size larger
                // than 8192. Other failures return directly.
                if (nResult != 0 && neededLength > nReplyBufLen)
                { // nReplyBufLen is too small
                    nReplyBufLen = (int)neededLength;
                    Marshal.FreeHGlobal(pJsonBuf);
                    pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen + 1);

                    RtlZeroMemory(pJsonBuf, nReplyBufLen + 1);
                    nResult = NativeMethods.DUT_RT_GetGroupTimeQuotaProfileList(hDUT, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                    retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Set the Group Time Quota Profile list.</summary>
        /// <param name="jsonBuffer">Set Json buffer</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_setGroupTimeQuotaProfileList(string jsonBuffer)
        {
            // An empty or null string is rejected with -3 before any native call, so str_bytes
            // never has only the terminator.
            if (jsonBuffer == null || jsonBuffer.Length <= 0) return (int)ErrorCode.API_ERROR_CODE_PARAM_INVALID;

            // The JSON is sent as UTF-8 rather than through default string marshaling, so
            // non-ASCII group names keep their bytes.
            byte[] tmpByte = System.Text.Encoding.UTF8.GetBytes(jsonBuffer);
            // A new byte array starts zeroed, so the extra final byte is the NUL terminator the
            // native side needs. For example, 10 UTF-8 bytes go into an 11-byte array.
            byte[] str_bytes = new byte[tmpByte.Length + 1];

            for (int i = 0; i < tmpByte.Length; i++)
            {
                str_bytes[i] = tmpByte[i];
            }

            // Passing the first element by ref hands the library a pointer to the pinned array,
            // which stays valid only for the duration of this call.
            return NativeMethods.DUT_RT_SetGroupTimeQuotaProfileList(hDUT, ref str_bytes[0]);
        }

        /// <summary>Set Devices bellow specific family group.</summary>
        /// <param name="action_mode">0 = remove all specific group named devices. 1 = add devices to specific group.</param>
        /// <param name="jsonBuffer">Set Json buffer</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_setClientListFamilyGroup(int action_mode, string jsonBuffer)
        {
            // A null or empty JSON string returns -3 without calling the library.
            if (jsonBuffer == null || jsonBuffer.Length <= 0) return (int)ErrorCode.API_ERROR_CODE_PARAM_INVALID;

            byte[] tmpByte = System.Text.Encoding.UTF8.GetBytes(jsonBuffer);
            // There is one byte more than the UTF-8 length, and that last byte stays zero as the
            // terminator.
            byte[] str_bytes = new byte[tmpByte.Length + 1];

            for (int i = 0; i < tmpByte.Length; i++)
            {
                str_bytes[i] = tmpByte[i];
            }

            // The first array element is passed by ref so the library sees the bytes as a
            // NUL-terminated UTF-8 string.
            return NativeMethods.DUT_RT_SetClientListFamilyGroup(hDUT, action_mode, ref str_bytes[0]);
        }

        /// <summary>Get the Group Time Quota Today list.</summary>
        /// <param name="retJsonBuffer">return Json buffer</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getGroupTimeQuotaTodayList(ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int nReplyBufLen = 8192;
            int nResult = -1;

            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen + 1);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen + 1);

                nResult = NativeMethods.DUT_RT_GetGroupTimeQuotaTodayList(hDUT, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);

                // Same single retry as the profile list: reallocate to neededLength plus one byte and
                // call again.
                if (nResult != 0 && neededLength > nReplyBufLen)
                { // nReplyBufLen is too small
                    nReplyBufLen = (int)neededLength;
                    Marshal.FreeHGlobal(pJsonBuf);
                    pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen + 1);

                    RtlZeroMemory(pJsonBuf, nReplyBufLen + 1);
                    nResult = NativeMethods.DUT_RT_GetGroupTimeQuotaTodayList(hDUT, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                    retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Get the Group Time Quota Group Used Time in Week.</summary>
        /// <param name="group_name">Group name.</param>
        /// <param name="retJsonBuffer">return Json buffer</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getGroupTimeQuotaUsedTimeInWeek(string group_name, ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int nReplyBufLen = SMARTSYNC_PATHNAME_MAXLEN;
            int nResult = -1;

            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen);

                // group_name is marshaled as a string parameter, and the reply is limited to
                // SMARTSYNC_PATHNAME_MAXLEN with no retry.
                nResult = NativeMethods.DUT_RT_GetGroupTimeQuotaUsedTimeInWeek(hDUT, group_name, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Get the Group Time Quota Group Used flow data in day.</summary>
        /// <param name="group_name">Group name.</param>
        /// <param name="retJsonBuffer">return Json buffer</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getGroupTimeQuotaUsedFlowInDay(string group_name, ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int nReplyBufLen = SMARTSYNC_PATHNAME_MAXLEN;
            int nResult = -1;

            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen);

                nResult = NativeMethods.DUT_RT_GetGroupTimeQuotaUsedFlowInDay(hDUT, group_name, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Get the Group Time Quota Group Used State in day.</summary>
        /// <param name="group_name">Group name.</param>
        /// <param name="retJsonBuffer">return Json buffer</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getGroupTimeQuotaUsedStateInDay(string group_name, ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int nReplyBufLen = SMARTSYNC_PATHNAME_MAXLEN;
            int nResult = -1;

            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen);

                nResult = NativeMethods.DUT_RT_GetGroupTimeQuotaUsedStateInDay(hDUT, group_name, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Get Samba Account List</summary>
        /// <param name="retJsonBuffer">return Json buffer</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getSambaAccountList(ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int nReplyBufLen = 2048;
            int nResult = -1;

            // Account lists start at 2048 bytes plus a terminator and are retried once at the size
            // in neededLength if they do not fit.
            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen + 1);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen + 1);

                nResult = NativeMethods.DUT_RT_GetSambaAccountList(hDUT, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);

                // Only a failure that reports a larger needed size triggers the second call. Its
                // result replaces the first.
                if (nResult != 0 && neededLength > nReplyBufLen)
                { // nReplyBufLen is too small
                    nReplyBufLen = (int)neededLength;
                    Marshal.FreeHGlobal(pJsonBuf);
                    pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen + 1);

                    RtlZeroMemory(pJsonBuf, nReplyBufLen + 1);
                    nResult = NativeMethods.DUT_RT_GetSambaAccountList(hDUT, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                    retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Get the device serial number.</summary>
        /// <param name="retJsonBuffer">return Json buffer</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getSerialNumber(ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int nReplyBufLen = 2048;
            int nResult = -1;

            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen);

                nResult = NativeMethods.DUT_RT_GetSerialNumber(hDUT, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Get the Block all device state.</summary>
        /// <param name="enable">1 = enable, 0 = disable.</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getBlockAllDeviceState(ref uint enable)
        {
            // The state is written straight into the caller's variable: 1 = enabled, 0 = disabled.
            return NativeMethods.DUT_RT_GetBlockAllDeviceState(hDUT, ref enable);
        }

        /// <summary>Set the Block all device state.</summary>
        /// <param name="enable">1 = enable, 0 = disable.</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_setBlockAllDeviceState(uint enable)
        {
            return NativeMethods.DUT_RT_SetBlockAllDeviceState(hDUT, enable);
        }

        /// <summary>Get the dual WAN configurations.</summary>
        /// <param name="retJsonBuffer">return Json buffer</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getDualWanConfig(ref uint dualwan_enable, ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int nReplyBufLen = 2048;
            int nResult = -1;

            // dualwan_enable is passed by ref to both calls, so after a retry it holds the value
            // from the second call.
            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen + 1);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen + 1);

                nResult = NativeMethods.DUT_RT_GetDualWanConfig(hDUT, ref dualwan_enable, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);

                // The retry repeats the whole query, including the enable flag, at the size the
                // library reported.
                if (nResult != 0 && neededLength > nReplyBufLen)
                { // nReplyBufLen is too small
                    nReplyBufLen = (int)neededLength;
                    Marshal.FreeHGlobal(pJsonBuf);
                    pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen + 1);

                    RtlZeroMemory(pJsonBuf, nReplyBufLen + 1);
                    nResult = NativeMethods.DUT_RT_GetDualWanConfig(hDUT, ref dualwan_enable, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                    retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Get the client Traffic info.</summary>
        /// <param name="mac_address">MAC Address: format 11:22:33:44:55:66</param>
        /// <param name="conn_arch_mode">Traffic info type. 0 = all, 1=only daily, 2=only weekly, 3=only monthly</param>
        /// <param name="retJsonBuffer">return Json buffer</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getDiagEthTraffic(string mac_address, uint conn_arch_mode, ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int nReplyBufLen = SMARTSYNC_PATHNAME_MAXLEN;
            int nResult = -1;

            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen);

                // conn_arch_mode selects the period: 0 = all, 1 = daily, 2 = weekly, 3 = monthly.
                nResult = NativeMethods.DUT_RT_getDiagEthTraffic(hDUT, mac_address, conn_arch_mode, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Get the client Traffic info.</summary>
        /// <param name="mac_address">MAC Address: format 11:22:33:44:55:66</param>
        /// <param name="wifi_band_mac">only search wireless band mac match the parameter, other will excluded.Sample: "rax0=11:22:33:44:55:01, rax1=11:22:33:44:55:02, rax2=11:22:33:44:55:03".</param>
        /// <param name="retJsonBuffer">return Json buffer</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getDiagWiFiTraffic(string mac_address, string wifi_band_mac, ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int nReplyBufLen = SMARTSYNC_PATHNAME_MAXLEN;
            int nResult = -1;

            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen);

                // wifi_band_mac restricts the search to the listed band MACs. Interfaces that are
                // not listed are excluded.
                nResult = NativeMethods.DUT_RT_GetDiagWiFiTraffic(hDUT, mac_address, wifi_band_mac, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Get the GeForceNow state.</summary>
        /// <param name="retJsonBuffer">return Json buffer.</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getQOSGeForceNowState(ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int nReplyBufLen = SMARTSYNC_PATHNAME_MAXLEN;
            int nResult = -1;

            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen);

                nResult = NativeMethods.DUT_RT_GetQOSGeForceNowState(hDUT, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Set the GeForceNow state.</summary>
        /// <param name="jsonBuffer">Json buffer.</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_setQOSGeForceNowState(string jsonBuffer)
        {
            return NativeMethods.DUT_RT_SetQOSGeForceNowState(hDUT, jsonBuffer);
        }

        /// <summary>Get the GeForceNow NAT-UPNP state.</summary>
        /// <param name="enable">output NAT-UPNP state.1 = enalbed , 0 = disabled</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getQOSGeForceNowUpnpState(ref uint enable)
        {
            // The NAT-UPNP state is written into the caller's variable.
            return NativeMethods.DUT_RT_GetQOSGeForceNowUpnpState(hDUT, ref enable);
        }

        /// <summary>Set the GeForceNow NAT-UPNP state.</summary>
        /// <param name="enable">set NAT-UPNP state.1 = enalbed , 0 = disabled</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_setQOSGeForceNowUpnpState(uint enable)
        {
            return NativeMethods.DUT_RT_SetQOSGeForceNowUpnpState(hDUT, enable);
        }

        /// <summary>Get the encrypted data of tMicoro.</summary>
        /// <param name="payload_str">payload data for tMicro.</param>
        /// <param name="aes_key_type">AES key type for tMicro.1 = TM_APP_DEFENDER，2 = TM_APP_VPN。</param>
        /// <param name="retJsonBuffer">return Json buffer.</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public static int RT_getTMicroAESEncryptData(string payload_str, uint aes_key_type, ref string retJsonBuffer)
        {
            // This method is static and works without a device handle. The output is limited to
            // 1024 bytes.
            uint neededLength = 0;
            int nReplyBufLen = 1024;
            int nResult = -1;

            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen);

                // aes_key_type selects the key: 1 or 2, as listed in the summary.
                nResult = NativeMethods.DUT_RT_GetTMicroAESEncryptData(payload_str, aes_key_type, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Get the IPv6 plus port detection result.</summary>
        /// <param name="retJsonBuffer">return Json buffer.</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getIPV6PlusPortDetect(ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int nReplyBufLen = 1024;
            int nResult = -1;

            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen);

                nResult = NativeMethods.DUT_RT_GetIPV6PlusPortDetect(hDUT, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Get the DNSFilter mode list.</summary>
        /// <param name="retJsonBuffer">return Json buffer.</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getDNSFilterModeList(ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int nReplyBufLen = 2048;
            int nResult = -1;

            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen);

                nResult = NativeMethods.DUT_RT_GetDNSFilterModeList(hDUT, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Get the DNSFilter configuration.</summary>
        /// <param name="filter_enable">1 = enable , o = disable.</param>
        /// <param name="filter_mode">0 = light (Allow all DNS except the Blocked list), 1 = strict (Deny all DNS except the Allow list).</param>
        /// <param name="retJsonBuffer">return Json buffer.</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_getDNSFilterConfig(ref uint filter_enable, ref uint filter_mode, ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int nReplyBufLen = 1024;
            int nResult = -1;

            IntPtr pJsonBuf = Marshal.AllocHGlobal(nReplyBufLen);
            try
            {
                RtlZeroMemory(pJsonBuf, nReplyBufLen);

                // Both flags are written through ref before the JSON text is read. filter_mode 0 =
                // light, 1 = strict.
                nResult = NativeMethods.DUT_RT_GetDNSFilterConfig(hDUT, ref filter_enable, ref filter_mode, pJsonBuf, (uint)nReplyBufLen, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(pJsonBuf);
            }
            finally
            {
                Marshal.FreeHGlobal(pJsonBuf);
            }
            return nResult;
        }

        /// <summary>Set the DNSFilter configuration.</summary>
        /// <param name="filter_enable">set 1 = enable , o = disable.</param>
        /// <param name="filter_mode">set 0 = light (Allow all DNS except the Blocked list), 1 = strict (Deny all DNS except the Allow list).</param>
        /// <param name="jsonBuffer">Json buffer.</param>
        /// <returns>int 0 = successful，other = failed</returns>
        public int RT_setDNSFilterConfig(uint filter_enable, uint filter_mode, string jsonBuffer)
        {
            // The enable flag, mode and JSON list are sent together in one call.
            return NativeMethods.DUT_RT_SetDNSFilterConfig(hDUT, filter_enable, filter_mode, jsonBuffer);
        }
    }
}
