using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using HWND = System.IntPtr;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace SelnoNia{
	// 資訊查詢相關
	public partial class DUTUtil{
		public int RT_setManuallyAssignIP(uint enable, string jsonBuffer){
			int ret = -1;
			if(jsonBuffer == null){
				ret = NativeMethods.DUT_RT_SetManuallyAssignIP(hDUT, enable, null);
			} else {
				ret = NativeMethods.DUT_RT_SetManuallyAssignIP(hDUT, enable, jsonBuffer);
			}
			return ret;
		}
		// 取得 Port Forwarding Rule
		// 輸出:
		//      retRuleForJson = 回傳Port Forwarding Rule Json String
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_getPortForward(ref uint enable, ref string retRuleForJson){
			uint neededLen=0;
			int allocLen=0, ret;
			// 先查詢ruleForJson長度, 不能為零
			ret = NativeMethods.DUT_RT_GetPortForward(hDUT, ref enable, IntPtr.Zero, 0, ref neededLen);
			if (ret != 0)
				return ret;
			// neededLen is cast straight to int; a value above int.MaxValue would turn negative
			// and make AllocHGlobal throw, and a reported size of zero would leave no room for a
			// terminator.
			allocLen = (int)neededLen;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				// Zeroing the block guarantees a terminating null for PtrToStringAnsi when the
				// native side writes fewer bytes than allocLen; without it the copy could run into
				// uninitialised memory.
				RtlZeroMemory(pRuleForJson, allocLen);
				// The second call's result is what gets returned, yet retRuleForJson is still
				// assigned from the buffer even when that call fails, so callers must check the
				// return code before trusting the string.
				ret = NativeMethods.DUT_RT_GetPortForward(hDUT, ref enable, pRuleForJson, (uint)allocLen, ref neededLen);
				// PtrToStringAnsi reads up to the first null byte using the system ANSI code page,
				// so non-ASCII content written by the native side as UTF-8 may come back garbled.
				retRuleForJson = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		// 設定 Port Forwarding Rule
		// 輸入:
		//      Port Forwarding Rule in Json String
		// 輸出:
		//      None
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_setPortForward(uint enable, string ruleForJson){
			int ret = -1;
			// Both branches pass jsonBuffer through unchanged, so a null rule string reaches the
			// native setter as a null pointer.
			if(ruleForJson == null) {
				ret = NativeMethods.DUT_RT_SetPortForward(hDUT, enable, null);
			} else {
				ret = NativeMethods.DUT_RT_SetPortForward(hDUT, enable, ruleForJson);
			}
			return ret;
		}
		// 取得 IFTTT PinCode
		// 輸出:
		//      jsonStringBuf
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_getIFTTTPinCode(ref string retJsonBuffer){
			uint neededLen=0;
			int allocLen=0, ret;
			// 先查詢ruleForJson長度, 不能為零
			ret = NativeMethods.DUT_RT_GetIFTTTPinCode(hDUT, IntPtr.Zero, 0, ref neededLen);
			if (ret != 0)
				return ret;
			allocLen = (int)neededLen;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				ret = NativeMethods.DUT_RT_GetIFTTTPinCode(hDUT, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		// Get APP's time zone
		// [Input]
		//		name=app_timezone
		// [Output]
		//		- jsonStringBuf
		//		bufferSize = NeedBufferSize in fileName/jsonStringBuf
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_getTimeZone(string arg_json, ref string retJsonBuffer){
			uint neededLen=0;
			int allocLen=0, ret;
			// 先查詢ruleForJson長度, 不能為零
			ret = NativeMethods.DUT_RT_GetTimeZone(hDUT, arg_json, IntPtr.Zero, 0, ref neededLen);
			if (ret != 0)
				return ret;
			allocLen = (int)neededLen;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				ret = NativeMethods.DUT_RT_GetTimeZone(hDUT, arg_json, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		// Get nvram ntp_timezone_cloud_info
		// [Input]
		//		none
		// [Output]
		//		- jsonStringBuf
		//		bufferSize = NeedBufferSize in fileName/jsonStringBuf
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_getTimeZoneInfo(ref string retJsonBuffer){
			uint neededLen=0;
			int allocLen=0, ret;
			// 先查詢ruleForJson長度, 不能為零
			ret = NativeMethods.DUT_RT_GetTimeZoneInfo(hDUT, IntPtr.Zero, 0, ref neededLen);
			if (ret != 0)
				return ret;
			allocLen = (int)neededLen;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				ret = NativeMethods.DUT_RT_GetTimeZoneInfo(hDUT, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		// Update RT nvram ntp_timezone_cloud_info
		// [Input]
		//		- set data
		//		{"display_name":"Brasilia, Sao Paulo, Brazil","group_name":"BZ","latitude":-23.2,"location_name":"Brasilia, Sao Paulo, Brazil","longitude":-46.7,"rule":"BRAZIL0EDT3","timezone":"GMT3"}
		// [Output]
		//		none
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_setTimeZoneInfo(string jsonBuffer){
			return NativeMethods.DUT_RT_SetTimeZoneInfo(hDUT, jsonBuffer);
		}
		// nvram: telnetd_enable
		// [Input]
		//		none
		// [Output]
		//		- jsonStringBuf -
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_getTelnet(ref string retJsonBuffer){
			uint neededLen=0;
			int allocLen=0, ret;
			// 先查詢ruleForJson長度, 不能為零
			ret = NativeMethods.DUT_RT_GetTelnet(hDUT, IntPtr.Zero, 0, ref neededLen);
			if (ret != 0)
				return ret;
			allocLen = (int)neededLen;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				ret = NativeMethods.DUT_RT_GetTelnet(hDUT, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		// nvram: telnetd_enable
		// [Input]
		//		- jsonStringBuf -
		// [Output]
		//		none
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_setTelnet(string jsonBuffer){
			return NativeMethods.DUT_RT_SetTelnet(hDUT, jsonBuffer);
		}
		// 回傳:
		//      0 - 成功, other - 失敗
		// return wifi assist progress
		public int RT_getWifiProbeStatus(ref string retJsonBuffer){
			uint neededLen=0;
			int allocLen=0, ret;
			// 先查詢ruleForJson長度, 不能為零
			ret = NativeMethods.DUT_RT_GetWifiProbeStatus(hDUT, IntPtr.Zero, 0, ref neededLen);
			if (ret != 0)
				return ret;
			allocLen = (int)neededLen;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				ret = NativeMethods.DUT_RT_GetWifiProbeStatus(hDUT, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_getLanHwaddr(ref string retJsonBuffer){
			uint neededLen=0;
			int allocLen=0, ret;
			// 先查詢ruleForJson長度, 不能為零
			ret = NativeMethods.DUT_RT_GetLanHwaddr(hDUT, IntPtr.Zero, 0, ref neededLen);
			if (ret != 0)
				return ret;
			allocLen = (int)neededLen;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				ret = NativeMethods.DUT_RT_GetLanHwaddr(hDUT, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_getEncryptWifiResult(ref string retJsonBuffer){
			uint neededLen=0;
			int allocLen=0, ret;
			// 先查詢ruleForJson長度, 不能為零
			ret = NativeMethods.DUT_RT_GetEncryptWifiResult(hDUT, IntPtr.Zero, 0, ref neededLen);
			if (ret != 0)
				return ret;
			allocLen = (int)neededLen;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				ret = NativeMethods.DUT_RT_GetEncryptWifiResult(hDUT, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_getCountryCode(ref string retJsonBuffer){
			uint neededLen=0;
			// This getter skips the size query and uses a fixed 1024-byte buffer; output longer
			// than the buffer depends on the native side truncating to maxLen.
			int allocLen=1024, ret;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				ret = NativeMethods.DUT_RT_GetCountryCode(hDUT, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_getTerritoryCode(ref string retJsonBuffer){
			uint neededLen=0;
			int allocLen=0, ret;
			// 先查詢ruleForJson長度, 不能為零
			ret = NativeMethods.DUT_RT_GetTerritoryCode(hDUT, IntPtr.Zero, 0, ref neededLen);
			if (ret != 0)
				return ret;
			allocLen = (int)neededLen;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				ret = NativeMethods.DUT_RT_GetTerritoryCode(hDUT, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_updateClientList(){
			return NativeMethods.DUT_RT_UpdateClientList(hDUT);
		}
		// nvram: TM_EULA
		// [Input]
		//		none
		// [Output]
		//		- jsonStringBuf - TM_EULA [0:not agreement, 1:agreement]
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_get_TM_EULA(ref string retJsonBuffer){
			uint neededLen=0;
			// Fixed 1024-byte buffer with no size query; the string is read even when ret signals
			// failure, in which case it is whatever the native side left in the zeroed block,
			// possibly empty.
			int allocLen=1024, ret;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				ret = NativeMethods.DUT_RT_Get_TM_EULA(hDUT, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		// nvram: TM_EULA
		// [Input]
		//		- jsonStringBuf - [0:not agreement, 1:agreement]
		// [Output]
		//		none
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_set_TM_EULA(string jsonBuffer){
			return NativeMethods.DUT_RT_Set_TM_EULA(hDUT, jsonBuffer);
		}
		// nvram: asus_eula
		// [Input]
		//		none
		// [Output]
		//		- jsonStringBuf - asus_eula [0:not agreement, 1:agreement]
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_get_ASUS_EULA(ref string retJsonBuffer){
			uint neededLen=0;
			int allocLen=1024, ret;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				ret = NativeMethods.DUT_RT_Get_ASUS_EULA(hDUT, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		// nvram: asus_eula
		// [Input]
		//		- jsonStringBuf - [0:not agreement, 1:agreement]
		// [Output]
		//		none
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_set_ASUS_EULA(string jsonBuffer){
			return NativeMethods.DUT_RT_Set_ASUS_EULA(hDUT, jsonBuffer);
		}
		// 回傳:
		//      0 - 成功, other - 失敗
		// type 0:turn off (the triband without ASUSWRT dpsta)
		//      1:turn on this feature (dpsta)
		public int RT_setSmartConnect(uint type){
			return NativeMethods.DUT_RT_SetSmartConnect(hDUT, type);
		}
		public int RT_setDiagnosticLog(string jsonBuffer){
			return NativeMethods.DUT_RT_SetDiagnosticLog(hDUT, jsonBuffer);
		}
		public int RT_setDiagnosticLogOnce(string jsonBuffer){
			return NativeMethods.DUT_RT_SetDiagnosticLogOnce(hDUT, jsonBuffer);
		}
		public int RT_getLANIPTVProfile(ref string retJsonBuffer){
			uint neededLen=0;
			// 64*256 gives 16384 bytes passed as the length, while one extra byte is allocated and
			// zeroed so a null terminator remains even if the native side fills all 16384 bytes.
			int allocLen=64*256, ret;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen+1);
			try{
				RtlZeroMemory(pRuleForJson, allocLen+1);
				ret = NativeMethods.DUT_RT_GetLANIPTVProfile(hDUT, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		public int RT_getLANIPTVConfig(ref string retJsonBuffer){
			uint neededLen=0;
			// Same 16384-byte size as the profile getter, but here the full allocation is reported
			// as the length, so no spare terminator byte is reserved.
			int allocLen= 64*256, ret;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				ret = NativeMethods.DUT_RT_GetLANIPTVConfig(hDUT, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		public int RT_setLANIPTVConfig(string jsonBuffer){
			return NativeMethods.DUT_RT_SetLANIPTVConfig(hDUT, jsonBuffer);
		}
		// gen change_location_code_%d.sh and call it
		// [Input]
		//		- jsonStringBuf - language code (EX: US, EU, BR, CN, RU, UK, RA, TW, HK, RU, VN ...)
		// [Output]
		//		none
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_setChangeLocationCode(string langCode){
			return NativeMethods.DUT_RT_SetChangeLocationCode(hDUT, langCode);
		}
		// Get Get High Efficiency Frame
		// [Input]
		//		none
		// [Output]
		//		- jsonStringBuf 
		//			{
		//				"he_frame":"1",
		//				"ax_pro_config":{"2g":"0",
		//									"5g":"0",
		//									"5g_2":"0"},
		//				"band5g_2_support":"1"
		//			}
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_getHighEfficiencyFrame(ref string retJsonBuffer){
			uint neededLen=0;
			// SMARTSYNC_PATHNAME_MAXLEN is a class constant used as a general-purpose buffer size
			// across these getters.
			int allocLen=SMARTSYNC_PATHNAME_MAXLEN, ret;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				ret = NativeMethods.DUT_RT_GetHighEfficiencyFrame(hDUT, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		// Set High Efficiency Frame
		// [Input]
		//		- jsonStringBuf - {'he_frame':'0','ax_pro_config':{'2g':'1','5g':'1','5g_2':'1'}}
		// [Output]
		//		none 
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_setHighEfficiencyFrame(string jsonBuffer){
			return NativeMethods.DUT_RT_SetHighEfficiencyFrame(hDUT, jsonBuffer);
		}
		// Set Auto Channel Selection by DFS
		// [Input]
		//		enable - 1: enable
		//				 0: disable
		// [Output]
		//		none 
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_setAutoChannelSelDFS(uint enable){
			return NativeMethods.DUT_RT_SetAutoChannelSelDFS(hDUT, enable);
		}
		// Get Auto Channel Selection by DFS
		// [Input]
		//		none
		// [Output]
		//		enable - 1: enable
		//				 0: disable
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_getAutoChannelSelDFS(ref uint enable){
			return NativeMethods.DUT_RT_GetAutoChannelSelDFS(hDUT, ref enable);
		}
		// Set Enable Bnadwith 160M
		// [Input]
		//		- jsonStringBuf - {"wl0.1_country_code":"3"}
		// [Output]
		//		none 
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_setEnableBandwidth160M(string jsonBuffer){
			return NativeMethods.DUT_RT_SetEnableBandwidth160M(hDUT, jsonBuffer);
		}
		// Get Enable Bnadwith 160M
		// [Input]
		//		none
		// [Output]
		//		- jsonStringBuf - {"wl0.1_country_code":"3"}
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_getEnableBandwidth160M(ref string retJsonBuffer){
			uint neededLen=0;
			// 256*8 gives a fixed 2048-byte buffer.
			int allocLen=256*8, ret;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				ret = NativeMethods.DUT_RT_GetEnableBandwidth160M(hDUT, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		// Get LabelMacAddr
		// [Input]
		//		none
		// [Output]
		//		labelMacAddr - The pointer of buffer
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_getLabelMacAddr(ref string retlabelMacAddr){
			// A fixed 256-byte buffer; this native call takes no neededLen, so no size feedback is
			// available and oversized output depends on native truncation.
			int bufferSize=256;
			int ret = -1;
			IntPtr pLabelMacAddr = Marshal.AllocHGlobal(bufferSize);
			try{						
				RtlZeroMemory(pLabelMacAddr, bufferSize);
				// The buffer size is passed as uint and must match the allocation above, or the
				// native side could write past the block.
				ret = NativeMethods.DUT_RT_GetLabelMacAddr(hDUT, pLabelMacAddr, (uint)bufferSize);
				retlabelMacAddr = Marshal.PtrToStringAnsi(pLabelMacAddr);
			} finally {
				Marshal.FreeHGlobal(pLabelMacAddr);
			}
			return ret;
		}
		// Set ROG First state
		// [Input]
		//		clientMac - client Mac address
		//		state - enalbe that ROG_first function(1), Disable(0)
		// [Output]
		//		none 
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_setQoSServiceROGFirst(string clientMac, uint state){
			return NativeMethods.DUT_RT_SetQoSServiceROGFirst(hDUT, clientMac, state);
		}
		// Get ROG First rule list
		// [Input]
		//		none
		// [Output]
		//		- jsonStringBuf - (group pre-set) 
		// 回傳:
		//      non-zero - success, 0 -fail
		public int RT_getQoSROGFirstRuleList(ref string retJsonBuffer){
			// The header comment for this method describes success as non-zero, unlike the
			// 0-success convention of most getters, so callers should follow the native function's
			// own convention.
			uint neededLen=0;
			int allocLen=SMARTSYNC_PATHNAME_MAXLEN, ret;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				ret = NativeMethods.DUT_RT_GetQoSROGFirstRuleList(hDUT, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		// Get Wireless Control Channel
		// [Input]
		//		none
		// [Output]
		//		- jsonStringBuf - {"2g":"6","5g":"36","6g":"5","5g2":""} (SWR52/new product)
		//					or  {"2g":"6","5g":"36","6g":"5"} (QWR/old product)
		// 回傳:
		//      non-zero - success, 0 -fail
		public int RT_getWirelessCtrlChannel(ref string retJsonBuffer){
			uint neededLen=0;
			int allocLen=1024, ret;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				ret = NativeMethods.DUT_RT_GetWirelessCtrlChannel(hDUT, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		// Get Channel Spec list for Boardcom platform
		// [Input]
		//		band -  0:2.4g, 1:5g, 2:5g_2
		//		retJsonStr -  buffer pointer
		//		maxJsonStrLen - buf length
		// [Output]
		//		Return
		//		 
		public int RT_getChannelSpecListBCM(uint band, ref string retJsonBuffer){
			uint neededLen=0;
			int allocLen=256*8, ret;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				ret = NativeMethods.DUT_RT_GetChannelSpecListBCM(hDUT, band, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		public int RT_getChannelSpec(ref string retJsonBuffer){
			uint neededLen=0;
			int allocLen=256*8, ret;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				ret = NativeMethods.DUT_RT_GetChannelSpec(hDUT, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		public int RT_setChannelSpec(uint band, string chanspec){
			return NativeMethods.DUT_RT_SetChannelSpec(hDUT, band, chanspec);
		}
		// Get Reboot Schedule
		// [Input]
		//		none
		// [Output]
		//		enable - 1: enable, 0: disable
		//		retJsonBuffer -
		//			{"cfg_reboot_sch_week":"everyday: 0 miute, 1 minute, 2 minute, ... 6 minute", cfg_reboot_sch_time":"08:00"}
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_getRebootSchedule(ref uint enable, ref string retJsonBuffer){
			// retJsonBuffer指標Buffer長度不可為0
			uint neededLen=SMARTSYNC_PATHNAME_MAXLEN/2;
			int allocLen=0, ret;
			allocLen = (int)neededLen;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				// enable is written through by ref even if the JSON buffer turns out to be too
				// small.
				ret = NativeMethods.DUT_RT_GetRebootSchedule(hDUT, ref enable, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		// Set Reboot Schedule
		// [Input]
		//		enable - 1: enable, 0: disable
		//		jsonBuffer -
		//			{"cfg_reboot_sch_week":"everyday: 0 miute, 1 minute, 2 minute, ... 6 minute", cfg_reboot_sch_time":"08:00"}
		// [Output]
		//		none
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_setRebootSchedule(uint enable, string jsonBuffer){
			return NativeMethods.DUT_RT_SetRebootSchedule(hDUT, enable, jsonBuffer);
		}
		// Get CN User Boost mode status
		// [Input]
		//		none
		// [Output]
		//		enable - 1: enable, 0: disable
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_getCNBoostModeEnable(ref uint enable){
			return NativeMethods.DUT_RT_GetCNBoostModeEnable(hDUT, ref enable);
		}
		// Set CN User Boost mode status
		// [Input]
		//		enable - 1: enable, 0: disable
		// [Output]
		//		none
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_setCNBoostModeEnable(uint enable){
			return NativeMethods.DUT_RT_SetCNBoostModeEnable(hDUT, enable);
		}
		// Get OpenNAT list
		// [Input]
		//		none
		// [Output]
		//		enable - 1: enable, 0: disable
		//		retJsonBuffer -
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_getOpenNATList(ref uint enable, ref string retJsonBuffer){
			// retJsonBuffer指標Buffer長度不可為0
			uint neededLen=0;
			int allocLen=SMARTSYNC_PATHNAME_MAXLEN, ret;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				ret = NativeMethods.DUT_RT_GetOpenNATList(hDUT, ref enable, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		// Set OpenNAT list
		// [Input]
		//		enable - 1: enable, 0: disable
		// [Output]
		//		none
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_setOpenNATList(uint enable, string jsonBuffer){
			// retJsonBuffer指標Buffer長度不可為0
			if (jsonBuffer == null || jsonBuffer.Length <= 0)
				return (int)ErrorCode.API_ERROR_CODE_PARAM_INVALID;
			byte[] tempBuf;
			// The string is encoded as UTF-8 and passed as raw bytes rather than marshalled as a
			// string, so the native side receives UTF-8 regardless of the system code page.
			byte[] bytes = Encoding.UTF8.GetBytes(jsonBuffer);    // from string to byte array by UTF8
			// One extra byte, left at zero by array initialisation, null-terminates the UTF-8
			// data; for "{}" the bytes are 2 and tempBuf is 3.
			tempBuf = new byte[bytes.Length + 1];
			for(int i=0;i<bytes.Length;i++) tempBuf[i]=bytes[i];
			// Passing ref tempBuf[0] pins the managed array only for the duration of the call, so
			// the native side must not keep the pointer afterwards.
			return NativeMethods.DUT_RT_SetOpenNATList(hDUT, enable, ref tempBuf[0]);
		}
		// Get Movistar IPTV LAN Configure
		// [Input]
		//		iptv_lan_con_type - 0:WLAN 1:LAN1 2: LAN2...
		//		pwan_type - 0:TR069-only 1:Data-Only 2:Triple...
		//		jsonStringBuf - NULL, bufferSize = 0
		// [Output]
		//		jsonStringBuf - Json-Data (Returns the  content of wanDir: XXX_x, otherwise NULL)
		//		iptv.wan_idx:[wan_idx_x:LAN1...]
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_getLANIPTVMovistarConfig(uint iptv_lan_con_type, ref uint wan_type, ref string retJsonBuffer){
			uint neededLen=0;
			int allocLen=SMARTSYNC_PATHNAME_MAXLEN, ret;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				// wan_type is both read and written through ref, so its value going in can affect
				// the result, and the native side may overwrite it.
				ret = NativeMethods.DUT_RT_GetLANIPTVMovistarConfig(hDUT, iptv_lan_con_type, ref wan_type, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		// Get Movistar IPTV LAN Configure
		// [Input]
		//		iptv_lan_con_type - 0:WLAN 1:LAN1 2: LAN2...
		//			1. DUT_RT_GetLANIPTVMovistarConfig
		//			2. LANIPTVMovistarConfig.ConnectionType
		//			3. iptv_lan_con_type
		//			ex: LANIPTVMovistarConfig.ConnectionType =0(WLAN)=> iptv_lan_con_type (0) for WLAN
		//				LANIPTVMovistarConfig.ConnectionType =1(LAN)=> iptv_lan_con_type (1~4), the content (iptv.wan_idx:XXX) decides true iptv_lan_con_type
		//		wan_type - 0:WAN Only 1:Data&Voice
		//		jsonBuffer - {"iptv.iptv_fw":"0","iptv.igmp_rt_proto":"v2","iptv.watchdog":"60","iptv.stbport":"1"}
		// [Output]
		//		none
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_setLANIPTVMovistarConfig(uint iptv_lan_con_type, uint wan_type, string jsonBuffer){
			return NativeMethods.DUT_RT_SetLANIPTVMovistarConfig(hDUT, iptv_lan_con_type, wan_type, jsonBuffer);
		}
		// Change LOGIN ACCOUNT Service
		// [Input]
		//		cur_username - cur_passwd
		//		new_username - new_passwd
		// [Output]
		//		none 
		// 回傳:
		//      non-zero - success, 0 -fail
		public int RT_setAuthChangeLoginAccount(string cur_username, string cur_passwd, string new_username, string new_passwd){
			return NativeMethods.DUT_RT_SetAuthChangeLoginAccount(hDUT, cur_username, cur_passwd, new_username, new_passwd);
		}
		// Get remote connection state
		// [Input]
		//		none
		// [Output]
		//		link_internet_state - 0 NOK 1 OK
		//		remote_ip_type - 
		//		retJsonBuffer
		//		{"last_ip":"0.0.0.0","link_internet_detail":2,"link_wan_state":"error","wan_error_code":0,"aimesh_support":1}
		// 回傳:
		//      non-zero - success, 0 -fail
		public int RT_getRemoteConnectionState(ref uint link_internet_state, ref uint wan_plug_in, ref uint wan_primary, ref uint remote_ip_type, ref uint tunnel_support, ref string retJsonBuffer){
			// retJsonBuffer指標Buffer長度不可為0
			uint neededLen=SMARTSYNC_PATHNAME_MAXLEN/2;
			int allocLen=0, ret;
			allocLen = (int)neededLen;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				// All five uint outputs are written by ref alongside the JSON, and they hold their
				// previous values only if the native side leaves them unchanged.
				ret = NativeMethods.DUT_RT_GetRemoteConnectionState(hDUT, ref link_internet_state, ref wan_plug_in, ref wan_primary, ref remote_ip_type, ref tunnel_support, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		public int RT_getFeedbackLog_Download(string filename){
			// feedbackLogDownloadProgressCB is a class field; it must stay referenced for as long
			// as the native side may call it, or the delegate could be collected while the
			// download is still running.
			return NativeMethods.DUT_RT_GetFeedbackLog_Download(hDUT, filename, feedbackLogDownloadProgressCB);
		}
		// Set ARC Feedback Mail
		// [Input]
		//		jsonBuffer - {"log_id":"202206290152000103","mail":"...","type":1}
		//		jsonBuffer - {"log_id":"202206290452000104","mail":"...","type":2,"description":"this issue bakcup upload to log server"}
		// [Output]
		//		none
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_setFeedbackMail(string jsonBuffer){
			return NativeMethods.DUT_RT_SetFeedbackMail(hDUT, jsonBuffer);
		}
		// Send FRS Feedback Mail 
		// [Input]
		//		jsonBuffer - {"category":1,"bug_report":"enter debug information here","subject_id":2,"email":"..."}
		//		* category      運作狀況異常 = 1
		//		* subject_id    功能建議 = 2
		//						登入問題 = 3
		//						韌體 = 4
		//						APP = 4.2
		//						有線/無線網路等 = 5
		//						USB 應用 = 6
		//						其他 = 7
		// [Output]
		//		none
		// 回傳:
		//      0 - 成功, other - 失敗
		public static int RT_sendFeedbackMailToFRS(string jsonBuffer){
			// Static and takes no hDUT, so it can be called without an open device handle.
			return NativeMethods.DUT_RT_SendFeedbackMailToFRS(jsonBuffer);
		}
		// Clean All OffLine Client List
		// [Input] no
		// [Output]
		//		none
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_cleanAllOffLineClientList(){
			return NativeMethods.DUT_RT_CleanAllOffLineClientList(hDUT);
		}
		// Clean Single OffLine Client List
		// [Input]
		//		jsonBuffer - {"client_macaddr" : "00:00:00:00:00:77"}
		// [Output]
		//		none
		//
		public int RT_cleanSingleOffLineClientList(string macAddress){
			return NativeMethods.DUT_RT_CleanSingleOffLineClientList(hDUT, macAddress);
		}
		// Liveupdate fw set enter_fw_path
		// [Input]
		//		apps_sq - 0 /tmp/linux.trx 
		//				- 1 /tmp/linux1.trx
		// [Output]
		//		none
		//
		public int RT_liveUpdate_SetFWPath(uint apps_sq){
			return NativeMethods.DUT_RT_LiveUpdate_SetFWPath(hDUT, apps_sq);
		}
		// Set OAuth Binding Data, After that, can probe Bluetooth Device by apps.
		// [Input]
		//		jsonBuffer - {"oauth_host" : "...", "oauth_port" : "8681", "oauth_redirect_path" : "/router/door-access/oauth","oauth_code" : "..."}
		// [Output]
		//
		public int RT_setOAuthBindingData(string jsonBuffer){
			return NativeMethods.DUT_RT_SetOAuthBindingData(hDUT, jsonBuffer);
		}
		// Get Binding status
		// [Input]
		//		none
		// [Output]
		//		auth_status - 1 Unbind
		//					  0 Binding
		//		retJsonBuffer
		//		{"realname":"...","cloud_key":"...","display_name":"ASUS WiFi Router"}
		/// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_getOAuthBindingStatus(ref uint auth_status, ref string retJsonBuffer){
			// retJsonBuffer指standard buffer
			uint neededLen=0;
			int allocLen=0, ret;
			// Fixed SMARTSYNC_PATHNAME_MAXLEN buffer with no size query; auth_status is written
			// separately by ref.
			allocLen = SMARTSYNC_PATHNAME_MAXLEN;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				ret = NativeMethods.DUT_RT_GetOAuthBindingStatus(hDUT, ref auth_status, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		// Clean OAuth Binding
		// [Input]
		//		none
		// [Output]
		//		none
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_cleanOAuthBinding(){
			return NativeMethods.DUT_RT_CleanOAuthBinding(hDUT);
		}
		// Get Connection Diagnostic Remote Log
		// [Input]
		//		none
		// [Output]
		//		enable - 
		//		interval_sec -
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_getConnDiagRemoteLog(ref uint enable, ref uint interval_sec){
			return NativeMethods.DUT_RT_GetConnDiagRemoteLog(hDUT, ref enable, ref interval_sec);
		}
		// Set Connection Diagnostic Remote Log
		// [Input]
		//		enable - 
		//		interval_sec -
		// [Output]
		//		none 
		// 回傳:
		//      0 - 成功, other - 失敗
		public int RT_setConnDiagRemoteLog(uint enable, uint interval_sec){
			return NativeMethods.DUT_RT_SetConnDiagRemoteLog(hDUT, enable, interval_sec);
		}
		// Admin status Get UpTime
		// [Input]
		//		none
		// [Output]
		//		retJsonBuffer
		//		{"status":"2","uptime":"43 min.","timestemp":"1659169977","uptime_sec":"2218"}
		// 回傳:
		//      non-zero - success, 0 -fail
		public int RT_getUpTime(ref string retJsonBuffer){
			// retJsonBuffer指standard buffer
			uint neededLen=0;
			int allocLen=0, ret;
			// Half of SMARTSYNC_PATHNAME_MAXLEN is enough for the short uptime JSON shown in the
			// header comment.
			allocLen = SMARTSYNC_PATHNAME_MAXLEN/2;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				ret = NativeMethods.DUT_RT_GetUpTime(hDUT, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		// Get Cloud login token
		// [Input]
		//		none
		// [Output]
		//		retJsonBuffer
		//		{"device_id":"...","progress":"100%","rt_token":"...","status":"0","token":"...","email":"..."}
		// 回傳:
		//      non-zero - success, 0 -fail
		public int RT_getLoginTokenInfo(ref string retJsonBuffer){
			// retJsonBuffer指standard buffer
			uint neededLen=0;
			int allocLen=0, ret;
			// Fixed 1024-byte buffer; if the token JSON needs more space, the result depends on
			// how the native side handles a length that is too small.
			allocLen = 1024;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				ret = NativeMethods.DUT_RT_GetLoginTokenInfo(hDUT, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		// DUT_RT_GetELinkModeStatus
		// [Input]
		//		none
		// [Output]
		//		elink_mode_enable - 1:Enable , 0: Disable
		//		amas_disable - 1:Disable , 0: Enable
		// 回傳:
		//      non-zero - success, 0 -fail
		public int RT_getELinkModeStatus(ref uint elink_mode_enable, ref uint amas_disable){
			return NativeMethods.DUT_RT_GetELinkModeStatus(hDUT, ref elink_mode_enable, ref amas_disable);
		}
		// DUT_RT_SetELinkModeDisable
		// [Input]
		//		none
		// [Output]
		//		none
		// 回傳:
		//      non-zero - success, 0 -fail
		public int RT_setELinkModeDisable(){
			return NativeMethods.DUT_RT_SetELinkModeDisable(hDUT);
		}
		// Liveupdate fw Check Security
		// [Input]
		//		none
		// [Output]
		//		fix_pass - 1:Success , 0: Failed
		public int RT_liveUpdate_CheckSecurity(ref uint fix_pass){
			return NativeMethods.DUT_RT_LiveUpdate_CheckSecurity(hDUT, ref fix_pass);
		}
		// Get Encryption Server category list
		// [Input]
		//		none
		// [Output]
		//		jsonStringBuf - return 
		// 回傳:
		//      0 - success, other -fail
		public int RT_getQoSTraditional(ref string retJsonBuffer){
			uint neededLen=0;
			int allocLen = SMARTSYNC_PATHNAME_MAXLEN, ret;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				ret = NativeMethods.DUT_RT_GetQoSTraditional(hDUT, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		// Set Encryption Server category list
		// [Input]
		//		jsonStringBuf -  {"all_enable":"1","attribute_list":"{'2':'3'}"}
		//				"all_enable" : (1) enable, (0) disable, (-1) custom
		//				"attribute_list" : String format => {'Category':'Priority'}
		//					* Categroy
		//					'0' : 即時多媒體
		//					'1' : 網站瀏覽
		//					'2' : 檔案下載
		//					'3' : 遊戲優先
		//					* Priority
		//					'2' : 優先
		//					'3' : 標準
		//					'4' : 低優先
		// [Output]
		//		none
		// 回傳:
		//      0 - success, other -fail
		public int RT_setQoSTraditional(string jsonBuffer){
			return NativeMethods.DUT_RT_SetQoSTraditional(hDUT, jsonBuffer);
		}
		// Get Preset category in application qos rule (for Admin status)
		// [Input]
		//		jsonStringBuf - client_info
		//		service -
		//		0: DUT_QOS_CLASS_TYPE_INTERNET_PHONE 1
		//		1: DUT_QOS_CLASS_TYPE_IPTV 2
		//		2: DUT_QOS_CLASS_TYPE_PLAYSTATION_NETWORK 3
		//		3: DUT_QOS_CLASS_TYPE_BATTLEDOT_NET 4
		//		4: DUT_QOS_CLASS_TYPE_ROG_FIRST 5
		// [Output]
		//		none
		// 回傳:
		//      0 - success, other -fail
		public int RT_getServicePreSetQoS(string jsonBuffer, ref uint service){
			return NativeMethods.DUT_RT_GetServicePreSetQoS(hDUT, jsonBuffer, ref service);
		}
		// Delete offline Client
		// [Input]
		//		client_mac_array -  MAC1;MAC2;
		// [Output]
		//		none
		//
		public int RT_setDelClientData(string client_mac_array){
			return NativeMethods.DUT_RT_SetDelClientData(hDUT, client_mac_array);
		}
		// Get Wireless-Profile-Wireless off schedule status
		// [Input]
		//		wlband - 0:2.4GHz 1:5GHz 2:5GHz-2 3:6GHz
		//		retJsonBuffer - {"chk":"1","select":"{"disabled":"{"180":"1","360":"1","540":"1","720":"1","900":"1","1080":"1","1260":"1","1280":"1","1300":"1","1380":"1","1440":"1"}"}"}
		// [Output]
		//		none
		//
		public int RT_getWirelessOffSchedule(uint wlband, ref string retJsonBuffer){
			uint neededLen=0;
			// wlband selects the band, and the same fixed-size buffer is used for every band.
			int allocLen=SMARTSYNC_PATHNAME_MAXLEN, ret;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				ret = NativeMethods.DUT_RT_GetWirelessOffSchedule(hDUT, wlband, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		// Set Wireless-Profile-Wireless off schedule status
		// [Input]
		//		jsonStringBuf - {'chk':1,'wlan_sched':'off','wl_sched_0':'{'disabled':{'180':'0','360':'0','540':'0','720':'0','900':'0','1080':'0','1260':'0','1280':'0','1300':'0','1380':'0','1440':'0'}}'}
		// [Output]
		//		none
		//
		public int RT_setWirelessOffSchedule(string jsonBuffer){
			return NativeMethods.DUT_RT_SetWirelessOffSchedule(hDUT, jsonBuffer);
		}
		// Get VPN Advance setting preshare key
		// [Input]
		//		none
		// [Output]
		//		jsonStringBuf - return IKEv2 default preshareKey 
		// 回傳:
		//      0 - success, other -fail
		public int RT_getVPNIGPreShareKey(ref string retJsonBuffer){
			uint neededLen=0;
			int allocLen=1024, ret;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				ret = NativeMethods.DUT_RT_GetVPNIGPreShareKey(hDUT, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		// Get VPN IG page need parameter
		// [Input]
		//		none
		// [Output]
		//		jsonStringBuf 
		//			{"vts_enable":"0",
		//			"IKEv2_advanced_setting":
		//				"vts_ikev2_encryption":"aes256gmac",
		//					"vts_ikev2_ike_lifetime":"28800",
		//					"vts_ikev2_pfs":"disable",
		//					"vts_ikev2_ike_integrity":"0",
		//					"vps_ikev2_pfs_group":"14",
		//					"vts_ikev2_dh_group":"14",
		//					"vts_ikev2_integrity":"0",
		//					"vps_ikev2_encryption":"aes256gmac"},
		//			"dev_def":{"network":"192.168.9.0",
		//						"netmask":"255.255.255.0",
		//						"vts_enable":"0",
		//						"server":"true",
		//						"ipsec_ikev2":{
		//							"vts_ikev2_encryption":"aes256gmac",
		//							"vts_ikev2_ike_lifetime":"28800",
		//							"vts_ikev2_pfs":"disable",
		//							"vts_ikev2_ike_integrity":"0",
		//							"vps_ikev2_pfs_group":"14",
		//							"vts_ikev2_dh_group":"14",
		//							"vts_ikev2_integrity":"0",
		//							"vps_ikev2_encryption":"aes256gmac"},
		//							"subnet_num":"192.168.9.0,255.255.255.0",
		//							"ipsec_profile_by_user":"vpn_server1_sa",
		//							"ipsec_dns_x":"168.95.1.1",
		//							"local_ipaddr":"192.168.9.1",
		//							"unit":"1",
		//							"vts_rzip":"1",
		//							"ipsec_dns1":"1.1.1.1",
		//							"ipsec_dns2":"168.95.1.1",
		//							"valid":"1",
		//							"ipsec_dnsenable_x":"0",
		//							"vts_lzo":"0"}}
		// 回傳:
		//      0 - success, other -fail
		public int RT_getVPNIGConfig(ref uint enable, ref string retJsonBuffer){
			uint neededLen=0;
			int allocLen=SMARTSYNC_PATHNAME_MAXLEN, ret;
			IntPtr pRuleForJson = Marshal.AllocHGlobal(allocLen);
			try{
				RtlZeroMemory(pRuleForJson, allocLen);
				ret = NativeMethods.DUT_RT_GetVPNIGConfig(hDUT, ref enable, pRuleForJson, (uint)allocLen, ref neededLen);
				retJsonBuffer = Marshal.PtrToStringAnsi(pRuleForJson);
			} finally {
				Marshal.FreeHGlobal(pRuleForJson);
			}
			return ret;
		}
		// Set VPN IG page need parameter
		// [Input]
		//		enable - 0: Inactive 1: Active
		//		jsonStringBuf - return IKEv2 default preshareKey 
		//		{"vps_IKEv2":"false",
		//		"vts_ikev2_ike_lifetime":"28800",
		//		"vts_ikev2_pfs":"disable",
		//		"vps_ikev2_encryption":"aes256gcm",
		//		"vps_ikev2_pfs_group":"14",
		//		"vts_ikev2_integrity":"0",
		//		"vps_ikev2_g":"1",
		//		"vts_ikev2_ike_integrity":"0",
		//		"vts_ikev2_dh_group":"14"
		//		}
		// [Output]
		//		none
		// 回傳:
		//      0 - success, other -fail
		public int RT_setVPNIGConfig(uint enable, string jsonBuffer){
			return NativeMethods.DUT_RT_SetVPNIGConfig(hDUT, enable, jsonBuffer);
		}
	}
}
