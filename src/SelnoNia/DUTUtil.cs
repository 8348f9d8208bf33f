using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;

namespace SelnoNia
{
    public partial class DUTUtil
    {
        public const int MAX_USERID_LENGTH = 64;                //!< login user id max length.
        public const int MAX_PASSWD_LENGTH = 64;                //!< login password max length.

        public const int WLAN_MAX_SSID_LENGTH = 64;             //!< wireless ssid max length.
        public const int WLAN_MAX_BSSID_BYTES = 6;              //!< wireless bssid max length.
        public const int WLAN_MAX_WEPKEY_LENGTH = 26;           //!< wireless wep key max length.
        public const int WLAN_MAX_WPAKEY_LENGTH = 64;           //!< wireless wpa key max length.
        public const int WLAN_MAX_WEPKEY_INDEX = 4;             //!< wireless max wep key index.

        public const int MAX_DNSNAME_LENGTH = 132;              //!< router dns name max length.
        public const int MAX_MODELNAME_LENGTH = 64;             //!< router modle name max length.

        public const int PROTOCOL_TYPE_HTTP = 0;                //!< use http protocol.
        public const int PROTOCOL_TYPE_HTTPS = 1;               //!< use https protocol.

        public const int SMARTSYNC_PATHNAME_MAXLEN = 4096;      //!< smart sync pathname max length.
        public const int SMARTSYNC_LOGMSG_MAXLEN = 1024;        //!< smart sync log message max length.
        public const int SMARTSYNC_USERID_MAXLEN = 128;         //!< smart sycn userid max length.
        public const int SMARTSYNC_PASSWD_MAXLEN = 128;         //!< smart sync password max length.

        public const byte SMARTSYNC_CLOUDTYPE_UNKNOWN = 0;       //!< cloud type is unknown.
        public const byte SMARTSYNC_CLOUDTYPE_WEBSTORAGE = 1;    //!< cloud type is BRIVERIA WebStorage.

        public const byte SMARTSYNC_RULE_UNKNOWN = 0;            //!< cloud rule is unknow.
        public const byte SMARTSYNC_RULE_DOWNLOAD_UPLOAD = 1;    //!< cloud rule is donwload and upload.
        public const byte SMARTSYNC_RULE_DOWNLOAD_ONLY = 2;      //!< cloude rule is download only.
        public const byte SMARTSYNC_RULE_UPLOAD_ONLY = 3;        //!< cloud rule is upload only.

        public const byte SMARTSYNC_STATUS_NONE = 0;             //!< cloud sync none.
        public const byte SMARTSYNC_STATUS_INITIAL = 1;          //!< cloud sync initial.
        public const byte SMARTSYNC_STATUS_FINISH = 2;           //!< cloud sync finish.
        public const byte SMARTSYNC_STATUS_UPDOWNLOAD = 3;       //!< cloud sync action is upload and download.
        public const byte SMARTSYNC_STATUS_UPLOAD = 4;           //!< cloud sync action is upload.
        public const byte SMARTSYNC_STATUS_DOWNLOAD = 5;         //!< cloud sync action is download.
        public const byte SMARTSYNC_STATUS_STOP = 6;             //!< cloud sync action is stop.
        public const byte SMARTSYNC_STATUS_ERROR = 7;            //!< cloud sync get some error.

        /// <summary>
        /// Capability bits are OR'd into one ushort. Test a capability with a bitwise AND.
        /// </summary>
        public const ushort EXTEND_CAP_WEBDAV = 0x0001;    //!< extend capability is webdav.
        public const ushort EXTEND_CAP_SYNC = 0x0002;      //!< extend capability is smart sync.
        public const ushort EXTEND_CAP_MEDIA = 0x0004;     //!< extend capability is media server.
        public const ushort EXTEND_CAP_AMAS = 0x0008;      //!< extend capability is is aimesh.
        public const ushort EXTEND_CAP_AAE_BASIC = 0x0010;	//!< extend capability is AiSpeedup.
        public const ushort EXTEND_CAP_HWCTRL = 0x0020;	//!< extend capability is HW Control.
        public const ushort EXTEND_CAP_SWCTRL = 0x0040;	//!< extend capability is SW Control.
        public const ushort EXTEND_CAP_MASTER = 0x0080;	//!< extend capability is Master Mode.
        public const ushort EXTEND_CAP_AMAS_BDL = 0x0100;	//!< extend capability is AiMesh w/BDL
        public const ushort EXTEND_CAP_ISPCTRL = 0x0200;//!< extend capability is ISP Control.

        public const byte OPERATION_MODE_WB = 0;            //!< Wireless Bridge Mode (include AiHome Mode).
        public const byte OPERATION_MODE_AP = 1;            //!< Access Point Mode.
        public const byte OPERATION_MODE_GATEWAY = 2;       //!< Gateway Mode.
        public const byte OPERATION_MODE_ROUTER = 3;        //!< Router Mode.
        public const byte OPERATION_MODE_PAIRING = 4;       //!< Pairing Mode
        #region Restart Service
        /// <summary>
        /// Service flags are single bits so that several can be OR'd into one mask.
        /// RT_queryRestartServices returns such a mask.
        /// </summary>
        public const ulong START_SERVICE_NONE = 0x00000000;   //!< none.
        public const ulong START_SERVICE_WIRELESS = 0x00000001;   //!< start service wireless.
        public const ulong START_SERVICE_TIME = 0x00000002;   //!< start service time.
        public const ulong START_SERVICE_FIREWALL = 0x00000004;   //!< start service firewall.
        public const ulong START_SERVICE_WRS = 0x00000008;   //!< start service wireless repeater.
        public const ulong START_SERVICE_QOS = 0x00000010;   //!< start service qos.
        public const ulong START_SERVICE_REBOOT = 0x00000020;   //!< start service reboot.
        public const ulong START_SERVICE_ECO_GUARD = 0x00000040;   //!< start service eco guard.
        public const ulong START_SERVICE_WAN_IF_0 = 0x00000080;   //!< start service wan interface 0.
        public const ulong START_SERVICE_WAN_IF_1 = 0x00000100;   //!< start service wan interface 1.
        public const ulong START_SERVICE_RESTART_HTTPD = 0x00000200;   //!< start service http server.
        public const ulong START_SERVICE_DDNS = 0x00000400;   //!< start service ddns.
        public const ulong START_SERVICE_VPNC = 0x00000800;   //!< start service vpn client.
        public const ulong START_SERVICE_NETWORKMAP = 0x00001000;   //!< start service network map.
        public const ulong START_SERVICE_SUBNET = 0x00002000;   //!< start service subnet.
        public const ulong START_SERVICE_LAN_IF = 0x00004000;   //!< start service lan interface.
        public const ulong START_SERVICE_RESTART_CFGSYNC = 0x00008000;   //!< start service cfg sync.
        public const ulong START_SERVICE_SAMBA_FORCE = 0x00010000;   //!< start service samba force.
        public const ulong START_SERVICE_SAMBA_STOP = 0x00020000;   //!< start service samba stop.
        public const ulong START_SERVICE_FTPD_FORCE = 0x00040000;   //!< start service ftp force.
        public const ulong START_SERVICE_FTPD_STOP = 0x00080000;   //!< start service ftp stop.
        public const ulong START_SERVICE_UPNP = 0x00100000;   //!< start service upnp.
        public const ulong START_SERVICE_CHG_SWMODE = 0x00200000;   //!< start service change opmode.
        public const ulong START_SERVICE_BHBLOCK = 0x00400000;   //!< start service BH block.
        public const ulong START_SERVICE_RESTART_SENDMAIL = 0x00800000;   //!< start service sendmail.
        public const ulong START_SERVICE_STOPDBLOG = 0x01000000;   //!< start service stopdblog.
        public const ulong START_SERVICE_RESTART_AVS = 0x02000000;   //!< start service avs.
        public const ulong START_SERVICE_VPND = 0x04000000;   //!< start service vpn daemon.
        public const ulong START_SERVICE_ELINK_PROCESS = 0x08000000;   //!< start service elink process.
        public const ulong START_SERVICE_UPDATE_STA_BIND = 0x10000000;  //!< start service update w/s bind.
        public const ulong START_SERVICE_RESTART_NET = 0x20000000; //!< start service net
        public const ulong START_SERVICE_IPSEC_START = 0x40000000; //!< start service ipsec_start
        #endregion Restart Service

        /// <summary>
        /// Default discovery buffer size, 1024 bytes, per broadcast transmit.
        /// </summary>
        const int MAX_INFOSV_DISCOVER = 1024;

        [DllImport("kernel32.dll")]
        static extern void RtlZeroMemory(IntPtr dst, int length);

        IntPtr hDUT;

        #region Delegate
        /// <summary>
        /// Called from native code during HTTP tracking. The text pointers are copied into managed
        /// strings before the event is raised.
        /// </summary>
        void OnHTTPTrack(IntPtr handle, int info, IntPtr infotext, IntPtr data, uint size, IntPtr userdata)
        {
            // Raising the event only when it has subscribers keeps the native callback from
            // hitting a null delegate.
            if (this.HTTPTrackEvent != null)
            {
                this.HTTPTrackEvent(info,
                    Marshal.PtrToStringAnsi(infotext), Marshal.PtrToStringAnsi(data), userdata);
            }
        }

        void OnFileTransferProgress(double totalbytes, double nowbytes, IntPtr userdata)
        {
            if (this.FileTransferProgressEvent != null)
            {
                this.FileTransferProgressEvent(totalbytes, nowbytes, userdata);
            }
        }

        /// <summary>
        /// Native log messages arrive as ANSI C strings and are turned into managed strings here.
        /// </summary>
        void OnDebugLogCallback(IntPtr logmsg)
        {
            if (this.DebugLogCallbackEvent != null)
            {
                this.DebugLogCallbackEvent(Marshal.PtrToStringAnsi(logmsg));
            }
        }
        #endregion Delegate

        #region Event
        public event HTTPTrackEventHandler HTTPTrackEvent = null;
        public event FileTransferProgressEventHandler FileTransferProgressEvent = null;
        public event DebugLogCallbackEventHandler DebugLogCallbackEvent = null;
        #endregion Event

        #region callback delegate members
        /// <summary>
        /// These delegates are kept in fields so they stay reachable while the native library holds
        /// the function pointers. A delegate held only in a local variable could be collected while
        /// native code still calls it.
        /// </summary>
        private HTTPTrackCallback httpTrackCB = null;
        private FileTransferProgressCallback syslogDownloadProgressCB = null;
        private FileTransferProgressCallback configUploadProgressCB = null;
        private FileTransferProgressCallback configDownloadProgressCB = null;
        private FileTransferProgressCallback firmwareUploadProgressCB = null;
        private FileTransferProgressCallback feedbackLogDownloadProgressCB = null;
        private LogCallbackFunction logCallbackFunctionCB = null;
        /// <summary>
        /// The library keeps one log callback for the whole process, so the registered delegate
        /// (and the instance whose DebugLogCallbackEvent it raises) is held here until replaced.
        /// </summary>
        private static LogCallbackFunction registeredLogCallbackCB = null;
        #endregion callback delegate members

        #region destructor
        /// <summary>
        /// The handle is freed when the garbage collector finalizes this object, not when the
        /// caller stops using it.
        /// </summary>
        ~DUTUtil()
        {
            DUTUtil.NativeMethods.DUTUtil_FreeHandle(hDUT);
        }

        #endregion destructor

        #region constructor
        public DUTUtil()
        {
            // The native handle is created once per instance and used by every instance call
            // below. It is released only in the finalizer.
            hDUT = DUTUtil.NativeMethods.DUTUtil_Init(null, 0, 0, IntPtr.Zero);

            // enable callback
            httpTrackCB = new HTTPTrackCallback(OnHTTPTrack);
            // Each transfer type has its own delegate instance, and all of them forward to the
            // same FileTransferProgressEvent.
            configUploadProgressCB = new FileTransferProgressCallback(OnFileTransferProgress);
            configDownloadProgressCB = new FileTransferProgressCallback(OnFileTransferProgress);
            syslogDownloadProgressCB = new FileTransferProgressCallback(OnFileTransferProgress);
            firmwareUploadProgressCB = new FileTransferProgressCallback(OnFileTransferProgress);
            feedbackLogDownloadProgressCB = new FileTransferProgressCallback(OnFileTransferProgress);
            logCallbackFunctionCB = new LogCallbackFunction(OnDebugLogCallback);
        }
        #endregion constructor

        #region API public functions

        #region Common
        /// <summary>
        /// Convert network address (inet_ntoa)
        /// </summary>
        /// <param name="inaddr">network address (e.g. 0x2134c764 -> 100.199.52.33)</param>
        /// <returns>IP string pointer; the caller frees it with Marshal.FreeHGlobal</returns>
        public static IntPtr inetNtoA(uint inaddr)
        {
            int length = 16;
            IntPtr buffer = Marshal.AllocHGlobal(length);
            // Clear memory
            RtlZeroMemory(buffer, length);
            buffer = DUTUtil.NativeMethods.DUTUtil_InetNtoA(inaddr, buffer);
            return buffer;
        }

        /// <summary>
        /// Convert network address (inet_aton)
        /// </summary>
        /// <param name="inaddr">IP string pointer</param>
        /// <returns>converted network address.</returns>
        public static uint inetAtoN(string inaddr)
        {
            return DUTUtil.NativeMethods.DUTUtil_InetAtoN(inaddr);
        }

        /// <summary>
        /// Valid check for json.
        /// </summary>
        /// <param name="json">[I] The json string for check</param>
        /// <returns>(bool)1: valid (int)<0: invalid</returns>
        public static uint isJsonValid(string json)
        {
            return DUTUtil.NativeMethods.DUTUtil_IsJsonValid(json);
        }

        /// <summary>
        /// Set main library debug mode. (default is disable)
        /// </summary>
        /// <param name="enable">enable or disable</param>
        /// <returns>none</returns>
        public static void debug(bool enable)
        {
            // The library takes 1 or 0 rather than a bool.
            if (enable == true)
                DUTUtil.NativeMethods.DUTUtil_Debug(1);
            else
                DUTUtil.NativeMethods.DUTUtil_Debug(0);
        }

        /// <summary>
        /// Get Library DUTUtil Version.
        /// </summary>
        /// <returns>IntPtr for version string.</returns>
        public static string libVersionText()
        {
            return Marshal.PtrToStringAnsi(DUTUtil.NativeMethods.DUTUtil_LibVersionText());
        }

        /// <summary>
        /// Set Log path for write Library DUTUtil message.(Default is empty)
        /// </summary>
        /// <param name="log_path">If input NULL, not create Log file. Otherwise, create Log file based on input log path.</param>
        /// <returns>The int result value. 0:Success, Otherwise:Failed</returns>
        public static int setMessageLogPath(string log_path)
        {
            return DUTUtil.NativeMethods.DUTUtil_SetMessageLogPath(log_path);
        }

        /// <summary>
        /// Transfer error code to string.
        /// </summary>
        /// <param name="code"></param>
        /// <returns>string</returns>
        public static string strError(int code)
        {
            return Marshal.PtrToStringAnsi(DUTUtil.NativeMethods.DUTUtil_StrError(code));
        }

        /// <summary>
        /// Get the last error for DUT api.
        /// </summary>
        /// <param name="dut_result_code">return code from router.</param>
        /// <param name="curl_result_code">return code from cURL.</param>
        /// <param name="dut_set_status_code">return dut status code from router.</param>
        /// <returns></returns>
        public int getLastError(ref int dut_result_code, ref int curl_result_code, ref int dut_set_status_code)
        {
            // The three codes are written through the refs. The return value is the result of this
            // query itself.
            return DUTUtil.NativeMethods.DUTUtil_GetLastError(this.hDUT, ref dut_result_code, ref curl_result_code, ref dut_set_status_code);
        }

        /// <summary>
        /// setup LanbeVik host address.
        /// </summary>
        /// <param name="HostIP">LanbeVik IP</param>
        /// <param name="HostPort">LanbeVik web service port</param>
        /// <param name="ProtocolType">Support Protocol HTTP/HTTPS</param>
        /// <returns></returns>
        public int hostAddress(string HostIP, uint HostPort, uint ProtocolType)
        {
            return DUTUtil.NativeMethods.DUTUtil_HostAddress(this.hDUT, HostIP, HostPort, ProtocolType);
        }

        /// <summary>
        /// setup connect timeout value.
        /// </summary>
        /// <param name="timeout_sec"></param>
        /// <returns></returns>
        public int connectTimeout(uint timeout_sec)
        {
            return DUTUtil.NativeMethods.DUTUtil_ConnectTimeout(this.hDUT, timeout_sec);
        }

        /// <summary>
        /// Login router.
        /// </summary>
        /// <param name="userid">Router login user id</param>
        /// <param name="passwd">Router login password</param>
        /// <returns>If HTTP status code is 200 OK is return 0</returns>
        public int authorization(string userid, string passwd)
        {
            return DUTUtil.NativeMethods.DUTUtil_Authorization(this.hDUT, userid, passwd);
        }

        /// <summary>
        /// Login router.
        /// </summary>
        /// <param name="userid">Router login user id</param>
        /// <param name="passwd">Router login password</param>
        /// <param name="auth_base">auth_base return from router</param>
        /// <returns>If HTTP status code is 200 OK is return 0</returns>
        public int authorization(string userid, string passwd, ref byte auth_base)
        {
            // auth_base is a single byte written by the library.
            return DUTUtil.NativeMethods.DUTUtil_AuthorizationExt(this.hDUT, userid, passwd, ref auth_base);
        }

        /// <summary>
        /// Login router
        /// </summary>
        /// <param name="jsonBuffer">json string input {"username":"admin","auth_base64":"&lt;base64 credentials&gt;"}</param>
        /// <returns>If HTTP status code is 200 OK is return 0</returns>
        public int authorizationWithToken(string jsonBuffer)
        {
            return DUTUtil.NativeMethods.DUTUtil_AuthorizationWithToken(this.hDUT, jsonBuffer);
        }

        /// <summary>
        /// Get router software version
        /// </summary>
        /// <param name="retJsonBuffer">json string output {"build_no":"43189","extend_no":"4_g7af22a7"}</param>
        /// <returns>If the call fails, the int return value is nonezero</returns>
        public int getHeaderInfo(ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int length = MAX_INFOSV_DISCOVER;
            int ret = -1;

            // Allocate retJsonBuffer
            IntPtr infobufptr = Marshal.AllocHGlobal(length + 1);
            try
            {
                // Clear memory
                RtlZeroMemory(infobufptr, length + 1);
                // neededLength is filled in by the library here, but this method does not retry on it.
                ret = DUTUtil.NativeMethods.DUTUtil_GetHeaderInfo(this.hDUT, infobufptr, (uint)length, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(infobufptr);
            }
            finally
            {
                Marshal.FreeHGlobal(infobufptr);
            }

            return ret;
        }

        /// <summary>
        /// Set user defined data for http post header
        /// </summary>
        /// <param name="userdata">user specified (e.g. {"username":"admin"})</param>
        /// <returns>If the call fails, the int return value is nonezero</returns>
        public int setUserData(IntPtr userdata)
        {
            return DUTUtil.NativeMethods.DUTUtil_SetUserData(this.hDUT, userdata);
        }

        /// <summary>
        /// Get user defined data for http post header
        /// </summary>
        /// <returns>user defined data pointer, NULL is no any setting</returns>
        public IntPtr getUserData()
        {
            return DUTUtil.NativeMethods.DUTUtil_GetUserData(this.hDUT);
        }

        /// <summary>
        /// Specify CA certificate for https protocol
        /// </summary>
        /// <param name="ca_info_path">CA cert file name (if use AiCloud 2.0, it is mycert-ID.pem) (if use AiCloud 3.0, it is rootca_cloud.crt)</param>
        /// <returns>the int value 0:Success</returns>
        public int setCAInfoPath(string ca_info_path)
        {
            return DUTUtil.NativeMethods.DUTUtil_SetCAInfoPath(this.hDUT, ca_info_path);
        }

        /// <summary>
        /// Enable/Disable using HTTP tracking
        /// </summary>
        /// <param name="enable">enable (value is true) or disable (value is false)</param>
        /// <returns>int</returns>
        public int httpTrack(bool enable)
        {
            int ret = -1;

            // setup callback function
            ret = DUTUtil.NativeMethods.DUTUtil_HTTPTrackEvent(this.hDUT, enable == true ? this.httpTrackCB : null);

            // Tracking is switched only when registering the callback succeeded. Otherwise the
            // registration error is returned.
            if (ret == 0)
            {
                // Enable HTTP track
                ret = DUTUtil.NativeMethods.DUTUtil_HTTPTrack(this.hDUT, (uint)(enable == true ? 1 : 0));
            }

            return ret;
        }

        /// <summary>
        /// Set callback function to recieve main library messages through this instance's
        /// DebugLogCallbackEvent.
        /// </summary>
        public void setLogCallbackFunction()
        {
            registeredLogCallbackCB = this.logCallbackFunctionCB;
            DUTUtil.NativeMethods.DUTUtil_SetLogCallbackFunction(registeredLogCallbackCB);
        }
        #endregion Common

        #region INFOSVR API
        /// <summary>
        /// Search and collects LanbeVik your LAN.(Brocast name DEADBEAF)
        /// </summary>
        /// <param name="waitfor_msec">waitfor return messages in msec</param>
        /// <param name="retJsonBuffer">result of collected LanbeVik info.</param>
        /// <returns>If the call fails, the int return value is nonezero</returns>
        public static int infosvDiscover(uint waitfor_msec, ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int length = MAX_INFOSV_DISCOVER;
            int ret = -1;

            IntPtr infobufptr = Marshal.AllocHGlobal(length + 1);
            // neededLength must start at 0 before each native call, so that a stale size is not read as
            // the required length.
            neededLength = 0;
            try
            {
                // Clear memory
                RtlZeroMemory(infobufptr, length + 1);
                ret = DUTUtil.NativeMethods.DUTUtil_InfosvDiscover(waitfor_msec, infobufptr, (uint)length, ref neededLength);

                // Retry once when the native call fails and reports, in neededLength, a size larger
                // than the buffer. For example, 1024 bytes are too small when the reply is 3000,
                // so the second buffer is 3001 bytes. A third call is never made, so a reply that
                // grows between the two calls comes back as a failure.
                if (ret != 0 && neededLength > length)
                {
                    // Taking the required size from neededLength is what lets a large discovery reply
                    // be read in full rather than cut off.
                    length = (int)neededLength;
                    Marshal.FreeHGlobal(infobufptr);

                    infobufptr = Marshal.AllocHGlobal(length + 1);
                    neededLength = 0;

                    // Clear memory
                    RtlZeroMemory(infobufptr, length + 1);
                    ret = DUTUtil.NativeMethods.DUTUtil_InfosvDiscover(waitfor_msec, infobufptr, (uint)length, ref neededLength);
                }

                retJsonBuffer = Marshal.PtrToStringAnsi(infobufptr);
            }
            finally
            {
                Marshal.FreeHGlobal(infobufptr);
            }

            return ret;
        }

        /// <summary>
        /// Search and collects LanbeVik your LAN.(Brocast name DEADBEAF)
        /// </summary>
        /// <param name="waitfor_msec">waitfor return messages in msec</param>
        /// <param name="transmits">broadcast transmit numbers</param>
        /// <param name="retJsonBuffer">result of collected LanbeVik info.</param>
        /// <returns>If the call fails, the int return value is nonezero</returns>
        public static int infosvDiscovers(uint waitfor_msec, uint transmits, ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int length = MAX_INFOSV_DISCOVER;
            int ret = -1;

            // The buffer grows with the number of broadcasts: 3 transmits give 1024 * 3 = 3072
            // bytes. With transmits of 0 the length is 0, and only the terminator byte is
            // allocated.
            length *= (int)transmits;
            IntPtr infobufptr = Marshal.AllocHGlobal(length + 1);
            neededLength = 0;
            try
            {
                // Clear memory
                RtlZeroMemory(infobufptr, length + 1);
                ret = DUTUtil.NativeMethods.DUTUtil_InfosvDiscovers(waitfor_msec, transmits, infobufptr, (uint)length, ref neededLength);

                // Same single grow-and-retry as infosvDiscover, keyed on a failed call with
                // neededLength above the current length.
                if (ret != 0 && neededLength > length)
                {
                    length = (int)neededLength;
                    Marshal.FreeHGlobal(infobufptr);

                    infobufptr = Marshal.AllocHGlobal(length + 1);
                    neededLength = 0;

                    // Clear memory
                    RtlZeroMemory(infobufptr, length + 1);
                    ret = DUTUtil.NativeMethods.DUTUtil_InfosvDiscovers(waitfor_msec, transmits, infobufptr, (uint)length, ref neededLength);
                }

                retJsonBuffer = Marshal.PtrToStringAnsi(infobufptr);
            }
            finally
            {
                Marshal.FreeHGlobal(infobufptr);
            }

            return ret;
        }

        /// <summary>
        /// Search and collects LanbeVik your LAN by broadcast ipaddress specified subnet.(Brocast name DEADBEAF)
        /// </summary>
        /// <param name="waitfor_msec">waitfor return messages in msec</param>
        /// <param name="transmits">broadcast transmit numbers</param>
        /// <param name="broadcast_ip">specified subnet</param>
        /// <param name="retJsonBuffer">result of collected LanbeVik info.</param>
        /// <returns>If the call fails, the int return value is nonezero</returns>
        public static int infosvDiscoverBySubnet(uint waitfor_msec, uint transmits, string broadcast_ip, ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int length = MAX_INFOSV_DISCOVER;
            int ret = -1;

            // Buffer scales with transmits in the same way as infosvDiscovers, for example 2
            // transmits give 2048 bytes.
            length *= (int)transmits;
            IntPtr infobufptr = Marshal.AllocHGlobal(length + 1);
            neededLength = 0;
            try
            {
                // Clear memory
                RtlZeroMemory(infobufptr, length + 1);
                ret = DUTUtil.NativeMethods.DUTUtil_InfosvDiscoverBySubnet(waitfor_msec, transmits, broadcast_ip, infobufptr, (uint)length, ref neededLength);

                // One retry with the size reported in neededLength, when the first call fails for lack
                // of room.
                if (ret != 0 && neededLength > length)
                {
                    length = (int)neededLength;
                    Marshal.FreeHGlobal(infobufptr);

                    infobufptr = Marshal.AllocHGlobal(length + 1);
                    neededLength = 0;

                    // Clear memory
                    RtlZeroMemory(infobufptr, length + 1);
                    ret = DUTUtil.NativeMethods.DUTUtil_InfosvDiscoverBySubnet(waitfor_msec, transmits, broadcast_ip, infobufptr, (uint)length, ref neededLength);
                }

                retJsonBuffer = Marshal.PtrToStringAnsi(infobufptr);
            }
            finally
            {
                Marshal.FreeHGlobal(infobufptr);
            }

            return ret;
        }

        #endregion INFOSVR API

        #region NetSurvey API
        /// <summary>
        /// Get nearby AP list.
        /// </summary>
        /// <param name="result">APINFO_LIST container.</param>
        /// <returns></returns>
        public int getAPList(ref List<SCANRESULT_INFO> result)
        {
            uint result_cnt = 0;
            int ret = -1;
            // Room for up to 1024 SCANRESULT_INFO records in one block. The native call gets the
            // size in bytes and reports the record count in result_cnt.
            int allocat_mem_length = Marshal.SizeOf(typeof(SCANRESULT_INFO)) * 1024;
            IntPtr ptr = Marshal.AllocHGlobal(allocat_mem_length);
            SCANRESULT_INFO[] ap_list = new SCANRESULT_INFO[1024];

            try
            {
                // Entries are only appended when the native call returns 0. On failure the
                // caller's list is left as it was. Results are appended, so a list that is passed
                // in again keeps its earlier entries.
                if ((ret = DUTUtil.NativeMethods.DUT_GetAPList(this.hDUT, ptr, (uint)allocat_mem_length, ref result_cnt)) == 0)
                {
                    for (int i = 0; i < result_cnt; i++)
                    {
                        IntPtr current_ptr = IntPtr.Add(ptr, Marshal.SizeOf(typeof(SCANRESULT_INFO)) * i);
                        ap_list[i] = (SCANRESULT_INFO)Marshal.PtrToStructure(current_ptr, typeof(SCANRESULT_INFO));
                        result.Add(ap_list[i]);
                    }
                }
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            return ret;
        }

        /// <summary>
        /// Check PAP (Parent Access Point) authentication.
        /// </summary>
        /// <param name="band">wireless band index, 0:2.4GHz, 1:5GHz</param>
        /// <param name="channel">wireless channel</param>
        /// <param name="pap">target PAP info.</param>
        /// <returns>If the call fails, the int return value is nonezero.</returns>
        public int checkPAPAuth(int band, int channel, PAP_INFO pap)
        {
            int ret = -1;
            // The structure is copied to unmanaged memory for the call and freed right after, so
            // the native side must not keep the pointer.
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PAP_INFO)));

            try
            {
                // fDeleteOld is false because the block is freshly allocated and holds no earlier
                // structure to release.
                Marshal.StructureToPtr(pap, ptr, false);
                ret = DUTUtil.NativeMethods.DUT_CheckPAPAuth(this.hDUT, band, channel, ptr);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }

            return ret;
        }

        /// <summary>
        /// Get check PAP authentication result.
        /// </summary>
        /// <param name="result">0: not yet Done, 1: OK, -1: Fail</param>
        /// <returns>If the call fails, the int return value is nonezero.</returns>
        public int checkPAPAuthResult(ref int result)
        {
            return DUTUtil.NativeMethods.DUT_CheckPAPAuthResult(this.hDUT, ref result);
        }

        /// <summary>
        /// Get PAP connected status.
        /// </summary>
        /// <param name="pap0">PAP 0 connected or not connected (0: disconnect, 1: connected, 0xFF: not initial yet (not connect))</param>
        /// <param name="pap1">PAP 1 connected or not connected (0: disconnect, 1: connected, 0xFF: not initial yet (not connect))</param>
        /// <returns>If the call fails, the int return value is nonezero.</returns>
        public int detectPAPConnected(ref uint pap0, ref uint pap1)
        {
            return DUTUtil.NativeMethods.DUT_DetectPAPConnected(this.hDUT, ref pap0, ref pap1);
        }

        /// <summary>
        /// Setup repeater mode (AiCloud 3.0). (with DFS SSID)
        /// </summary>
        /// <param name="pap0">PAP target info. for band0</param>
        /// <param name="pap1">PAP target info. for band1</param>
        /// <param name="ap0">AP target info. for band0</param>
        /// <param name="ap1">AP target info. for band1</param>
        /// <param name="new_username">login account</param>
        /// <param name="new_password">login password</param>
        /// <returns>If the call fails, the int return value is nonezero.</returns>
        public int setupRepeater(PAP_INFO pap0, PAP_INFO pap1, AP_INFO ap0, AP_INFO ap1, string new_username, string new_password)
        {
            int ret = -1;

            // All four blocks are allocated before the try, and every one of them is freed in the
            // finally even if marshaling fails partway.
            IntPtr ptr_pap0 = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PAP_INFO)));
            IntPtr ptr_pap1 = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PAP_INFO)));
            IntPtr ptr_ap0 = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(AP_INFO)));
            IntPtr ptr_ap1 = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(AP_INFO)));

            try
            {
                Marshal.StructureToPtr(pap0, ptr_pap0, false);
                Marshal.StructureToPtr(pap1, ptr_pap1, false);
                Marshal.StructureToPtr(ap0, ptr_ap0, false);
                Marshal.StructureToPtr(ap1, ptr_ap1, false);

                ret = DUTUtil.NativeMethods.DUT_SetupRepeater(this.hDUT, ptr_pap0, ptr_pap1, ptr_ap0, ptr_ap1, new_username, new_password);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr_pap0);
                Marshal.FreeHGlobal(ptr_pap1);
                Marshal.FreeHGlobal(ptr_ap0);
                Marshal.FreeHGlobal(ptr_ap1);
            }

            return ret;
        }

        /// <summary>
        /// Setup client mode (AiCloud 3.0).
        /// </summary>
        /// <param name="pap0">PAP target info. for band0</param>
        /// <param name="pap1">PAP target info. for band1</param>
        /// <param name="new_username">login account</param>
        /// <param name="new_password">login password</param>
        /// <returns>If the call fails, the int return value is nonezero.</returns>
        public int setupClientMode(PAP_INFO pap0, PAP_INFO pap1, string new_username, string new_password)
        {
            int ret = -1;

            // Both PAP blocks live only for the duration of the native call.
            IntPtr ptr_pap0 = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PAP_INFO)));
            IntPtr ptr_pap1 = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PAP_INFO)));

            try
            {
                Marshal.StructureToPtr(pap0, ptr_pap0, false);
                Marshal.StructureToPtr(pap1, ptr_pap1, false);

                ret = DUTUtil.NativeMethods.DUT_SetupClientMode(this.hDUT, ptr_pap0, ptr_pap1, new_username, new_password);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr_pap0);
                Marshal.FreeHGlobal(ptr_pap1);
            }

            return ret;
        }

        /// <summary>
        /// Get Link Quality.
        /// </summary>
        /// <param name="pap0">Link Quality of PAP0</param>
        /// <param name="pap1">Link Quality of PAP1</param>
        /// <returns>If the call fails, the int return value is nonezero.</returns>
        public int linkQuality(ref uint pap0, ref uint pap1)
        {
            return DUTUtil.NativeMethods.DUT_LinkQuality(this.hDUT, ref pap0, ref pap1);
        }

        /// <summary>
        /// Set Roaming Assist RSSI value.
        /// </summary>
        /// <param name="band">PAP2G Index 0 or PAP5G Index 1, set to PAPALL Index2 if there is only one band</param>
        /// <param name="rssi">Roaming Assist RSSI value to set to</param>
        /// <returns>If the call fails, the int return value is nonezero.</returns>
        public int setRoamingAssist(int band, int rssi)
        {
            return DUTUtil.NativeMethods.DUT_SetRoamingAssist(this.hDUT, band, rssi);
        }

        /// <summary>
        /// Get Roaming Assustant RSSI value.
        /// </summary>
        /// <param name="band"></param>
        /// <param name="rssi"></param>
        /// <returns>If the call fails, the int return value is nonezero.</returns>
        public int getRoamingAssist(int band, ref int rssi)
        {
            return DUTUtil.NativeMethods.DUT_GetRoamingAssist(this.hDUT, band, ref rssi);
        }

        /// <summary>
        /// Change login account. (AiCloud 3.0 only)
        /// </summary>
        /// <param name="new_username">new login account</param>
        /// <param name="new_password">new login password</param>
        /// <returns>If the call fails, the int return value is nonezero.</returns>
        public int changeLoginAccount(string new_username, string new_password)
        {
            return DUTUtil.NativeMethods.DUT_ChangeLoginAccount(this.hDUT, new_username, new_password);
        }

        /// <summary>
        /// Get Wifi radio on/off status for multiband mode.
        /// </summary>
        /// <param name="band">wireless band index</param>
        /// <param name="flag">flag for radio on/off, 0:Off, 1:On</param>
        /// <returns>If the call fails, the int return value is nonezero.</returns>
        public int getRadioOnOff(int band, ref uint flag)
        {
            return DUTUtil.NativeMethods.DUT_GetRadioOnOff(this.hDUT, band, ref flag);
        }
        #endregion NetSurvey API

        #region ROUTER_XXX API
        /// <summary>
        /// Resful API get basic system status.
        /// </summary>
        /// <param name="result_json">json format</param>
        /// <returns></returns>
        public int RT_getSystemStatus(ref string result_json)
        {
            int ret = -1;
            // The system status reply uses the 4096-byte path-size constant as its buffer, plus
            // one byte that stays NUL as the terminator.
            IntPtr buffer = Marshal.AllocHGlobal(SMARTSYNC_PATHNAME_MAXLEN + 1);

            try
            {
                // Clear memory
                RtlZeroMemory(buffer, SMARTSYNC_PATHNAME_MAXLEN + 1);
                ret = DUTUtil.NativeMethods.DUT_RT_GetSystemStatus(this.hDUT, buffer, SMARTSYNC_PATHNAME_MAXLEN);
                result_json = Marshal.PtrToStringAnsi(buffer);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }

            return ret;
        }

        /// <summary>
        /// Resful API get security_assessment.
        /// </summary>
        /// <param name="result_json">json format</param>
        /// <returns></returns>
        public int RT_securityAssessment(ref string result_json)
        {
            int ret = -1;
            // Same fixed 4096 + 1 byte buffer as RT_getSystemStatus. Longer replies are not
            // retried.
            IntPtr buffer = Marshal.AllocHGlobal(SMARTSYNC_PATHNAME_MAXLEN + 1);

            try
            {
                // Clear memory
                RtlZeroMemory(buffer, SMARTSYNC_PATHNAME_MAXLEN + 1);
                ret = DUTUtil.NativeMethods.DUT_RT_SecurityAssessment(this.hDUT, buffer, SMARTSYNC_PATHNAME_MAXLEN);
                result_json = Marshal.PtrToStringAnsi(buffer);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }

            return ret;
        }

        /// <summary>
        /// Resful API get online client info. (no read wlcrssi, not include offline clients)
        /// </summary>
        /// <param name="retJsonBuffer">json format</param>
        /// <returns></returns>
        public int RT_ClientList(ref string retJsonBuffer)
        {
            uint neededLength = 0;
            // Start with 8192 bytes for the client list. Larger lists take the retry below.
            int length = 2048 * 4;
            int ret = -1;

            IntPtr infobufptr = Marshal.AllocHGlobal(length + 1);
            try
            {
                RtlZeroMemory(infobufptr, length + 1);
                ret = DUTUtil.NativeMethods.DUT_RT_ClientList(this.hDUT, infobufptr, (uint)length, ref neededLength);
                // The string is read even when the call fails, so the caller may get partial or
                // empty JSON along with a nonzero result.
                retJsonBuffer = Marshal.PtrToStringAnsi(infobufptr);

                // Grow to the size the library reports and ask once more. The first buffer is
                // freed and zeroed first, so the finally block frees only the live one.
                if (ret != 0 && neededLength > length)
                {
                    Marshal.FreeHGlobal(infobufptr);
                    infobufptr = IntPtr.Zero;

                    length = (int)neededLength;
                    infobufptr = Marshal.AllocHGlobal(length + 1);
                    RtlZeroMemory(infobufptr, length + 1);
                    ret = DUTUtil.NativeMethods.DUT_RT_ClientList(this.hDUT, infobufptr, (uint)length, ref neededLength);
                    retJsonBuffer = Marshal.PtrToStringAnsi(infobufptr);
                }
            }
            finally
            {
                // infobufptr is zeroed whenever it has already been released, so this check keeps
                // a buffer from being released twice.
                if (infobufptr != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(infobufptr);
                    infobufptr = IntPtr.Zero;
                }
            }

            return ret;
        }

        /// <summary>
        /// Resful API get online client info and attr. (read wlcrssi, include offline clients)
        /// </summary>
        /// <param name="retJsonBuffer">json format</param>
        /// <returns></returns>
        public int RT_getAllClientList(ref string retJsonBuffer)
        {
            uint neededLength = 0;
            int length = 2048 * 4;
            int ret = -1;

            IntPtr infobufptr = Marshal.AllocHGlobal(length + 1);
            try
            {
                RtlZeroMemory(infobufptr, length + 1);
                // Same 8192-byte first attempt and single retry as RT_ClientList, but this call
                // includes offline clients, so its reply is more likely to need the larger buffer.
                ret = DUTUtil.NativeMethods.DUT_RT_GetAllClientList(this.hDUT, infobufptr, (uint)length, ref neededLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(infobufptr);

                if (ret != 0 && neededLength > length)
                {
                    Marshal.FreeHGlobal(infobufptr);
                    infobufptr = IntPtr.Zero;

                    length = (int)neededLength;
                    infobufptr = Marshal.AllocHGlobal(length + 1);
                    RtlZeroMemory(infobufptr, length + 1);
                    ret = DUTUtil.NativeMethods.DUT_RT_GetAllClientList(this.hDUT, infobufptr, (uint)length, ref neededLength);
                    retJsonBuffer = Marshal.PtrToStringAnsi(infobufptr);
                }
            }
            finally
            {
                if (infobufptr != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(infobufptr);
                    infobufptr = IntPtr.Zero;
                }
            }

            return ret;
        }

        /// <summary>
        /// Resful API set security..
        /// </summary>
        /// <param name="json">json format</param>
        /// <returns></returns>
        public int RT_setSecurity(string json)
        {
            return DUTUtil.NativeMethods.DUT_RT_SetSecurity(this.hDUT, json);
        }

        /// <summary>
        /// services receives a bit mask made of the START_SERVICE_ flags.
        /// </summary>
        public int RT_queryRestartServices(ref ulong services)
        {
            return DUTUtil.NativeMethods.DUT_RT_QueryRestartServices(this.hDUT, ref services);
        }

        /// <summary>
        /// Pass a single START_SERVICE_ flag or a mask of them, as the library expects.
        /// </summary>
        public int RT_startSingleService(ulong service)
        {
            return DUTUtil.NativeMethods.DUT_RT_StartSingleService(this.hDUT, service);
        }

        public int RT_restartService()
        {
            return DUTUtil.NativeMethods.DUT_RT_RestartService(this.hDUT);
        }


        public int RT_setWirelessTxPower(string jsonBuffer)
        {
            return DUTUtil.NativeMethods.DUT_RT_SetWirelessTxPower(this.hDUT, jsonBuffer);
        }

        public int RT_getWirelessTxPower(ref string retJsonBuffer)
        {
            int ret = -1;
            // Transmit power JSON is read into a fixed 1024-byte buffer with no retry.
            int length = 1024;

            IntPtr infobufptr = Marshal.AllocHGlobal(length + 1);
            try
            {
                // Clear memory
                RtlZeroMemory(infobufptr, length + 1);
                ret = DUTUtil.NativeMethods.DUT_RT_GetWirelessTxPower(this.hDUT, infobufptr, (uint)length);
                retJsonBuffer = Marshal.PtrToStringAnsi(infobufptr);
            }
            finally
            {
                Marshal.FreeHGlobal(infobufptr);
            }

            return ret;
        }
        #endregion

        #region ROUTER_VPNS API

        public int RT_setPPTPServer(uint enable_vpn_server, uint enable_pptp_server, string clientList)
        {
            return DUTUtil.NativeMethods.DUT_RT_SetPPTPServer(this.hDUT, enable_vpn_server, enable_pptp_server, clientList);
        }

        public int RT_getPPTPServer(ref uint enable_vpn_server, ref uint enable_pptp_server, ref string retClientListBuffer)
        {
            int ret = -1;
            // This buffer has no extra terminator byte. The full 8192 bytes are passed to the
            // library, so the string relies on the library writing its own NUL.
            int length = 2048 * 4;

            IntPtr infobufptr = Marshal.AllocHGlobal(length);
            try
            {
                // Clear memory
                RtlZeroMemory(infobufptr, length);
                ret = DUTUtil.NativeMethods.DUT_RT_GetPPTPServer(this.hDUT, ref enable_vpn_server, ref enable_pptp_server, infobufptr, (uint)length);
                retClientListBuffer = Marshal.PtrToStringAnsi(infobufptr);
            }
            finally
            {
                Marshal.FreeHGlobal(infobufptr);
            }

            return ret;
        }
        #endregion

        #region ROUTER_SYS API

        /// <summary>
        /// Resful API get guest wireless info.
        /// </summary>
        /// <param name="wlanif_index">index for wireless interface</param>
        /// <param name="guestif_index">index for guest interface(0~2) (3 SSID for each band)</param>
        /// <param name="result_json">json string format</param>
        /// <returns></returns>
        public int RT_getGuestWireless(uint wlanif_index, uint guestif_index, ref string result_json)
        {
            int length = SMARTSYNC_PATHNAME_MAXLEN;
            int ret = -1;

            IntPtr infobufptr = Marshal.AllocHGlobal(length + 1);
            try
            {
                // Clear memory
                RtlZeroMemory(infobufptr, length + 1);
                ret = DUTUtil.NativeMethods.DUT_RT_GetGuestWireless(this.hDUT, wlanif_index, guestif_index, infobufptr, (uint)length);
                result_json = Marshal.PtrToStringAnsi(infobufptr);

                // The result code -51 is the only one that triggers a retry here. The retry
                // allocates one and a half times the buffer: 4096 * 1.5 = 6144 bytes, plus the
                // terminator.
                if (ret == -51)
                {
                    Marshal.FreeHGlobal(infobufptr);
                    infobufptr = IntPtr.Zero;

                    length = (int)(length * 1.5);
                    infobufptr = Marshal.AllocHGlobal(length + 1);
                    try
                    {
                        RtlZeroMemory(infobufptr, length + 1);
                        ret = DUTUtil.NativeMethods.DUT_RT_GetGuestWireless(this.hDUT, wlanif_index, guestif_index, infobufptr, (uint)length);
                        result_json = Marshal.PtrToStringAnsi(infobufptr);
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(infobufptr);
                        infobufptr = IntPtr.Zero;
                    }
                }
            }
            finally
            {
                Marshal.FreeHGlobal(infobufptr);
                infobufptr = IntPtr.Zero;
            }

            return ret;
        }

        /// <summary>
        /// Resful API set guest wireless info.
        /// </summary>
        /// <param name="wlanif_index">index for wireless interface</param>
        /// <param name="guestif_index">index for guest interface(0~2) (3 SSID for each band)</param>
        /// <param name="jsonBuffer">json string format</param>
        /// <returns></returns>
        public int RT_setGuestWireless(uint wlanif_index, uint guestif_index, string jsonBuffer)
        {
            // An empty or null JSON returns -3 without calling the library.
            if (jsonBuffer == null || jsonBuffer.Length <= 0)
            {
                return (int)ErrorCode.API_ERROR_CODE_PARAM_INVALID;
            }

            byte[] pData;
            // The JSON goes to the library as UTF-8 bytes rather than through default string
            // marshaling, so non-ASCII SSIDs keep their characters.
            byte[] utf8Bytes = System.Text.Encoding.UTF8.GetBytes(jsonBuffer);

            // One extra byte holds the NUL terminator, because the library takes a pointer to a C
            // string. For example, "{}" becomes 3 bytes.
            pData = new byte[(utf8Bytes.Length) + 1];
            for (int i = 0; i < utf8Bytes.Length; i++)
            {
                pData[i] = utf8Bytes[i];
            }
            pData[utf8Bytes.Length] = 0;

            // Passing pData[0] by ref hands the native side the start of the managed array. The
            // array stays valid only for the length of this call.
            return DUTUtil.NativeMethods.DUT_RT_SetGuestWireless(this.hDUT, wlanif_index, guestif_index, ref pData[0]);
        }

        #endregion

        #endregion API public functions
    }
}
