/*
 * Wraps native device calls that read and write account, language, LED, wake-voice and related
 * settings, either as integers or as JSON text. Every method returns the native int status
 * unchanged. Instance methods pass the hDUT field first, while the two ACCOUNTBIND methods are
 * static and name a host by IP, port and protocol instead. Calls that only send values forward
 * straight to NativeMethods. Calls that return text share one pattern: allocate an unmanaged
 * buffer, zero it, let the native side fill it, copy it out as ANSI text, and free it in finally;
 * some copy only on status 0, others copy regardless.
 */
using System;
using System.Runtime.InteropServices;

namespace SelnoNia
{
    public partial class DUTUtil
    {
        /// <summary>
        /// Reads JSON text into an 8 * 1024 = 8192 byte unmanaged buffer; on a nonzero status it
        /// returns at once, so retJsonBuffer keeps whatever value the caller passed in.
        /// </summary>
        public int AVSLWA_getMetadata(ref String retJsonBuffer)
        {

            uint retJsonBufferLen = 0;
            int retJsonBufferSize = 8 * 1024;
            int result = -1;

            // Allocated before the try, so a failed allocation throws without reaching finally;
            // once allocation succeeds, finally frees the buffer on every path, including the
            // early return below.
            IntPtr retJsonBufferPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(retJsonBufferSize);
            try
            {
                // Zero-filling the whole buffer means that if the native side writes nothing,
                // PtrToStringAnsi meets a terminator at offset 0 and yields an empty string.
                RtlZeroMemory(retJsonBufferPtr, retJsonBufferSize);
                // The capacity passed is the same 8192 bytes that were allocated, cast to uint for
                // the native signature.
                result = NativeMethods.DUT_AVSLWA_GetMetadata(
                                   hDUT, retJsonBufferPtr, (uint)retJsonBufferSize, ref retJsonBufferLen);
                // Status 0 counts as success; any other value goes back to the caller untouched.
                if (result != 0)
                    return result;
                // The text ends at the first zero byte in the buffer; retJsonBufferLen plays no
                // part in where the string stops.
                retJsonBuffer = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(retJsonBufferPtr);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(retJsonBufferPtr);
            }

            // Reached only with result equal to 0, since every nonzero status returned earlier.
            return result;
        }

        /// <summary>
        /// Forwards the caller's JSON text as is, with no check of its content here.
        /// </summary>
        public int AVSLWA_setAuthCode(String jsonBuffer)
        {
            return NativeMethods.DUT_AVSLWA_SetAuthCode(
                                   hDUT, jsonBuffer);
        }

        public int AVSLWA_setPlayVoiceTips(UInt32 type, String voiceTipsLan)
        {
            return NativeMethods.DUT_AVSLWA_SetPlayVoiceTips(
                                   hDUT, type, voiceTipsLan);
        }

        /// <summary>
        /// Sends mode and language, then reads a JSON reply into an 8192 byte buffer, with the same
        /// early return on a nonzero status as AVSLWA_getMetadata.
        /// </summary>
        public int AVSLWA_setAVSLanguage(UInt32 mode, string language, ref string retJsonBuffer)
        {
            uint retJsonBufferLen = 0;
            int retJsonBufferSize = 8 * 1024;
            int result = -1;

            IntPtr retJsonBufferPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(retJsonBufferSize);
            try
            {
                RtlZeroMemory(retJsonBufferPtr, retJsonBufferSize);
                result = NativeMethods.DUT_AVSLWA_SetAVSLanguage(
                                   hDUT, mode, language, retJsonBufferPtr, (uint)retJsonBufferSize, ref retJsonBufferLen);
                // On failure retJsonBuffer is left as the caller passed it, and finally still
                // frees the buffer.
                if (result != 0)
                    return result;
                retJsonBuffer = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(retJsonBufferPtr);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(retJsonBufferPtr);
            }

            return result;
        }

        /// <summary>
        /// Uses a smaller 1024 byte buffer and has no status check before the copy.
        /// </summary>
        public int AVSLWA_getAVSLanguageList(ref String retJsonBuffer)
        {

            uint retJsonBufferLen = 0;
            int retJsonBufferSize = 1024;
            int result = -1;

            IntPtr retJsonBufferPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(retJsonBufferSize);
            try
            {
                RtlZeroMemory(retJsonBufferPtr, retJsonBufferSize);
                result = NativeMethods.DUT_AVSLWA_GetAVSLanguageList(
                                   hDUT, retJsonBufferPtr, (uint)retJsonBufferSize, ref retJsonBufferLen);
                // Runs whatever result is, so retJsonBuffer is overwritten on any status, with an
                // empty string if the native side wrote nothing into the zeroed buffer.
                retJsonBuffer = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(retJsonBufferPtr);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(retJsonBufferPtr);
            }

            return result;
        }

        public int AVSLWA_setAccountDeRegister()
        {
            return NativeMethods.DUT_AVSLWA_SetAccountDeRegister(
                                   hDUT);
        }

        /// <summary>
        /// registered is filled by the native call through the reference; the wrapper adds only the
        /// handle.
        /// </summary>
        public int AVSLWA_getDeviceRegisterStatus(ref UInt32 registered)
        {
            return NativeMethods.DUT_AVSLWA_GetDeviceRegisterStatus(
                                   hDUT, ref registered);
        }

        /// <summary>
        /// Same shape as AVSLWA_getMetadata but with 1024 bytes: a nonzero status returns before
        /// retJsonBuffer is touched.
        /// </summary>
        public int AVSLWA_getUserCode(ref String retJsonBuffer)
        {

            uint retJsonBufferLen = 0;
            int retJsonBufferSize = 1024;
            int result = -1;

            IntPtr retJsonBufferPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(retJsonBufferSize);
            try
            {
                RtlZeroMemory(retJsonBufferPtr, retJsonBufferSize);
                result = NativeMethods.DUT_AVSLWA_GetUserCode(
                                   hDUT, retJsonBufferPtr, (uint)retJsonBufferSize, ref retJsonBufferLen);
                if (result != 0)
                    return result;
                retJsonBuffer = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(retJsonBufferPtr);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(retJsonBufferPtr);
            }

            return result;
        }

        public int AVSLWA_getAVSServiceReady(ref UInt32 serviceReady)
        {
            return NativeMethods.DUT_AVSLWA_GetAVSServiceReady(
                                   hDUT, ref serviceReady);
        }

        /// <summary>
        /// All three values come back through references filled by one native call.
        /// </summary>
        public int AVSLWA_getLEDStatus(ref UInt32 ctrlmode_enable, ref UInt32 nightmode_enable, ref UInt32 bright_level)
        {
            return NativeMethods.DUT_AVSLWA_GetLEDStatus(
                                   hDUT, ref ctrlmode_enable, ref nightmode_enable, ref bright_level);
        }

        /// <summary>
        /// type, onOff and level go to the native side unchanged, with no range check here.
        /// </summary>
        public int AVSLWA_SetLEDStatus(UInt32 type, UInt32 onOff, UInt32 level)
        {
            return NativeMethods.DUT_AVSLWA_SetLEDStatus(
                                   hDUT, type, onOff, level);
        }

        /// <summary>
        /// 1024 byte buffer; the text is copied out regardless of status.
        /// </summary>
        public int AVSLWA_getSpotifyState(ref String retJsonBuffer)
        {

            uint retJsonBufferLen = 0;
            int retJsonBufferSize = 1024;
            int result = -1;

            IntPtr retJsonBufferPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(retJsonBufferSize);
            try
            {
                RtlZeroMemory(retJsonBufferPtr, retJsonBufferSize);
                result = NativeMethods.DUT_AVSLWA_GetSpotifyState(
                                   hDUT, retJsonBufferPtr, (uint)retJsonBufferSize, ref retJsonBufferLen);
                retJsonBuffer = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(retJsonBufferPtr);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(retJsonBufferPtr);
            }

            return result;
        }

        /// <summary>
        /// Sends displayName to the native side and reads nothing back; only the status is
        /// returned.
        /// </summary>
        public int AVSLWA_getSpotifyDisplayName(String displayName)
        {
            return NativeMethods.DUT_AVSLWA_SetSpotifyDisplayName(
                                   hDUT, displayName);
        }

        public int AVSLWA_setInitReStart()
        {
            return NativeMethods.DUT_AVSLWA_SetInitReStart(
                                   hDUT);
        }

        public int AVSLWA_setSpotifyPlayback(UInt32 playbackButton)
        {
            return NativeMethods.DUT_AVSLWA_SetSpotifyPlayback(
                                   hDUT, playbackButton);
        }

        /// <summary>
        /// 1024 byte buffer, copied out regardless of status, like AVSLWA_getSpotifyState.
        /// </summary>
        public int AVSLWA_getDTSMode(ref String retJsonBuffer)
        {

            uint retJsonBufferLen = 0;
            int retJsonBufferSize = 1024;
            int result = -1;

            IntPtr retJsonBufferPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(retJsonBufferSize);
            try
            {
                RtlZeroMemory(retJsonBufferPtr, retJsonBufferSize);
                result = NativeMethods.DUT_AVSLWA_GetDTSMode(
                                   hDUT, retJsonBufferPtr, (uint)retJsonBufferSize, ref retJsonBufferLen);
                retJsonBuffer = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(retJsonBufferPtr);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(retJsonBufferPtr);
            }

            return result;
        }

        public int AVSLWA_setDTSMode(UInt32 dtsMode)
        {
            return NativeMethods.DUT_AVSLWA_SetDTSMode(
                                   hDUT, dtsMode);
        }

        
        /// <summary>
        /// 0x1000 is 4096 bytes; the text is copied whether or not the status is 0.
        /// </summary>
        public int AVSLWA_getWakeVoiceState(ref String retJsonBuffer)
        {

            uint retJsonBufferLen = 0;
            int retJsonBufferSize = 0x1000;
            int result = -1;

            IntPtr retJsonBufferPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(retJsonBufferSize);
            try
            {
                RtlZeroMemory(retJsonBufferPtr, retJsonBufferSize);
                result = NativeMethods.DUT_AVSLWA_GetWakeVoiceState(
                                   hDUT, retJsonBufferPtr, (uint)retJsonBufferSize, ref retJsonBufferLen);
                // With no status check, a caller must look at the returned int before trusting
                // retJsonBuffer.
                retJsonBuffer = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(retJsonBufferPtr);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(retJsonBufferPtr);
            }

            return result;
        }

        /// <summary>
        /// Both the wake voice type and the enable flag are passed through as raw UInt32 values.
        /// </summary>
        public int AVSLWA_setWakeVoiceState(UInt32 wake_voice_type, UInt32 enable)
        {
            return NativeMethods.DUT_AVSLWA_SetWakeVoiceState(
                                   hDUT, wake_voice_type, enable);
        }

        public int AURA_setLEDEnable(UInt32 enable)
        {
            return NativeMethods.DUT_AURA_SetLEDEnable(
                                   hDUT, enable);
        }

        /// <summary>
        /// 4096 byte buffer, zeroed first and copied regardless of status.
        /// </summary>
        public int AURA_getLEDRGBState(ref String retJsonBuffer)
        {

            uint retJsonBufferLen = 0;
            int retJsonBufferSize = 0x1000;
            int result = -1;

            IntPtr retJsonBufferPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(retJsonBufferSize);
            try
            {
                RtlZeroMemory(retJsonBufferPtr, retJsonBufferSize);
                result = NativeMethods.DUT_AURA_GetLEDRGBState(
                                   hDUT, retJsonBufferPtr, (uint)retJsonBufferSize, ref retJsonBufferLen);
                retJsonBuffer = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(retJsonBufferPtr);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(retJsonBufferPtr);
            }

            return result;
        }

        public int AURA_setLEDRGBState(String jsonBuffer)
        {
            return NativeMethods.DUT_AURA_SetLEDRGBState(
                                   hDUT, jsonBuffer);
        }

        /// <summary>
        /// onoff is written by the native call through the reference.
        /// </summary>
        public int AMAS_getCapLEDOnOff(ref UInt32 onoff)
        {
            return NativeMethods.DUT_AMAS_GetCapLEDOnOff(
                                   hDUT, ref onoff);
        }

        public int AMAS_setCapLEDOnOff(UInt32 onoff)
        {
            return NativeMethods.DUT_AMAS_SetCapLEDOnOff(
                                   hDUT, onoff);
        }

        /// <summary>
        /// re_mac is passed as a string ahead of the output buffer; the 4096 byte reply is copied
        /// out whatever the status.
        /// </summary>
        public int AMAS_getREPreferableAP(string re_mac, ref string retJsonBuffer)
        {

            uint retJsonBufferLen = 0;
            int retJsonBufferSize = 0x1000;
            int result = -1;

            IntPtr retJsonBufferPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(retJsonBufferSize);
            try
            {
                // Zeroing matters here too, because the copy below runs even when the native call
                // fails.
                RtlZeroMemory(retJsonBufferPtr, retJsonBufferSize);
                result = NativeMethods.DUT_AMAS_GetREPreferableAP(
                                   hDUT,
                                   re_mac, retJsonBufferPtr, (uint)retJsonBufferSize, ref retJsonBufferLen);
                retJsonBuffer = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(retJsonBufferPtr);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(retJsonBufferPtr);
            }

            return result;
        }

        public int AMAS_setREPreferableAP(string re_mac, String jsonBuffer)
        {
            return NativeMethods.DUT_AMAS_SetREPreferableAP(
                                   hDUT,
                                   re_mac, jsonBuffer);
        }

        /// <summary>
        /// enable is read back through the reference from the native side.
        /// </summary>
        public int AMAZON_getWSSEnable(ref UInt32 enable)
        {
            return NativeMethods.DUT_AMAZON_GetWSSEnable(
                                   hDUT, ref enable);
        }

        public int AMAZON_setWSSEnable(UInt32 enable)
        {
            return NativeMethods.DUT_AMAZON_SetWSSEnable(
                                   hDUT, enable);
        }

        /// <summary>
        /// 1024 byte buffer; the text is copied out regardless of status.
        /// </summary>
        public int AMAZON_getAlexaSkillUserID(ref String retJsonBuffer)
        {

            uint retJsonBufferLen = 0;
            int retJsonBufferSize = 1024;
            int result = -1;

            IntPtr retJsonBufferPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(retJsonBufferSize);
            try
            {
                RtlZeroMemory(retJsonBufferPtr, retJsonBufferSize);
                result = NativeMethods.DUT_AMAZON_GetAlexaSkillUserID(
                                   hDUT, retJsonBufferPtr, (uint)retJsonBufferSize, ref retJsonBufferLen);
                retJsonBuffer = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(retJsonBufferPtr);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(retJsonBufferPtr);
            }

            return result;
        }

        public int AMAZON_setAlexaSkillUserID(string re_mac, String jsonBuffer)
        {
            return NativeMethods.DUT_AMAZON_SetAlexaSkillUserID(
                                   hDUT, jsonBuffer);
        }

        /// <summary>
        /// Static, so it needs no instance and passes no hDUT: the host is named by hostIP,
        /// hostPort and protocolType, and waitfor_msec goes to the native call unchanged. The
        /// request goes out as jsonBuffer and the reply lands in a 4096 byte buffer.
        /// </summary>
        public static int ACCOUNTBIND_getRefreshToken(
            String hostIP,
            UInt32 hostPort,
            UInt32 protocolType,
            UInt32 waitfor_msec,
            String jsonBuffer,
            ref String retJsonBuffer
            )
        {
            uint retJsonBufferLen = 0;
            int retJsonBufferSize = 0x1000;
            int result = -1;

            IntPtr retJsonBufferPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(retJsonBufferSize);
            try
            {
                // Cleared before the call so an empty reply still yields a valid empty string.
                RtlZeroMemory(retJsonBufferPtr, retJsonBufferSize);
                result = NativeMethods.DUT_ACCOUNTBIND_GetRefreshToken(
                                   hostIP, hostPort, protocolType,
                                   waitfor_msec, jsonBuffer, retJsonBufferPtr, (uint)retJsonBufferSize, ref retJsonBufferLen);
                // Copied whatever result is, so a nonzero status can still come with partial or
                // empty text.
                retJsonBuffer = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(retJsonBufferPtr);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(retJsonBufferPtr);
            }

            return result;
        }

        /// <summary>
        /// Same parameters and buffer handling as ACCOUNTBIND_getRefreshToken; only the native
        /// entry point differs.
        /// </summary>
        public static int ACCOUNTBIND_getNewLoginToken(
            String hostIP,
            UInt32 hostPort,
            UInt32 protocolType,
            UInt32 waitfor_msec,
            String jsonBuffer,
            ref String retJsonBuffer
            )
        {
            uint retJsonBufferLen = 0;
            int retJsonBufferSize = 0x1000;
            int result = -1;

            IntPtr retJsonBufferPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(retJsonBufferSize);
            try
            {
                RtlZeroMemory(retJsonBufferPtr, retJsonBufferSize);
                result = NativeMethods.DUT_ACCOUNTBIND_GetNewLoginToken(
                                   hostIP, hostPort, protocolType,
                                   waitfor_msec, jsonBuffer, retJsonBufferPtr, (uint)retJsonBufferSize, ref retJsonBufferLen);
                // Copied whatever the status, so callers should check the return value before
                // parsing the reply.
                retJsonBuffer = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(retJsonBufferPtr);
            }
            finally
            {
                // Freed in finally, so an exception during the native call or the copy does not
                // leak the 4096 bytes.
                System.Runtime.InteropServices.Marshal.FreeHGlobal(retJsonBufferPtr);
            }

            return result;
        }

    }
}
