/*
 * Wraps native device calls so that JSON text can move across the interop boundary, and returns
 * the native integer status code except where a setter rejects empty input itself. Setters pass
 * the device handle hDUT and their arguments straight through. Getters allocate unmanaged memory,
 * zero it, let the native call fill it, read it back as an ANSI string into a ref parameter, and
 * free it in a finally block. A getter sizes its buffer in one of three ways: a fixed length; a
 * size query with a null buffer followed by an exactly sized second call; or a fixed first attempt
 * that is retried once with the length the native side reports. Two setters encode their JSON as
 * UTF-8 and append the terminating zero byte themselves.
 */
using System;
using System.Runtime.InteropServices;

namespace SelnoNia
{
    public partial class DUTUtil
    {
        // Global

        public static int RT_getConfigFileDecodeData(string cfg_file_path, string key_array, ref string retJsonBuffer)
        {
			// Decodes a config file with no device handle; it is the only static method here. The
			// first attempt uses a SMARTSYNC_PATHNAME_MAXLEN-byte buffer. The method retries once
			// with a larger buffer only when that call fails and reports a required length bigger
			// than the buffer. On any other failure retJsonBuffer still gets whatever the zeroed
			// buffer holds, which is an empty string if nothing was written.
			uint pretJsonBufferLen = 0;
			int maxBufferLen = DUTUtil.SMARTSYNC_PATHNAME_MAXLEN;
			int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;
			// AllocHGlobal throws on failure instead of returning zero, so the try block below
			// only runs with a real buffer.
			IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

			try
			{
				// Zeroing first means PtrToStringAnsi stops at the end of what the native side
				// wrote, as long as it writes fewer bytes than the buffer holds.
				RtlZeroMemory(buffer, maxBufferLen);

				ret = DUTUtil.NativeMethods.DUT_RT_GetConfigFileDecodeData(cfg_file_path, key_array, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(buffer);

				// The uint and int are both widened to long for this comparison, so a large
				// reported length cannot wrap. For example, if the call fails and reports 5000
				// against a smaller first buffer, the method frees that buffer and allocates 5001
				// bytes.
				if (ret != (int)ErrorCode.API_ERROR_CODE_SUCCESS && pretJsonBufferLen > maxBufferLen)
				{
					// Alloc more memory space
					maxBufferLen = (int)pretJsonBufferLen;

					Marshal.FreeHGlobal(buffer);
					// One byte more than the capacity given to the native call is allocated and
					// zeroed. The final byte therefore stays a terminator even if the native side
					// fills all maxBufferLen bytes.
					buffer = Marshal.AllocHGlobal(maxBufferLen + 1);
					try
					{
						RtlZeroMemory(buffer, maxBufferLen + 1);
						// The second result, success or not, replaces both ret and retJsonBuffer,
						// and no third attempt is made.
						ret = DUTUtil.NativeMethods.DUT_RT_GetConfigFileDecodeData(cfg_file_path, key_array, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
						retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
					}
					finally
					{
						// Setting buffer to IntPtr.Zero after freeing lets the outer finally call
						// FreeHGlobal on a zero pointer, which does nothing, instead of freeing
						// the same block twice.
						if (buffer != IntPtr.Zero)
						{
							Marshal.FreeHGlobal(buffer);
							buffer = IntPtr.Zero;
						}
					}
				}
			}
			finally
			{

				// On the path with no retry this frees the first buffer. After a completed retry,
				// buffer is already zero here.
				Marshal.FreeHGlobal(buffer);
			}

			return ret;
		}

        public int RT_setParamsDebugTest(string jsonBuffer)
        {
            // Forwards the JSON text with the instance's device handle and returns the native
            // status unchanged.
            return DUTUtil.NativeMethods.DUT_RT_SetParamsDebugTest(this.hDUT, jsonBuffer);
        }

        public int RT_getFTPAnonymousLogin(ref uint anonymous_enable)
        {
            // The native call writes the current setting into anonymous_enable through the ref
            // parameter. The status is returned without any check here.
            return DUTUtil.NativeMethods.DUT_RT_GetFTPAnonymousLogin(this.hDUT, ref anonymous_enable);
        }

        public int RT_setFTPAnonymousLogin(uint anonymous_enable)
        {
            // anonymous_enable is passed through as a raw uint, and no range is enforced on this
            // side.
            return DUTUtil.NativeMethods.DUT_RT_SetFTPAnonymousLogin(this.hDUT, anonymous_enable);
        }

        // AMAS
        public int AMAS_getEthernetBackhaulConfig(ref string retJsonBuffer)
        {
            // Makes a single attempt with a fixed 1024-byte buffer and no retry. Whatever status
            // the native call returns is passed back as is.
            uint pretJsonBufferLen = 0;
            int maxBufferLen = 1024;
            int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;
            IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

            try
            {
                DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
                ret = DUTUtil.NativeMethods.DUT_AMAS_GetEthernetBackhaulConfig(this.hDUT, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
                // retJsonBuffer is assigned even when ret reports failure, so callers must check
                // ret before using the text.
                retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
            }
            finally
            {
				Marshal.FreeHGlobal(buffer);
            }
            return ret;
        }


        public int AMAS_setEthernetBackhaulConfig(string jsonBuffer)
        {
            // Sends the JSON string for the device handle to the native setter and returns its
            // status.
            return DUTUtil.NativeMethods.DUT_AMAS_SetEthernetBackhaulConfig(this.hDUT, jsonBuffer);
        }

        // Hive

        public int Hive_getNetworkTopology(ref string retJsonBuffer)
        {
            // Uses a two-call sequence. The first call passes IntPtr.Zero and length 0 so the
            // native side only reports the needed size in pretJsonBufferLen. The second call fills
            // a buffer of exactly that size. Most Hive and AMAS getters below repeat this
            // sequence.
            uint pretJsonBufferLen = 0;
            int maxBufferLen = 0;
            int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;

            // If the size query does not return API_ERROR_CODE_SUCCESS, the method returns at once
            // and retJsonBuffer keeps the value the caller passed in.
            ret = DUTUtil.NativeMethods.DUT_Hive_GetNetworkTopology(this.hDUT, IntPtr.Zero, 0, ref pretJsonBufferLen);
            if (ret != (int)ErrorCode.API_ERROR_CODE_SUCCESS)
            {
                return ret;
            }

            // The reported length becomes both the allocation size and the capacity passed to the
            // second call. For example, a report of 300 gives a 300-byte buffer described to the
            // native side as 300 bytes.
            maxBufferLen = (int)pretJsonBufferLen;

            IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

            try
            {
                DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
                ret = DUTUtil.NativeMethods.DUT_Hive_GetNetworkTopology(this.hDUT, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
                // The status of this second call is what the method returns, and no third call is
                // made whatever it says.
                retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
            }
            finally
            {
				Marshal.FreeHGlobal(buffer);
            }
            return ret;
        }

        /// <summary>
        /// Uses the same size-query-then-fill sequence as the topology getter, against the group id
        /// native call.
        /// </summary>
        public int Hive_getGroupId(ref string retJsonBuffer)
        {
            uint pretJsonBufferLen = 0;
            int maxBufferLen = 0;
            int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;

            ret = DUTUtil.NativeMethods.DUT_Hive_GetGroupId(this.hDUT, IntPtr.Zero, 0, ref pretJsonBufferLen);
            if (ret != (int)ErrorCode.API_ERROR_CODE_SUCCESS)
            {
                // An early failure returns the size-query status and leaves retJsonBuffer
                // untouched.
                return ret;
            }

            maxBufferLen = (int)pretJsonBufferLen;

            IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

            try
            {
                DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
                ret = DUTUtil.NativeMethods.DUT_Hive_GetGroupId(this.hDUT, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
                retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
            }
            finally
            {
				
				Marshal.FreeHGlobal(buffer);
            }
            return ret;
        }

		public int Hive_setGroupId(string jsonBuffer)
		{
			// Passes the JSON text straight to the matching native setter for this device handle.
			return DUTUtil.NativeMethods.DUT_Hive_SetGroupId(this.hDUT, jsonBuffer);
		}

        /// <summary>
        /// Fetches the client list with the size-query-then-fill sequence, sizing the buffer from
        /// the first call's reported length.
        /// </summary>
        public int Hive_getClientList(ref string retJsonBuffer)
        {
            uint pretJsonBufferLen = 0;
            int maxBufferLen = 0;
            int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;
            ret = DUTUtil.NativeMethods.DUT_Hive_GetClientList(this.hDUT, IntPtr.Zero, 0, ref pretJsonBufferLen);
            if (ret != (int)ErrorCode.API_ERROR_CODE_SUCCESS)
            {
                return ret;
            }

            maxBufferLen = (int)pretJsonBufferLen;

            IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

            try
            {
                DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
                ret = DUTUtil.NativeMethods.DUT_Hive_GetClientList(this.hDUT, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
                retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
            }
            finally
            {
				
				Marshal.FreeHGlobal(buffer);
            }

            return ret;
        }

		/// <summary>
		/// Reads the alias JSON in two calls, first for the size and then for the data, and returns
		/// the second call's status.
		/// </summary>
		public int Hive_getDeviceAlias(ref string retJsonBuffer)
		{
			uint pretJsonBufferLen = 0;
			int maxBufferLen = 0;
			int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;

			ret = DUTUtil.NativeMethods.DUT_Hive_GetDeviceAlias(this.hDUT, IntPtr.Zero, 0, ref pretJsonBufferLen);
			if (ret != (int)ErrorCode.API_ERROR_CODE_SUCCESS)
			{
				return ret;
			}

			maxBufferLen = (int)pretJsonBufferLen;

			IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

			try
			{
				DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
				ret = DUTUtil.NativeMethods.DUT_Hive_GetDeviceAlias(this.hDUT, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
			}
			finally
			{
				
				Marshal.FreeHGlobal(buffer);
			}

			return ret;
		}
		public int Hive_setDeviceAlias(string jsonBuffer)
		{
			// Sends alias JSON unchanged; the text is marshalled by the interop layer, not by an
			// explicit buffer here.
			return DUTUtil.NativeMethods.DUT_Hive_SetDeviceAlias(this.hDUT, jsonBuffer);
		}

        /// <summary>
        /// Follows the two-call pattern: the size query, then a zeroed buffer of the reported size,
        /// then the fill call.
        /// </summary>
        public int Hive_getWanPort(ref string retJsonBuffer)
        {
            uint pretJsonBufferLen = 0;
            int maxBufferLen = 0;
            int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;

            ret = DUTUtil.NativeMethods.DUT_Hive_GetWanPort(this.hDUT, IntPtr.Zero, 0, ref pretJsonBufferLen);
            if (ret != (int)ErrorCode.API_ERROR_CODE_SUCCESS)
            {
                return ret;
            }

            maxBufferLen = (int)pretJsonBufferLen;

            IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

            try
            {
                DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
                ret = DUTUtil.NativeMethods.DUT_Hive_GetWanPort(this.hDUT, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
                retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
            }
            finally
            {
				
				Marshal.FreeHGlobal(buffer);
            }
            return ret;
        }
		public int Hive_setWanPort(string jsonBuffer)
		{
			// Forwards the WAN port JSON and hDUT to the native setter unchanged.
			return DUTUtil.NativeMethods.DUT_Hive_SetWanPort(this.hDUT, jsonBuffer);
		}

		/// <summary>
		/// Reads the user place JSON with the size-query-then-fill sequence. On a failed size query
		/// the method returns before any allocation.
		/// </summary>
		public int Hive_getUserPlace(ref string retJsonBuffer)
		{
			uint pretJsonBufferLen = 0;
			int maxBufferLen = 0;
			int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;
			ret = DUTUtil.NativeMethods.DUT_Hive_GetUserPlace(this.hDUT, IntPtr.Zero, 0, ref pretJsonBufferLen);
			if (ret != (int)ErrorCode.API_ERROR_CODE_SUCCESS)
			{
				return ret;
			}

			maxBufferLen = (int)pretJsonBufferLen;

			IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

			try
			{
				DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
				ret = DUTUtil.NativeMethods.DUT_Hive_GetUserPlace(this.hDUT, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
			}
			finally
			{
				Marshal.FreeHGlobal(buffer);
			}

			return ret;
		}
		public int Hive_setUserPlace(string jsonBuffer)
		{
			// Passes the JSON payload through with the device handle and returns the native
			// status.
			return DUTUtil.NativeMethods.DUT_Hive_SetUserPlace(this.hDUT, jsonBuffer);
		}

		public int Hive_firmwareCheck()
		{
			// Takes no payload and returns only the native status code; no text is read back by
			// this call.
			return DUTUtil.NativeMethods.DUT_Hive_FirmwareCheck(this.hDUT);
		}

		/// <summary>
		/// Reads the check status through the two-call sequence, so the buffer matches the length
		/// the native side reports at query time.
		/// </summary>
		public int Hive_firmwareCheckStatus(ref string retJsonBuffer)
		{
			uint pretJsonBufferLen = 0;
			int maxBufferLen = 0;
			int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;

			ret = DUTUtil.NativeMethods.DUT_Hive_FirmwareCheckStatus(this.hDUT, IntPtr.Zero, 0, ref pretJsonBufferLen);
			if (ret != (int)ErrorCode.API_ERROR_CODE_SUCCESS)
			{
				return ret;
			}

			maxBufferLen = (int)pretJsonBufferLen;

			IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

			try
			{
				DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
				ret = DUTUtil.NativeMethods.DUT_Hive_FirmwareCheckStatus(this.hDUT, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
			}
			finally
			{
				
				Marshal.FreeHGlobal(buffer);
			}

			return ret;
		}

		public int Hive_firmwareUpgrade()
		{
			// Sends only the device handle, and the native status is the whole result.
			return DUTUtil.NativeMethods.DUT_Hive_FirmwareUpgrade(this.hDUT);
		}

		/// <summary>
		/// Reads the upgrade status with the size-query-then-fill sequence. An early failure leaves
		/// retJsonBuffer as the caller set it.
		/// </summary>
		public int Hive_firmwareUpgradeStatus(ref string retJsonBuffer)
		{
			uint pretJsonBufferLen = 0;
			int maxBufferLen = 0;
			int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;

			ret = DUTUtil.NativeMethods.DUT_Hive_FirmwareUpgradeStatus(this.hDUT, IntPtr.Zero, 0, ref pretJsonBufferLen);
			if (ret != (int)ErrorCode.API_ERROR_CODE_SUCCESS)
			{
				return ret;
			}

			maxBufferLen = (int)pretJsonBufferLen;

			IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

			try
			{
				DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
				ret = DUTUtil.NativeMethods.DUT_Hive_FirmwareUpgradeStatus(this.hDUT, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
			}
			finally
			{
				
				Marshal.FreeHGlobal(buffer);
			}

			return ret;

		}

		/// <summary>
		/// Reads the wireless client JSON in two calls and returns the status of the second call.
		/// </summary>
		public int Hive_getWirelessClientFromNode(ref string retJsonBuffer)
		{
			uint pretJsonBufferLen = 0;
			int maxBufferLen = 0;
			int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;
			ret = DUTUtil.NativeMethods.DUT_Hive_GetWirelessClientFromNode(this.hDUT, IntPtr.Zero, 0, ref pretJsonBufferLen);
			if (ret != (int)ErrorCode.API_ERROR_CODE_SUCCESS)
			{
				return ret;
			}

			maxBufferLen = (int)pretJsonBufferLen;

			IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

			try
			{
				DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
				ret = DUTUtil.NativeMethods.DUT_Hive_GetWirelessClientFromNode(this.hDUT, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
			}
			finally
			{
				
				Marshal.FreeHGlobal(buffer);
			}

			return ret;
		}

        public int Hive_guiAccessMechanism(uint enable)
        {
            // enable goes through as a raw uint, and no check limits it to particular values here.
            return DUTUtil.NativeMethods.DUT_Hive_GUIAccessMechanism(this.hDUT, enable);
        }

        public int Hive_removeSlave(string mac)
        {
            // The MAC string is passed exactly as given, with no format check on this side.
            return DUTUtil.NativeMethods.DUT_Hive_RemoveSlave(this.hDUT, mac);
        }


		/// <summary>
		/// Reads the WAN status with the size-query-then-fill sequence used by the other Hive
		/// getters.
		/// </summary>
		public int Hive_getWanStatus(ref string retJsonBuffer)
        {
            uint pretJsonBufferLen = 0;
			int maxBufferLen = 0;
			int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;
            ret = DUTUtil.NativeMethods.DUT_Hive_GetWanStatus(this.hDUT, IntPtr.Zero, 0, ref pretJsonBufferLen);
			if (ret != (int)ErrorCode.API_ERROR_CODE_SUCCESS)
			{
				return ret;
			}

			maxBufferLen = (int)pretJsonBufferLen;

			IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

			try
			{
				DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
				ret = DUTUtil.NativeMethods.DUT_Hive_GetWanStatus(this.hDUT, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
			}
			finally
			{
				
				Marshal.FreeHGlobal(buffer);
			}

			return ret;
		}

		/// <summary>
		/// enable is passed by ref to both native calls, so on success the caller sees whatever the
		/// second call stores in it. The JSON goes through the usual size-query and fill sequence.
		/// </summary>
		public int Hive_getLedUserDefinition(ref uint enable, ref string retJsonBuffer)
        {
            uint pretJsonBufferLen = 0;
			int maxBufferLen = 0;
			int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;
            ret = DUTUtil.NativeMethods.DUT_Hive_GetLedUserDefinition(this.hDUT, ref enable, IntPtr.Zero, 0, ref pretJsonBufferLen);
            if (ret != (int)ErrorCode.API_ERROR_CODE_SUCCESS)
			{
				return ret;
			}

			maxBufferLen = (int)pretJsonBufferLen;

			IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

			try
			{
				DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
                ret = DUTUtil.NativeMethods.DUT_Hive_GetLedUserDefinition(this.hDUT, ref enable, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
			}
			finally
			{
				Marshal.FreeHGlobal(buffer);
			}

			return ret;
		}

		public int Hive_setLedUserDefinition(uint enable, string jsonBuffer)
        {
            int ret =(int)ErrorCode.API_ERROR_CODE_INVALID;
			// A null jsonBuffer is passed on as a null pointer rather than rejected, unlike
			// AMAS_setReModeConfig, which refuses null or empty input.
			if(jsonBuffer == null)
			{
                ret = DUTUtil.NativeMethods.DUT_Hive_SetLedUserDefinition(this.hDUT, enable, null);
			}
			else
			{
                ret = DUTUtil.NativeMethods.DUT_Hive_SetLedUserDefinition(this.hDUT, enable, jsonBuffer);
			}

            return ret;
		}

        /// <summary>
        /// Mirrors Hive_getLedUserDefinition: enable is written through ref by each native call,
        /// and the schedule JSON is sized by the first call and filled by the second.
        /// </summary>
        public int Hive_GetLedSchedule(ref uint enable, ref string retJsonBuffer)
        {
            uint pretJsonBufferLen = 0;
			int maxBufferLen = 0;
			int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;

            ret = DUTUtil.NativeMethods.DUT_Hive_GetLedSchedule(this.hDUT, ref enable, IntPtr.Zero, 0, ref pretJsonBufferLen);
			if (ret != (int)ErrorCode.API_ERROR_CODE_SUCCESS)
			{
				return ret;
			}

			maxBufferLen = (int)pretJsonBufferLen;

			IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

			try
			{
				DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
                ret = DUTUtil.NativeMethods.DUT_Hive_GetLedSchedule(this.hDUT, ref enable, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
			}
			finally
			{
				Marshal.FreeHGlobal(buffer);
			}

			return ret;
		}

		public int Hive_SetLedSchedule(uint enable, string jsonBuffer)
        {
            int ret =(int)ErrorCode.API_ERROR_CODE_INVALID;
			// As in the LED definition setter, a null jsonBuffer reaches the native call as a null
			// pointer instead of producing an error code here.
			if(jsonBuffer == null)
			{
                ret = NativeMethods.DUT_Hive_SetLedSchedule(this.hDUT, enable, null);
			}
			else
			{
                ret = DUTUtil.NativeMethods.DUT_Hive_SetLedSchedule(this.hDUT, enable, jsonBuffer);
			}

            return ret;
		}

		/// <summary>
		/// Reads the full client list in two calls, first for the size and then for the data, and
		/// returns the second call's status.
		/// </summary>
		public int Hive_getAllClientList(ref string retJsonBuffer)
		{
			uint pretJsonBufferLen = 0;
			int maxBufferLen = 0;
			int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;

			ret = DUTUtil.NativeMethods.DUT_Hive_GetAllClientList(this.hDUT, IntPtr.Zero, 0, ref pretJsonBufferLen);
			if (ret != (int)ErrorCode.API_ERROR_CODE_SUCCESS)
			{
				return ret;
			}

			maxBufferLen = (int)pretJsonBufferLen;

			IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

			try
			{
				DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
				ret = DUTUtil.NativeMethods.DUT_Hive_GetAllClientList(this.hDUT, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
			}
			finally
			{
				
				Marshal.FreeHGlobal(buffer);
			}

			return ret;
		}

		/// <summary>
		/// Uses a fixed 1024-byte buffer and a single call, unlike the size-querying getters above.
		/// The CapBackhaulBlock and EthBackhaul getters below do the same.
		/// </summary>
		public int Hive_getAth1Chan(ref string retJsonBuffer)
		{
			uint pretJsonBufferLen = 0;
			int maxBufferLen = 1024;
			int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;

			IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

			try
			{
				DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
				ret = DUTUtil.NativeMethods.DUT_Hive_GetAth1Chan(this.hDUT, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
			}
			finally
			{
				
				Marshal.FreeHGlobal(buffer);
			}

			return ret;
		}
		public int Hive_setAth1Chan(string jsonBuffer)
		{
			// Forwards the JSON payload and hDUT unchanged and returns the native status.
			return DUTUtil.NativeMethods.DUT_Hive_SetAth1Chan(this.hDUT, jsonBuffer);
		}

		

		/// <summary>
		/// Uses a single call into a zeroed 1024-byte buffer, and the returned text is read up to
		/// its first zero byte.
		/// </summary>
		public int Hive_GetCapBackhaulBlock(ref string retJsonBuffer)
		{
			uint pretJsonBufferLen = 0;
			int maxBufferLen = 1024;
			int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;

			IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

			try
			{
				DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
				ret = DUTUtil.NativeMethods.DUT_Hive_GetCapBackhaulBlock(this.hDUT, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
			}
			finally
			{
				
				Marshal.FreeHGlobal(buffer);
			}

			return ret;
		}
		public int Hive_setCapBackhaulBlock(string jsonBuffer)
		{
			// Sends the JSON string to the native setter and returns its status as is.
			return DUTUtil.NativeMethods.DUT_Hive_SetCapBackhaulBlock(this.hDUT, jsonBuffer);
		}

		/// <summary>
		/// Makes one call with a 1024-byte buffer and no size query, and the status is returned
		/// whether or not text was written.
		/// </summary>
		public int Hive_getEthBackhaul(ref string retJsonBuffer)
		{
			uint pretJsonBufferLen = 0;
			int maxBufferLen = 1024;
			int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;

			IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

			try
			{
				DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
				ret = DUTUtil.NativeMethods.DUT_Hive_GetEthBackhaul(this.hDUT, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
			}
			finally
			{
				
				Marshal.FreeHGlobal(buffer);
			}

			return ret;
		}

        public int Hive_getAiMeshModeType(ref uint mode_type)
        {
            // mode_type is filled by the native call through the ref parameter, and the status is
            // returned directly.
            return DUTUtil.NativeMethods.DUT_Hive_GetAiMeshModeType(this.hDUT, ref mode_type);
        }
		// AMAS

		public int AMAS_getOnboardingList(ref string retJsonBuffer)
		{
			// Reads the onboarding list with the size-query-then-fill sequence. A failed size
			// query returns before any memory is allocated.
			uint pretJsonBufferLen = 0;
			int maxBufferLen = 0;
			int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;

			ret = DUTUtil.NativeMethods.DUT_AMAS_GetOnboardingList(this.hDUT, IntPtr.Zero, 0, ref pretJsonBufferLen);
			if (ret != (int)ErrorCode.API_ERROR_CODE_SUCCESS)
			{
				return ret;
			}

			maxBufferLen = (int)pretJsonBufferLen;

			IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

			try
			{
				DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
				ret = DUTUtil.NativeMethods.DUT_AMAS_GetOnboardingList(this.hDUT, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
			}
			finally
			{
				
				Marshal.FreeHGlobal(buffer);
			}

			return ret;
		}

		public int AMAS_triggerOnboarding()
		{
			// Sends only the device handle and returns the native status code.
			return DUTUtil.NativeMethods.DUT_AMAS_TriggerOnboarding(this.hDUT);
		}

		public int AMAS_onboardingForNewRE(string jsonBuffer)
		{
			// The JSON text is forwarded unchanged, and no validation happens on this side.
			return DUTUtil.NativeMethods.DUT_AMAS_OnboardingForNewRE(this.hDUT, jsonBuffer);
		}

		public int AMAS_setREFuncConfig(string re_mac, string jsonBuffer)
		{
			// re_mac selects the target and jsonBuffer carries the settings. Both reach the native
			// call unchanged.
			return DUTUtil.NativeMethods.DUT_AMAS_SetREFuncConfig(this.hDUT, re_mac, jsonBuffer);
		}

		public int AMAS_setRELEDConfig(string re_mac_list, uint led_ctrl_mode, string jsonBuffer)
		{
			// led_ctrl_mode is passed through as a raw uint alongside the MAC list and JSON, and
			// no value range is enforced here.
			return DUTUtil.NativeMethods.DUT_AMAS_SetRELEDConfig(this.hDUT, re_mac_list, led_ctrl_mode, jsonBuffer);
		}

		public int AMAS_setREReboot(string re_mac_list)
		{
			// The MAC list string is forwarded as given, with no parsing or format check.
			return DUTUtil.NativeMethods.DUT_AMAS_SetREReboot(this.hDUT, re_mac_list);
		}

		public int AMAS_setREReconnect(string jsonBuffer)
		{
			// Forwards the JSON payload for the device handle and returns the native status.
			return DUTUtil.NativeMethods.DUT_AMAS_SetREReconnect(this.hDUT, jsonBuffer);
		}

		public int AMAS_setREForceRoamingClient(string re_mac, string client_mac, uint block_time_sec, string target_ap_mac)
		{
			// All four arguments reach the native call unchanged, and no MAC format or time range
			// is checked here.
			return DUTUtil.NativeMethods.DUT_AMAS_SetREForceRoamingClient(this.hDUT, re_mac, client_mac, block_time_sec, target_ap_mac);
		}

		/// <summary>
		/// Reads the binding client list in two calls: first with a null buffer to learn the size,
		/// then into a buffer of that size.
		/// </summary>
		public int AMAS_getREBindingClientList(ref string retJsonBuffer)
		{
			uint pretJsonBufferLen = 0;
			int maxBufferLen = 0;
			int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;

			ret = DUTUtil.NativeMethods.DUT_AMAS_GetREBindingClientList(this.hDUT, IntPtr.Zero, 0, ref pretJsonBufferLen);
			if (ret != (int)ErrorCode.API_ERROR_CODE_SUCCESS)
			{
				return ret;
			}

			maxBufferLen = (int)pretJsonBufferLen;

			IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

			try
			{
				DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
				ret = DUTUtil.NativeMethods.DUT_AMAS_GetREBindingClientList(this.hDUT, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
			}
			finally
			{
				
				Marshal.FreeHGlobal(buffer);
			}

			return ret;
		}
		public int AMAS_setREBindingClientList(string jsonBuffer)
		{
			// Sends the binding list JSON to the native setter unchanged.
			return DUTUtil.NativeMethods.DUT_AMAS_SetREBindingClientList(this.hDUT, jsonBuffer);
		}

		/// <summary>
		/// Reads the onboarding status with the size-query-then-fill sequence and returns the
		/// second call's status.
		/// </summary>
		public int AMAS_getOnboardingStatus(ref string retJsonBuffer)
		{
			uint pretJsonBufferLen = 0;
			int maxBufferLen = 0;
			int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;

			ret = DUTUtil.NativeMethods.DUT_AMAS_GetOnboardingStatus(this.hDUT, IntPtr.Zero, 0, ref pretJsonBufferLen);
			if (ret != (int)ErrorCode.API_ERROR_CODE_SUCCESS)
			{
				return ret;
			}

			maxBufferLen = (int)pretJsonBufferLen;

			IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

			try
			{
				DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
				ret = DUTUtil.NativeMethods.DUT_AMAS_GetOnboardingStatus(this.hDUT, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
			}
			finally
			{
				
				Marshal.FreeHGlobal(buffer);
			}

			return ret;
		}

		/// <summary>
		/// Reads onboarding info in two calls. An early failure leaves retJsonBuffer as it was.
		/// </summary>
		public int AMAS_getOnboardingInfo(ref string retJsonBuffer)
		{
			uint pretJsonBufferLen = 0;
			int maxBufferLen = 0;
			int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;

			ret = DUTUtil.NativeMethods.DUT_AMAS_GetOnboardingInfo(this.hDUT, IntPtr.Zero, 0, ref pretJsonBufferLen);
			if (ret != (int)ErrorCode.API_ERROR_CODE_SUCCESS)
			{
				return ret;
			}

			maxBufferLen = (int)pretJsonBufferLen;

			IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

			try
			{
				DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
				ret = DUTUtil.NativeMethods.DUT_AMAS_GetOnboardingInfo(this.hDUT, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
			}
			finally
			{
				
				Marshal.FreeHGlobal(buffer);
			}

			return ret;

		}

		public int AMAS_slaveResetToDefault(string jsonBuffer)
		{
			// Forwards the JSON payload with hDUT and returns the native status.
			return DUTUtil.NativeMethods.DUT_AMAS_SlaveResetToDefault(this.hDUT, jsonBuffer);
		}

		/// <summary>
		/// Makes a single call into a SMARTSYNC_PATHNAME_MAXLEN-byte buffer with no retry, unlike
		/// RT_getConfigFileDecodeData, which starts at the same size but can retry.
		/// </summary>
		public int AMAS_getReModeConfig(ref string retJsonBuffer)
		{
			uint pretJsonBufferLen = 0;
			int maxBufferLen = DUTUtil.SMARTSYNC_PATHNAME_MAXLEN;
			int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;

			IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

			try
			{
				DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
				ret = DUTUtil.NativeMethods.DUT_AMAS_GetReModeConfig(this.hDUT, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
			}
			finally
			{
				
				Marshal.FreeHGlobal(buffer);
			}

			return ret;
		}

		public int AMAS_setReModeConfig(string jsonBuffer)
		{
			// Null or empty input returns API_ERROR_CODE_PARAM_INVALID without reaching the native
			// side.
			if (jsonBuffer == null || jsonBuffer.Length <= 0)
			{
				return (int)ErrorCode.API_ERROR_CODE_PARAM_INVALID;
			}

			// You should use UTF-8 here since this API require UTF-8 payload
			byte[] buffer = System.Text.Encoding.UTF8.GetBytes(jsonBuffer);
			// The copy is one byte longer than the UTF-8 bytes, and new arrays start zeroed, so
			// the last byte terminates the string. For example, {} encodes to 2 bytes and becomes
			// the three bytes '{', '}', 0.
			byte[] buffer2 = new byte[buffer.Length + 1];
			for (int i = 0; i < buffer.Length; i++)
			{
				buffer2[i] = buffer[i];
			}

			// Passing ref buffer2[0] gives the native call the address of the first byte of the
			// zero-terminated UTF-8 array.
			return DUTUtil.NativeMethods.DUT_AMAS_SetReModeConfig(this.hDUT, ref buffer2[0]);
		}

		public int AMAS_setOnboardingRESelected(uint enable, string new_re_mac, uint ob_path)
		{
			// enable and ob_path are passed as raw uints together with new_re_mac, and none of
			// them is validated here.
			return DUTUtil.NativeMethods.DUT_AMAS_SetOnboardingRESelected(this.hDUT, enable, new_re_mac, ob_path);
		}

		public int AMAS_setGrabReleaseNote(string model_name, string fw_version)
		{
			// Both strings are forwarded unchanged, and only the native status comes back.
			return DUTUtil.NativeMethods.DUT_AMAS_SetGrabReleaseNote(this.hDUT, model_name, fw_version);
		}

		/// <summary>
		/// Makes a single call into a fixed 2048-byte buffer with no size query and no retry.
		/// </summary>
		public int AMAS_getReleaseNote(ref string retJsonBuffer)
		{
			uint pretJsonBufferLen = 0;
			int maxBufferLen = 2048;
			int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;

			IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

			try
			{
				DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
				ret = DUTUtil.NativeMethods.DUT_AMAS_GetReleaseNote(this.hDUT, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
			}
			finally
			{
				
				Marshal.FreeHGlobal(buffer);
			}

			return ret;
		}

		/// <summary>
		/// label_mac goes in as an input string. The status JSON comes back through a single call
		/// into a SMARTSYNC_PATHNAME_MAXLEN buffer.
		/// </summary>
		public int AMAS_getEthernetPortStatus(string label_mac, ref string retJsonBuffer)
		{
			uint pretJsonBufferLen = 0;
			int maxBufferLen = DUTUtil.SMARTSYNC_PATHNAME_MAXLEN;
			int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;

			IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

			try
			{
				DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
				ret = DUTUtil.NativeMethods.DUT_AMAS_GetEthernetPortStatus(this.hDUT, label_mac, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
			}
			finally
			{
				Marshal.FreeHGlobal(buffer);
			}

			return ret;
		}
		/// <summary>
		/// Both MAC strings are inputs, and the traffic JSON is read from one fixed-size call, even
		/// when the returned status reports failure.
		/// </summary>
		public int AMAS_getDiagRESTATraffic(string mac_address, string re_sta_mac, ref string retJsonBuffer)
		{
			uint pretJsonBufferLen = 0;
			int maxBufferLen = DUTUtil.SMARTSYNC_PATHNAME_MAXLEN;
			int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;

			IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

			try
			{
				DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
				ret = DUTUtil.NativeMethods.DUT_AMAS_GetDiagREStaTraffic(this.hDUT, mac_address, re_sta_mac, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
			}
			finally
			{
				Marshal.FreeHGlobal(buffer);
			}

			return ret;
		}

		//login remaining lock time
        public int loginRemainingLockTime(ref string retJsonBuffer)
        {
            // Follows the same try-then-retry shape as RT_getConfigFileDecodeData, but with a
            // 256-byte capacity and one extra byte allocated from the first attempt.
            uint pretJsonBufferLen = 0;
			int maxBufferLen = 256;
			int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;

            // The extra byte is zeroed but never offered to the native call, which is told 256. A
            // terminator is therefore present after the first attempt too.
            IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen + 1);

			try
			{
				DUTUtil.RtlZeroMemory(buffer, maxBufferLen + 1);
                ret = DUTUtil.NativeMethods.DUTUtil_LoginRemainingLockTime(this.hDUT, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(buffer);

                // For example, if the call fails and reports 600, the buffer is freed and replaced
                // by 601 bytes. A failure reporting 256 or less keeps the first result.
                if (ret != (int)ErrorCode.API_ERROR_CODE_SUCCESS && pretJsonBufferLen > maxBufferLen)
				{
					// Alloc more memory space
					maxBufferLen = (int)pretJsonBufferLen;

					Marshal.FreeHGlobal(buffer);
					buffer = Marshal.AllocHGlobal(maxBufferLen + 1);

					try
					{
						DUTUtil.RtlZeroMemory(buffer, maxBufferLen + 1);
                        ret = DUTUtil.NativeMethods.DUTUtil_LoginRemainingLockTime(this.hDUT, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
						retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
					}
					finally
					{
						// Zeroing buffer after the free tells the outer finally that nothing is
						// left to release.
						if (buffer != IntPtr.Zero)
						{
							Marshal.FreeHGlobal(buffer);
							buffer = IntPtr.Zero;
						}
					}
				}

			}
			finally
			{
				// This check skips the free when the inner finally has already released the retry
				// buffer.
				if (buffer != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(buffer);
					buffer = IntPtr.Zero;
				}
			}

			return ret;
		}


		// BlueCave
        public int BlueCave_getWaveReady(ref string retJsonBuffer)
        {
            // Reads the JSON with one call into a fixed 1024-byte zeroed buffer and returns the
            // native status.
            uint pretJsonBufferLen = 0;
            int maxBufferLen = 1024;
            int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;

            IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

            try
            {
                DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
                ret = DUTUtil.NativeMethods.DUT_BlueCave_GetWaveReady(this.hDUT, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
                retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
            }
            finally
            {
                
                Marshal.FreeHGlobal(buffer);

            }

            return ret;
        }

        public int BlueCave_setWirelessConfig(string jsonBuffer)
        {
            // Uses the same UTF-8 encoding and manual terminator as AMAS_setReModeConfig. Null or
            // empty input is rejected with API_ERROR_CODE_PARAM_INVALID before any native call.
            if (jsonBuffer == null || jsonBuffer.Length <= 0)
            {
                return (int)ErrorCode.API_ERROR_CODE_PARAM_INVALID;
            }

            // You should use UTF-8 here since this API require UTF-8 payload
            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(jsonBuffer);
            byte[] buffer2 = new byte[buffer.Length + 1];
            for (int i = 0; i < buffer.Length; i++)
            {
                buffer2[i] = buffer[i];
            }

            // The native call receives the address of the first byte of the zero-terminated UTF-8
            // copy.
            return DUTUtil.NativeMethods.DUT_BlueCave_SetWirelessConfig(this.hDUT, ref buffer2[0]);
        }

        /// <summary>
        /// Makes a single call with a 1024-byte buffer, and retJsonBuffer holds the text up to the
        /// first zero byte.
        /// </summary>
        public int BlueCave_getLEDBrightnessCtrl(ref string retJsonBuffer)
        {
            uint pretJsonBufferLen = 0;
            int maxBufferLen = 1024;
            int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;

            IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

            try
            {
                DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
                ret = DUTUtil.NativeMethods.DUT_BlueCave_GetLEDBrightnessCtrl(this.hDUT, buffer, (uint)maxBufferLen, ref pretJsonBufferLen);
                retJsonBuffer = Marshal.PtrToStringAnsi(buffer);
            }
            finally
            {
                
                Marshal.FreeHGlobal(buffer);
            }

            return ret;
        }
        public int BlueCave_setLEDBrightnessCtrl(string jsonBuffer)
        {
			
			int maxBufferLen = 2048;
            int ret = (int)ErrorCode.API_ERROR_CODE_INVALID;

            IntPtr buffer = Marshal.AllocHGlobal(maxBufferLen);

            try
            {
                DUTUtil.RtlZeroMemory(buffer, maxBufferLen);
                // The JSON string is marshalled directly to the native setter together with hDUT,
                // and its status becomes the return value.
                ret = DUTUtil.NativeMethods.DUT_BlueCave_SetLEDBrightnessCtrl(this.hDUT, jsonBuffer);
            }
            finally
            {
				
                Marshal.FreeHGlobal(buffer);
            }

            return ret;
        }

    }
}
