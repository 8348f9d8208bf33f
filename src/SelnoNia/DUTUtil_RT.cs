/*
 * Wraps native DUT_RT_* calls on the hDUT handle in managed methods that take and return strings,
 * byte arrays and uint values, and mostly hands the native status code back unchanged. Setters
 * either pass a string straight through or first build a zero-terminated UTF-8 byte array and pass
 * a reference to its first byte. Most getters allocate an unmanaged buffer one byte larger than
 * the capacity they report, zero it, call the native function, and read the result up to the first
 * zero byte as an ANSI string. When such a call fails and reports a needed length larger than the
 * capacity, the getter frees the buffer, allocates one of that size and calls once more. Each
 * unmanaged buffer is released in a finally block, so an exception during marshaling does not
 * leave it allocated.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SelnoNia
{
    public partial class DUTUtil
    {

        #region Sample

        /// <summary>
        /// Sends a JSON string to the native side as a zero-terminated UTF-8 byte sequence.
        /// </summary>
        public int RT_setClientListName(string jsonBuffer)
        {
            int r = -1;

            // The check runs before encoding, so null or empty input returns
            // API_ERROR_CODE_PARAM_INVALID and the native function is never called.
            if(jsonBuffer== null || jsonBuffer.Length <= 0)
            {
                return (int)ErrorCode.API_ERROR_CODE_PARAM_INVALID;
            }

            byte[] terminatedData;

            // Encodes to UTF-8 explicitly, so non-ASCII characters take more bytes than
            // characters: "é" is one character but two bytes.
            byte[] data = Encoding.UTF8.GetBytes(jsonBuffer);
            // The array is one byte longer than the encoded text, and a new byte array starts
            // zeroed, so the last byte stays 0 and serves as the terminator. Example: "ab" encodes
            // to 2 bytes and becomes {0x61, 0x62, 0x00}.
            terminatedData = new byte[(data.Length) + 1];
            // Copies the encoded bytes into the front of the longer array, leaving the final zero
            // byte in place.
            for (int i=0;i< data.Length; i++)
            {
                terminatedData[i] = data[i];
            }

            // Passing terminatedData[0] by reference gives the native function the address of the
            // first byte, from which it can read the whole terminated sequence.
            r = NativeMethods.DUT_RT_SetClientListName(hDUT, ref terminatedData[0]);

            return r;
        }

        /// <summary>
        /// Reads the stored icon for one client into the caller's byte array; the array's length is
        /// the capacity offered, and image_type, ret_image_size and ret_crcsum come back through
        /// their references.
        /// </summary>
        public int RT_getClientListIcon(string mac_address, ref uint image_type, byte[] buffer, ref uint ret_image_size, ref uint ret_crcsum)
        {
            int r = -1;
            int buffer_length = 0;
            IntPtr pbuffer = IntPtr.Zero;
            
            // With a null or empty buffer, pbuffer stays IntPtr.Zero and buffer_length stays 0, so
            // the native call is still made, offered no space, and nothing is copied back.
            if (buffer != null)
            {
                if ((buffer_length = buffer.Length) > 0)
                {

                    // Allocates one spare byte beyond the capacity and zeroes all of it; the
                    // native call is told only buffer_length.
                    pbuffer = Marshal.AllocHGlobal(buffer_length + 1);
                    RtlZeroMemory(pbuffer, (buffer_length + 1));
                }
            }


            try
            {
                // image_type is passed by reference, so the caller's value goes in and the native
                // side may overwrite it.
                r = NativeMethods.DUT_RT_GetClientListIcon(hDUT, mac_address, ref image_type, pbuffer, (uint)buffer_length, ref ret_image_size, ref ret_crcsum);

                // Copies back only on a zero status and only when a buffer exists; on any other
                // status the caller's array is left as it was.
                if (pbuffer != IntPtr.Zero && r == 0)
                {
                    // The copy length is the smaller of the array length and ret_image_size, so it
                    // never writes past the caller's array. Example: a 4096-byte array with
                    // ret_image_size 1500 receives 1500 bytes; with ret_image_size 6000 it
                    // receives 4096, and comparing ret_image_size with the array length shows the
                    // icon did not fit. The int and uint operands are compared as long, and the
                    // cast to int only happens when ret_image_size is below buffer_length.
                    Marshal.Copy(pbuffer, buffer, 0, (buffer_length > ret_image_size)?((int)ret_image_size):(buffer_length));
                }

            }
            finally
            {
                // Runs even when no buffer was allocated; FreeHGlobal does nothing for
                // IntPtr.Zero.
                Marshal.FreeHGlobal(pbuffer);
            }
            return r;
        }
        
        /// <summary>
        /// Uploads an icon image for one client; both type values are passed through unchanged and
        /// the native side reports a checksum through ret_crcsum.
        /// </summary>
        public int RT_setClientListIcon(string mac_address, uint default_icon_type, uint image_type, byte[] image_data, ref uint ret_crcsum)
        {
            int r = -1;
            int image_length = 0;
            IntPtr pbuffer = IntPtr.Zero;

            // A null or empty image_data skips the native call entirely, so the method returns -1
            // and ret_crcsum keeps the caller's value.
            if (image_data != null)
            {
                if ((image_length = image_data.Length) > 0)
                {
                    try
                    {
                        // Allocates image_length + 1 bytes, zeroes them and copies the image into
                        // the front, leaving one zero byte after the length passed to the native
                        // side.
                        pbuffer = Marshal.AllocHGlobal(image_length + 1);
                        RtlZeroMemory(pbuffer, (image_length + 1));
                        Marshal.Copy(image_data, 0, pbuffer, image_length);

                        r = NativeMethods.DUT_RT_SetClientListIcon(hDUT, mac_address, default_icon_type, image_type, pbuffer, (uint)image_length, ref ret_crcsum);
                    }
                    finally
                    {
                        // The unmanaged copy is freed once the native call returns or throws; the
                        // caller's array is never handed to native code directly.
                        Marshal.FreeHGlobal(pbuffer);
                    }
                }
            }
            return r;
        }

        public int RT_clearClientListIcon(string mac_address)
        {
            // Direct pass-through; no check is made on mac_address here.
            return NativeMethods.DUT_RT_ClearClientListIcon(hDUT, mac_address);
        }

        /// <summary>
        /// Makes a single call with a fixed 1024-byte capacity; this native function takes no
        /// needed-length argument, so there is no second attempt.
        /// </summary>
        public int RT_getDNSConfig(ref string retJsonBuffer)
        {
            uint ret_length = 1024;
            int r = -1;

            IntPtr pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);
            try
            {
                // Zeroing all 1025 bytes keeps a terminating zero inside the buffer even if the
                // native side fills all 1024 bytes it was offered.
                RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                r = NativeMethods.DUT_RT_GetDNSConfig(hDUT, pbuffer, ret_length);
                // The string is read whatever r is, so after a failure retJsonBuffer holds
                // whatever text the native side left, or an empty string if it wrote nothing.
                retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);
            }
            finally
            {
                // Freeing and resetting pbuffer follows the same shape as the retrying getters
                // below, where a later finally must not free the same block again.
                if (pbuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pbuffer);
                    pbuffer = IntPtr.Zero;
                }
            }
            return r;
        }

        public int RT_setDNSConfig(string jsonBuffer)
        {
            int r = -1;

            // The JSON string goes straight to the native declaration with no null or empty check
            // and no explicit UTF-8 encoding, unlike RT_setClientListName.
            r = NativeMethods.DUT_RT_SetDNSConfig(hDUT, jsonBuffer);

            return r;
        }

        /// <summary>
        /// Starts with a 512-byte capacity; real_length receives the size the native side needs.
        /// </summary>
        public int RT_getHttpProtocol(ref string retJsonBuffer)
        {
            // real_length starts at 0, so if the native side leaves it unset the retry check below
            // is false and only the first result is kept.
            uint real_length = 0;
            uint ret_length = 512;

            int r = -1;

            IntPtr pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);
            try
            {
                RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                // First attempt with the initial capacity; the text is read right after, even on
                // failure.
                r = NativeMethods.DUT_RT_GetHttpProtocol(hDUT, pbuffer, ret_length, ref real_length);
                retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);

                // Retries only when the call failed and asked for more room than was offered.
                // Example: with ret_length 512, a non-zero status and real_length 900, the buffer
                // is freed, 901 bytes are allocated and zeroed, and the call repeats with capacity
                // 900. A non-zero status with real_length at or below 512 is returned as is, with
                // no second attempt.
                if (r != 0 && (real_length > ret_length))
                {
                    // Frees the first block before pbuffer is reassigned, otherwise that block
                    // would stay allocated with nothing pointing to it.
                    if (pbuffer != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(pbuffer);
                        pbuffer = IntPtr.Zero;

                    }

                    // The second call offers exactly the reported length; if it fails again asking
                    // for more, there is no third attempt and that status is returned.
                    ret_length = real_length;

                    pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);

                    try
                    {
                        // Zeroes the new buffer, including its spare byte, so the string read
                        // below stays terminated.
                        RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                        r = NativeMethods.DUT_RT_GetHttpProtocol(hDUT, pbuffer, ret_length, ref real_length);
                        // Overwrites the text from the first attempt; the r returned is the status
                        // of this second call.
                        retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);

                    }
                    finally
                    {
                        // Frees the second buffer and sets pbuffer to IntPtr.Zero, so the outer
                        // finally sees a zero pointer and does not free it again.
                        if (pbuffer != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(pbuffer);
                            pbuffer = IntPtr.Zero;
                        }
                    }
                }

            }
            finally
            {
                // On the path without a retry this frees the first buffer; on the retry path
                // pbuffer is already IntPtr.Zero here.
                if (pbuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pbuffer);
                    pbuffer = IntPtr.Zero;
                }
            }
            return r;
        }

        public int RT_setHttpProtocol(uint start_all_service, string jsonBuffer)
        {
            int r = -1;

            // start_all_service and the JSON are passed through together without validation.
            r = NativeMethods.DUT_RT_SetHttpProtocol(hDUT, start_all_service, jsonBuffer);

            return r;

        }

        /// <summary>
        /// Same two-attempt pattern as RT_getHttpProtocol, but the first capacity is
        /// SMARTSYNC_PATHNAME_MAXLEN instead of a literal.
        /// </summary>
        public int RT_getRoamingAssist(ref string retJsonBuffer)
        {
            uint real_length = 0;
            uint ret_length = SMARTSYNC_PATHNAME_MAXLEN;
            int r = -1;

            // The constant is cast to int for AllocHGlobal, so the first buffer holds the constant
            // plus one byte.
            IntPtr pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);
            try
            {
                RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                r = NativeMethods.DUT_RT_GetRoamingAssist(hDUT, pbuffer, ret_length, ref real_length);
                retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);

                // Only a failed call reporting real_length above the constant leads to the larger
                // second buffer.
                if (r != 0 && (real_length > ret_length))
                {
                    if (pbuffer != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(pbuffer);
                        pbuffer = IntPtr.Zero;
                    }

                    ret_length = real_length;

                    pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);

                    try
                    {

                        RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                        r = NativeMethods.DUT_RT_GetRoamingAssist(hDUT, pbuffer, ret_length, ref real_length);
                        retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);
                    }
                    finally
                    {
                        if (pbuffer != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(pbuffer);
                            pbuffer = IntPtr.Zero;
                        }
                    }

                }

            }
            finally
            {
                if (pbuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pbuffer);
                    pbuffer = IntPtr.Zero;
                }
            }

            return r;
        }

        public int RT_setRoamingAssist(string jsonBuffer)
        {
            int r = -1;

            // Pass-through setter with no check on jsonBuffer.
            r = NativeMethods.DUT_RT_SetRoamingAssist(hDUT, jsonBuffer);

            return r;

        }

        /// <summary>
        /// Same two-attempt pattern with a 512-byte first capacity.
        /// </summary>
        public int RT_getDDNSConfig(ref string retJsonBuffer)
        {
            uint real_length = 0;
            uint ret_length = 512;
            int r = -1;

            IntPtr pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);
            try
            {
                RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                r = NativeMethods.DUT_RT_GetDDNSConfig(hDUT, pbuffer, ret_length, ref real_length);
                retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);

                // A failed call whose real_length does not exceed 512 returns its status directly,
                // with the first call's text in retJsonBuffer.
                if (r != 0 && (real_length > ret_length))
                {
                    if (pbuffer != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(pbuffer);
                        pbuffer = IntPtr.Zero;
                    }

                    ret_length = real_length;

                    pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);

                    try
                    {

                        RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                        r = NativeMethods.DUT_RT_GetDDNSConfig(hDUT, pbuffer, ret_length, ref real_length);
                        retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);
                    }
                    finally
                    {
                        if (pbuffer != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(pbuffer);
                            pbuffer = IntPtr.Zero;
                        }
                    }

                }

            }
            finally
            {
                if (pbuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pbuffer);
                    pbuffer = IntPtr.Zero;
                }
            }
            return r;
        }

        public int RT_setDDNSConfig(string jsonBuffer)
        {
            int r = -1;

            // Pass-through setter with no check on jsonBuffer.
            r = NativeMethods.DUT_RT_SetDDNSConfig(hDUT, jsonBuffer);

            return r;
        }

        /// <summary>
        /// Same two-attempt pattern with a 1024-byte first capacity.
        /// </summary>
        public int RT_getWirelessWPS(ref string retJsonBuffer)
        {
            uint real_length = 0;
            uint ret_length = 1024;
            int r = -1;

            IntPtr pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);
            try
            {
                RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                r = NativeMethods.DUT_RT_GetWirelessWPS(hDUT, pbuffer, ret_length, ref real_length);
                retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);

                // The second attempt happens only when the failure comes with a larger needed
                // length.
                if (r != 0 && (real_length > ret_length))
                {
                    if (pbuffer != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(pbuffer);
                        pbuffer = IntPtr.Zero;
                    }

                    ret_length = real_length;

                    pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);

                    try
                    {

                        RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                        r = NativeMethods.DUT_RT_GetWirelessWPS(hDUT, pbuffer, ret_length, ref real_length);
                        retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);
                    }
                    finally
                    {
                        if (pbuffer != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(pbuffer);
                            pbuffer = IntPtr.Zero;
                        }
                    }

                }

            }
            finally
            {
                if (pbuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pbuffer);
                    pbuffer = IntPtr.Zero;
                }
            }
            return r;
        }

        public int RT_setWirelessWPS(string jsonBuffer)
        {
            int r = -1;

            // Pass-through setter with no check on jsonBuffer.
            r = NativeMethods.DUT_RT_SetWirelessWPS(hDUT, jsonBuffer);

            return r;
        }

        public int RT_startWirelessWPS(string jsonBuffer)
        {
            int r = -1;

            // Null and empty strings are both sent as null, so the native side never receives an
            // empty string from this method.
            if (jsonBuffer != null && jsonBuffer.Length > 0)
            {
                r = NativeMethods.DUT_RT_StartWirelessWPS(hDUT, jsonBuffer);
            }
            else
            {
                r = NativeMethods.DUT_RT_StartWirelessWPS(hDUT, null);
            }
            return r;
        }

        public int RT_getWirelessWPSStatus(ref uint status)
        {
            // The caller's status value is passed by reference and holds whatever the native call
            // writes to it.
            return NativeMethods.DUT_RT_GetWirelessWPSStatus(hDUT, ref status);
        }


        /// <summary>
        /// Returns a mode value by reference together with a JSON string, using the two-attempt
        /// pattern from a 1024-byte capacity.
        /// </summary>
        public int RT_getOperationMode(ref uint mode, ref string retJsonBuffer)
        {
            uint real_length = 0;
            uint ret_length = 1024;
            int r = -1;

            IntPtr pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);
            try
            {
                RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                // mode is passed by reference on each attempt, so after a retry it holds what the
                // second call wrote.
                r = NativeMethods.DUT_RT_GetOperationMode(hDUT, ref mode, pbuffer, ret_length, ref real_length);
                retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);

                // The retry depends only on the status and real_length, not on mode.
                if (r != 0 && (real_length > ret_length))
                {
                    if (pbuffer != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(pbuffer);
                        pbuffer = IntPtr.Zero;
                    }

                    ret_length = real_length;

                    pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);

                    try
                    {

                        RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                        r = NativeMethods.DUT_RT_GetOperationMode(hDUT, ref mode, pbuffer, ret_length, ref real_length);
                        retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);
                    }
                    finally
                    {
                        if (pbuffer != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(pbuffer);
                            pbuffer = IntPtr.Zero;
                        }
                    }

                }

            }
            finally
            {
                if (pbuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pbuffer);
                    pbuffer = IntPtr.Zero;
                }
            }
            return r;
        }

        /// <summary>
        /// Uses the same zero-terminated UTF-8 encoding as RT_setClientListName, with mode passed
        /// alongside.
        /// </summary>
        public int RT_setOperationMode(uint mode, string jsonBuffer)
        {

            // Null or empty input returns API_ERROR_CODE_PARAM_INVALID before encoding, so mode is
            // never sent either.
            if (jsonBuffer == null || jsonBuffer.Length <= 0)
            {
                return (int)ErrorCode.API_ERROR_CODE_PARAM_INVALID;
            }

            byte[] terminatedData;

            byte[] data = Encoding.UTF8.GetBytes(jsonBuffer);
            // The extra, still-zero byte at the end is the terminator the native side reads up to.
            terminatedData = new byte[(data.Length) + 1];
            for (int i = 0; i < data.Length; i++)
            {
                terminatedData[i] = data[i];
            }

            // The reference to the first element gives the native side the start of the terminated
            // bytes.
            return NativeMethods.DUT_RT_SetOperationMode(hDUT, mode, ref terminatedData[0]);
        }

        /// <summary>
        /// Same two-attempt pattern with a 2048-byte first capacity.
        /// </summary>
        public int RT_getRepeaterConfig(ref string retJsonBuffer)
        {
            uint real_length = 0;
            uint ret_length = 2048;
            int r = -1;

            IntPtr pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);
            try
            {
                RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                r = NativeMethods.DUT_RT_GetRepeaterConfig(hDUT, pbuffer, ret_length, ref real_length);
                retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);

                // Example: a failed first call reporting real_length 3000 leads to a 3001-byte
                // second buffer offered as 3000.
                if (r != 0 && (real_length > ret_length))
                {
                    if (pbuffer != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(pbuffer);
                        pbuffer = IntPtr.Zero;
                    }

                    ret_length = real_length;

                    pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);

                    try
                    {

                        RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                        r = NativeMethods.DUT_RT_GetRepeaterConfig(hDUT, pbuffer, ret_length, ref real_length);
                        retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);

                    }
                    finally
                    {
                        if (pbuffer != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(pbuffer);
                            pbuffer = IntPtr.Zero;
                        }
                    }
                }

            }
            finally
            {
                if (pbuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pbuffer);
                    pbuffer = IntPtr.Zero;
                }
            }

            return r;
        }

        /// <summary>
        /// Encodes the JSON the same way as RT_setClientListName, with the same null and empty
        /// check.
        /// </summary>
        public int RT_setRepeaterConfig(string jsonBuffer)
        {
            if (jsonBuffer == null || jsonBuffer.Length <= 0)
            {
                return (int)ErrorCode.API_ERROR_CODE_PARAM_INVALID;
            }

            byte[] terminatedData;

            byte[] data = Encoding.UTF8.GetBytes(jsonBuffer);
            // One byte longer than the UTF-8 data, so a zero terminator follows the copied text.
            terminatedData = new byte[(data.Length) + 1];
            for (int i = 0; i < data.Length; i++)
            {
                terminatedData[i] = data[i];
            }

            return NativeMethods.DUT_RT_SetRepeaterConfig(hDUT, ref terminatedData[0]);
        }

        /// <summary>
        /// Returns an enable value by reference and rule JSON as a string, using the two-attempt
        /// pattern from a 2048-byte capacity.
        /// </summary>
        public int RT_getAiProtectionFilter(ref uint enable, ref string retRuleForJson)
        {
            uint real_length = 0;
            uint ret_length = 2048;

            int r = -1;

            IntPtr pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);

            try
            {
                RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                // enable is passed on both attempts, so its final value comes from the last call
                // made.
                r = NativeMethods.DUT_RT_GetAiProtectionFilter(hDUT, ref enable, pbuffer, ret_length, ref real_length);
                retRuleForJson = Marshal.PtrToStringAnsi(pbuffer);

                if (r != 0 && (real_length > ret_length))
                {
                    if (pbuffer != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(pbuffer);
                        pbuffer = IntPtr.Zero;
                    }

                    ret_length = real_length;

                    pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);

                    try
                    {
                        RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                        r = NativeMethods.DUT_RT_GetAiProtectionFilter(hDUT, ref enable, pbuffer, ret_length, ref real_length);
                        retRuleForJson = Marshal.PtrToStringAnsi(pbuffer);

                    }
                    finally
                    {
                        if (pbuffer != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(pbuffer);
                            pbuffer = IntPtr.Zero;
                        }
                    }
                }

            }
            finally
            {
                if (pbuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pbuffer);
                    pbuffer = IntPtr.Zero;
                }
            }


            return r;
        }

        public int RT_setAiProtectionFilter(uint enable, string ruleForJson)
        {
            // No null or empty check and no explicit UTF-8 encoding; the rule string goes to the
            // native declaration as is.
            return NativeMethods.DUT_RT_SetAiProtectionFilter(hDUT, enable, ruleForJson);
        }

        /// <summary>
        /// Same two-attempt pattern with a 256-byte first capacity.
        /// </summary>
        public int RT_getTrafficAnalyze(ref string retJsonBuffer)
        {
            uint real_length = 0;
            uint ret_length = 256;

            int r = -1;

            IntPtr pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);
            try
            {
                RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                r = NativeMethods.DUT_RT_GetTrafficAnalyze(hDUT, pbuffer, ret_length, ref real_length);
                retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);
                

                // Only a failure reporting more than 256 bytes triggers the larger second attempt.
                if (r != 0 && (real_length > ret_length))
                {
                    if (pbuffer != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(pbuffer);
                        pbuffer = IntPtr.Zero;
                    }

                    ret_length = real_length;

                    pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);

                    try
                    {
                        RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                        r = NativeMethods.DUT_RT_GetTrafficAnalyze(hDUT, pbuffer, ret_length, ref real_length);
                        retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);
                    }
                    finally
                    {
                        if (pbuffer != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(pbuffer);
                            pbuffer = IntPtr.Zero;
                        }
                    }

                }
            }
            finally
            {
                if (pbuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pbuffer);
                    pbuffer = IntPtr.Zero;
                }
            }

            return r;
        }

        public int RT_setTrafficAnalyze(string jsonBuffer)
        {

            // Pass-through setter with no check on jsonBuffer.
            return NativeMethods.DUT_RT_SetTrafficAnalyze(hDUT, jsonBuffer);
        }

        /// <summary>
        /// client_mac, dura and timestamp are passed unchanged to both attempts, so the retry asks
        /// for the same data with more room.
        /// </summary>
        public int RT_getTrafficStatistic(string client_mac, uint dura, uint timestamp, ref string retJsonBuffer)
        {
            uint real_length = 0;
            uint ret_length = 2048;

            int r = -1;

            IntPtr pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);
            try
            {
                RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                // First attempt with 2048 bytes; the filter arguments come before the buffer
                // arguments.
                r = NativeMethods.DUT_RT_GetTrafficStatistic(hDUT, client_mac, dura, timestamp, pbuffer, ret_length, ref real_length);
                retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);

                if (r != 0 && (real_length > ret_length))
                {
                    if (pbuffer != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(pbuffer);
                        pbuffer = IntPtr.Zero;
                    }

                    ret_length = real_length;

                    pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);

                    try
                    {

                        RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                        r = NativeMethods.DUT_RT_GetTrafficStatistic(hDUT, client_mac, dura, timestamp, pbuffer, ret_length, ref real_length);
                        retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);
                    }
                    finally
                    {
                        if (pbuffer != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(pbuffer);
                            pbuffer = IntPtr.Zero;
                        }
                    }

                }
            }
            finally
            {
                if (pbuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pbuffer);
                    pbuffer = IntPtr.Zero;
                }
            }

            return r;
        }

        /// <summary>
        /// Same two-attempt pattern with the smallest first capacity in this class, 128 bytes.
        /// </summary>
        public int RT_getXSetting(ref string retJsonBuffer)
        {
            uint real_length = 0;
            uint ret_length = 128;

            int r = -1;

            IntPtr pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);

            try
            {
                RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                r = NativeMethods.DUT_RT_GetXSetting(hDUT, pbuffer, ret_length, ref real_length);

                retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);

                // Larger replies rely on the second attempt, sized from real_length.
                if (r != 0 && (real_length > ret_length))
                {
                    if (pbuffer != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(pbuffer);
                        pbuffer = IntPtr.Zero;
                    }

                    ret_length = real_length;

                    pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);

                    try
                    {
                        RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                        r = NativeMethods.DUT_RT_GetXSetting(hDUT, pbuffer, ret_length, ref real_length);

                        retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);

                    }
                    finally
                    {
                        if (pbuffer != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(pbuffer);
                            pbuffer = IntPtr.Zero;
                        }
                    }

                }

            }
            finally
            {
                if (pbuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pbuffer);
                    pbuffer = IntPtr.Zero;
                }
            }

            return r;
        }

        /// <summary>
        /// Reads the model name into a fixed buffer with a single call and no retry.
        /// </summary>
        public int RT_getModelname(ref string retModelname)
        {
            int r = -1;
            // Unlike the other getters, buffer_len is the whole allocation with no extra byte
            // added: 65 bytes are allocated and 65 - 4 = 61 are offered.
            int buffer_len = 65;

            IntPtr pbuffer = Marshal.AllocHGlobal(buffer_len);

            try
            {

                // All 65 bytes are zeroed, so if the native side writes no more than the 61 bytes
                // offered, at least the last 4 bytes stay zero and the string read below ends
                // inside the buffer.
                RtlZeroMemory(pbuffer, buffer_len);

                r = NativeMethods.DUT_RT_GetModelname(hDUT, pbuffer, (uint)(buffer_len - 4));

                retModelname = Marshal.PtrToStringAnsi(pbuffer);

            }
            finally
            {
                // No zero check is needed: AllocHGlobal either returned a block before the try or
                // threw before it was entered.
                Marshal.FreeHGlobal(pbuffer);
            }
            return r;
        }

        public int RT_enableXSetting()
        {
            // Takes no arguments besides the handle and returns the native status directly.
            return NativeMethods.DUT_RT_EnableXSetting(hDUT);
        }

        /// <summary>
        /// items is passed unchanged to both attempts; the first capacity is
        /// SMARTSYNC_PATHNAME_MAXLEN.
        /// </summary>
        public int RT_getDefaultNVRAM(string items, ref string retJsonBuffer)
        {
            uint real_length = 0;
            uint ret_length = SMARTSYNC_PATHNAME_MAXLEN;
            int r = -1;

            IntPtr pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);
            try
            {
                RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                r = NativeMethods.DUT_RT_GetDefaultNVRAM(hDUT, items, pbuffer, ret_length, ref real_length);
                retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);

                if (r != 0 && (real_length > ret_length))
                {
                    // ret_length is updated before the free here, unlike most getters; the order
                    // does not matter because the free uses only pbuffer.
                    ret_length = real_length;

                    if (pbuffer != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(pbuffer);
                        pbuffer = IntPtr.Zero;
                    }

                    pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);

                    try
                    {

                        RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                        r = NativeMethods.DUT_RT_GetDefaultNVRAM(hDUT, items, pbuffer, ret_length, ref real_length);
                        retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);

                    }
                    finally
                    {
                        if (pbuffer != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(pbuffer);
                            pbuffer = IntPtr.Zero;
                        }
                    }
                }
            }
            finally
            {
                if (pbuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pbuffer);
                    pbuffer = IntPtr.Zero;
                }
            }

            return r;
        }

        /// <summary>
        /// Starts with zero capacity: a single zeroed byte is allocated and the native side is
        /// offered 0 bytes, so the first call mainly serves to learn real_length.
        /// </summary>
        public int RT_getNVRAM(string items, ref string retJsonBuffer)
        {
            uint real_length = 0;
            // Example: a failed first call reporting real_length 3000 leads to a 3001-byte buffer
            // offered as 3000. If the first call returns 0, there is no second call and
            // retJsonBuffer is read from the single zeroed byte.
            uint ret_length = 0;
            int r = -1;

            IntPtr pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);
            try
            {
                RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                r = NativeMethods.DUT_RT_GetNVRAM(hDUT, items, pbuffer, ret_length, ref real_length);
                retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);

                // Any non-zero status with a positive real_length passes this check, since the
                // first capacity is 0.
                if (r != 0 && (real_length > ret_length))
                {
                    if (pbuffer != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(pbuffer);
                        pbuffer = IntPtr.Zero;
                    }

                    ret_length = real_length;

                    pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);

                    try

                    {
                        RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                        r = NativeMethods.DUT_RT_GetNVRAM(hDUT, items, pbuffer, ret_length, ref real_length);
                        retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);
                    }
                    finally
                    {
                        if (pbuffer != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(pbuffer);
                            pbuffer = IntPtr.Zero;
                        }
                    }

                }
            }
            finally
            {
                if (pbuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pbuffer);
                    pbuffer = IntPtr.Zero;
                }
            }

            return r;
        }

        public int RT_setNVRAM(string jsonBuffer, string actionMode, uint prepare_services)
        {
            // The JSON, actionMode and prepare_services are passed through unchanged with no
            // validation.
            return NativeMethods.DUT_RT_SetNVRAM(hDUT, jsonBuffer, actionMode, prepare_services);
        }

        /// <summary>
        /// Same two-attempt pattern with a 256-byte first capacity.
        /// </summary>
        public int RT_linkInternetStatus(ref string retJsonBuffer)
        {
            uint real_length = 0;
            uint ret_length = 256;

            int r = -1;

            IntPtr pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);

            try
            {
                RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                r = NativeMethods.DUT_RT_LinkInternetStatus(hDUT, pbuffer, ret_length, ref real_length);
                retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);

                // Without a larger real_length, a failed status is returned with the first call's
                // text.
                if (r != 0 && (real_length > ret_length))
                {
                    if (pbuffer != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(pbuffer);
                        pbuffer = IntPtr.Zero;
                    }

                    ret_length = real_length;

                    pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);

                    try
                    {

                        RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                        r = NativeMethods.DUT_RT_LinkInternetStatus(hDUT, pbuffer, ret_length, ref real_length);
                        retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);
                    }
                    finally
                    {
                        if (pbuffer != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(pbuffer);
                            pbuffer = IntPtr.Zero;
                        }
                    }

                }

            }
            finally
            {
                if (pbuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pbuffer);
                    pbuffer = IntPtr.Zero;
                }
            }
            return r;
        }

        public int RT_checkBriveriaModel(ref uint retBriveriaModel)
        {
            // The result comes back only through the reference argument, alongside the returned
            // status.
            return NativeMethods.DUT_RT_CheckBriveriaModel(hDUT, ref retBriveriaModel);
        }

        /// <summary>
        /// JSON form of the model check, using the two-attempt pattern from a 128-byte capacity.
        /// </summary>
        public int RT_checkBriveriaModel2Json(ref string retJsonBuffer)
        {
            uint real_length = 0;
            uint ret_length = 128;
            int r = -1;

            IntPtr pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);
            try
            {
                RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                r = NativeMethods.DUT_RT_CheckBriveriaModel2Json(hDUT, pbuffer, ret_length, ref real_length);
                retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);

                if (r != 0 && (real_length > ret_length))
                {
                    // ret_length is updated before the free; the free uses only pbuffer, so the
                    // order has no effect.
                    ret_length = real_length;

                    if (pbuffer != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(pbuffer);
                        pbuffer = IntPtr.Zero;
                    }

                    pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);

                    try
                    {

                        RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                        r = NativeMethods.DUT_RT_CheckBriveriaModel2Json(hDUT, pbuffer, ret_length, ref real_length);
                        retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);

                    }
                    finally
                    {
                        if (pbuffer != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(pbuffer);
                            pbuffer = IntPtr.Zero;
                        }
                    }

                }
            }
            finally
            {
                if (pbuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pbuffer);
                    pbuffer = IntPtr.Zero;
                }
            }
            return r;
        }

        /// <summary>
        /// Same two-attempt pattern with SMARTSYNC_PATHNAME_MAXLEN as first capacity, here written
        /// with the class name.
        /// </summary>
        public int RT_getRCSupport(ref string retJsonBuffer)
        {
            uint real_length = 0;
            uint ret_length = DUTUtil.SMARTSYNC_PATHNAME_MAXLEN;
            int r = -1;

            IntPtr pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);
            try
            {
                RtlZeroMemory(pbuffer,((int) ret_length + 1));

                r = NativeMethods.DUT_RT_GetRCSupport(hDUT, pbuffer, ret_length, ref real_length);
                retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);

                if (r != 0 && (real_length > ret_length))
                {
                    if (pbuffer != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(pbuffer);
                        pbuffer = IntPtr.Zero;
                    }
                    ret_length = real_length;
                    // Unlike the other getters, real_length is cleared before the second call; it
                    // is not read afterwards, so this only changes the starting value the native
                    // side receives.
                    real_length = 0;

                    pbuffer = Marshal.AllocHGlobal((int)ret_length + 1);

                    try
                    {
                        RtlZeroMemory(pbuffer, ((int)ret_length + 1));

                        // The status of this call is what the method returns, and its text
                        // replaces the first attempt's.
                        r = NativeMethods.DUT_RT_GetRCSupport(hDUT, pbuffer, ret_length, ref real_length);
                        retJsonBuffer = Marshal.PtrToStringAnsi(pbuffer);

                    }
                    finally
                    {
                        if (pbuffer != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(pbuffer);
                            pbuffer = IntPtr.Zero;
                        }
                    }

                }

            }
            finally
            {
                // Frees the first buffer when no retry happened; after a retry pbuffer is already
                // IntPtr.Zero.
                if (pbuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pbuffer);
                    pbuffer = IntPtr.Zero;
                }
            }
            return r;
        }

        #endregion
    }
}
