/*
 * Wraps native router calls that exchange JSON text with the native layer through unmanaged
 * buffers. Every call passes hDUT first and returns the native status, where 0 counts as success.
 * Getters fetch JSON in one of two ways: they try a fixed-size buffer and retry once at the
 * reported size, or they ask for the size first with a null buffer and then fetch into an
 * allocation of exactly that size. In both ways, each allocation is zero-filled before the call
 * and released in a finally block. Setters and simple switches pass their arguments straight
 * through.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace SelnoNia
{
    public partial class DUTUtil
    {
        /// <summary>
        /// Fetches JSON with a start-and-grow strategy. It first tries a 1024-byte buffer and
        /// decodes it. If the status is nonzero and needLength is larger than that buffer, it makes
        /// exactly one retry with a buffer of needLength bytes. Any other nonzero status is
        /// returned as it is, with whatever text the first buffer held. The status of the last
        /// native call is returned, and retJsonBuffer is always overwritten once the first call
        /// returns.
        /// </summary>
        public int RT_getHttpWANAccess(ref string retJsonBuffer)
        {
            // The native call fills this by reference with the length it needs. It is compared
            // against the current buffer length to decide whether a retry is worth doing.
            uint needLength = 0;
            // The starting guess for the buffer size. The allocation is one byte larger than the
            // length given to the native call, so a zero terminator stays available.
            int iBufferLength = 1024/*default length*/;
            // Starts at -1 and is replaced by each native call's result. The -1 would only remain
            // if an exception interrupted the method before the first call returned.
            int status = -1;

            // Marshal.AllocHGlobal throws rather than returning IntPtr.Zero when it cannot
            // allocate. The outer finally frees whatever this variable still points at when the
            // method leaves.
            IntPtr ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength + 1);

            try
            {
                // Zeroing all iBufferLength + 1 bytes means a short reply is followed by zeros. If
                // the native side writes no more than the length it is given, the last byte is
                // still 0, so PtrToStringAnsi always finds an end.
                RtlZeroMemory(ip_retJsonBuffer, iBufferLength + 1);
                // The native side receives the usable length without the extra terminator byte. It
                // reports the size it needs through needLength.
                status = NativeMethods.DUT_RT_GetHttpWANAccess(hDUT, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);

                // PtrToStringAnsi reads up to the first zero byte. On failure this can be a
                // partial or empty string, and the caller still receives it.
                retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);

                // A retry is attempted only on a nonzero status. A successful first call keeps the
                // first buffer's text.
                if (status != 0)
                {
                    // Distinguishes a too-small buffer from other failures. For example, a reply
                    // needing 3000 bytes against 1024 leads to a retry, while a failure reporting
                    // 500 returns at once.
                    if (needLength > (uint)iBufferLength)
                    {
                        // The pointer is cleared right after the free so the finally blocks will
                        // not free this block again if the next allocation throws.
                        Marshal.FreeHGlobal(ip_retJsonBuffer);
                        ip_retJsonBuffer = IntPtr.Zero;

                        // Worked case: needLength 3000 gives iBufferLength 3000, an allocation of
                        // 3001 bytes, and a native length of 3000.
                        iBufferLength = (int)needLength;
                        ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength + 1);

                        try
                        {
                            RtlZeroMemory(ip_retJsonBuffer, iBufferLength + 1);
                            // The second call's status replaces the first. There is no further
                            // retry even if needLength grows again.
                            status = NativeMethods.DUT_RT_GetHttpWANAccess(hDUT, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);

                            retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);
                        }
                        finally
                        {
                            // This inner finally frees the enlarged buffer and clears the pointer.
                            // The outer finally then sees IntPtr.Zero and skips its own free.
                            if (ip_retJsonBuffer != IntPtr.Zero)
                            {
                                Marshal.FreeHGlobal(ip_retJsonBuffer);
                                ip_retJsonBuffer = IntPtr.Zero;
                            }
                        }                         
                    }
                }
            }
            finally
            {
                // This frees the first buffer when no retry happened. The check against
                // IntPtr.Zero prevents a second free after the inner finally has already run.
                if (ip_retJsonBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ip_retJsonBuffer);
                    ip_retJsonBuffer = IntPtr.Zero;
                }

            }
            // Returns the status of the last native call made, either the first attempt or the
            // single retry.
            return status;

        }

        /// <summary>
        /// Passes the caller's JSON string straight to the native setter with no size handling or
        /// validation. The native result is returned unchanged.
        /// </summary>
        public int RT_setHttpWANAccess(string jsonBuffer)
        {
            return NativeMethods.DUT_RT_SetHttpWANAccess(hDUT, jsonBuffer);
        }

        /// <summary>
        /// Same start-and-grow fetch as RT_getHttpWANAccess, starting at 1024 bytes with a single
        /// retry at the reported size. Here the first buffer is freed and the new one allocated
        /// without clearing the pointer in between.
        /// </summary>
        public int RT_dhcpLeaseList(ref string retJsonBuffer)
        {
            uint needLength = 0;
            int iBufferLength = 1024/*default length*/;
            int status = -1;

            IntPtr ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength + 1);

            try
            {
                RtlZeroMemory(ip_retJsonBuffer, iBufferLength + 1);
                status = NativeMethods.DUT_RT_DHCPLeaseList(hDUT, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);

                retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);

                if (status != 0)
                {
                    if (needLength > (uint)iBufferLength)
                    {
                        // The new length is taken from needLength before the old buffer is
                        // released. The retry allocation is needLength + 1 bytes.
                        iBufferLength = (int)needLength;

                        Marshal.FreeHGlobal(ip_retJsonBuffer);                        

                        ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength+1);                        

                        try
                        {
                            RtlZeroMemory(ip_retJsonBuffer, iBufferLength + 1);
                            status = NativeMethods.DUT_RT_DHCPLeaseList(hDUT, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);
                            retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);
                        }
                        finally
                        {
                            // This inner finally owns the enlarged buffer. Clearing the pointer
                            // here is what keeps the outer finally from freeing it a second time.
                            if (ip_retJsonBuffer != IntPtr.Zero)
                            {
                                Marshal.FreeHGlobal(ip_retJsonBuffer);
                                ip_retJsonBuffer = IntPtr.Zero;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (ip_retJsonBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ip_retJsonBuffer);
                    ip_retJsonBuffer = IntPtr.Zero;
                }
            }
            return status;
        }

        /// <summary>
        /// Same start-and-grow fetch, but the first buffer holds only 16 usable bytes. Any reply
        /// longer than that depends on the retry path, so this method usually makes two native
        /// calls.
        /// </summary>
        public int RT_bwdpi_ClientList(ref string retJsonBuffer)
        {
            uint needLength = 0;
            // With 16 bytes, a reply needing, say, 900 bytes fails first. The method then retries
            // with a 901-byte allocation and a native length of 900.
            int iBufferLength = 16;
            int status = -1;

            IntPtr ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength + 1);

            try
            {
                RtlZeroMemory(ip_retJsonBuffer, iBufferLength + 1);
                status = NativeMethods.DUT_RT_BWDPI_ClientList(hDUT, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);

                retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);

                if (status != 0)
                {
                    if (needLength > (uint)iBufferLength)
                    {
                        iBufferLength = (int)needLength;

                        Marshal.FreeHGlobal(ip_retJsonBuffer);

                        ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength + 1);

                        try
                        {
                            RtlZeroMemory(ip_retJsonBuffer, iBufferLength + 1);
                            status = NativeMethods.DUT_RT_BWDPI_ClientList(hDUT, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);
                            retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);
                        }
                        finally
                        {
                            if (ip_retJsonBuffer != IntPtr.Zero)
                            {
                                Marshal.FreeHGlobal(ip_retJsonBuffer);
                                ip_retJsonBuffer = IntPtr.Zero;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (ip_retJsonBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ip_retJsonBuffer);
                    ip_retJsonBuffer = IntPtr.Zero;
                }
            }
            return status;
        }

        /// <summary>
        /// Start-and-grow fetch from 2048 bytes that also returns a flag through enable. enable is
        /// passed by reference to both attempts, so after a retry it holds whatever the second call
        /// left there.
        /// </summary>
        public int RT_bwdpi_Status(ref uint enable, ref string retJsonBuffer)
        {
            uint needLength = 0;
            int iBufferLength = 2048/*default length*/;
            int status = -1;

            IntPtr ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength + 1);

            try
            {
                RtlZeroMemory(ip_retJsonBuffer, iBufferLength + 1);
                status = NativeMethods.DUT_RT_BWDPI_Status(hDUT, ref enable, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);

                retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);

                if (status != 0)
                {
                    if (needLength > (uint)iBufferLength)
                    {
                        Marshal.FreeHGlobal(ip_retJsonBuffer);

                        // Adds 10 bytes of slack to the reported need. For example, needLength
                        // 5000 gives iBufferLength 5010 and an allocation of 5011 bytes, passed to
                        // the native side as 5010.
                        iBufferLength = (int)needLength + 10;
                        ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength + 1);
                        // needLength is reset before the retry so the value seen afterwards comes
                        // only from the second call.
                        needLength = 0;
                        try
                        {
                            RtlZeroMemory(ip_retJsonBuffer, iBufferLength + 1);
                            status = NativeMethods.DUT_RT_BWDPI_Status(hDUT, ref enable, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);

                            retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);
                        }
                        finally
                        {
                            if (ip_retJsonBuffer != IntPtr.Zero)
                            {
                                Marshal.FreeHGlobal(ip_retJsonBuffer);
                                ip_retJsonBuffer = IntPtr.Zero;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (ip_retJsonBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ip_retJsonBuffer);
                    ip_retJsonBuffer = IntPtr.Zero;
                }
            }
            return status;
        }

        /// <summary>
        /// Reads the flag through enable by reference, with no buffer handling.
        /// </summary>
        public int RT_getBandwidthMonitorMode(ref uint enable)
        {
            return NativeMethods.DUT_RT_GetBandwidthMonitorMode(hDUT, ref enable);
        }

        /// <summary>
        /// Passes the flag value straight through. Any meaning of particular values is left to the
        /// native side.
        /// </summary>
        public int RT_setBandwidthMonitorMode(uint enable)
        {
            return NativeMethods.DUT_RT_SetBandwidthMonitorMode(hDUT, enable);
        }

        /// <summary>
        /// Start-and-grow fetch from 2048 bytes with one retry at the reported need, in the same
        /// shape as RT_getHttpWANAccess. The pointer is cleared between the free and the new
        /// allocation.
        /// </summary>
        public int RT_getBandwidthMonitor(ref string retJsonBuffer)
        {
            uint needLength = 0;
            int iBufferLength = 2048/*default length*/;
            int status = -1;

            IntPtr ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength + 1);

            try
            {
                RtlZeroMemory(ip_retJsonBuffer, iBufferLength + 1);
                status = NativeMethods.DUT_RT_GetBandwidthMonitor(hDUT, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);

                retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);

                if (status != 0)
                {
                    if (needLength > (uint)iBufferLength)
                    {
                        Marshal.FreeHGlobal(ip_retJsonBuffer);
                        ip_retJsonBuffer = IntPtr.Zero;

                        iBufferLength = (int)needLength;
                        ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength + 1);

                        try
                        {
                            RtlZeroMemory(ip_retJsonBuffer, iBufferLength + 1);
                            status = NativeMethods.DUT_RT_GetBandwidthMonitor(hDUT, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);

                            retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);
                        }
                        finally
                        {
                            if (ip_retJsonBuffer != IntPtr.Zero)
                            {
                                Marshal.FreeHGlobal(ip_retJsonBuffer);
                                ip_retJsonBuffer = IntPtr.Zero;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (ip_retJsonBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ip_retJsonBuffer);
                    ip_retJsonBuffer = IntPtr.Zero;
                }
            }
            return status;
        }

        /// <summary>
        /// Start-and-grow fetch from 8192 bytes. page_no and count_num are forwarded unchanged to
        /// both attempts, so the retry asks for the same page and count, only with more room.
        /// </summary>
        public int RT_getNotification(uint page_no, uint count_num, ref string retJsonBuffer)
        {
            uint needLength = 0;
            int iBufferLength = 8192/*default length*/;
            int status = -1;

            IntPtr ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength + 1);

            try
            {
                RtlZeroMemory(ip_retJsonBuffer, iBufferLength + 1);
                // The first attempt uses the 8192-byte default. Replies up to that length need a
                // single native call.
                status = NativeMethods.DUT_RT_GetNotification(hDUT, page_no, count_num, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);

                retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);

                if (status != 0)
                {
                    if (needLength > (uint)iBufferLength)
                    {
                        iBufferLength = (int)needLength;

                        Marshal.FreeHGlobal(ip_retJsonBuffer);

                        ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength + 1);

                        try
                        {
                            RtlZeroMemory(ip_retJsonBuffer, iBufferLength + 1);
                            status = NativeMethods.DUT_RT_GetNotification(hDUT, page_no, count_num, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);
                            retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);
                        }
                        finally
                        {
                            if (ip_retJsonBuffer != IntPtr.Zero)
                            {
                                Marshal.FreeHGlobal(ip_retJsonBuffer);
                                ip_retJsonBuffer = IntPtr.Zero;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (ip_retJsonBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ip_retJsonBuffer);
                    ip_retJsonBuffer = IntPtr.Zero;
                }
            }
            return status;
        }

        /// <summary>
        /// Start-and-grow fetch from 8192 bytes. event_id_array, index, count_num and read_status
        /// are forwarded identically on the first attempt and on the retry.
        /// </summary>
        public int RT_getNotificationByEventID(string event_id_array, uint index, uint count_num, uint read_status, ref string retJsonBuffer)
        {
            uint needLength = 0;
            int iBufferLength = 8192/*default length*/;
            int status = -1;

            IntPtr ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength + 1);

            try
            {
                RtlZeroMemory(ip_retJsonBuffer, iBufferLength + 1);
                // event_id_array is passed as a managed string. Its marshaling is set by the
                // NativeMethods declaration rather than here.
                status = NativeMethods.DUT_RT_GetNotificationByEventID(hDUT, event_id_array, index, count_num, read_status, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);

                retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);

                if (status != 0)
                {
                    if (needLength > (uint)iBufferLength)
                    {
                        iBufferLength = (int)needLength;

                        Marshal.FreeHGlobal(ip_retJsonBuffer);

                        ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength + 1);

                        try
                        {
                            RtlZeroMemory(ip_retJsonBuffer, iBufferLength + 1);
                            status = NativeMethods.DUT_RT_GetNotificationByEventID(hDUT, event_id_array, index, count_num, read_status, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);
                            retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);
                        }
                        finally
                        {
                            if (ip_retJsonBuffer != IntPtr.Zero)
                            {
                                Marshal.FreeHGlobal(ip_retJsonBuffer);
                                ip_retJsonBuffer = IntPtr.Zero;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (ip_retJsonBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ip_retJsonBuffer);
                    ip_retJsonBuffer = IntPtr.Zero;
                }
            }
            return status;
        }

        /// <summary>
        /// Passes enable straight to the native setter and returns its status.
        /// </summary>
        public int RT_setEnableNewWiFiNotice(uint enable)
        {
            return NativeMethods.DUT_RT_SetEnableNewWiFiNotice(hDUT, enable);
        }

        /// <summary>
        /// Passes enable straight to the native setter and returns its status.
        /// </summary>
        public int RT_setEnableExistWiFiNotice(uint enable)
        {
            return NativeMethods.DUT_RT_SetEnableExistWiFiNotice(hDUT, enable);
        }

        /// <summary>
        /// Forwards event_id and timestamp as given. No checks are made on either string here.
        /// </summary>
        public int RT_delNotification(string event_id, string timestamp)
        {
            return NativeMethods.DUT_RT_DelNotification(hDUT, event_id, timestamp);
        }

        /// <summary>
        /// Forwards event_id, timestamp and status to the native setter. The status parameter is a
        /// value passed in, unrelated to the returned status code.
        /// </summary>
        public int RT_setNotificationStatus(string event_id, string timestamp, uint status)
        {
            return NativeMethods.DUT_RT_SetNotificationStatus(hDUT, event_id, timestamp, status);
        }

        /// <summary>
        /// Start-and-grow fetch from 8192 bytes. needLength is zeroed before each attempt, so the
        /// value read after a call always comes from that call.
        /// </summary>
        public int RT_getNoticeConfig(ref string retJsonBuffer)
        {
            uint needLength = 0;
            int iBufferLength = 8192/*default length*/;
            int status = -1;

            IntPtr ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength + 1);
            needLength = 0;
            try
            {
                RtlZeroMemory(ip_retJsonBuffer, iBufferLength + 1);
                status = NativeMethods.DUT_RT_GetNoticeConfig(hDUT, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);

                retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);

                if (status != 0)
                {
                    if (needLength > (uint)iBufferLength)
                    {
                        iBufferLength = (int)needLength;

                        Marshal.FreeHGlobal(ip_retJsonBuffer);

                        ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength + 1);
                        // needLength is reset so the retry's reported size cannot mix with the
                        // first call's.
                        needLength = 0;
                        try
                        {
                            RtlZeroMemory(ip_retJsonBuffer, iBufferLength + 1);
                            status = NativeMethods.DUT_RT_GetNoticeConfig(hDUT, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);
                            retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);
                        }
                        finally
                        {
                            if (ip_retJsonBuffer != IntPtr.Zero)
                            {
                                Marshal.FreeHGlobal(ip_retJsonBuffer);
                                ip_retJsonBuffer = IntPtr.Zero;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (ip_retJsonBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ip_retJsonBuffer);
                    ip_retJsonBuffer = IntPtr.Zero;
                }
            }
            return status;
        }

        /// <summary>
        /// Forwards event_id, act_bit_operation and enable unchanged. How the bit operation is
        /// applied is left to the native side.
        /// </summary>
        public int RT_setServiceNoticeState(string event_id, uint act_bit_operation, uint enable)
        {
            return NativeMethods.DUT_RT_SetServiceNoticeState(hDUT, event_id, act_bit_operation, enable);
        }

        /// <summary>
        /// Start-and-grow fetch from 8192 bytes. type is forwarded to both attempts, and needLength
        /// is zeroed before each one.
        /// </summary>
        public int RT_getVPNClientList(uint type, ref string retJsonBuffer)
        {
            uint needLength = 0;
            int iBufferLength = 8192/*default length*/;
            int status = -1;

            IntPtr ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength + 1);
            needLength = 0;
            try
            {
                RtlZeroMemory(ip_retJsonBuffer, iBufferLength + 1);
                status = NativeMethods.DUT_RT_GetVPNClientList(hDUT, type, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);

                retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);

                if (status != 0)
                {
                    if (needLength > (uint)iBufferLength)
                    {
                        iBufferLength = (int)needLength;

                        Marshal.FreeHGlobal(ip_retJsonBuffer);

                        ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength + 1);
                        needLength = 0;
                        try
                        {
                            RtlZeroMemory(ip_retJsonBuffer, iBufferLength + 1);
                            status = NativeMethods.DUT_RT_GetVPNClientList(hDUT, type, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);
                            retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);
                        }
                        finally
                        {
                            if (ip_retJsonBuffer != IntPtr.Zero)
                            {
                                Marshal.FreeHGlobal(ip_retJsonBuffer);
                                ip_retJsonBuffer = IntPtr.Zero;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (ip_retJsonBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ip_retJsonBuffer);
                    ip_retJsonBuffer = IntPtr.Zero;
                }
            }
            return status;
        }

        /// <summary>
        /// Passes type straight through and returns the native status.
        /// </summary>
        public int RT_clearVPNClientList(uint type)
        {
            return NativeMethods.DUT_RT_ClearVPNClientList(hDUT, type);
        }

        /// <summary>
        /// Forwards a JSON description as given, with no size handling.
        /// </summary>
        public int RT_addVPNClient(string jsonBuffer)
        {
            return NativeMethods.DUT_RT_AddVPNClient(hDUT, jsonBuffer);
        }

        /// <summary>
        /// type and index select the entry, and jsonBuffer carries the new content. All three are
        /// forwarded unchanged.
        /// </summary>
        public int RT_updateVPNClient(uint type, uint index, string jsonBuffer)
        {
            return NativeMethods.DUT_RT_UpdateVPNClient(hDUT, type, index, jsonBuffer);
        }

        /// <summary>
        /// Forwards type and index and returns the native status.
        /// </summary>
        public int RT_delVPNClient(uint type, uint index)
        {
            return NativeMethods.DUT_RT_DelVPNClient(hDUT, type, index);
        }

        /// <summary>
        /// Forwards type and index and returns the native status.
        /// </summary>
        public int RT_activateVPNClient(uint type, uint index)
        {
            return NativeMethods.DUT_RT_ActivateVPNClient(hDUT, type, index);
        }

        /// <summary>
        /// Takes no arguments beyond hDUT.
        /// </summary>
        public int RT_deactivateVPNClient()
        {
            return NativeMethods.DUT_RT_DeactivateVPNClient(hDUT);
        }

        /// <summary>
        /// Forwards index and filename as given. The file is not opened or checked on the managed
        /// side.
        /// </summary>
        public int RT_uploadOpenVPNProfile(uint index, string filename)
        {
            return NativeMethods.DUT_RT_UploadOpenVPNProfile(hDUT, index, filename);
        }

        /// <summary>
        /// Uses the size-query strategy. A first call with IntPtr.Zero and length 0 only reports
        /// needLength, and a second call fills a buffer of exactly that size. If the query fails,
        /// its status is returned at once and retJsonBuffer keeps the caller's value.
        /// </summary>
        public int RT_PLC_getPhyRate(ref string retJsonBuffer)
        {
            uint needLength = 0;
            int status = -1;

            //get json length from SDK API
            status = NativeMethods.DUT_RT_PLC_GetPhyRate(hDUT, IntPtr.Zero, 0, ref needLength);
            // When the query fails, the method returns before any unmanaged memory is allocated,
            // so there is nothing to free.
            if (status != 0) { return status; }

            // The buffer size equals the reported need, with no extra byte added. For example,
            // needLength 400 gives a 400-byte allocation and a native length of 400.
            int iBufferLength = (int)needLength;
            IntPtr ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength);

            try
            {
                // Zero-filling makes any bytes the native side leaves untouched read as string
                // terminators.
                RtlZeroMemory(ip_retJsonBuffer, iBufferLength);
                // The returned status comes from this second call. The string is decoded whether
                // or not the call succeeds.
                status = NativeMethods.DUT_RT_PLC_GetPhyRate(hDUT, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);
            }
            finally
            {
                // There is only one allocation on this path, so a single unconditional free in
                // finally releases it.
                Marshal.FreeHGlobal(ip_retJsonBuffer);
            }
            return status;
        }

        /// <summary>
        /// Size-query fetch: a null-buffer call reports the length, then a second call fills an
        /// allocation of exactly that size. A failing query returns immediately and leaves
        /// retJsonBuffer untouched.
        /// </summary>
        public int RT_usbInfo(ref string retJsonBuffer)
        {
            uint needLength = 0;
            int status = -1;

            // IntPtr.Zero with length 0 asks only for the needed size through needLength.
            status = NativeMethods.DUT_RT_USBInfo(hDUT, IntPtr.Zero, 0, ref needLength);

            if (status != 0) { return status; }

            int iBufferLength = (int)needLength;
            IntPtr ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength);

            try
            {
                RtlZeroMemory(ip_retJsonBuffer, iBufferLength);
                status = NativeMethods.DUT_RT_USBInfo(hDUT, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);
            }
            finally
            {
                Marshal.FreeHGlobal(ip_retJsonBuffer);
            }
            return status;
        }

        /// <summary>
        /// Forwards node as given and returns the native status.
        /// </summary>
        public int RT_usbEject(string node)
        {
            return NativeMethods.DUT_RT_USBEject(hDUT, node);
        }

        /// <summary>
        /// Size-query fetch in the same two-call shape as RT_usbInfo, returning the second call's
        /// status and its decoded text.
        /// </summary>
        public int RT_usbIsExist(ref string retJsonBuffer)
        {
            uint needLength = 0;
            int status = -1;

            status = NativeMethods.DUT_RT_USBIsExist(hDUT, IntPtr.Zero, 0, ref needLength);

            if (status != 0) { return status; }

            int iBufferLength = (int)needLength;
            IntPtr ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength);

            try
            {
                RtlZeroMemory(ip_retJsonBuffer, iBufferLength);
                status = NativeMethods.DUT_RT_USBIsExist(hDUT, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);
            }
            finally
            {
                Marshal.FreeHGlobal(ip_retJsonBuffer);
            }
            return status;
        }

        /// <summary>
        /// Passes enable straight through and returns the native status.
        /// </summary>
        public int RT_enableDownloadMaster(uint enable)
        {
            return NativeMethods.DUT_RT_EnableDownloadMaster(hDUT, enable);
        }

        /// <summary>
        /// Forwards mac_address unchanged. Its format is not checked on the managed side.
        /// </summary>
        public int RT_wol(string mac_address)
        {
            return NativeMethods.DUT_RT_WOL(hDUT, mac_address);
        }

        /// <summary>
        /// Size-query fetch whose result goes to retRuleForJson. A failed size query returns its
        /// status without touching that parameter.
        /// </summary>
        public int RT_getWakeOnLanList(ref string retRuleForJson)
        {
            uint needLength = 0;
            int status = -1;

            //get json length from SDK API
            status = NativeMethods.DUT_RT_GetWakeOnLanList(hDUT, IntPtr.Zero, 0, ref needLength);
            if (status != 0) { return status; }

            int iBufferLength = (int)needLength;

            IntPtr ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength);

            try
            {
                RtlZeroMemory(ip_retJsonBuffer, iBufferLength);
                status = NativeMethods.DUT_RT_GetWakeOnLanList(hDUT, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);
                retRuleForJson = Marshal.PtrToStringAnsi(ip_retJsonBuffer);
            }
            finally
            {
                Marshal.FreeHGlobal(ip_retJsonBuffer);
            }
            return status;
        }

        /// <summary>
        /// Forwards the JSON rule text unchanged to the native setter.
        /// </summary>
        public int RT_setWakeOnLanList(string ruleForJson)
        {
            return NativeMethods.DUT_RT_SetWakeOnLanList(hDUT, ruleForJson);
        }

        /// <summary>
        /// Takes no arguments beyond hDUT and returns the native status.
        /// </summary>
        public int RT_startAPList()
        {
            return NativeMethods.DUT_RT_StartAPList(hDUT);
        }

        /// <summary>
        /// Start-and-grow fetch from 8192 bytes with one retry at the reported need. needLength is
        /// zeroed before each attempt.
        /// </summary>
        public int RT_getAPList(ref string retJsonBuffer)
        {
            uint needLength = 0;
            int iBufferLength = 8192;
            int status = -1;

            IntPtr ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength + 1);
            needLength = 0;
            try
            {
                RtlZeroMemory(ip_retJsonBuffer, iBufferLength);

                // The native side is told 8192 even though 8193 bytes are allocated. The spare
                // byte sits past the region it may write.
                status = NativeMethods.DUT_RT_GetAPList(hDUT, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);

                if (status != 0)
                {
                    if (needLength > (uint)iBufferLength)
                    {
                        iBufferLength = (int)needLength;

                        Marshal.FreeHGlobal(ip_retJsonBuffer);

                        ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength + 1);
                        needLength = 0;
                        try
                        {
                            RtlZeroMemory(ip_retJsonBuffer, iBufferLength);
                            status = NativeMethods.DUT_RT_GetAPList(hDUT, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);
                            retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);
                        }
                        finally
                        {
                            if (ip_retJsonBuffer != IntPtr.Zero)
                            {
                                Marshal.FreeHGlobal(ip_retJsonBuffer);
                                ip_retJsonBuffer = IntPtr.Zero;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (ip_retJsonBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ip_retJsonBuffer);
                    ip_retJsonBuffer = IntPtr.Zero;
                }
            }
            return status;
        }

        /// <summary>
        /// Size-query fetch: a null-buffer call reports the size, then the filled result comes from
        /// an exact-size second call.
        /// </summary>
        public int RT_getMacFilterMode(ref string retJsonBuffer)
        {
            uint needLength = 0;
            int status = -1;

            //get json length from SDK API
            status = NativeMethods.DUT_RT_GetMacFilterMode(hDUT, IntPtr.Zero, 0, ref needLength);
            if (status != 0) { return status; }

            int iBufferLength = (int)needLength;

            IntPtr ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength);

            try
            {
                RtlZeroMemory(ip_retJsonBuffer, iBufferLength);
                status = NativeMethods.DUT_RT_GetMacFilterMode(hDUT, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);
            }
            finally
            {
                Marshal.FreeHGlobal(ip_retJsonBuffer);
            }
            return status;
        }

        /// <summary>
        /// Forwards the JSON text unchanged and returns the native status.
        /// </summary>
        public int RT_setMacFilterMode(string jsonBuffer)
        {
            return NativeMethods.DUT_RT_SetMacFilterMode(hDUT, jsonBuffer);
        }

        /// <summary>
        /// Start-and-grow fetch from 8192 bytes that zero-fills the full allocation before each
        /// attempt. needLength is reset before each call.
        /// </summary>
        public int RT_getMacFilterList(ref string retJsonBuffer)
        {
            uint needLength = 0;
            int iBufferLength = 8192;
            int status = -1;

            IntPtr ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength + 1);
            needLength = 0;
            try
            {
                RtlZeroMemory(ip_retJsonBuffer, iBufferLength + 1);

                // A nonzero status with needLength above 8192 leads to a single retry at the
                // reported size. Otherwise this call's result stands.
                status = NativeMethods.DUT_RT_GetMacFilterList(hDUT, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);

                if (status != 0)
                {
                    if (needLength > (uint)iBufferLength)
                    {
                        iBufferLength = (int)needLength;

                        Marshal.FreeHGlobal(ip_retJsonBuffer);

                        ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength + 1);
                        needLength = 0;
                        try
                        {
                            RtlZeroMemory(ip_retJsonBuffer, iBufferLength + 1);
                            status = NativeMethods.DUT_RT_GetMacFilterList(hDUT, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);
                            retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);
                        }
                        finally
                        {
                            if (ip_retJsonBuffer != IntPtr.Zero)
                            {
                                Marshal.FreeHGlobal(ip_retJsonBuffer);
                                ip_retJsonBuffer = IntPtr.Zero;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (ip_retJsonBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ip_retJsonBuffer);
                    ip_retJsonBuffer = IntPtr.Zero;
                }
            }
            return status;
        }

        /// <summary>
        /// Forwards the JSON list unchanged to the native setter.
        /// </summary>
        public int RT_setMacFilterList(string jsonBuffer)
        {
            return NativeMethods.DUT_RT_SetMacFilterList(hDUT, jsonBuffer);
        }

        /// <summary>
        /// Size-query fetch: the length is reported first, then the JSON is read from an exact-size
        /// buffer.
        /// </summary>
        public int RT_getMacFilter(ref string retJsonBuffer)
        {
            uint needLength = 0;
            int status = -1;

            //get json length from SDK API
            status = NativeMethods.DUT_RT_GetMacFilter(hDUT, IntPtr.Zero, 0, ref needLength);
            if (status != 0) { return status; }

            int iBufferLength = (int)needLength;

            IntPtr ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength);

            try
            {
                RtlZeroMemory(ip_retJsonBuffer, iBufferLength);
                status = NativeMethods.DUT_RT_GetMacFilter(hDUT, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);
            }
            finally
            {
                Marshal.FreeHGlobal(ip_retJsonBuffer);
            }
            return status;
        }

        /// <summary>
        /// Forwards the JSON text unchanged and returns the native status.
        /// </summary>
        public int RT_setMacFilter(string jsonBuffer)
        {
            return NativeMethods.DUT_RT_SetMacFilter(hDUT, jsonBuffer);
        }

        /// <summary>
        /// Reads the flag by reference, with no buffer handling.
        /// </summary>
        public int RT_getWirelessDFS(ref uint enable)
        {
            return NativeMethods.DUT_RT_GetWirelessDFS(hDUT, ref enable);
        }

        /// <summary>
        /// Passes the flag value straight through.
        /// </summary>
        public int RT_setWirelessDFS(uint enable)
        {
            return NativeMethods.DUT_RT_SetWirelessDFS(hDUT, enable);
        }

        /// <summary>
        /// Size-query fetch returning the configuration JSON. The status of the first call is
        /// returned directly if that query fails.
        /// </summary>
        public int RT_getMediaBridgeModeConfig(ref string retJsonBuffer)
        {
            uint needLength = 0;
            int status = -1;

            //get json length from SDK API
            status = NativeMethods.DUT_RT_GetMediaBridgeModeConfig(hDUT, IntPtr.Zero, 0, ref needLength);
            if (status != 0) { return status; }            

            int iBufferLength = (int)needLength;
            IntPtr ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength);

            try
            {
                RtlZeroMemory(ip_retJsonBuffer, iBufferLength);
                status = NativeMethods.DUT_RT_GetMediaBridgeModeConfig(hDUT, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);
            }
            finally
            {
                Marshal.FreeHGlobal(ip_retJsonBuffer);
            }
            return status;
        }

        /// <summary>
        /// Rejects null or empty input with API_ERROR_CODE_PARAM_INVALID before any native call.
        /// Otherwise it encodes the text as UTF-8 and passes it to DUT_RT_SetMediaBridgeModeConfig
        /// as a zero-terminated byte run.
        /// </summary>
        public int RT_getMediaBridgeModeConfig(string jsonBuffer)
        {
            if (jsonBuffer == null || jsonBuffer.Length <= 0)
            {
                return (int)ErrorCode.API_ERROR_CODE_PARAM_INVALID;
            }

            Byte[] byArray = null;
            // UTF-8 can use several bytes per character, so the byte count can exceed
            // jsonBuffer.Length. For example, "é" gives 2 bytes.
            byte[] bytes = Encoding.UTF8.GetBytes(jsonBuffer);
            // The array is one byte longer than the encoded text. A new byte array starts zeroed,
            // so its last element is the terminator.
            byArray = new byte[bytes.Length + 1];
            // Copies the encoded bytes ahead of that trailing zero. A 3-byte encoding fills
            // indices 0 to 2, and index 3 stays 0.
            for (int i = 0; i < bytes.Length; i++)
            {
                byArray[i] = bytes[i];
            }

            // Passing byArray[0] by reference hands the native side the address of the first byte.
            // This requires the array to be non-empty, which the +1 length above ensures.
            int status = NativeMethods.DUT_RT_SetMediaBridgeModeConfig(hDUT, ref byArray[0]);

            return status;
        }

        /// <summary>
        /// Start-and-grow fetch from 1024 bytes with one retry sized to the reported need. The
        /// status of the last attempt is returned.
        /// </summary>
        public int RT_getWirelessLinkRate(ref string retJsonBuffer)
        {
            uint needLength = 0;
            int iBufferLength = 1024/*default length*/;
            int status = -1;

            IntPtr ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength + 1);

            try
            {
                RtlZeroMemory(ip_retJsonBuffer, iBufferLength + 1);
                // A reply that fits in 1024 bytes with status 0 needs only this call.
                status = NativeMethods.DUT_RT_GetWirelessLinkRate(hDUT, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);

                retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);

                if (status != 0)
                {
                    if (needLength > (uint)iBufferLength)
                    {
                        iBufferLength = (int)needLength;

                        Marshal.FreeHGlobal(ip_retJsonBuffer);

                        ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength + 1);

                        try
                        {
                            RtlZeroMemory(ip_retJsonBuffer, iBufferLength + 1);
                            status = NativeMethods.DUT_RT_GetWirelessLinkRate(hDUT, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);
                            retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);
                        }
                        finally
                        {
                            if (ip_retJsonBuffer != IntPtr.Zero)
                            {
                                Marshal.FreeHGlobal(ip_retJsonBuffer);
                                ip_retJsonBuffer = IntPtr.Zero;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (ip_retJsonBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ip_retJsonBuffer);
                    ip_retJsonBuffer = IntPtr.Zero;
                }
            }
            return status;
        }

        /// <summary>
        /// Start-and-grow fetch from 2048 bytes. The pointer is cleared between freeing the small
        /// buffer and allocating the larger one, so the finally blocks see a consistent value.
        /// </summary>
        public int RT_getAiProtectionIPSReport(ref string retJsonBuffer)
        {
            uint needLength = 0;
            int iBufferLength = 2048/*default length*/;
            int status = -1;

            IntPtr ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength + 1);

            try
            {
                RtlZeroMemory(ip_retJsonBuffer, iBufferLength + 1);
                status = NativeMethods.DUT_RT_GetAiProtectionIPSReport(hDUT, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);

                retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);

                if (status != 0)
                {
                    if (needLength > (uint)iBufferLength)
                    {
                        Marshal.FreeHGlobal(ip_retJsonBuffer);
                        ip_retJsonBuffer = IntPtr.Zero;

                        iBufferLength = (int)needLength;
                        ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength + 1);

                        try
                        {
                            RtlZeroMemory(ip_retJsonBuffer, iBufferLength + 1);
                            status = NativeMethods.DUT_RT_GetAiProtectionIPSReport(hDUT, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);

                            retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);
                        }
                        finally
                        {
                            if (ip_retJsonBuffer != IntPtr.Zero)
                            {
                                Marshal.FreeHGlobal(ip_retJsonBuffer);
                                ip_retJsonBuffer = IntPtr.Zero;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (ip_retJsonBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ip_retJsonBuffer);
                    ip_retJsonBuffer = IntPtr.Zero;
                }
            }
            return status;
        }

        /// <summary>
        /// Size-query fetch that also returns a flag. enable is passed by reference to both calls,
        /// so the caller gets whatever the last completed call left in it. A failing size query
        /// returns early, leaving retJsonBuffer unchanged.
        /// </summary>
        public int RT_getManuallyAssignIP(ref uint enable, ref string retJsonBuffer)
        {
            uint needLength = 0;
            int status = -1;

            //get json length from SDK API
            status = NativeMethods.DUT_RT_GetManuallyAssignIP(hDUT, ref enable, IntPtr.Zero, 0, ref needLength);
            if (status != 0) { return status; }

            int iBufferLength = (int)needLength;

            IntPtr ip_retJsonBuffer = Marshal.AllocHGlobal(iBufferLength);

            try
            {
                RtlZeroMemory(ip_retJsonBuffer, iBufferLength);
                // This second call refills enable along with the JSON buffer. Its status is the
                // one returned.
                status = NativeMethods.DUT_RT_GetManuallyAssignIP(hDUT, ref enable, ip_retJsonBuffer, (uint)iBufferLength, ref needLength);
                retJsonBuffer = Marshal.PtrToStringAnsi(ip_retJsonBuffer);
            }
            finally
            {
                Marshal.FreeHGlobal(ip_retJsonBuffer);
            }
            return status;
        }
    }
}
