/*
 * Declares the managed side of one native library: a nested NativeMethods class of cdecl P/Invoke
 * imports, enums that give names to the integers passed through their int and uint parameters,
 * callback delegate types, and byte-packed structs that mirror native records. Most imports return
 * an int code, and DUT_RESULT names int codes with 0 as success. Most take an opaque IntPtr handle
 * first, while a few such as discovery, version text, JSON checking and the token calls take none.
 * Reads fill a caller-owned unmanaged buffer sized by a capacity argument and often report a
 * length through a ref uint. Writes pass an ANSI string, often named as JSON, or a ref byte that
 * points at a byte buffer.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace SelnoNia
{
    public partial class DUTUtil
    {
        private partial class NativeMethods
        {
            /// <summary>
            /// Every import names this one constant, so the library file is chosen in a single
            /// place. Binding is lazy: the runtime looks for the file and the symbol at the first
            /// call of each method. A missing file surfaces then as DllNotFoundException, and a
            /// missing export as EntryPointNotFoundException, not when DUTUtil loads. Because
            /// NativeMethods is private and nested, only code inside DUTUtil can reach these
            /// imports.
            /// </summary>
            const string DllName = "ASUSDUTUtil.dll";

            /// <summary>
            /// This is the first use of the read pattern that recurs throughout the file: an
            /// unmanaged pointer, its capacity in bytes as a uint, and a ref uint that receives a
            /// length. The caller owns the memory behind the pointer, for example a block from
            /// Marshal.AllocHGlobal, and must free it after reading. Because the length is passed
            /// by ref, its value on entry is visible to the native side too. The call takes no
            /// handle, only host, port, protocol and a wait in milliseconds.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_ACCOUNTBIND_GetNewLoginToken(string hostIP, uint hostPort, uint protocolType, uint waitfor_msec, string jsonBuffer, IntPtr retJsonBufferPtr, uint retJsonBufferSize, ref uint retJsonBufferLen);

            /// <summary>
            /// The parameter list is identical to the call above, so one helper that allocates,
            /// calls and reads back the JSON can serve both. Like that call, it needs no handle,
            /// because the host address and the protocol are passed directly.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_ACCOUNTBIND_GetRefreshToken(string hostIP, uint hostPort, uint protocolType, uint waitfor_msec, string jsonBuffer, IntPtr retJsonBufferPtr, uint retJsonBufferSize, ref uint retJsonBufferLen);

            /// <summary>
            /// The single result arrives through a ref uint. C# requires the variable to be
            /// definitely assigned before it is passed by ref, and whatever value it holds on entry
            /// is visible to the native code.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAS_GetCapLEDOnOff(IntPtr handle, ref uint onoff);

            /// <summary>
            /// Each string argument is converted to a temporary ANSI copy that exists only for the
            /// duration of the call. A null string arrives as a null pointer, not as an empty
            /// string. The two MAC strings are positional and have the same type, so the compiler
            /// cannot catch a swapped pair.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAS_GetDiagREStaTraffic(IntPtr handle, string mac_address, string re_sta_mac, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            /// <summary>
            /// maxBufferLen is the capacity in bytes of the block behind buffer. For example, with
            /// Marshal.AllocHGlobal(4096) the caller passes 4096u here and then reads at most that
            /// many bytes back.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAS_GetEthernetBackhaulConfig(IntPtr handle, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            /// <summary>
            /// label_mac is the only input besides the handle. The output uses the same buffer,
            /// capacity and ref length triple as the surrounding reads.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAS_GetEthernetPortStatus(IntPtr handle, string label_mac, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            /// <summary>
            /// Takes no input besides the handle. The three onboarding reads here share one
            /// signature, so a single delegate type over IntPtr, IntPtr, uint and ref uint could
            /// wrap any of them.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAS_GetOnboardingInfo(IntPtr handle, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAS_GetOnboardingList(IntPtr handle, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAS_GetOnboardingStatus(IntPtr handle, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            /// <summary>
            /// Read-only counterpart of the JSON setter that takes a binding client list further
            /// down. The data comes back as text in the caller's buffer and is not parsed here.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAS_GetREBindingClientList(IntPtr handle, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAS_GetReleaseNote(IntPtr handle, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            /// <summary>
            /// The matching setter takes a ref byte instead of a string. Data read here as text
            /// therefore has to be turned into bytes by the caller before it can be written back.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAS_GetReModeConfig(IntPtr handle, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            /// <summary>
            /// The parameter names differ from the buffer, maxBufferLen and pretJsonBufferLen
            /// reads, but the marshalled shape is the same: a pointer, a uint capacity, and a
            /// pointer to a uint.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAS_GetREPreferableAP(IntPtr handle, string re_mac, IntPtr retJsonBufferPtr, uint retJsonBufferSize, ref uint retJsonBufferLen);

            /// <summary>
            /// A pure write: the JSON goes in and only the int code comes back, so no buffer needs
            /// to be allocated.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAS_OnboardingForNewRE(IntPtr handle, string jsonBuffer);

            /// <summary>
            /// Set counterpart of the ref uint read above. Here the uint is passed by value, so
            /// nothing flows back except the return code.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAS_SetCapLEDOnOff(IntPtr handle, uint onoff);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAS_SetEthernetBackhaulConfig(IntPtr handle, string jsonBuffer);

            /// <summary>
            /// model_name and fw_version are both strings in a fixed order. Swapping them still
            /// compiles, so the order has to be checked against this declaration.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAS_SetGrabReleaseNote(IntPtr handle, string model_name, string fw_version);

            /// <summary>
            /// Mixes a uint flag, a MAC string and a uint ob_path. The two uints are separated by
            /// the string, which makes an accidental swap between them less likely but still
            /// possible.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAS_SetOnboardingRESelected(IntPtr handle, uint enable, string new_re_mac, uint ob_path);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAS_SetREBindingClientList(IntPtr handle, string jsonBuffer);

            /// <summary>
            /// block_time_sec is unsigned, so an int that is negative wraps when it is cast
            /// unchecked. For example, (uint)(-1) becomes 4294967295, not zero.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAS_SetREForceRoamingClient(IntPtr handle, string re_mac, string client_mac, uint block_time_sec, string target_ap_mac);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAS_SetREFuncConfig(IntPtr handle, string re_mac, string jsonBuffer);

            /// <summary>
            /// led_ctrl_mode is a uint that can carry a combination of AIMESH_RE_LED_CTRL bits. For
            /// example, ON_OFF | BRIGHTNESS is 4 + 8 = 12, and it is passed as (uint)12.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAS_SetRELEDConfig(IntPtr handle, string re_mac_list, uint led_ctrl_mode, string jsonBuffer);

            /// <summary>
            /// A ref byte sends the address of one managed byte. When a caller passes array[0], the
            /// native side receives the start of the array, pinned for the call. No length travels
            /// with it, so any end marker the native side relies on has to be inside the bytes.
            /// This lets the caller pick the text encoding itself, unlike a string parameter, which
            /// is always converted to ANSI.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAS_SetReModeConfig(IntPtr handle, ref byte buffer2);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAS_SetREPreferableAP(IntPtr handle, string re_mac, string jsonBuffer);

            /// <summary>
            /// A list of MACs travels as one string. How the entries are separated is decided by
            /// the caller's text, not by this signature.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAS_SetREReboot(IntPtr handle, string re_mac_list);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAS_SetREReconnect(IntPtr handle, string jsonBuffer);

            /// <summary>
            /// Takes JSON, not a MAC, to pick the target. Any addressing data therefore has to be
            /// placed inside that JSON.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAS_SlaveResetToDefault(IntPtr handle, string jsonBuffer);

            /// <summary>
            /// Only the handle is passed. Any effect of the call can be seen only through the int
            /// code or through later reads.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAS_TriggerOnboarding(IntPtr handle);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAZON_GetAlexaSkillUserID(IntPtr handle, IntPtr retJsonBufferPtr, uint retJsonBufferSize, ref uint retJsonBufferLen);

            /// <summary>
            /// A uint flag is read through a ref. The matching setter a few lines below takes the
            /// uint by value.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAZON_GetWSSEnable(IntPtr handle, ref uint enable);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAZON_SetAlexaSkillUserID(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AMAZON_SetWSSEnable(IntPtr handle, uint enable);

            /// <summary>
            /// The state comes back as JSON text, while the matching enable switch below is a plain
            /// uint. The on/off state and the colour state are therefore written through separate
            /// calls.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AURA_GetLEDRGBState(IntPtr handle, IntPtr retJsonBufferPtr, uint retJsonBufferSize, ref uint retJsonBufferLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AURA_SetLEDEnable(IntPtr handle, uint enable);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AURA_SetLEDRGBState(IntPtr handle, string jsonBuffer);

            /// <summary>
            /// The language list is read into a caller buffer. The language setter further down
            /// both writes a language and fills another buffer in the same call.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AVSLWA_GetAVSLanguageList(IntPtr handle, IntPtr retJsonBufferPtr, uint retJsonBufferSize, ref uint retJsonBufferLen);

            /// <summary>
            /// serviceReady is a uint. AVS_SERVICE_STATE names 0 and 1 for this kind of value, and
            /// a cast is needed to treat it as that enum.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AVSLWA_GetAVSServiceReady(IntPtr handle, ref uint serviceReady);

            /// <summary>
            /// registered is one uint read by ref. The call has no buffer, so nothing beyond that
            /// number and the int code comes back.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AVSLWA_GetDeviceRegisterStatus(IntPtr handle, ref uint registered);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AVSLWA_GetDTSMode(IntPtr handle, IntPtr retJsonBufferPtr, uint retJsonBufferSize, ref uint retJsonBufferLen);

            /// <summary>
            /// Three separate uints come back in one call, in the order ctrlmode_enable,
            /// nightmode_enable, bright_level. All three are ref uint, so the compiler will not
            /// flag arguments passed in the wrong order.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AVSLWA_GetLEDStatus(IntPtr handle, ref uint ctrlmode_enable, ref uint nightmode_enable, ref uint bright_level);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AVSLWA_GetMetadata(IntPtr handle, IntPtr retJsonBufferPtr, uint retJsonBufferSize, ref uint retJsonBufferLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AVSLWA_GetSpotifyState(IntPtr handle, IntPtr retJsonBufferPtr, uint retJsonBufferSize, ref uint retJsonBufferLen);

            /// <summary>
            /// Same read shape as the neighbouring calls. The code text is returned in the caller's
            /// buffer, not as a managed string.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AVSLWA_GetUserCode(IntPtr handle, IntPtr retJsonBufferPtr, uint retJsonBufferSize, ref uint retJsonBufferLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AVSLWA_GetWakeVoiceState(IntPtr handle, IntPtr retJsonBufferPtr, uint retJsonBufferSize, ref uint retJsonBufferLen);

            /// <summary>
            /// Handle-only call with no data in or out besides the int code.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AVSLWA_SetAccountDeRegister(IntPtr handle);

            /// <summary>
            /// The auth code goes in as an ANSI string copied for the call. Characters outside the
            /// current ANSI code page are best-fit mapped or replaced during that conversion.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AVSLWA_SetAuthCode(IntPtr handle, string jsonBuffer);

            /// <summary>
            /// Both writes and reads. mode is a uint holding an AVS_LANGUAGE_MODE value, 0 for init
            /// and 1 for change, and the result lands in the caller's buffer. The enum must be cast
            /// to uint at the call site.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AVSLWA_SetAVSLanguage(IntPtr handle, uint mode, string language, IntPtr retJsonBufferPtr, uint retJsonBufferSize, ref uint retJsonBufferLen);

            /// <summary>
            /// dtsMode takes an AVS_DTS_SITUATION_MODE value cast to uint: 0 for the default mode
            /// and 1 for the wide mode.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AVSLWA_SetDTSMode(IntPtr handle, uint dtsMode);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AVSLWA_SetInitReStart(IntPtr handle);

            /// <summary>
            /// type, onOff and level are uints in this order. type fits AVS_LED_CTRL_TYPE (0 to 2)
            /// and onOff fits AVS_LED_CTRL_ACT (0 off, 1 on), each cast to uint.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AVSLWA_SetLEDStatus(IntPtr handle, uint type, uint onOff, uint level);

            /// <summary>
            /// type carries an AVS_VOICE_TIPS_TYPE value from 0 to 2, and voiceTipsLan is converted
            /// to ANSI for the call.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AVSLWA_SetPlayVoiceTips(IntPtr handle, uint type, string voiceTipsLan);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AVSLWA_SetSpotifyDisplayName(IntPtr handle, string displayName);

            /// <summary>
            /// playbackButton carries one of the four values of the playback button enum below, 0
            /// to 3, cast to uint.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AVSLWA_SetSpotifyPlayback(IntPtr handle, uint playbackButton);

            /// <summary>
            /// wake_voice_type is a uint for AVS_WAKE_VOICE_TYPE, and enable is a second uint. The
            /// two are adjacent and of the same type, so their order matters.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_AVSLWA_SetWakeVoiceState(IntPtr handle, uint wake_voice_type, uint enable);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_BlueCave_GetLEDBrightnessCtrl(IntPtr handle, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_BlueCave_GetWaveReady(IntPtr handle, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            /// <summary>
            /// The write side takes JSON text, while the read above returns JSON into a caller
            /// buffer. The same text format can therefore round-trip only through a managed string.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_BlueCave_SetLEDBrightnessCtrl(IntPtr handle, string jsonBuffer);

            /// <summary>
            /// Takes a ref byte like the mode setter above, so the caller supplies encoded bytes
            /// rather than a string.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_BlueCave_SetWirelessConfig(IntPtr handle, ref byte buffer2);

            /// <summary>
            /// Both account strings are ANSI-converted copies. Passwords with characters outside
            /// the current code page reach the native side altered by best-fit mapping or
            /// replacement.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_ChangeLoginAccount(IntPtr handle, string new_username, string new_password);

            /// <summary>
            /// band and channel are signed ints here, unlike the uint band parameters used by other
            /// wireless calls. ptr is an unmanaged pointer whose memory the caller owns for at
            /// least the duration of the call.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_CheckPAPAuth(IntPtr handle, int band, int channel, IntPtr ptr);

            /// <summary>
            /// result is a signed int passed by ref. PAP_AUTH names 1 to 3 for this kind of value,
            /// and 0 has no name there.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_CheckPAPAuthResult(IntPtr handle, ref int result);

            /// <summary>
            /// Two uints, pap0 and pap1, come back by ref in that order.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_DetectPAPConnected(IntPtr handle, ref uint pap0, ref uint pap1);

            /// <summary>
            /// The out value is named as a count, not a byte length. If the buffer holds
            /// consecutive SCANRESULT_INFO records, each step is Marshal.SizeOf of that struct,
            /// which depends on process bitness because of its IntPtr field.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_GetAPList(IntPtr handle, IntPtr ptr, uint allocat_mem_length, ref uint result_cnt);

            /// <summary>
            /// band is a signed int here, while several later band parameters are uint. The same
            /// enum or number needs a different cast depending on the import.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_GetRadioOnOff(IntPtr handle, int band, ref uint flag);

            /// <summary>
            /// rssi is a signed int passed by ref, so negative readings arrive intact. A uint here
            /// would wrap them into large positive numbers.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_GetRoamingAssist(IntPtr handle, int band, ref int rssi);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_FirmwareCheck(IntPtr handle);

            /// <summary>
            /// Read-shaped status call. HIVE_FIRMWARE_UPGRADE_STATUS names 0 to 8 for firmware
            /// states, but this call returns text in a buffer, not a number.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_FirmwareCheckStatus(IntPtr handle, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_FirmwareUpgrade(IntPtr handle);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_FirmwareUpgradeStatus(IntPtr handle, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            /// <summary>
            /// mode_type is a uint. LYRA_AIMESH_MODE numbers its two members 0 and 1 for this kind
            /// of value.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_GetAiMeshModeType(IntPtr handle, ref uint mode_type);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_GetAllClientList(IntPtr handle, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_GetAth1Chan(IntPtr handle, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_GetCapBackhaulBlock(IntPtr handle, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_GetClientList(IntPtr handle, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_GetDeviceAlias(IntPtr handle, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_GetEthBackhaul(IntPtr handle, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_GetGroupId(IntPtr handle, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            /// <summary>
            /// Returns two outputs: the enable flag by ref and the schedule as JSON in the caller
            /// buffer. The matching setter below takes the same pair, with enable passed by value.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_GetLedSchedule(IntPtr handle, ref uint enable, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_GetLedUserDefinition(IntPtr handle, ref uint enable, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_GetNetworkTopology(IntPtr handle, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_GetUserPlace(IntPtr handle, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_GetWanPort(IntPtr handle, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_GetWanStatus(IntPtr handle, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_GetWirelessClientFromNode(IntPtr handle, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            /// <summary>
            /// A uint enable passed by value, with no output.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_GUIAccessMechanism(IntPtr handle, uint enable);

            /// <summary>
            /// Addresses the target by one MAC string, unlike most setters around it, which take
            /// JSON.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_RemoveSlave(IntPtr handle, string mac);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_SetAth1Chan(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_SetCapBackhaulBlock(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_SetDeviceAlias(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_SetGroupId(IntPtr handle, string jsonBuffer);

            /// <summary>
            /// Takes enable by value and the schedule as JSON, mirroring the two outputs of the
            /// read above.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_SetLedSchedule(IntPtr handle, uint enable, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_SetLedUserDefinition(IntPtr handle, uint enable, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_SetUserPlace(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_Hive_SetWanPort(IntPtr handle, string jsonBuffer);

            /// <summary>
            /// Same signature as the PAP connection check above, with two ref uints. A wrong import
            /// swapped in would still compile, so the method name is the only guard.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_LinkQuality(IntPtr handle, ref uint pap0, ref uint pap1);

            /// <summary>
            /// Handle-only. It takes no file name and no callback, so it cannot say which transfer
            /// it targets beyond the handle.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_AbortFileTransfer(IntPtr handle);

            /// <summary>
            /// type and index are uints in this order. type fits VPNC_TYPE, where 0 to 2 name
            /// single kinds and 3 names all of them.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_ActivateVPNClient(IntPtr handle, uint type, uint index);

            /// <summary>
            /// cloud_type and sync_rule are single bytes. They share their names with
            /// SMARTSYNC_INFO fields, whose comments give 0 and 1 as the values. The two strings
            /// between them are credentials and are converted to ANSI.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_AddSmartSync(IntPtr handle, byte cloud_type, string username, string password, byte sync_rule, string sync_path);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_AddVPNClient(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_BWDPI_ClientList(IntPtr handle, IntPtr ip_retJsonBuffer, uint iBufferLength, ref uint needLength);

            /// <summary>
            /// Returns an enable flag by ref and a JSON buffer at once. The buffer's capacity is
            /// iBufferLength, and needLength receives a length.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_BWDPI_Status(IntPtr handle, ref uint enable, IntPtr ip_retJsonBuffer, uint iBufferLength, ref uint needLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_ChangeLoginAccount(IntPtr handle, string new_username, string new_password);

            /// <summary>
            /// Returns one uint by ref. The next import returns the same subject as JSON in a
            /// caller buffer, so both shapes are available.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_CheckBriveriaModel(IntPtr handle, ref uint retBriveriaModel);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_CheckBriveriaModel2Json(IntPtr handle, IntPtr pbuffer, uint ret_length, ref uint real_length);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_CleanAllOffLineClientList(IntPtr handle);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_CleanOAuthBinding(IntPtr handle);

            /// <summary>
            /// Removes one client by MAC, while the call just above clears all of them with only
            /// the handle.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_CleanSingleOffLineClientList(IntPtr handle, string macAddress);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_ClearClientListIcon(IntPtr handle, string mac_address);

            /// <summary>
            /// type is a uint for VPNC_TYPE. Passing VPNC_TYPE_ALL, which is 3, selects all kinds
            /// at once.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_ClearVPNClientList(IntPtr handle, uint type);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_ClientList(IntPtr handle, IntPtr infobufptr, uint length, ref uint neededLength);

            /// <summary>
            /// The callback is marshalled to a native function pointer that stays valid only while
            /// the delegate object is reachable. During the call, the argument keeps it alive. If
            /// native code can call it after this method returns, the caller has to hold a
            /// reference, for example in a field, or the collector may reclaim it. The filename
            /// string is ANSI-converted.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_Config_Download(IntPtr handle, string filename, FileTransferProgressCallback configDownloadProgressCB);

            /// <summary>
            /// Same shape and callback rules as the download above. filename names a local file,
            /// and its ANSI conversion can alter characters the code page lacks.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_Config_Upload(IntPtr handle, string filename, FileTransferProgressCallback configUploadProgressCB);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_DeactivateVPNClient(IntPtr handle);

            /// <summary>
            /// event_id and timestamp are both strings, so the timestamp travels as text, not as a
            /// number.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_DelNotification(IntPtr handle, string event_id, string timestamp);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_DelSmartSync(IntPtr handle);

            /// <summary>
            /// Deletes by type and index, both uint. index is a plain number with no range check on
            /// this side.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_DelVPNClient(IntPtr handle, uint type, uint index);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_DHCPLeaseList(IntPtr handle, IntPtr ip_retJsonBuffer, uint iBufferLength, ref uint needLength);

            /// <summary>
            /// Uses signed ints for the two enables and the protocol type, unlike the uint flags
            /// elsewhere. Values from uint sources need an explicit cast.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_EnableAiCloud(IntPtr handle, int enable_ddns_service, int enable_webdav_service, string ddns_hostname, int webdav_protocols_type);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_EnableClientList(IntPtr handle, uint enable);

            /// <summary>
            /// A uint enable passed by value.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_EnableDownloadMaster(IntPtr handle, uint enable);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_EnableXSetting(IntPtr handle);

            /// <summary>
            /// Handle-only call. Nothing in the signature limits what it affects besides the
            /// handle.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_FactoryDefault(IntPtr handle);

            /// <summary>
            /// Capacity is an int, and there is no ref length out. The only way to know where the
            /// result ends is to examine the buffer contents themselves.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_FirmwareExtNumber(IntPtr handle, IntPtr pInBuffer, int bufferLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_FirmwareInfo(IntPtr handle, IntPtr pInBuffer, int bufferLength);

            /// <summary>
            /// timeout_sec is in seconds, unlike the millisecond waits on the discovery calls. The
            /// progress callback follows the same lifetime rule as the config transfers above.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_FirmwareUpgrade(IntPtr handle, string filename, uint timeout_sec, FileTransferProgressCallback firmwareUploadProgressCB);

            /// <summary>
            /// With no EntryPoint set, the method name is the symbol that is looked up, and that
            /// lookup is case- and spelling-exact. Renaming this method to a corrected spelling
            /// would throw EntryPointNotFoundException at its first call.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_FixLanIPconfict(IntPtr handle);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_Get_ASUS_EULA(IntPtr handle, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_Get_TM_EULA(IntPtr handle, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            /// <summary>
            /// retLevel is a ref byte. A single byte variable gives the native side exactly one
            /// byte to write, while array[0] would give it the address of the whole array.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetAiHomeAPILevelExt(IntPtr handle, ref byte retLevel);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetAiProtectionFilter(IntPtr handle, ref uint enable, IntPtr pbuffer, uint ret_length, ref uint real_length);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetAiProtectionIPSReport(IntPtr handle, IntPtr ip_retJsonBuffer, uint iBufferLength, ref uint needLength);

            /// <summary>
            /// Same buffer, capacity and ref length shape, with the parameters named bufLen and
            /// outlen.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetAllAPILevel(IntPtr handle, IntPtr pInBuffer, uint bufLen, ref uint outlen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetAllClientList(IntPtr handle, IntPtr infobufptr, uint length, ref uint neededLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetAPList(IntPtr handle, IntPtr ip_retJsonBuffer, uint iBufferLength, ref uint needLength);

            /// <summary>
            /// A uint flag by ref, paired with a by-value setter further down.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetAutoChannelSelDFS(IntPtr handle, ref uint enable);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetBandwidthMonitor(IntPtr handle, IntPtr ip_retJsonBuffer, uint iBufferLength, ref uint needLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetBandwidthMonitorMode(IntPtr handle, ref uint enable);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetBlockAllDeviceState(IntPtr handle, ref uint enable);

            /// <summary>
            /// Reads channel data without a band argument. The next import adds a uint band before
            /// the buffer.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetChannelSpec(IntPtr handle, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            /// <summary>
            /// band is a uint here, while DUT_GetRadioOnOff and DUT_CheckPAPAuth take a signed int
            /// band.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetChannelSpecListBCM(IntPtr handle, uint band, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            /// <summary>
            /// Returns four things at once: image_type, the image bytes in pbuffer up to
            /// buffer_length, ret_image_size and ret_crcsum. image_type is a uint, and IMAGE_TYPE
            /// names 0 to 6 for such codes.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetClientListIcon(IntPtr handle, string mac_address, ref uint image_type, IntPtr pbuffer, uint buffer_length, ref uint ret_image_size, ref uint ret_crcsum);

            /// <summary>
            /// client_mac_list is one string carrying all requested MACs. The reply is JSON in the
            /// caller buffer.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetClientListIconMD5(IntPtr handle, string client_mac_list, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetClientListName(IntPtr handle, IntPtr pInBuffer, uint bufLen, ref uint outlen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetClientListONOFF(IntPtr handle, ref uint enable);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetCNBoostModeEnable(IntPtr handle, ref uint enable);

            /// <summary>
            /// Takes no handle: it works on cfg_file_path, a local path string converted to ANSI. A
            /// path with characters the code page lacks may therefore not open the intended file.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetConfigFileDecodeData(string cfg_file_path, string key_array, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            /// <summary>
            /// Two uints come back by ref, enable and interval_sec. The setter further down takes
            /// the same two by value in the same order.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetConnDiagRemoteLog(IntPtr handle, ref uint enable, ref uint interval_sec);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetCountryCode(IntPtr handle, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetDDNSConfig(IntPtr handle, IntPtr pbuffer, uint ret_length, ref uint real_length);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetDefaultNVRAM(IntPtr handle, string items, IntPtr pbuffer, uint ret_length, ref uint real_length);

            /// <summary>
            /// Five uints come back by ref. The addresses arrive as uints, which is the same form
            /// DUTUtil_InetNtoA accepts for turning an address into text.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetDetectWanIPConfig(IntPtr handle, ref uint IPAddress, ref uint GatewayIP, ref uint DNSIP, ref uint LeaseTime, ref uint ExpiresTime);

            /// <summary>
            /// status comes back as a uint alongside a text buffer. WAN_DETECT_STATUS names 0 to 5
            /// for detection states, reached by a cast.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetDetectWanStatus(IntPtr handle, ref uint status, IntPtr pInBuffer, uint bufLen, ref uint outlen);

            /// <summary>
            /// Same shape as the status read above, with a uint type in place of status.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetDetectWanType(IntPtr handle, ref uint type, IntPtr pInBuffer, uint bufLen, ref uint outlen);

            /// <summary>
            /// Capacity is an int with no length out, as with the firmware info reads.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetDeviceName(IntPtr handle, IntPtr pInBuffer, int bufferLength);

            /// <summary>
            /// The lowercase "get" in the name is part of the exported symbol that is looked up.
            /// conn_arch_mode takes a CONNECT_ARCHITECTURE_MODE value cast to uint: 0 for fronthaul
            /// and 1 for backhaul.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_getDiagEthTraffic(IntPtr handle, string mac_address, uint conn_arch_mode, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            /// <summary>
            /// Two MAC strings in a fixed order, mac_address first, then wifi_band_mac. Both are
            /// strings, so a swap compiles.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetDiagWiFiTraffic(IntPtr handle, string mac_address, string wifi_band_mac, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            /// <summary>
            /// Takes a capacity but returns no length, so the end of the data must be found in the
            /// buffer itself.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetDNSConfig(IntPtr handle, IntPtr pbuffer, uint ret_length);

            /// <summary>
            /// Returns two uint settings by ref plus JSON. The matching setter further down takes
            /// both by value, in the same order, plus JSON.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetDNSFilterConfig(IntPtr handle, ref uint filter_enable, ref uint filter_mode, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetDNSFilterModeList(IntPtr handle, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            /// <summary>
            /// Returns the dual-WAN enable flag by ref next to a JSON buffer.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetDualWanConfig(IntPtr handle, ref uint dualwan_enable, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            /// <summary>
            /// Two uints come back by ref, elink_mode_enable first and amas_disable second.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetELinkModeStatus(IntPtr handle, ref uint elink_mode_enable, ref uint amas_disable);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetEnableBandwidth160M(IntPtr handle, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetEncryptWifiResult(IntPtr handle, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetFeatureDefine(IntPtr handle, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            /// <summary>
            /// Writes a downloaded log to a local filename. The callback lifetime rule from the
            /// config download applies here too.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetFeedbackLog_Download(IntPtr handle, string filename, FileTransferProgressCallback feedbackLogDownloadProgressCB);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetFTPAnonymousLogin(IntPtr handle, ref uint anonymous_enable);

            /// <summary>
            /// Capacity is an int with no length out.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetFTPService(IntPtr handle, IntPtr pInBuffer, int bufferLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetGroupTimeQuotaProfileList(IntPtr handle, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetGroupTimeQuotaTodayList(IntPtr handle, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            /// <summary>
            /// group_name selects the group and is converted to ANSI. The three group reads here
            /// share this exact signature.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetGroupTimeQuotaUsedFlowInDay(IntPtr handle, string group_name, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetGroupTimeQuotaUsedStateInDay(IntPtr handle, string group_name, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetGroupTimeQuotaUsedTimeInWeek(IntPtr handle, string group_name, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            /// <summary>
            /// wlanif_index and guestif_index are adjacent uints in this order. The capacity is
            /// uint, but no length comes back.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetGuestWireless(IntPtr handle, uint wlanif_index, uint guestif_index, IntPtr infobufptr, uint length);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetHighEfficiencyFrame(IntPtr handle, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetHttpProtocol(IntPtr handle, IntPtr pbuffer, uint ret_length, ref uint real_length);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetHttpWANAccess(IntPtr handle, IntPtr ip_retJsonBuffer, uint iBufferLength, ref uint needLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetIFTTTPinCode(IntPtr handle, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetIPV6PlusPortDetect(IntPtr handle, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            /// <summary>
            /// bufferSize is the only capacity, and no length comes back. A colon-separated MAC in
            /// text form needs 17 characters plus a terminator, which is the 18 bytes APP_GET_INFO
            /// reserves for its LabelMac.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetLabelMacAddr(IntPtr handle, IntPtr pLabelMacAddr, uint bufferSize);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetLanHwaddr(IntPtr handle, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetLANIPTVConfig(IntPtr handle, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            /// <summary>
            /// iptv_lan_con_type is an input uint that fits IPTV_LAN_PORT_TYPE (0 or 1). wan_type
            /// is an output uint passed by ref, and JSON fills the buffer.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetLANIPTVMovistarConfig(IntPtr handle, uint iptv_lan_con_type, ref uint wan_type, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetLANIPTVProfile(IntPtr handle, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetLEDGScheme(IntPtr handle, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetLoginTokenInfo(IntPtr handle, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetMacFilter(IntPtr handle, IntPtr ip_retJsonBuffer, uint iBufferLength, ref uint needLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetMacFilterList(IntPtr handle, IntPtr ip_retJsonBuffer, uint iBufferLength, ref uint needLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetMacFilterMode(IntPtr handle, IntPtr ip_retJsonBuffer, uint iBufferLength, ref uint needLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetManuallyAssignIP(IntPtr handle, ref uint enable, IntPtr ip_retJsonBuffer, uint iBufferLength, ref uint needLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetMediaBridgeModeConfig(IntPtr handle, IntPtr ip_retJsonBuffer, uint iBufferLength, ref uint needLength);

            /// <summary>
            /// buffer_len is the capacity, and no length comes back.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetModelname(IntPtr handle, IntPtr pbuffer, uint buffer_len);

            /// <summary>
            /// save_filename is a local path converted to ANSI, and the progress callback has the
            /// same lifetime rule as the other transfers.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetNetworkToolStatLogFile(IntPtr handle, string save_filename, FileTransferProgressCallback feedbackLogDownloadProgressCB);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetNoticeConfig(IntPtr handle, IntPtr ip_retJsonBuffer, uint iBufferLength, ref uint needLength);

            /// <summary>
            /// page_no and count_num are adjacent uints that select a slice of entries. Their order
            /// is the only thing telling them apart.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetNotification(IntPtr handle, uint page_no, uint count_num, IntPtr ip_retJsonBuffer, uint iBufferLength, ref uint needLength);

            /// <summary>
            /// Mixes a string of event IDs with three uints: index, count_num and read_status.
            /// read_status fits NOTIFICATION_STATUS values 0 to 2.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetNotificationByEventID(IntPtr handle, string event_id_array, uint index, uint count_num, uint read_status, IntPtr ip_retJsonBuffer, uint iBufferLength, ref uint needLength);

            /// <summary>
            /// items is a string naming what to read, and the result is JSON in the caller buffer.
            /// The default-value read above has the identical signature.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetNVRAM(IntPtr handle, string items, IntPtr pbuffer, uint ret_length, ref uint real_length);

            /// <summary>
            /// auth_status is a uint passed by ref. OAUTH_BINDING_STATUS names 0 for fail, 1 for
            /// processing and 2 for success for this kind of value.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetOAuthBindingStatus(IntPtr handle, ref uint auth_status, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetOpenNATList(IntPtr handle, ref uint enable, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            /// <summary>
            /// mode comes back by ref as a uint, next to a buffer. OPERATION_TYPE numbers modes 0
            /// to 6.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetOperationMode(IntPtr handle, ref uint mode, IntPtr pbuffer, uint ret_length, ref uint real_length);

            /// <summary>
            /// Capacity only, with no length out.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetParentalControl(IntPtr handle, IntPtr pInBuffer, uint bufLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetParentalControlReward(IntPtr handle, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetPortForward(IntPtr handle, ref uint enable, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            /// <summary>
            /// Two uint flags come back by ref. The buffer has a capacity but no length out.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetPPTPServer(IntPtr handle, ref uint enable_vpn_server, ref uint enable_pptp_server, IntPtr infobufptr, uint length);

            /// <summary>
            /// enable and qos_type come back as uints. qos_type fits QOS_TYPE, whose values 0 to 3
            /// name the modes and 4 is UNKNOWN.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetQoS(IntPtr handle, ref uint enable, ref uint qos_type);

            /// <summary>
            /// Three uints come back by ref before the buffer: adaptive_type, upload_bandwidth and
            /// download_bandwidth. adaptive_type fits QOS_ADAPTIVE_TYPE values 0 to 5.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetQoSAdaptive(IntPtr handle, ref uint adaptive_type, ref uint upload_bandwidth, ref uint download_bandwidth, IntPtr pInBuffer, uint bufLen, ref uint outlen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetQoSBandwidthLimiter(IntPtr handle, IntPtr pInBuffer, uint bufLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetQOSGeForceNowState(IntPtr handle, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetQOSGeForceNowUpnpState(IntPtr handle, ref uint enable);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetQOSMobileDevModeClientList(IntPtr handle, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetQoSROGFirstRuleList(IntPtr handle, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetQoSTraditional(IntPtr handle, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            /// <summary>
            /// Both bandwidth values are 64-bit ulong passed by ref, unlike the uint bandwidths of
            /// the adaptive read and setter.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetQoSTraditionalBandwidth(IntPtr handle, ref ulong upload_bandwidth, ref ulong download_bandwidth);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetRCSupport(IntPtr handle, IntPtr pbuffer, uint ret_length, ref uint real_length);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetRebootSchedule(IntPtr handle, ref uint enable, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            /// <summary>
            /// Five uint outputs come before the buffer. link_internet_state fits
            /// LINK_INTERNET_STATE (0 to 2) and remote_ip_type fits REMOTE_CONNECT_IP_TYPE (0 to
            /// 3), each by a cast.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetRemoteConnectionState(IntPtr handle, ref uint link_internet_state, ref uint wan_plug_in, ref uint wan_primary, ref uint remote_ip_type, ref uint tunnel_support, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetRepeaterConfig(IntPtr handle, IntPtr pbuffer, uint ret_length, ref uint real_length);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetRoamingAssist(IntPtr handle, IntPtr pbuffer, uint ret_length, ref uint real_length);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetSambaAccountList(IntPtr handle, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetSambaService(IntPtr handle, IntPtr pInBuffer, int bufferLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetSerialNumber(IntPtr handle, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            /// <summary>
            /// Takes JSON in and returns a single uint through service, so no buffer is needed.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetServicePreSetQoS(IntPtr handle, string jsonBuffer, ref uint service);

            /// <summary>
            /// Takes no capacity at all. The memory behind pInBuffer must be at least as large as
            /// whatever the native side writes, and nothing in the signature says how large that
            /// is.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetSmartSync(IntPtr handle, IntPtr pInBuffer);

            /// <summary>
            /// Capacity is an int named maxBufferLen, with no length out.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetSystemStatus(IntPtr handle, IntPtr buffer, int maxBufferLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetTelnet(IntPtr handle, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetTerritoryCode(IntPtr handle, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            /// <summary>
            /// Both sends JSON in arg_json and receives JSON in the buffer.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetTimeZone(IntPtr handle, string arg_json, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetTimeZoneInfo(IntPtr handle, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            /// <summary>
            /// Takes no handle. aes_key_type is a uint that fits AES_ENCRYPTION_KEY_TYPE, 0 or 1.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetTMicroAESEncryptData(string payload_str, uint aes_key_type, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetTrafficAnalyze(IntPtr handle, IntPtr pbuffer, uint ret_length, ref uint real_length);

            /// <summary>
            /// client_mac, then two uints, dura and timestamp, in that order. The timestamp is a
            /// uint here, unlike the string timestamps of the notification calls.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetTrafficStatistic(IntPtr handle, string client_mac, uint dura, uint timestamp, IntPtr pbuffer, uint ret_length, ref uint real_length);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetUpTime(IntPtr handle, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            /// <summary>
            /// type is a uint for VPNC_TYPE and selects which list is returned.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetVPNClientList(IntPtr handle, uint type, IntPtr ip_retJsonBuffer, uint iBufferLength, ref uint needLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetVPNIGConfig(IntPtr handle, ref uint enable, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetVPNIGPreShareKey(IntPtr handle, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            /// <summary>
            /// Takes no handle. It works on the string passed first and returns JSON in the caller
            /// buffer.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetVPNServ_DecodeIGShareLink(string ticket, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetVPNServ_IGGuestConfig(IntPtr handle, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetVPNServ_IGShareLink(IntPtr handle, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            /// <summary>
            /// type is a uint for VPN_IKEV2_CERT_FILE_TYPE, where 0 and 2 are named and 1 is not.
            /// filename is a local target path.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetVPNServ_IKEV2CertFile(IntPtr handle, uint type, string filename, FileTransferProgressCallback configDownloadProgressCB);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetVPNServ_IPSECCertInfo(IntPtr handle, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetVPNServ_IPSECClientList(IntPtr handle, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetVPNServ_IPSECConnState(IntPtr handle, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetVPNServ_IPSECProfile(IntPtr handle, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            /// <summary>
            /// Same signature as the certificate download above, with the same type values and the
            /// same callback lifetime rule.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetVPNServ_ReNewIKEV2CertFile(IntPtr handle, uint type, string filename, FileTransferProgressCallback configDownloadProgressCB);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetWakeOnLanList(IntPtr handle, IntPtr ip_retJsonBuffer, uint iBufferLength, ref uint needLength);

            /// <summary>
            /// wanif_index selects the interface. The capacity is an int, with no length out.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetWanConfig(IntPtr handle, uint wanif_index, IntPtr pInBuffer, int bufferLength);

            /// <summary>
            /// result is a uint read by ref for the interface given by wanif_index.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetWanUpDown(IntPtr handle, uint wanif_index, ref uint result);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetWifiProbeStatus(IntPtr handle, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetWirelessBandType(IntPtr handle, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetWirelessConfig(IntPtr handle, IntPtr pInBuffer, uint bufLen, ref uint retJsonLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetWirelessCtrlChannel(IntPtr handle, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetWirelessDFS(IntPtr handle, ref uint enable);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetWirelessGuardMode(IntPtr handle, ref uint guard_mode);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetWirelessLinkRate(IntPtr handle, IntPtr ip_retJsonBuffer, uint iBufferLength, ref uint needLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetWirelessLog(IntPtr handle, IntPtr pInBuffer, uint bufLen, ref uint retJsonLen);

            /// <summary>
            /// wlband is a uint chosen before the buffer, giving one band's schedule per call.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetWirelessOffSchedule(IntPtr handle, uint wlband, IntPtr pRuleForJson, uint allocLen, ref uint neededLen);

            /// <summary>
            /// Capacity only, with no length out.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetWirelessTxPower(IntPtr handle, IntPtr infobufptr, uint length);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetWirelessWPS(IntPtr handle, IntPtr pbuffer, uint ret_length, ref uint real_length);

            /// <summary>
            /// status is a single uint read by ref.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetWirelessWPSStatus(IntPtr handle, ref uint status);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_GetXSetting(IntPtr handle, IntPtr pbuffer, uint ret_length, ref uint real_length);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_LinkInternetStatus(IntPtr handle, IntPtr pbuffer, uint ret_length, ref uint real_length);

            /// <summary>
            /// Capacity is an int with no length out.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_LiveUpdate_CheckResult(IntPtr handle, IntPtr pInBuffer, int bufferLength);

            /// <summary>
            /// fix_pass is a uint read by ref.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_LiveUpdate_CheckSecurity(IntPtr handle, ref uint fix_pass);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_LiveUpdate_CheckUpdate(IntPtr handle);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_LiveUpdate_DoUpgrade(IntPtr handle);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_LiveUpdate_GetReleaseNote(IntPtr handle, IntPtr pInBuffer, uint bufLen, ref uint outlen);

            /// <summary>
            /// apps_sq is a uint for LIVE_UPDATE_SQ_FW_PATH, from 0 for official to 9 for the ninth
            /// beta path.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_LiveUpdate_SetFWPath(IntPtr handle, uint apps_sq);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_PLC_GetPhyRate(IntPtr handle, IntPtr ip_retJsonBuffer, uint iBufferLength, ref uint needLength);

            /// <summary>
            /// services is a 64-bit ulong read by ref. DUT_RT_StartSingleService takes a ulong too,
            /// so a value read here fits it without narrowing.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_QueryRestartServices(IntPtr handle, ref ulong services);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_RestartService(IntPtr handle);

            /// <summary>
            /// Capacity is an int with no length out.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SecurityAssessment(IntPtr handle, IntPtr buffer, int maxBufferLen);

            /// <summary>
            /// Takes no handle, only JSON, so it does not depend on any connection set up through
            /// DUTUtil_Init.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SendFeedbackMailToFRS(string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_Set_ASUS_EULA(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_Set_TM_EULA(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetAiProtectionFilter(IntPtr handle, uint enable, string ruleForJson);

            /// <summary>
            /// Four strings: the current username and password, then the new username and password.
            /// All four have the same type, so their order is the only guard.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetAuthChangeLoginAccount(IntPtr handle, string cur_username, string cur_passwd, string new_username, string new_passwd);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetAutoChannelSelDFS(IntPtr handle, uint enable);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetBandwidthMonitorMode(IntPtr handle, uint enable);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetBlockAllDeviceState(IntPtr handle, uint enable);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetChangeLocationCode(IntPtr handle, string langCode);

            /// <summary>
            /// band is a uint and chanspec is text. The channel reads above also take a uint band.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetChannelSpec(IntPtr handle, uint band, string chanspec);

            /// <summary>
            /// action_mode is a signed int for SET_FAMILY_ACTION: 0 add, 1 delete, 2 edit. The data
            /// follows as a ref byte buffer.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetClientListFamilyGroup(IntPtr handle, int action_mode, ref byte str_bytes);

            /// <summary>
            /// Sends image bytes through pbuffer with image_length as their count, and receives
            /// ret_crcsum back by ref. image_type and default_icon_type are adjacent uints.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetClientListIcon(IntPtr handle, string mac_address, uint default_icon_type, uint image_type, IntPtr pbuffer, uint image_length, ref uint ret_crcsum);

            /// <summary>
            /// Named as JSON but typed as ref byte, so the caller encodes the text itself, for
            /// example with Encoding.UTF8, instead of relying on ANSI conversion. No length travels
            /// with the bytes.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetClientListName(IntPtr handle, ref byte jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetCNBoostModeEnable(IntPtr handle, uint enable);

            /// <summary>
            /// enable and interval_sec are passed by value, in the same order the read above
            /// returns them.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetConnDiagRemoteLog(IntPtr handle, uint enable, uint interval_sec);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetDDNSConfig(IntPtr handle, string jsonBuffer);

            /// <summary>
            /// enable is a signed int here, unlike most uint enables.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetDDNSService(IntPtr handle, int enable, string ddns_hostname);

            /// <summary>
            /// client_mac_array is a single string carrying all MACs to delete.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetDelClientData(IntPtr handle, string client_mac_array);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetDiagnosticLog(IntPtr handle, string jsonBuffer);

            /// <summary>
            /// Same signature as the call above it, and only the exported name tells the two apart.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetDiagnosticLogOnce(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetDNSConfig(IntPtr handle, string jsonBuffer);

            /// <summary>
            /// filter_enable and filter_mode are adjacent uints, in the order the read above
            /// returns them.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetDNSFilterConfig(IntPtr handle, uint filter_enable, uint filter_mode, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetELinkModeDisable(IntPtr handle);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetEnableBandwidth160M(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetEnableExistWiFiNotice(IntPtr handle, uint enable);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetEnableNewWiFiNotice(IntPtr handle, uint enable);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetFeedbackMail(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetFTPAnonymousLogin(IntPtr handle, uint anonymous_enable);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetFTPService(IntPtr handle, string jsonBuffer);

            /// <summary>
            /// Data goes as a ref byte buffer, while the matching reads return text in caller
            /// buffers.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetGroupTimeQuotaProfileList(IntPtr handle, ref byte str_bytes);

            /// <summary>
            /// Two uint indexes select the interface, and pData points at the caller's bytes.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetGuestWireless(IntPtr handle, uint wlanif_index, uint guestif_index, ref byte pData);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetHighEfficiencyFrame(IntPtr handle, string jsonBuffer);

            /// <summary>
            /// start_all_service is a uint that comes before the JSON.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetHttpProtocol(IntPtr handle, uint start_all_service, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetHttpWANAccess(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetLANIPTVConfig(IntPtr handle, string jsonBuffer);

            /// <summary>
            /// Mirrors the read above, but wan_type is passed by value here.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetLANIPTVMovistarConfig(IntPtr handle, uint iptv_lan_con_type, uint wan_type, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetMacFilter(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetMacFilterList(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetMacFilterMode(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetManuallyAssignIP(IntPtr handle, uint enable, string jsonBuffer);

            /// <summary>
            /// The config goes as ref byte. The read counterpart returns JSON in a caller buffer.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetMediaBridgeModeConfig(IntPtr handle, ref byte byArray);

            /// <summary>
            /// event_id and timestamp are strings. status is a uint that fits NOTIFICATION_STATUS
            /// values 0 to 2.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetNotificationStatus(IntPtr handle, string event_id, string timestamp, uint status);

            /// <summary>
            /// jsonBuffer and actionMode are both strings, followed by the uint prepare_services.
            /// The two strings are positional, so a swap compiles.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetNVRAM(IntPtr handle, string jsonBuffer, string actionMode, uint prepare_services);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetOAuthBindingData(IntPtr handle, string jsonBuffer);

            /// <summary>
            /// enable goes by value and the list goes as ref byte bytes.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetOpenNATList(IntPtr handle, uint enable, ref byte tempBuf);

            /// <summary>
            /// mode is a uint that fits OPERATION_TYPE values. The data goes as ref byte.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetOperationMode(IntPtr handle, uint mode, ref byte jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetParamsDebugTest(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetParentalControl(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetParentalControlReward(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetPortForward(IntPtr handle, uint enable, string ruleForJson);

            /// <summary>
            /// Two uint flags, then clientList as one string. The flags match the two ref outputs
            /// of the PPTP read.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetPPTPServer(IntPtr handle, uint enable_vpn_server, uint enable_pptp_server, string clientList);

            /// <summary>
            /// Passes enable and qos_type by value, the reverse of the ref read above. qos_type
            /// takes a QOS_TYPE value cast to uint.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetQoS(IntPtr handle, uint enable, uint qos_type);

            /// <summary>
            /// adaptive_type takes a QOS_ADAPTIVE_TYPE value from 0 to 5. The two bandwidths are
            /// uint here, while the traditional bandwidth read uses ulong.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetQoSAdaptive(IntPtr handle, uint adaptive_type, uint upload_bandwidth, uint download_bandwidth, string customPrio_JsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetQoSBandwidthLimiter(IntPtr handle, string rule);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetQOSGeForceNowState(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetQOSGeForceNowUpnpState(IntPtr handle, uint enable);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetQOSMobileDevModeClientList(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetQOSMobileGameModeClientList(IntPtr handle, string jsonBuffer);

            /// <summary>
            /// clientMac, then state as a uint.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetQoSServiceROGFirst(IntPtr handle, string clientMac, uint state);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetQoSTraditional(IntPtr handle, string jsonBuffer);

            /// <summary>
            /// enable goes by value, then the schedule as JSON.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetRebootSchedule(IntPtr handle, uint enable, string jsonBuffer);

            /// <summary>
            /// Takes ref byte, while the read counterpart returns JSON in a buffer.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetRepeaterConfig(IntPtr handle, ref byte jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetRoamingAssist(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetSambaService(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetSecurity(IntPtr handle, string json);

            /// <summary>
            /// act_bit_operation is a uint. NOTIFICE_ACT_OPERATION holds bit positions from 0 to 5,
            /// not masks, so which form belongs here is decided by the caller.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetServiceNoticeState(IntPtr handle, string event_id, uint act_bit_operation, uint enable);

            /// <summary>
            /// type takes a SMART_CONNECT_TYPE value from 0 to 3, cast to uint.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetSmartConnect(IntPtr handle, uint type);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetTelnet(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetTimeZoneInfo(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetTrafficAnalyze(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetVPNIGConfig(IntPtr handle, uint enable, string jsonBuffer);

            /// <summary>
            /// Takes no handle. It sends JSON and receives JSON in the caller buffer.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetVPNServ_EnableIGGuest(string jsonBuffer, IntPtr pJsonBuf, uint nReplyBufLen, ref uint neededLength);

            /// <summary>
            /// enable is a signed int, unlike the uint enable of the setter above it.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetVPNServ_IGGuestConfig(IntPtr handle, int enable, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetVPNServ_IPSECClientList(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetWakeOnLanList(IntPtr handle, string ruleForJson);

            /// <summary>
            /// The two DNS strings follow wanif_index, DNS1IP first.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetWanDHCP(IntPtr handle, uint wanif_index, string DNS1IP, string DNS2IP);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetWanMACAddress(IntPtr handle, uint wanif_index, string MACAddress);

            /// <summary>
            /// The account and password are ANSI-converted copies, in this order.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetWanPPPoE(IntPtr handle, uint wanif_index, string pppoe_account, string pppoe_password);

            /// <summary>
            /// Twelve positional arguments, most of them strings, with two uint flags interleaved.
            /// Any swap between strings or between the two flags compiles silently, so each
            /// argument has to be matched to this declaration.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetWanPPTPL2TP(IntPtr handle, uint wanif_index, string ServerName, uint EnableDHCP, string IPAddress, string IPMask, string GatewayIP, uint EnableDNS, string DNS1IP, string DNS2IP, string PPPOE_Account, string PPPOE_Password);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetWANRealIPReDetect(IntPtr handle);

            /// <summary>
            /// Five address strings in a fixed order after wanif_index: address, mask, gateway,
            /// DNS1, DNS2.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetWanStaticIP(IntPtr handle, uint wanif_index, string IPAddress, string IPMask, string GatewayIP, string DNS1IP, string DNS2IP);

            /// <summary>
            /// wan_type is a uint passed with the interface index.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetWanType(IntPtr handle, uint wanif_index, uint wan_type);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetWanUpDown(IntPtr handle, uint wanif_index, uint flag);

            /// <summary>
            /// All three settings are signed ints.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetWebdavService(IntPtr handle, int enable_aidisk, int enable_smartaccess, int webdav_protocols_type);

            /// <summary>
            /// Config bytes go as a ref byte. The read counterpart fills a caller buffer and a ref
            /// length.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetWirelessConfig(IntPtr handle, ref byte tmpFilter);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetWirelessDFS(IntPtr handle, uint enable);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetWirelessGuardMode(IntPtr handle, uint guard_mode);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetWirelessOffSchedule(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetWirelessTxPower(IntPtr handle, string jsonBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SetWirelessWPS(IntPtr handle, string jsonBuffer);

            /// <summary>
            /// Handle-only. Results, if any, have to be read through a separate list call.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_StartAPList(IntPtr handle);

            /// <summary>
            /// service is a 64-bit ulong, the same width as the value DUT_RT_QueryRestartServices
            /// returns.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_StartSingleService(IntPtr handle, ulong service);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_StartWanDetect(IntPtr handle);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_StartWirelessWPS(IntPtr handle, string jsonBuffer);

            /// <summary>
            /// Same transfer shape as the config download: a local filename and a progress callback
            /// that has to stay reachable for as long as native code may call it.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_Syslog_Download(IntPtr handle, string filename, FileTransferProgressCallback syslogDownloadProgressCB);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_SystemReboot(IntPtr handle);

            /// <summary>
            /// Returns a count through total next to a text buffer with an int capacity.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_TotalWanIf(IntPtr handle, IntPtr pInBuffer, int bufferLength, ref uint total);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_TotalWirelessIf(IntPtr handle, IntPtr pInBuffer, int bufferLength, ref uint total);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_UpdateClientList(IntPtr handle);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_UpdateNetworkMap(IntPtr handle);

            /// <summary>
            /// type and index select the entry and JSON carries the new data. The order type, index
            /// matches the delete and activate calls.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_UpdateVPNClient(IntPtr handle, uint type, uint index, string jsonBuffer);

            /// <summary>
            /// index is a uint and filename is a local path converted to ANSI.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_UploadOpenVPNProfile(IntPtr handle, uint index, string filename);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_USBEject(IntPtr handle, string node);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_USBInfo(IntPtr handle, IntPtr ip_retJsonBuffer, uint iBufferLength, ref uint needLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_USBIsExist(IntPtr handle, IntPtr ip_retJsonBuffer, uint iBufferLength, ref uint needLength);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_RT_WOL(IntPtr handle, string mac_address);

            /// <summary>
            /// band and rssi are signed ints, matching the read above, so a negative rssi can be
            /// written back unchanged.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_SetRoamingAssist(IntPtr handle, int band, int rssi);

            /// <summary>
            /// ptr_pap0 and ptr_pap1 are raw unmanaged pointers. A struct such as PAP_INFO reaches
            /// them only after Marshal.StructureToPtr into memory of at least Marshal.SizeOf bytes,
            /// which the caller allocates and frees.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_SetupClientMode(IntPtr handle, IntPtr ptr_pap0, IntPtr ptr_pap1, string new_username, string new_password);

            /// <summary>
            /// Four struct pointers in a fixed order: pap0, pap1, ap0, ap1. Each is an IntPtr, so a
            /// swapped pair compiles. The credentials follow as ANSI strings.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUT_SetupRepeater(IntPtr handle, IntPtr ptr_pap0, IntPtr ptr_pap1, IntPtr ptr_ap0, IntPtr ptr_ap1, string new_username, string new_password);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUTUtil_Authorization(IntPtr handle, string userid, string passwd);

            /// <summary>
            /// auth_base is a ref byte placed after the two credential strings. It points at one
            /// byte, or at the start of an array if array[0] is passed.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUTUtil_AuthorizationExt(IntPtr handle, string userid, string passwd, ref byte auth_base);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUTUtil_AuthorizationWithToken(IntPtr handle, string jsonBuffer);

            /// <summary>
            /// timeout_sec is in seconds. For a five-second limit the caller passes 5, where the
            /// millisecond discovery waits would take 5000.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUTUtil_ConnectTimeout(IntPtr handle, uint timeout_sec);

            /// <summary>
            /// Takes no handle, so the setting cannot be tied to one connection. enable is a signed
            /// int, and there is no return value to check.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern void DUTUtil_Debug(int enable);

            /// <summary>
            /// Returns void, so the call reports nothing. The managed IntPtr still holds the old
            /// value afterwards, and nothing here stops it from being passed again.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern void DUTUtil_FreeHandle(IntPtr handle);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUTUtil_GetHeaderInfo(IntPtr handle, IntPtr infobufptr, uint length, ref uint neededLength);

            /// <summary>
            /// Fills three separate signed ints by ref in one call. The first is int-valued like
            /// DUT_RESULT, so it can be cast to that enum.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUTUtil_GetLastError(IntPtr handle, ref int dut_result_code, ref int curl_result_code, ref int dut_set_status_code);

            /// <summary>
            /// Returns IntPtr instead of a managed type, so the marshaller neither converts nor
            /// frees it. Anything stored through DUTUtil_SetUserData has to be representable as a
            /// pointer, for example GCHandle.ToIntPtr.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern IntPtr DUTUtil_GetUserData(IntPtr handle);

            /// <summary>
            /// HostPort and ProtocolType are uint here, but DUTUtil_Init takes them as int. The
            /// same port value needs a cast one way or the other.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUTUtil_HostAddress(IntPtr handle, string HostIP, uint HostPort, uint ProtocolType);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUTUtil_HTTPTrack(IntPtr handle, uint bufferLength);

            /// <summary>
            /// The callback is registered with the handle, so native code may call it after this
            /// method returns. The delegate instance has to stay referenced for as long as that is
            /// possible, or its thunk can be collected.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUTUtil_HTTPTrackEvent(IntPtr handle, HTTPTrackCallback httpTrackCB);

            /// <summary>
            /// Returns the address as a uint, the same form used by the WAN address reads and by
            /// DUTUtil_InetNtoA.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern uint DUTUtil_InetAtoN(string inaddr);

            /// <summary>
            /// Returned as IntPtr rather than string. A string return would make the marshaller
            /// free the native memory after copying, so the text is read with
            /// Marshal.PtrToStringAnsi instead.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern IntPtr DUTUtil_InetNtoA(uint inaddr, IntPtr buffer);

            /// <summary>
            /// Takes no handle. waitfor_msec is in milliseconds, and results go to a caller buffer
            /// with a ref length.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUTUtil_InfosvDiscover(uint waitfor_msec, IntPtr infobufptr, uint length, ref uint neededLength);

            /// <summary>
            /// Adds transmits and a broadcast_ip string to the wait. Both uints come first, so
            /// their order matters.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUTUtil_InfosvDiscoverBySubnet(uint waitfor_msec, uint transmits, string broadcast_ip, IntPtr infobufptr, uint length, ref uint neededLength);

            /// <summary>
            /// Same as the subnet variant but without the broadcast address.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUTUtil_InfosvDiscovers(uint waitfor_msec, uint transmits, IntPtr infobufptr, uint length, ref uint neededLength);

            /// <summary>
            /// The only result is the returned pointer, because there is no int code. hostPort and
            /// protocolType are signed ints here, unlike in DUTUtil_HostAddress. userData is stored
            /// as an opaque pointer and can be read back through DUTUtil_GetUserData.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern IntPtr DUTUtil_Init(string hostIP, int hostPort, int protocolType, IntPtr userData);

            /// <summary>
            /// Returns a uint, not bool, so the caller compares it with zero. This avoids the
            /// marshaller's default four-byte BOOL handling.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern uint DUTUtil_IsJsonValid(string json);

            /// <summary>
            /// Returns IntPtr for the same reason as DUTUtil_InetNtoA: a string return would let
            /// the marshaller free memory it does not own.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern IntPtr DUTUtil_LibVersionText();

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUTUtil_LoginRemainingLockTime(IntPtr handle, IntPtr buffer, uint maxBufferLen, ref uint pretJsonBufferLen);

            /// <summary>
            /// Takes no handle. The host, port, protocol and timeout_sec are passed directly, and
            /// the level comes back through a ref byte.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUTUtil_RT_GetAiHomeAPILevel(string HostIP, uint HostPort, uint ProtocolType, uint timeout_sec, ref byte retLevel);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUTUtil_RT_GetHttpdAiHomeVer(string HostIP, uint HostPort, uint ProtocolType, uint timeout_sec, ref byte retVer);

            /// <summary>
            /// Takes no handle. The capacity is an int, with no length out.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUTUtil_RT_GetImagePath(string HostIP, uint HostPort, uint ProtocolType, uint timeout_sec, IntPtr pInBuffer, int bufferLength);

            /// <summary>
            /// Takes no handle and no capacity, so the memory behind pInBuffer must be large enough
            /// for whatever is written there.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUTUtil_RT_GetInfo(string HostIP, uint HostPort, uint ProtocolType, uint timeout_sec, IntPtr pInBuffer);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUTUtil_SetCAInfoPath(IntPtr handle, string ca_info_path);

            /// <summary>
            /// Takes no handle, so the callback is set for the library as a whole. Native code can
            /// call it at any later time, so the delegate must stay referenced for the life of the
            /// registration, for example in a static field.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern void DUTUtil_SetLogCallbackFunction(LogCallbackFunction logCallbackFunctionCB);

            /// <summary>
            /// Takes no handle. log_path is converted to ANSI like other paths.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUTUtil_SetMessageLogPath(string log_path);

            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern int DUTUtil_SetUserData(IntPtr handle, IntPtr userdata);

            /// <summary>
            /// code is a signed int, so DUT_RESULT values are passed by casting, for example
            /// (int)DUT_RESULT.DUT_RESULT_NOT_LOGGED, which is -25. The text returns as an IntPtr
            /// for the same freeing reason as the version text.
            /// </summary>
            [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern IntPtr DUTUtil_StrError(int code);
        }

        /// <summary>
        /// Gives three public names to DUT_RESULT values: PARAM_INVALID is -3, INVALID is -1 and
        /// SUCCESS is 0. Any other DUT_RESULT code has no member here.
        /// </summary>
        public enum ErrorCode
        {
            API_ERROR_CODE_PARAM_INVALID = DUT_RESULT.DUT_RESULT_INVALID_VALUE,
            API_ERROR_CODE_INVALID = DUT_RESULT.DUT_RESULT_FAILED,
            API_ERROR_CODE_SUCCESS = DUT_RESULT.DUT_RESULT_SUCCESS
        }

        /// <summary>
        /// The behaviour values start at 300 and the colour values in the next enum start at 100.
        /// Apart from the shared 0 default, a number from one range cannot be mistaken for the
        /// other. For example, BREATHE is 303 here but 100 as a colour.
        /// </summary>
        public enum HIVE_LED_BEHAVIOR
        {
            /// <summary>
            /// 0 is also the default(T) of this enum, so an unset field reads as BEHAVIOR_DEFAULT.
            /// </summary>
            BEHAVIOR_DEFAULT    = 0,
            FIXED               = 300,
            BLINK               = 301,
            /// <summary>
            /// C# identifiers cannot start with a digit, so the name begins with an underscore.
            /// </summary>
            _3_ON_1_OFF         = 302,
            BREATHE             = 303
        }

        /// <summary>
        /// Values 101 to 110 are individual colours, while 100 and 0 stand apart from them. Casting
        /// any number outside 0 and 100 to 110 gives an unnamed value that Enum.IsDefined rejects.
        /// </summary>
        public enum HIVE_LED_COLOR
        {
            COLOR_DEFAULT       = 0,
            BREATHE             = 100,
            ALL_OFF             = 101,
            WHITE               = 102,
            RED                 = 103,
            LIGHT_CYAN          = 104,
            ORANGE              = 105,
            PURPLE              = 106,
            NIAGARA_BLUE        = 107,
            PALE_DOGWOOD        = 108,
            GREENERY            = 109,
            PRIMROSE_YELLO      = 110
        }

        /// <summary>
        /// The port-specific values follow 2 + 3 × port + kind, where kind is 0 for DHCP, 1 for
        /// PPPoE and 2 for unknown. For example, port 1 with PPPoE gives 2 + 3 + 1 = 6, which is
        /// PORT1_PPPOE.
        /// </summary>
        public enum HIVE_WAN_STATUS
        {
            /// <summary>
            /// 0 is also default(T), so an unset value reads as all disconnected.
            /// </summary>
            ALL_DISCONN         = 0,
            ALL_UNKNOWN         = 1,
            PORT0_DHCP          = 2,
            PORT0_PPPOE         = 3,
            PORT0_UNKNOWN       = 4,
            PORT1_DHCP          = 5,
            PORT1_PPPOE         = 6,
            PORT1_UNKNOWN       = 7,
            /// <summary>
            /// 255 stands well apart from the 0 to 7 range and fits in a single byte.
            /// </summary>
            STATUS_UNKNOWN      = 255
        }

        /// <summary>
        /// Starts at 1 and has no 0 member, so default(T) is an unnamed value. OPERATION_TYPE
        /// numbers ROUTER, REPEATER and AP one lower, from 0 to 2. Converting between the two for
        /// these modes means adding or subtracting 1.
        /// </summary>
        public enum HIVE_SW_MODE
        {
            ROUTER              = 1,
            REPEATER            = 2,
            AP                  = 3
        }

        /// <summary>
        /// Values 0 to 8 in one sequence mix progress states (1, 5, 6, 8) with outcomes (2, 3, 4,
        /// 7). The numeric order is not a progress order.
        /// </summary>
        public enum HIVE_FIRMWARE_UPGRADE_STATUS
        {
            NONE                = 0,
            START_UPGRADE       = 1,
            FAIL_TO_RETRIEVE    = 2,
            FAIL_TO_DOWNLOAD    = 3,
            IS_WRONG            = 4,
            DOWNLOADING         = 5,
            DOWNLOAD_SUCCESSFUL = 6,
            NO_NEED_UPGRADE     = 7,
            DO_UPGRADE          = 8
        }

        /// <summary>
        /// Numbers modes 0 to 5 with UNKNOW at 6. This numbering differs from the byte numbering
        /// noted on PKT_GET_INFO.OperationMode, so a value from one cannot be cast to the other
        /// without a lookup.
        /// </summary>
        public enum OPERATION_TYPE
        {
            ROUTER              = 0,
            REPEATER            = 1,
            AP                  = 2,
            MEDIA_BRIDGE        = 3,
            EXPRESS_WAY         = 4,
            HOTSPOT             = 5,
            UNKNOW              = 6
        }

        /// <summary>
        /// Groups codes by range: 0 is success, -1 to -69 are general library results, -201 to -299
        /// form one prefixed family, -301 to -399 form another, and -901 stands alone. Every member
        /// except DUT_RESULT_SUCCESS is negative.
        /// </summary>
        public enum DUT_RESULT
        {
            /// <summary>
            /// Stands apart from all the other ranges at -901.
            /// </summary>
            DUT_RESULT_APP_OPERATION_TIMEOUT_BUT_SOCKET_SUCCESS             = -901,
            /// <summary>
            /// -399 is the catch-all at the far end of the -3xx family, well below the listed -301
            /// to -326.
            /// </summary>
            DUT_RESULT_FRS_STATUS_UNKNOW                                    = -399,
            DUT_RESULT_FRS_STATUS_SERVER_INTERNAL3_ERROR                    = -326,
            DUT_RESULT_FRS_STATUS_SERVER_INTERNAL2_ERROR                    = -325,
            DUT_RESULT_FRS_STATUS_ALGOVERSION_NO_FIELD                      = -324,
            DUT_RESULT_FRS_STATUS_ALGOVERSION_WRONG_FORMAT                  = -323,
            DUT_RESULT_FRS_STATUS_FWVER_NO_FIELD                            = -322,
            DUT_RESULT_FRS_STATUS_FWVER_WRONG_FORMAT                        = -321,
            DUT_RESULT_FRS_STATUS_IDENT_NO_FIELD                            = -320,
            DUT_RESULT_FRS_STATUS_IDENT_WRONG                               = -319,
            DUT_RESULT_FRS_STATUS_LOG_FROM_NO_FIELD                         = -318,
            DUT_RESULT_FRS_STATUS_LOG_FROM_WRONG                            = -317,
            DUT_RESULT_FRS_STATUS_DEBUG_EMAIL_ILLEGAL_CAHR                  = -316,
            DUT_RESULT_FRS_STATUS_DEBUG_EMAIL_LEN_OVER_RANGE                = -315,
            DUT_RESULT_FRS_STATUS_DEBUG_EMAIL_WRONG_FORMAT                  = -314,
            DUT_RESULT_FRS_STATUS_PASSWD_NO_FIELD                           = -313,
            DUT_RESULT_FRS_STATUS_PASSWD_WRONG                              = -312,
            DUT_RESULT_FRS_STATUS_USERNAME_NO_FIELD                         = -311,
            DUT_RESULT_FRS_STATUS_USERNAME_WRONG                            = -311,
            DUT_RESULT_FRS_STATUS_SESSION_NO_FIELD                          = -310,
            DUT_RESULT_FRS_STATUS_SERVER_INTERNAL1_ERROR                    = -309,
            DUT_RESULT_FRS_STATUS_SESSION_DUPLICATED_IN_PROGRESS            = -308,
            DUT_RESULT_FRS_STATUS_SESSION_WRONG_FORMAT                      = -307,
            DUT_RESULT_FRS_STATUS_USEREMAIL_NO_FIELD                        = -306,
            DUT_RESULT_FRS_STATUS_USEREMAIL_WRONG_FORMAT                    = -305,
            DUT_RESULT_FRS_STATUS_USEREMAIL_ILLEGAL_CAHR                    = -304,
            DUT_RESULT_FRS_STATUS_USEREMAIL_LEN_OVER_RANGE                  = -303,
            DUT_RESULT_FRS_STATUS_MODEL_NAME_NO_FIELD                       = -302,
            DUT_RESULT_FRS_STATUS_MODEL_NAME_WRONG                          = -301,
            /// <summary>
            /// -299 is the catch-all at the far end of the -2xx family, whose listed codes run from
            /// -201 to -211.
            /// </summary>
            DUT_RESULT_HOOK_STATUS_UNKNOWN                                  = -299,
            DUT_RESULT_HOOK_STATUS_DM_SERV_FAIL                             = -211,
            DUT_RESULT_HOOK_STATUS_SHMGET_FAIL                              = -210,
            DUT_RESULT_HOOK_STATUS_FB_SERVICENO_VALIDDATE_ISDIGIT_FAIL      = -209,
            DUT_RESULT_HOOK_STATUS_FB_SERVICENO_VALIDDATE_ISALPHA_FAIL      = -208,
            DUT_RESULT_HOOK_STATUS_PM_ATTACH_FILE_VALIDATE_FAIL             = -207,
            DUT_RESULT_HOOK_STATUS_FB_EMAIL_VALIDATE_FAIL                   = -206,
            DUT_RESULT_HOOK_STATUS_FB_TRANSID_VALIDATE_FAIL                 = -205,
            DUT_RESULT_HOOK_STATUS_SEND_FEEDBACK_SVR_FAIL                   = -204,
            DUT_RESULT_HOOK_STATUS_AUTH_FAIL_AND_LOGOUT                     = -203,
            DUT_RESULT_HOOK_STATUS_AUTH_FAIL_SETUP                          = -202,
            DUT_RESULT_HOOK_STATUS_OVER_MAX_LIMIT                           = -201,
            /// <summary>
            /// -69 is the lowest value in the general range, which runs down from -1.
            /// </summary>
            DUT_RESULT_REMOTE_CTRL_DISABLE                                  = -69,
            DUT_RESULT_CURLE_FAILED_INIT                                    = -68,
            DUT_RESULT_REDIRECT_IPADDR_ERROR                                = -67,
            DUT_RESULT_FILE_READ_WRITE_ERROR                                = -66,
            DUT_RESULT_OPERATION_MODE_UNSUPPORT                             = -65,
            DUT_RESULT_AVSLWA_API_ERROR                                     = -64,
            DUT_RESULT_RC_SUPPORT_UNSUPPORT                                 = -63,
            DUT_RESULT_CURLE_SSL_CACERT                                     = -62,
            DUT_RESULT_CURLE_SSL_CACERT_BADFILE                             = -61,
            DUT_RESULT_UNSUPPORT_AMAS_RE_MODE_SETUP                         = -60,
            DUT_RESULT_API_DEPRECATED                                       = -59,
            DUT_RESULT_SET_AVS_AUTH_CODE_FAIL                               = -58,
            DUT_RESULT_MODEL_NAME_NOT_MATCH                                 = -57,
            DUT_RESULT_PROCESS_BUSY_NOT_READY                               = -56,
            DUT_RESULT_TIMEZONE_OFFSET_OUT_OF_RANGE                         = -55,
            DUT_RESULT_NO_WIRELESS_INTERFACE                                = -54,
            DUT_RESULT_NO_WAN_INTERFACE                                     = -53,
            DUT_RESULT_NO_DATA                                              = -52,
            /// <summary>
            /// A read whose capacity was too small can be recognised by this single value, -51.
            /// </summary>
            DUT_RESULT_BUFFER_TOO_SMALL                                     = -51,
            DUT_RESULT_REGION_CODE_NOT_SUPPORT                              = -50,
            DUT_RESULT_APIMETHOD_NOT_SUPPORT                                = -49,
            DUT_RESULT_LOGIN_AUTH_NOLOGIN                                   = -48,
            DUT_RESULT_LOGIN_AUTH_ISLOGOUT                                  = -47,
            DUT_RESULT_LOGIN_AUTH_LOGINLOCK                                 = -46,
            DUT_RESULT_LOGIN_AUTH_REFERERFAIL                               = -45,
            DUT_RESULT_LOGIN_AUTH_WEB_NOREFERER                             = -44,
            DUT_RESULT_LOGIN_AUTH_NOREFERER                                 = -43,
            DUT_RESULT_LOGIN_AUTH_ACCOUNTFAIL                               = -42,
            DUT_RESULT_LOGIN_AUTH_AUTHFAIL                                  = -41,
            DUT_RESULT_LOGIN_AUTH_NOTOKEN                                   = -40,
            DUT_RESULT_LIST_IS_FULL                                         = -39,
            DUT_RESULT_LIST_IS_EMPTY                                        = -38,
            DUT_RESULT_INDEX_OUT_OF_RANGE                                   = -37,
            DUT_RESULT_CURLE_ESCAPE_FAILED                                  = -36,
            DUT_RESULT_JSON_C_ALLOCATE_FAILED                               = -35,
            DUT_RESULT_SETUP_PARENT_AP_FAILED                               = -34,
            DUT_RESULT_MEM_ALLOCATE_FAILED                                  = -33,
            DUT_RESULT_NOT_FOUND_DATA                                       = -32,
            DUT_RESULT_NOT_SUPPORT_APIMETHOD                                = -31,
            DUT_RESULT_FILE_TRANSFER_ABORTED                                = -30,
            DUT_RESULT_FILE_OPERATE_FAILED                                  = -29,
            DUT_RESULT_FILE_OPEN_FAILED                                     = -28,
            DUT_RESULT_JSON_UNABLE_TO_PARSE                                 = -27,
            DUT_RESULT_ASUSTOKEN_AUTH_FAILED                                = -26,
            DUT_RESULT_NOT_LOGGED                                           = -25,
            DUT_RESULT_INFOSV_INIT_FAILED                                   = -24,
            DUT_RESULT_SOCKET_SENDTO_ERROR                                  = -23,
            DUT_RESULT_SOCKET_SETOPT_ERROR                                  = -22,
            DUT_RESULT_SOCKET_BIND_ERROR                                    = -21,
            DUT_RESULT_SOCKET_CREATE_ERROR                                  = -20,
            DUT_RESULT_LOGIN_DUT_EXECPTION                                  = -19,
            DUT_RESULT_LOGIN_DUT_FAIL                                       = -18,
            DUT_RESULT_CURL_GOT_NOTHING                                     = -17,
            DUT_RESULT_LOGIN_DENIED                                         = -16,
            DUT_RESULT_SSL_CONNECT_ERROR                                    = -15,
            DUT_RESULT_HTTP_POST_ERROR                                      = -14,
            DUT_RESULT_OPERATION_TIMEDOUT                                   = -13,
            DUT_RESULT_CURLE_OUT_OF_MEMORY                                  = -12,
            DUT_RESULT_HTTP_RETURNED_ERROR                                  = -11,
            DUT_RESULT_REMOTE_ACCESS_DENIED                                 = -10,
            DUT_RESULT_COULDNT_CONNECT                                      = -9,
            DUT_RESULT_COULDNT_RESOLVE_HOST                                 = -8,
            DUT_RESULT_COULDNT_RESOLVE_PROXY                                = -7,
            DUT_RESULT_URL_MALFORMAT                                        = -6,
            DUT_RESULT_CURL_FAILED_INIT                                     = -5,
            DUT_RESULT_UNABLE_PARSE_CONTENT                                 = -4,
            DUT_RESULT_INVALID_VALUE                                        = -3,
            DUT_RESULT_INVALID_HANDLE                                       = -2,
            /// <summary>
            /// -1 is the generic failure, and ErrorCode.API_ERROR_CODE_INVALID reuses it.
            /// </summary>
            DUT_RESULT_FAILED                                               = -1,
            /// <summary>
            /// The only non-negative member.
            /// </summary>
            DUT_RESULT_SUCCESS                                              = 0
        }

        /// <summary>
        /// Implicit values from 0 to 7, in declaration order. END equals the number of real kinds,
        /// 7, so it can bound a loop or an array size.
        /// </summary>
        public enum HTTPTRACK_INFO
        {
            TEXT,
            HEADER_IN,
            HEADER_OUT,
            DATA_IN,
            DATA_OUT,
            SSL_DATA_IN,
            SSL_DATA_OUT,
            END
        }


        /// <summary>
        /// The native side calls this with raw pointers. infotext and data are unmanaged addresses,
        /// and size is the byte count for data. The Cdecl attribute makes the generated thunk match
        /// the library's calling convention.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void HTTPTrackCallback(IntPtr handle, int info, IntPtr infotext, IntPtr data, UInt32 size, IntPtr userdata);
        /// <summary>
        /// The public handler takes strings where the native callback gives pointers. Bridging the
        /// two means reading infotext and data from unmanaged memory, using size for data.
        /// </summary>
        public delegate void HTTPTrackEventHandler(int info, string infotext, string data, IntPtr userdata);

        /// <summary>
        /// totalbytes and nowbytes are doubles, so byte counts above 2^53 lose precision, while
        /// ordinary file sizes are exact. A ratio such as 512 / 2048 gives 0.25 of the transfer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void FileTransferProgressCallback(double totalbytes, double nowbytes, IntPtr userdata);
        /// <summary>
        /// Public mirror of the native progress callback with identical parameters, so no
        /// conversion is needed between them.
        /// </summary>
        public delegate void FileTransferProgressEventHandler(double totalbytes, double nowbytes, IntPtr userdata);

        /// <summary>
        /// The native side passes the message as a pointer. The public handler below takes a
        /// string, so bridging reads the pointer as ANSI text.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void LogCallbackFunction(IntPtr logmsg);
        /// <summary>
        /// Public counterpart that receives the log message already as a managed string.
        /// </summary>
        public delegate void DebugLogCallbackEventHandler(string logmsg);

        /// <summary>
        /// Cdecl callback with a handle, a data pointer and a userdata pointer, all opaque to
        /// managed code.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void InfosvDiscoverCallback(IntPtr handle, IntPtr data, IntPtr userdata);

        /// <summary>
        /// Implicit values from 0 to 4: TCP 0, UDP 1, BOTH 2, OTHER 3 and UNKNOWN 4.
        /// </summary>
        public enum PORT_FORWARD_PROTOCOL
        {
            PORT_FORWARD_PROTOCOL_TCP,
            PORT_FORWARD_PROTOCOL_UDP,
            PORT_FORWARD_PROTOCOL_BOTH,
            PORT_FORWARD_PROTOCOL_OTHER,
            PORT_FORWARD_PROTOCOL_UNKNOWN
        }

        /// <summary>
        /// AUTO is 0, NONE is 1, _40 is 2 and _128 is 3. The leading underscores exist only because
        /// identifiers cannot start with a digit, so the key sizes are not the numeric values.
        /// </summary>
        public enum MPPE_TYPE
        {
            AUTO,
            NONE,
            _40,
            _128
        }

        /// <summary>
        /// PPTP 0, L2TP 1 and OpenVPN 2 are single kinds. VPNC_TYPE_ALL is 3 and covers all of them
        /// where a call accepts it.
        /// </summary>
        public enum VPNC_TYPE
        {
            VPNC_TYPE_PPTP,
            VPNC_TYPE_L2TP,
            VPNC_TYPE_OPENVPN,
            VPNC_TYPE_ALL
        }

        /// <summary>
        /// Starts at 1, so CORRECT is 2 and ERR_WPA is 3. default(PAP_AUTH) is 0, which has no
        /// name.
        /// </summary>
        public enum PAP_AUTH
        {
            ERR_WEP = 1,
            CORRECT,
            ERR_WPA
        }

        /// <summary>
        /// Two values, 0 and 1, passed as the uint key type of the encrypt-data import.
        /// </summary>
        public enum AES_ENCRYPTION_KEY_TYPE
        {
            AES_ENCRYPTION_KEY_TMICRO_STAGING,
            AES_ENCRYPTION_KEY_TMICRO_PRODUCTION
        }
        /// <summary>
        /// Values 0 to 3 name the QoS modes and UNKNOWN is 4, for use where a read returns
        /// something else.
        /// </summary>
        public enum QOS_TYPE
        {
            QOS_TYPE_TRADITIONAL,
            QOS_TYPE_ADAPTIVE,
            QOS_TYPE_BANDWIDTH_LIMITER,
            QOS_TYPE_GEFORCE_NOW,
            UNKNOWN
        }

        /// <summary>
        /// Four values from 0 to 3 for the smart-connect setter's uint type. 0 disables the
        /// feature.
        /// </summary>
        public enum SMART_CONNECT_TYPE
        {
            SMART_CONNECT_DISABLE,
            SMART_CONNECT_ALL_BAND,
            SMART_CONNECT_5G_ONLY,
            SMART_CONNECT_2G_5G_NO_6G
        }

        /// <summary>
        /// Presets 0 to 4, with CUSTOMIZATION at 5 selecting a custom priority list.
        /// </summary>
        public enum QOS_ADAPTIVE_TYPE
        {
            QOS_ADAPTIVE_TYPE_GAMEMODE,
            QOS_ADAPTIVE_TYPE_MEDIASTREAMING,
            QOS_ADAPTIVE_TYPE_VIDEO_CONFERENCING,
            QOS_ADAPTIVE_TYPE_ONLINE_LEARNING,
            QOS_ADAPTIVE_TYPE_WEBSURFING,
            QOS_ADAPTIVE_TYPE_CUSTOMIZATION
        }

        /// <summary>
        /// Holds categories 0 to 6 for the custom list. It shares positions 0 to 3 with
        /// QOS_ADAPTIVE_TYPE but diverges from 4 on, so the two enums cannot be cast into each
        /// other beyond index 3.
        /// </summary>
        public enum QOS_ADAPTIVE_CUSTOMIZE
        {
            QOS_ADAPTIVE_CUSTOMIZE_GAME,
            QOS_ADAPTIVE_CUSTOMIZE_MEDIASTREAMING,
            QOS_ADAPTIVE_CUSTOMIZE_VIDEO_CONFERENCING,
            QOS_ADAPTIVE_CUSTOMIZE_ONLINE_LEARNING,
            QOS_ADAPTIVE_CUSTOMIZE_WEBSURF,
            QOS_ADAPTIVE_CUSTOMIZE_FILETRANSFER,
            QOS_ADAPTIVE_CUSTOMIZE_OTHERS
        }

        /// <summary>
        /// Each member is a separate bit (1, 2, 4, 8, 16), so members can be OR-combined. Without
        /// [Flags], ToString on a combination such as 12 prints the number, not the names.
        /// </summary>
        public enum AIMESH_RE_LED_CTRL
        {
            AIMESH_RE_LED_CTRL_BLUECAVE     = (1 << 0),
            AIMESH_RE_LED_CTRL_LYRA         = (1 << 1),
            AIMESH_RE_LED_CTRL_ON_OFF       = (1 << 2),
            AIMESH_RE_LED_CTRL_BRIGHTNESS   = (1 << 3),
            AIMESH_RE_LED_CTRL_AURA         = (1 << 4)
        }

        /// <summary>
        /// START is 0 and END is 1. END also equals the count of real types, which is 1.
        /// </summary>
        public enum AVS_WAKE_VOICE_TYPE
        {
            AVS_WAKE_VOICE_TYPE_START       = 0,
            AVS_WAKE_VOICE_TYPE_END
        }

        /// <summary>
        /// Explicit values 0 to 2 for the voice-tips type.
        /// </summary>
        public enum AVS_VOICE_TIPS_TYPE
        {
            AVS_VOICE_TIPS_APP_CONNECT      = 0,
            AVS_VOICE_TIPS_APPLY_SETTINGS   = 1,
            AVS_VOICE_TIPS_WAN_CONNECT      = 2
        }

        /// <summary>
        /// 0 is unknown and 1 means still querying. Only 2 and 3 describe an actual address kind.
        /// </summary>
        public enum REMOTE_CONNECT_IP_TYPE
        {
            REMOTE_CONNECT_IP_TYPE_UNKNOW   = 0,
            REMOTE_CONNECT_IP_TYPE_QUERY    = 1,
            REMOTE_CONNECT_IP_TYPE_PRIVATE  = 2,
            REMOTE_CONNECT_IP_TYPE_PUBLIC   = 3
        }

        /// <summary>
        /// 0 means the check is still running, and 1 and 2 are its outcomes, so a caller polling
        /// this distinguishes 0 from the other two.
        /// </summary>
        public enum LINK_INTERNET_STATE
        {
            LINK_INTERNET_STATE_QUERY       = 0,
            LINK_INTERNET_STATE_FAIL        = 1,
            LINK_INTERNET_STATE_SUCCESS     = 2
        }

        /// <summary>
        /// Implicit values from 0 to 5 in declaration order. WANDET_STATUS_DETECTION, at 0, is also
        /// default(T).
        /// </summary>
        public enum WAN_DETECT_STATUS
        {
            WANDET_STATUS_DETECTION,
            IPCONWANDET_STATUS_IPCONFICTFICT,
            WANDET_STATUS_ETHERNET_NOPLUG,
            WANDET_STATUS_PPPOE_AUTH_FAIL,
            WANDET_STATUS_CONNECTED,
            WANDET_STATUS_DISCONNECTED
        }


        /// <summary>
        /// The numbering has gaps: 7, 9 and 10 are unused. Casting one of those numbers gives a
        /// value that Enum.IsDefined rejects.
        /// </summary>
        public enum AURA_LED_STATE_MODE
        {
            AURA_LED_STATE_EVENT        = 0,
            AURA_LED_STATE_STATIC       = 1,
            AURA_LED_STATE_BREATH       = 2,
            AURA_LED_STATE_FLASH        = 3,
            AURA_LED_STATE_COLOR_CYCLE  = 4,
            AURA_LED_STATE_RAINBOW      = 5,
            AURA_LED_STATE_STROBING     = 6,
            AURA_LED_STATE_COMET        = 8,
            AURA_LED_STATE_WAVE         = 11,
            AURA_LED_STATE_GLOWING_YOYO = 12,
            AURA_LED_STATE_STARRY_NIGHT = 13
        }

        /// <summary>
        /// INIT is 0 and CHANGE is 1, for the mode argument of the language setter.
        /// </summary>
        public enum AVS_LANGUAGE_MODE
        {
            AVS_LANGUAGE_INIT,
            AVS_LANGUAGE_CHANGE
        }

        /// <summary>
        /// Add 0, delete 1, edit 2, passed as the signed int action_mode of the family-group
        /// setter.
        /// </summary>
        public enum SET_FAMILY_ACTION
        {
            SET_FAMILY_ACTION_MODE_ADD,
            SET_FAMILY_ACTION_MODE_DEL,
            SET_FAMILY_ACTION_MODE_EDIT
        }

        /// <summary>
        /// OFF is 0 and ON is 1, so a cast from a bool-like uint lines up directly.
        /// </summary>
        public enum AVS_LED_CTRL_ACT
        {
            AVS_CTRL_ACT_OFF,
            AVS_CTRL_ACT_ON
        }
        
        public enum AMAS_RE_BINDING_BAND_INDEX
        {
            /// <summary>
            /// Each band is one bit. Dual band is 1 | 2 = 3 and tri band is 1 | 2 | 4 = 7, so TRI
            /// includes all the bits of DUAL.
            /// </summary>
            AMAS_RE_BINDING_BAND_INDEX_DUAL_BAND                    = (1 << 0 | 1 << 1),
            AMAS_RE_BINDING_BAND_INDEX_TRI_BAND                     = (1 << 0 | 1 << 1 | 1 << 2)
        }

        /// <summary>
        /// 0 is the busy or disconnected state and 1 is ready, for the service-ready read.
        /// </summary>
        public enum AVS_SERVICE_STATE
        {
            AVS_SERVICE_STATE_BUSY_DISCONNECT,
            AVS_SERVICE_STATE_READY_TO_WORK
        }

        /// <summary>
        /// FAIL is 0, so an unset value reads as failure, not success.
        /// </summary>
        public enum OAUTH_BINDING_STATUS
        {
            OAUTH_BINDING_STATUS_FAIL,
            OAUTH_BINDING_STATUS_PROCESSING,
            OAUTH_BINDING_STATUS_SUCCESS
        }

        /// <summary>
        /// 0 is the default mode and 1 is the wide mode, for the DTS mode setter.
        /// </summary>
        public enum AVS_DTS_SITUATION_MODE
        {
            AVS_DTS_SITUATION_MODE_DEFAULT,
            AVS_DTS_SITUATION_MODE_WIDE_SURROUND
        }

        /// <summary>
        /// Four playback buttons, 0 to 3, for the playback setter's uint argument.
        /// </summary>
        public enum AVS_SPOTIFY_PLAY_BACK_BUTTON
        {
            AVS_SPOTIFY_PLAY_BACK_BUTTON_PLAY,
            AVS_SPOTIFY_PLAY_BACK_BUTTON_PAUSE,
            AVS_SPOTIFY_PLAY_BACK_BUTTON_NEXT,
            AVS_SPOTIFY_PLAY_BACK_BUTTON_PREVIOUS
        }

        /// <summary>
        /// Three values, 0 to 2. NOTIFICATION_STATUS_ALL_READ is a separate state, not a
        /// combination of the other two.
        /// </summary>
        public enum NOTIFICATION_STATUS
        {
            NOTIFICATION_STATUS_UNREAD,
            NOTIFICATION_STATUS_HAVE_READ,
            NOTIFICATION_STATUS_ALL_READ
        }

        /// <summary>
        /// Two mode values, 0 and 1, for the uint mode_type read.
        /// </summary>
        public enum LYRA_AIMESH_MODE
        {
            LYRA_AIMESH_MODE_TYPE_WIFI_SON,
            LYRA_AIMESH_MODE_TYPE_AIMESH
        }

        /// <summary>
        /// 0 is fronthaul and 1 is backhaul, for the eth-traffic read's conn_arch_mode.
        /// </summary>
        public enum CONNECT_ARCHITECTURE_MODE
        {
            CONNECT_ARCHITECTURE_MODE_FRONTHAUL,
            CONNECT_ARCHITECTURE_MODE_BACKHAUL
        }

        /// <summary>
        /// These are bit positions from 0 to 5, not masks. A mask needs a shift: 1 &lt;&lt;
        /// (int)NOTIFICE_ACT_APP_BIT is 4, and WEBUI plus EMAIL is 1 | 2 = 3.
        /// </summary>
        public enum NOTIFICE_ACT_OPERATION
        {
            NOTIFICE_ACT_WEBUI_BIT          = 0,
            NOTIFICE_ACT_EMAIL_BIT          = 1,
            NOTIFICE_ACT_APP_BIT            = 2,
            NOTIFICE_ACT_IFTTT_BIT          = 3,
            NOTIFICE_ACT_ALEXA_BIT          = 4,
            NOTIFICE_ACT_GENERAL_BIT        = 5
        }

        /// <summary>
        /// Binding 0, normal 1 and night mode 2, for the type argument of the LED setter.
        /// </summary>
        public enum AVS_LED_CTRL_TYPE
        {
            AVS_CTRL_TYPE_BINDING,
            AVS_CTRL_TYPE_NORMAL,
            AVS_CTRL_TYPE_NIGHT_MODE
        }

        /// <summary>
        /// IPTV is 0 and VOIP is 1, for the port-type uint of the IPTV calls.
        /// </summary>
        public enum IPTV_LAN_PORT_TYPE
        {
            IPTV_LAN_PORT_TYPE_IPTV,
            IPTV_LAN_PORT_TYPE_VOIP
        }

        /// <summary>
        /// ANDROID is 0 and WINDOWS is 2, leaving 1 without a name. A cast of 1 is accepted by the
        /// compiler but is not a named member.
        /// </summary>
        public enum VPN_IKEV2_CERT_FILE_TYPE
        {
            VPN_IKEV2_CERT_FILE_TYPE_ANDROID,
            VPN_IKEV2_CERT_FILE_TYPE_WINDOWS = 2
        }

        /// <summary>
        /// Three values, 0 to 2: disabled, enabled and fixed.
        /// </summary>
        public enum LIVE_UPDATE_SECURITY_BUG_STATUS
        {
            LIVE_UPDATE_SECURITY_BUG_DISABLE,
            LIVE_UPDATE_SECURITY_BUG_ENABLE,
            LIVE_UPDATE_SECURITY_BUG_FIXED
        }

        /// <summary>
        /// OFFICIAL is 0 and SQ is 1. From BETA2 on, the number in each name equals the member's
        /// value, so BETA5 is 5.
        /// </summary>
        public enum LIVE_UPDATE_SQ_FW_PATH
        {
            LIVE_UPDATE_SQ_FW_PATH_OFFICIAL,
            LIVE_UPDATE_SQ_FW_PATH_SQ,
            LIVE_UPDATE_SQ_FW_PATH_SQ_APPS_BETA2,
            LIVE_UPDATE_SQ_FW_PATH_SQ_APPS_BETA3,
            LIVE_UPDATE_SQ_FW_PATH_SQ_APPS_BETA4,
            LIVE_UPDATE_SQ_FW_PATH_SQ_APPS_BETA5,
            LIVE_UPDATE_SQ_FW_PATH_SQ_APPS_BETA6,
            LIVE_UPDATE_SQ_FW_PATH_SQ_APPS_BETA7,
            LIVE_UPDATE_SQ_FW_PATH_SQ_APPS_BETA8,
            LIVE_UPDATE_SQ_FW_PATH_SQ_APPS_BETA9
        }

        /// <summary>
        /// Pack = 1 removes all padding, so each field starts right after the previous one.
        /// StructLayout defaults to CharSet.Ansi, so each ByValTStr takes exactly its SizeConst in
        /// bytes, and every string field here reserves four bytes beyond its max-length constant.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SMARTSYNC_INFO
        {
            public byte cloud_type;     /* 0: Dropbox, 1: Google drive */
            /// <summary>
            /// ByValTStr always writes a terminating zero within SizeConst. A managed string longer
            /// than SizeConst - 1 characters is truncated when copied to native memory.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = SMARTSYNC_USERID_MAXLEN + 4)]
            public string username;     /* for Dropbox / Google drive */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = SMARTSYNC_PASSWD_MAXLEN + 4)]
            public string password;     /* for Dropbox / Google drive */
            public byte sync_rule;      /* 0: to local dir, 1: import local dir*/
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = SMARTSYNC_PATHNAME_MAXLEN + 4)]
            public string sync_path;
            public byte enable;         /* enable or disable to sync data */
            public byte sync_status;
            /// <summary>
            /// A 32-bit count in MB, so the largest value it can hold is 4294967295 MB.
            /// </summary>
            public UInt32 disk_used_space;        /* current disk used space, unit: MB */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = SMARTSYNC_LOGMSG_MAXLEN + 4)]
            public string log_message;          /* latest log message, e.g. why connect Dropbox fail. */
        }

        /// <summary>
        /// Information returned from kernel app
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct APP_GET_INFO
        {
            /// <summary>
            /// The first four UInt32 fields take 16 bytes, and the four strings reserve 18 + 32 +
            /// 32 + 32 = 114 more, so DutPktGetInfo starts at offset 130. With the nested 524-byte
            /// struct, Marshal.SizeOf gives 654.
            /// </summary>
            public UInt32               PktInfoLevel;                       /* 0: PAP 1.0-1.5, 1: PAP 2.0 */

            /* PAP 1.0~1.5 */
            public UInt32               ExtendCap;
            /// <summary>
            /// The halves come out by shifting and masking. For the example value 0x486030B0,
            /// RtInfo &gt;&gt; 16 is 0x4860 and RtInfo &amp; 0xFFFF is 0x30B0.
            /// </summary>
            public UInt32               RtInfo;                             /* the router infomation, high 16 bit is productid, low 16 bit is firm version, example: 0x486030B0, EC68 720.0 */
            /// <summary>
            /// A bit test reads one setting. Per the comment, bit 0 is the 2.4 GHz enable, so
            /// (WiFiSetting &amp; 1) != 0 means enabled, and a zero bit means disabled.
            /// </summary>
            public UInt32               WiFiSetting;                        /* determine 2.4GHz/5GHz is enable or disable, it's bitmask, high 4 bits and low 4 bits are use currently, 0 means disable.
                                                                            [ 7 ,   5G, RESERVED,       WIRELESS_MODE, RESERVED                 , 0:AUTO SETTINGS, 1:MANUAL SETTINGS, 2.4G ENABLE]
                                                                            [ 31,   5G, BANDWIDTH_40M,  BANDWIDTH_20M, RESERVED, RESERVED       , RESERVED      , RESERVED                 , 2.4G ENABLE] */

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17 + 1)]
            public string               LabelMac;                           /* format example 00:11:22:AA:BB:CC: xx:xx:xx:xx:xx:xx */
            /// <summary>
            /// This and the next two strings hold at most 31 characters, because ByValTStr keeps
            /// one of the 32 bytes for the terminator.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31 + 1)]
            public string               OdmPid;                             /* odm product id */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31 + 1)]
            public string               ExtendNo;                           /* deep level firmware version */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31 + 1)]
            public string               ProductID;                          /* e.g. EC68 ... */

            /* PAP 2.0 */
            public DUT_PKT_GET_INFO     DutPktGetInfo;
        };

        /// <summary>
        /// PAP 2.0
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DUT_PKT_GET_INFO
        {
            /// <summary>
            /// ip is 4 bytes and extend_cap is 2. With Pack = 1, pkt_get_info starts at offset 6
            /// with no gap, and the struct totals 4 + 2 + 248 + 270 = 524 bytes.
            /// </summary>
            public UInt32               ip;
            public UInt16               extend_cap;
            public PKT_GET_INFO         pkt_get_info;
            public STORAGE_INFO         storage_info;
        };

        /// <summary>
        /// The fields add up to 128 + 32 + 32 + 32 + 16 + 1 + 6 + 1 = 248 bytes with no padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct PKT_GET_INFO
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 + 64)]
            public string               PrinterInfo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31 + 1)]
            public string               SSID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31 + 1)]
            public string               NetMask;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31 + 1)]
            public string               ProductID;
            /// <summary>
            /// Reserves 16 bytes, so at most 15 characters survive the copy.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15 + 1)]
            public string               FirmwareVersion;
            /// <summary>
            /// A single byte. Its comment numbers modes differently from OPERATION_TYPE, with
            /// Hotspot at 6 here and at 5 there.
            /// </summary>
            public byte                 OperationMode;                      /* 0:AP, 1:RE, 2:WISP, 3:MB, 5:Express Way, 6:Hotspot*/
            /// <summary>
            /// A ByValArray needs a managed array of at least SizeConst elements, 6 here, when
            /// copied to native memory, and a shorter array fails to marshal.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[]               MacAddress;
            /// <summary>
            /// The numbering in the comment, 1 to 3, is the same as HIVE_SW_MODE.
            /// </summary>
            public byte                 sw_mode;                            /* 1:RT, 2:RP, 3:AP mode */
        };

        /// <summary>
        /// Three 16-byte blocks in a row, 48 bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DEVICE_INFO
        {
            /// <summary>
            /// Contains only 16 reserved bytes, so it contributes size but no readable fields.
            /// </summary>
            public WEBDAV_INFO          wt;
            public HWCTRL_INFO          hw;
            public SWCTRL_INFO          sw;
        };

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct WEBDAV_INFO
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[]               Reserved;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct HWCTRL_INFO
        {
            /// <summary>
            /// EnableLed and EnableBuzz take one byte each, and 14 reserved bytes pad the block to
            /// 16.
            /// </summary>
            public byte                 EnableLed;
            public byte                 EnableBuzz;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
            public byte[]               Reserved;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SWCTRL_INFO
        {
            /// <summary>
            /// Four one-byte levels, then 12 reserved bytes, for 16 in total.
            /// </summary>
            public byte                 ROGAPILevel;
            public byte                 AiHOMEAPILevel;
            public byte                 AiProtectionAPILevel;
            public byte                 AVSAPILevel;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public byte[]               Reserved;
        }

        /// <summary>
        /// Fields total 2 + 2 + 16 + 48 + 128 + 2 + 1 + 1 + 64 + 6 = 270 bytes. AppHttpPort sits at
        /// offset 196, right after the 128 reserved bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct STORAGE_INFO
        {
            public UInt16               MagicWord;
            public UInt16               ExtendCap;
            public WEBDAV_INFO          webdav_info;
            public DEVICE_INFO          dev;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[]               Reserved;
            /// <summary>
            /// A UInt16, so ports up to 65535 fit.
            /// </summary>
            public UInt16               AppHttpPort;                        /* e.g. networkmap http port 9999  */
            public byte                 AppAPILevel;                        /* 0:None, 1:Launch, 2:Fiet */
            public byte                 EnableAAE;                          /* control this router set up parent AP automatically */
            /// <summary>
            /// 64 raw bytes, not a string, so no terminator is added or stripped when marshalling.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[]               AAEDeviceID;
            /// <summary>
            /// 6 raw bytes. Formatting them as text such as 00:11:22:AA:BB:CC is up to the caller.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[]               Label_MacAddress;                   /* eth0 mac address */
        }

        /// <summary>
        /// reserved is an IntPtr, so its size follows the process: 4 bytes in 32-bit and 8 in
        /// 64-bit. The struct is therefore 108 bytes in a 32-bit process and 112 in a 64-bit one,
        /// and the native build must match the process bitness.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SCANRESULT_INFO
        {
            public IntPtr               reserved;                           /* private use only */
            /// <summary>
            /// Reserves 32 + 1 + 2 + 33 = 68 bytes, so at most 67 characters survive.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 + 1 + 2 + 33)]
            public string               ssid;
            public UInt32               channel;
            /// <summary>
            /// A signed int. The comment gives 0, 1 and 2 for the bands.
            /// </summary>
            public int                  band;                               /* 0:2.4GHz, 1:5GHz, 2:5GHz 2nd */
            public int                  auth;
            public int                  encrypt;
            public int                  singal;
	        /// <summary>
	        /// Eight bytes: a 6-byte address followed by 2 more bytes.
	        /// </summary>
	        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6 + 2)]
            public byte[]               bssid;
            public int                  wireless_mode;
            /// <summary>
            /// The comment gives 1 as connected.
            /// </summary>
            public int                  connect_status;    /* 1: connected */
        }

        /// <summary>
        /// Fields total 4 + 4 + 4 + 68 + 68 + 128 = 276 bytes. To reach an IntPtr parameter, an
        /// instance has to be copied into unmanaged memory with Marshal.StructureToPtr.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AP_INFO
        {
            /// <summary>
            /// A signed int holding the numbered kinds listed in the comment, from 0 to 5.
            /// </summary>
            public int                  auth;                               /* 0:NONE, 1:OPEN, 2:SHARED, 3:WPAPSK, 4:WPA2PSK, 5:WPAMIX */
            public int                  encrypt;                            /* 0:NONE, 1:AES, 2:TKIP, 3:TKIP/AES */
            public int                  use_wepkey_index;
            /// <summary>
            /// 32 + 2 + 34 = 68 bytes, leaving room for 67 characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 + 2 + 34)]
            public string               ssid;
            /// <summary>
            /// 64 + 2 + 1 + 1 = 68 bytes, so a 64-character key fits together with its terminator.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 + 2 + 1 + 1)]
            public string               wpakey;
            /// <summary>
            /// 128 raw bytes. As a ByValArray, the managed array must hold at least 128 bytes when
            /// marshalled to native memory.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 118 + 2 + 8)]
            public byte[]               wepkey;
        }

        /// <summary>
        /// Like AP_INFO but with hidden_ssid and an 8-byte bssid added: 16 + 68 + 8 + 68 + 128 =
        /// 288 bytes with Pack = 1.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct PAP_INFO
        {
            public int                  auth;                               /* 0:NONE, 1:OPEN, 2:SHARED, 3:WPAPSK, 4:WPA2PSK, 5:WPAMIX */
            public int                  encrypt;                            /* 0:NONE, 1:AES, 2:TKIP, 3:TKIP/AES */
            /// <summary>
            /// A signed int used as a flag.
            /// </summary>
            public int                  hidden_ssid;                        /* allow nonbroadcast ssid */
            public int                  use_wepkey_index;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32 + 2 + 34)]
            public string               ssid;
            /// <summary>
            /// Eight bytes: a 6-byte address plus 2 more, the same size as the bssid in
            /// SCANRESULT_INFO.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6 + 2)]
            public byte[]               bssid;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64 + 2 + 1 + 1)]
            public string               wpakey;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 118 + 2 + 8)]
            public byte[]               wepkey;
        }

        /// <summary>
        /// Values 0 to 5 name formats, with JPG and JPEG kept as distinct codes 0 and 1. UNKNOWN is
        /// 6. The icon calls carry these as uint image_type.
        /// </summary>
        public enum IMAGE_TYPE
        {
            JPG     = 0,
            JPEG    = 1,
            GIF     = 2,
            PNG     = 3,
            BMP     = 4,
            ICO     = 5,
            UNKNOWN = 6
        }
    }
}
