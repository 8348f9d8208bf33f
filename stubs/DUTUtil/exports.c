/* The exports of the DUTUtil stand-in that follow the common rules of dututil.c: a getter answers from
   the router file, a setter writes its input back, an action also records last_action. One body each. */
#include "dututil.h"

/* Shapes shared by many exports. */
#define TEXT(f) EXPORT int f(void *handle, char *buf, unsigned int len, unsigned int *need) \
    { return rget(handle, __func__, TN, buf, len, need, ""); }
#define ACT0(f) EXPORT int f(void *handle) { return rput(handle, __func__, F_ACT, ""); }
#define PUTS(f, fl) EXPORT int f(void *handle, const char *text) { return rput(handle, __func__, fl, "sTtext", text); }
#define GETU(f, p) EXPORT int f(void *handle, unsigned int *p) { return rget(handle, __func__, 0, 0, 0, 0, "u" #p, p); }
#define PUTU(f, fl, p, spec) EXPORT int f(void *handle, unsigned int p) { return rput(handle, __func__, fl, spec, p); }

EXPORT int DUT_ACCOUNTBIND_GetNewLoginToken(const char *hostIP, unsigned int hostPort, unsigned int protocolType, unsigned int waitfor_msec, const char *jsonBuffer, char *retJsonBufferPtr, unsigned int retJsonBufferSize, unsigned int *retJsonBufferLen)
{ return rget(HOSTH(hostIP, hostPort, protocolType), __func__, TN, retJsonBufferPtr, retJsonBufferSize, retJsonBufferLen, ""); }
EXPORT int DUT_ACCOUNTBIND_GetRefreshToken(const char *hostIP, unsigned int hostPort, unsigned int protocolType, unsigned int waitfor_msec, const char *jsonBuffer, char *retJsonBufferPtr, unsigned int retJsonBufferSize, unsigned int *retJsonBufferLen)
{ return rget(HOSTH(hostIP, hostPort, protocolType), __func__, TN, retJsonBufferPtr, retJsonBufferSize, retJsonBufferLen, ""); }
GETU(DUT_AMAS_GetCapLEDOnOff, onoff)
EXPORT int DUT_AMAS_GetDiagREStaTraffic(void *handle, const char *mac_address, const char *re_sta_mac, char *buffer, unsigned int maxBufferLen, unsigned int *pretJsonBufferLen)
{ return rget(handle, __func__, TN, buffer, maxBufferLen, pretJsonBufferLen, ""); }
TEXT(DUT_AMAS_GetEthernetBackhaulConfig)
EXPORT int DUT_AMAS_GetEthernetPortStatus(void *handle, const char *label_mac, char *buffer, unsigned int maxBufferLen, unsigned int *pretJsonBufferLen)
{ return rget(handle, __func__, TN, buffer, maxBufferLen, pretJsonBufferLen, ""); }
TEXT(DUT_AMAS_GetOnboardingInfo)
TEXT(DUT_AMAS_GetOnboardingList)
TEXT(DUT_AMAS_GetOnboardingStatus)
TEXT(DUT_AMAS_GetREBindingClientList)
TEXT(DUT_AMAS_GetReleaseNote)
TEXT(DUT_AMAS_GetReModeConfig)
EXPORT int DUT_AMAS_GetREPreferableAP(void *handle, const char *re_mac, char *retJsonBufferPtr, unsigned int retJsonBufferSize, unsigned int *retJsonBufferLen)
{ return rget(handle, __func__, TN, retJsonBufferPtr, retJsonBufferSize, retJsonBufferLen, ""); }
PUTS(DUT_AMAS_OnboardingForNewRE, F_ACT)
PUTU(DUT_AMAS_SetCapLEDOnOff, 0, onoff, "uKonoff")
PUTS(DUT_AMAS_SetEthernetBackhaulConfig, 0)
EXPORT int DUT_AMAS_SetGrabReleaseNote(void *handle, const char *model_name, const char *fw_version)
{ return rput(handle, __func__, 0, "sJmodel_name,sJfw_version", model_name, fw_version); }
EXPORT int DUT_AMAS_SetOnboardingRESelected(void *handle, unsigned int enable, const char *new_re_mac, unsigned int ob_path)
{ return rput(handle, __func__, 0, "uKenable,sTnew_re_mac,uKob_path", enable, new_re_mac, ob_path); }
PUTS(DUT_AMAS_SetREBindingClientList, 0)
EXPORT int DUT_AMAS_SetREForceRoamingClient(void *handle, const char *re_mac, const char *client_mac, unsigned int block_time_sec, const char *target_ap_mac)
{ return rput(handle, __func__, 0, "sJre_mac,sJclient_mac,uJblock_time_sec,sJtarget_ap_mac", re_mac, client_mac, block_time_sec, target_ap_mac); }
EXPORT int DUT_AMAS_SetREFuncConfig(void *handle, const char *re_mac, const char *jsonBuffer)
{ return rput(handle, __func__, 0, "sKre_mac,sTjsonBuffer", re_mac, jsonBuffer); }
EXPORT int DUT_AMAS_SetRELEDConfig(void *handle, const char *re_mac_list, unsigned int led_ctrl_mode, const char *jsonBuffer)
{ return rput(handle, __func__, 0, "sKre_mac_list,uKled_ctrl_mode,sTjsonBuffer", re_mac_list, led_ctrl_mode, jsonBuffer); }
EXPORT int DUT_AMAS_SetReModeConfig(void *handle, unsigned char *buffer2)
{ return rput(handle, __func__, 0, "sTbuffer2", (const char *)buffer2); }
EXPORT int DUT_AMAS_SetREPreferableAP(void *handle, const char *re_mac, const char *jsonBuffer)
{ return rput(handle, __func__, 0, "sXre_mac,sTjsonBuffer", re_mac, jsonBuffer); }
PUTS(DUT_AMAS_SetREReboot, 0)
PUTS(DUT_AMAS_SetREReconnect, 0)
PUTS(DUT_AMAS_SlaveResetToDefault, F_ACT)
ACT0(DUT_AMAS_TriggerOnboarding)
TEXT(DUT_AMAZON_GetAlexaSkillUserID)
GETU(DUT_AMAZON_GetWSSEnable, enable)
PUTS(DUT_AMAZON_SetAlexaSkillUserID, 0)
PUTU(DUT_AMAZON_SetWSSEnable, 0, enable, "uKenable")
TEXT(DUT_AURA_GetLEDRGBState)
PUTU(DUT_AURA_SetLEDEnable, 0, enable, "uKenable")
PUTS(DUT_AURA_SetLEDRGBState, 0)
TEXT(DUT_AVSLWA_GetAVSLanguageList)
GETU(DUT_AVSLWA_GetAVSServiceReady, serviceReady)
GETU(DUT_AVSLWA_GetDeviceRegisterStatus, registered)
TEXT(DUT_AVSLWA_GetDTSMode)
EXPORT int DUT_AVSLWA_GetLEDStatus(void *handle, unsigned int *ctrlmode_enable, unsigned int *nightmode_enable, unsigned int *bright_level)
{ return rget(handle, __func__, 0, 0, 0, 0, "uctrlmode_enable,unightmode_enable,ubright_level", ctrlmode_enable, nightmode_enable, bright_level); }
TEXT(DUT_AVSLWA_GetMetadata)
TEXT(DUT_AVSLWA_GetSpotifyState)
TEXT(DUT_AVSLWA_GetUserCode)
TEXT(DUT_AVSLWA_GetWakeVoiceState)
ACT0(DUT_AVSLWA_SetAccountDeRegister)
PUTS(DUT_AVSLWA_SetAuthCode, 0)
EXPORT int DUT_AVSLWA_SetAVSLanguage(void *handle, unsigned int mode, const char *language, char *retJsonBufferPtr, unsigned int retJsonBufferSize, unsigned int *retJsonBufferLen)
{ H *x = hh(handle); int r = rput(x, __func__, F_NOFIN, "uKmode,sTlanguage", mode, language);
    return fin(x, __func__, r ? r : rget(x, __func__, TN|F_NOFIN, retJsonBufferPtr, retJsonBufferSize, retJsonBufferLen, ""), 1); }
PUTU(DUT_AVSLWA_SetDTSMode, 0, dtsMode, "uJdtsMode")
ACT0(DUT_AVSLWA_SetInitReStart)
EXPORT int DUT_AVSLWA_SetLEDStatus(void *handle, unsigned int type, unsigned int onOff, unsigned int level)
{ return rput(handle, __func__, 0, "uKtype,uKonOff,uKlevel", type, onOff, level); }
EXPORT int DUT_AVSLWA_SetPlayVoiceTips(void *handle, unsigned int type, const char *voiceTipsLan)
{ return rput(handle, __func__, 0, "uKtype,sTvoiceTipsLan", type, voiceTipsLan); }
PUTS(DUT_AVSLWA_SetSpotifyDisplayName, 0)
PUTU(DUT_AVSLWA_SetSpotifyPlayback, 0, playbackButton, "uKplaybackButton")
EXPORT int DUT_AVSLWA_SetWakeVoiceState(void *handle, unsigned int wake_voice_type, unsigned int enable)
{ return rput(handle, __func__, 0, "uJwake_voice_type,uJenable", wake_voice_type, enable); }
TEXT(DUT_BlueCave_GetLEDBrightnessCtrl)
TEXT(DUT_BlueCave_GetWaveReady)
PUTS(DUT_BlueCave_SetLEDBrightnessCtrl, 0)
EXPORT int DUT_BlueCave_SetWirelessConfig(void *handle, unsigned char *buffer2)
{ return rput(handle, __func__, 0, "sTbuffer2", (const char *)buffer2); }
EXPORT int DUT_CheckPAPAuthResult(void *handle, int *result)
{ return rget(handle, __func__, 0, 0, 0, 0, "iresult", result); }
EXPORT int DUT_DetectPAPConnected(void *handle, unsigned int *pap0, unsigned int *pap1)
{ return rget(handle, __func__, 0, 0, 0, 0, "upap0,upap1", pap0, pap1); }
EXPORT int DUT_GetRadioOnOff(void *handle, int band, unsigned int *flag)
{ return rget(handle, __func__, 0, 0, 0, 0, "uflag", flag); }
EXPORT int DUT_GetRoamingAssist(void *handle, int band, int *rssi)
{ return rget(handle, __func__, 0, 0, 0, 0, "irssi", rssi); }
ACT0(DUT_Hive_FirmwareCheck)
TEXT(DUT_Hive_FirmwareCheckStatus)
ACT0(DUT_Hive_FirmwareUpgrade)
TEXT(DUT_Hive_FirmwareUpgradeStatus)
GETU(DUT_Hive_GetAiMeshModeType, mode_type)
TEXT(DUT_Hive_GetAllClientList)
TEXT(DUT_Hive_GetAth1Chan)
TEXT(DUT_Hive_GetCapBackhaulBlock)
TEXT(DUT_Hive_GetClientList)
TEXT(DUT_Hive_GetDeviceAlias)
TEXT(DUT_Hive_GetEthBackhaul)
TEXT(DUT_Hive_GetGroupId)
EXPORT int DUT_Hive_GetLedSchedule(void *handle, unsigned int *enable, char *buffer, unsigned int maxBufferLen, unsigned int *pretJsonBufferLen)
{ return rget(handle, __func__, TN, buffer, maxBufferLen, pretJsonBufferLen, "uenable", enable); }
EXPORT int DUT_Hive_GetLedUserDefinition(void *handle, unsigned int *enable, char *buffer, unsigned int maxBufferLen, unsigned int *pretJsonBufferLen)
{ return rget(handle, __func__, TN, buffer, maxBufferLen, pretJsonBufferLen, "uenable", enable); }
TEXT(DUT_Hive_GetNetworkTopology)
TEXT(DUT_Hive_GetUserPlace)
TEXT(DUT_Hive_GetWanPort)
TEXT(DUT_Hive_GetWanStatus)
TEXT(DUT_Hive_GetWirelessClientFromNode)
PUTU(DUT_Hive_GUIAccessMechanism, F_ACT, enable, "uKenable")
PUTS(DUT_Hive_RemoveSlave, F_ACT)
PUTS(DUT_Hive_SetAth1Chan, 0)
PUTS(DUT_Hive_SetCapBackhaulBlock, 0)
PUTS(DUT_Hive_SetDeviceAlias, 0)
PUTS(DUT_Hive_SetGroupId, 0)
EXPORT int DUT_Hive_SetLedSchedule(void *handle, unsigned int enable, const char *jsonBuffer)
{ return rput(handle, __func__, 0, "uKenable,sTjsonBuffer", enable, jsonBuffer); }
EXPORT int DUT_Hive_SetLedUserDefinition(void *handle, unsigned int enable, const char *jsonBuffer)
{ return rput(handle, __func__, 0, "uKenable,sTjsonBuffer", enable, jsonBuffer); }
PUTS(DUT_Hive_SetUserPlace, 0)
PUTS(DUT_Hive_SetWanPort, 0)
EXPORT int DUT_LinkQuality(void *handle, unsigned int *pap0, unsigned int *pap1)
{ return rget(handle, __func__, 0, 0, 0, 0, "upap0,upap1", pap0, pap1); }
EXPORT int DUT_RT_ActivateVPNClient(void *handle, unsigned int type, unsigned int index)
{ return rput(handle, __func__, F_ACT, "uKtype,uKindex", type, index); }
PUTS(DUT_RT_AddVPNClient, F_ACT)
TEXT(DUT_RT_BWDPI_ClientList)
EXPORT int DUT_RT_BWDPI_Status(void *handle, unsigned int *enable, char *ip_retJsonBuffer, unsigned int iBufferLength, unsigned int *needLength)
{ return rget(handle, __func__, TN, ip_retJsonBuffer, iBufferLength, needLength, "uenable", enable); }
GETU(DUT_RT_CheckBriveriaModel, retBriveriaModel)
TEXT(DUT_RT_CheckBriveriaModel2Json)
ACT0(DUT_RT_CleanAllOffLineClientList)
ACT0(DUT_RT_CleanOAuthBinding)
PUTS(DUT_RT_CleanSingleOffLineClientList, F_ACT)
PUTU(DUT_RT_ClearVPNClientList, F_ACT, type, "uKtype")
TEXT(DUT_RT_ClientList)
ACT0(DUT_RT_DeactivateVPNClient)
EXPORT int DUT_RT_DelNotification(void *handle, const char *event_id, const char *timestamp)
{ return rput(handle, __func__, F_ACT, "sJevent_id,sJtimestamp", event_id, timestamp); }
EXPORT int DUT_RT_DelVPNClient(void *handle, unsigned int type, unsigned int index)
{ return rput(handle, __func__, F_ACT, "uKtype,uKindex", type, index); }
TEXT(DUT_RT_DHCPLeaseList)
EXPORT int DUT_RT_EnableAiCloud(void *handle, int enable_ddns_service, int enable_webdav_service, const char *ddns_hostname, int webdav_protocols_type)
{ return rput(handle, __func__, F_ACT, "iKenable_ddns_service,iKenable_webdav_service,sTddns_hostname,iKwebdav_protocols_type", enable_ddns_service, enable_webdav_service, ddns_hostname, webdav_protocols_type); }
PUTU(DUT_RT_EnableClientList, F_ACT, enable, "uKenable")
PUTU(DUT_RT_EnableDownloadMaster, F_ACT, enable, "uKenable")
ACT0(DUT_RT_EnableXSetting)
ACT0(DUT_RT_FactoryDefault)
EXPORT int DUT_RT_FirmwareExtNumber(void *handle, char *pInBuffer, int bufferLength)
{ return rget(handle, __func__, TX, pInBuffer, bufferLength, 0, ""); }
EXPORT int DUT_RT_FirmwareInfo(void *handle, char *pInBuffer, int bufferLength)
{ return rget(handle, __func__, TX, pInBuffer, bufferLength, 0, ""); }
ACT0(DUT_RT_FixLanIPconfict)
TEXT(DUT_RT_Get_ASUS_EULA)
TEXT(DUT_RT_Get_TM_EULA)
EXPORT int DUT_RT_GetAiHomeAPILevelExt(void *handle, unsigned char *retLevel)
{ return rget(handle, __func__, 0, 0, 0, 0, "bretLevel", retLevel); }
EXPORT int DUT_RT_GetAiProtectionFilter(void *handle, unsigned int *enable, char *pbuffer, unsigned int ret_length, unsigned int *real_length)
{ return rget(handle, __func__, TN, pbuffer, ret_length, real_length, "uenable", enable); }
TEXT(DUT_RT_GetAiProtectionIPSReport)
TEXT(DUT_RT_GetAllAPILevel)
TEXT(DUT_RT_GetAllClientList)
TEXT(DUT_RT_GetAPList)
GETU(DUT_RT_GetAutoChannelSelDFS, enable)
TEXT(DUT_RT_GetBandwidthMonitor)
GETU(DUT_RT_GetBandwidthMonitorMode, enable)
GETU(DUT_RT_GetBlockAllDeviceState, enable)
TEXT(DUT_RT_GetChannelSpec)
EXPORT int DUT_RT_GetChannelSpecListBCM(void *handle, unsigned int band, char *pRuleForJson, unsigned int allocLen, unsigned int *neededLen)
{ return rget(handle, __func__, TN, pRuleForJson, allocLen, neededLen, ""); }
TEXT(DUT_RT_GetClientListName)
GETU(DUT_RT_GetClientListONOFF, enable)
GETU(DUT_RT_GetCNBoostModeEnable, enable)
EXPORT int DUT_RT_GetConnDiagRemoteLog(void *handle, unsigned int *enable, unsigned int *interval_sec)
{ return rget(handle, __func__, 0, 0, 0, 0, "uenable,uinterval_sec", enable, interval_sec); }
TEXT(DUT_RT_GetCountryCode)
TEXT(DUT_RT_GetDDNSConfig)
EXPORT int DUT_RT_GetDefaultNVRAM(void *handle, const char *items, char *pbuffer, unsigned int ret_length, unsigned int *real_length)
{ return rget(handle, __func__, TN, pbuffer, ret_length, real_length, ""); }
EXPORT int DUT_RT_GetDetectWanIPConfig(void *handle, unsigned int *IPAddress, unsigned int *GatewayIP, unsigned int *DNSIP, unsigned int *LeaseTime, unsigned int *ExpiresTime)
{ return rget(handle, __func__, 0, 0, 0, 0, "uIPAddress,uGatewayIP,uDNSIP,uLeaseTime,uExpiresTime", IPAddress, GatewayIP, DNSIP, LeaseTime, ExpiresTime); }
EXPORT int DUT_RT_GetDetectWanStatus(void *handle, unsigned int *status, char *pInBuffer, unsigned int bufLen, unsigned int *outlen)
{ return rget(handle, __func__, TN, pInBuffer, bufLen, outlen, "ustatus", status); }
EXPORT int DUT_RT_GetDetectWanType(void *handle, unsigned int *type, char *pInBuffer, unsigned int bufLen, unsigned int *outlen)
{ return rget(handle, __func__, TN, pInBuffer, bufLen, outlen, "utype", type); }
EXPORT int DUT_RT_GetDeviceName(void *handle, char *pInBuffer, int bufferLength)
{ return rget(handle, __func__, TX, pInBuffer, bufferLength, 0, ""); }
EXPORT int DUT_RT_getDiagEthTraffic(void *handle, const char *mac_address, unsigned int conn_arch_mode, char *pJsonBuf, unsigned int nReplyBufLen, unsigned int *neededLength)
{ return rget(handle, __func__, TN, pJsonBuf, nReplyBufLen, neededLength, ""); }
EXPORT int DUT_RT_GetDiagWiFiTraffic(void *handle, const char *mac_address, const char *wifi_band_mac, char *pJsonBuf, unsigned int nReplyBufLen, unsigned int *neededLength)
{ return rget(handle, __func__, TN, pJsonBuf, nReplyBufLen, neededLength, ""); }
EXPORT int DUT_RT_GetDNSConfig(void *handle, char *pbuffer, unsigned int ret_length)
{ return rget(handle, __func__, TX, pbuffer, ret_length, 0, ""); }
EXPORT int DUT_RT_GetDNSFilterConfig(void *handle, unsigned int *filter_enable, unsigned int *filter_mode, char *pJsonBuf, unsigned int nReplyBufLen, unsigned int *neededLength)
{ return rget(handle, __func__, TN, pJsonBuf, nReplyBufLen, neededLength, "ufilter_enable,ufilter_mode", filter_enable, filter_mode); }
TEXT(DUT_RT_GetDNSFilterModeList)
EXPORT int DUT_RT_GetDualWanConfig(void *handle, unsigned int *dualwan_enable, char *pJsonBuf, unsigned int nReplyBufLen, unsigned int *neededLength)
{ return rget(handle, __func__, TN, pJsonBuf, nReplyBufLen, neededLength, "udualwan_enable", dualwan_enable); }
EXPORT int DUT_RT_GetELinkModeStatus(void *handle, unsigned int *elink_mode_enable, unsigned int *amas_disable)
{ return rget(handle, __func__, 0, 0, 0, 0, "uelink_mode_enable,uamas_disable", elink_mode_enable, amas_disable); }
TEXT(DUT_RT_GetEnableBandwidth160M)
TEXT(DUT_RT_GetEncryptWifiResult)
TEXT(DUT_RT_GetFeatureDefine)
GETU(DUT_RT_GetFTPAnonymousLogin, anonymous_enable)
EXPORT int DUT_RT_GetFTPService(void *handle, char *pInBuffer, int bufferLength)
{ return rget(handle, __func__, TX, pInBuffer, bufferLength, 0, ""); }
TEXT(DUT_RT_GetGroupTimeQuotaProfileList)
TEXT(DUT_RT_GetGroupTimeQuotaTodayList)
EXPORT int DUT_RT_GetGroupTimeQuotaUsedFlowInDay(void *handle, const char *group_name, char *pJsonBuf, unsigned int nReplyBufLen, unsigned int *neededLength)
{ return rget(handle, __func__, TN, pJsonBuf, nReplyBufLen, neededLength, ""); }
EXPORT int DUT_RT_GetGroupTimeQuotaUsedStateInDay(void *handle, const char *group_name, char *pJsonBuf, unsigned int nReplyBufLen, unsigned int *neededLength)
{ return rget(handle, __func__, TN, pJsonBuf, nReplyBufLen, neededLength, ""); }
EXPORT int DUT_RT_GetGroupTimeQuotaUsedTimeInWeek(void *handle, const char *group_name, char *pJsonBuf, unsigned int nReplyBufLen, unsigned int *neededLength)
{ return rget(handle, __func__, TN, pJsonBuf, nReplyBufLen, neededLength, ""); }
EXPORT int DUT_RT_GetGuestWireless(void *handle, unsigned int wlanif_index, unsigned int guestif_index, char *infobufptr, unsigned int length)
{ return rget(handle, __func__, TX, infobufptr, length, 0, ""); }
TEXT(DUT_RT_GetHighEfficiencyFrame)
TEXT(DUT_RT_GetHttpProtocol)
TEXT(DUT_RT_GetHttpWANAccess)
TEXT(DUT_RT_GetIFTTTPinCode)
TEXT(DUT_RT_GetIPV6PlusPortDetect)
EXPORT int DUT_RT_GetLabelMacAddr(void *handle, char *pLabelMacAddr, unsigned int bufferSize)
{ return rget(handle, __func__, TX, pLabelMacAddr, bufferSize, 0, ""); }
TEXT(DUT_RT_GetLanHwaddr)
TEXT(DUT_RT_GetLANIPTVConfig)
EXPORT int DUT_RT_GetLANIPTVMovistarConfig(void *handle, unsigned int iptv_lan_con_type, unsigned int *wan_type, char *pRuleForJson, unsigned int allocLen, unsigned int *neededLen)
{ return rget(handle, __func__, TN, pRuleForJson, allocLen, neededLen, "uwan_type", wan_type); }
TEXT(DUT_RT_GetLANIPTVProfile)
TEXT(DUT_RT_GetLEDGScheme)
TEXT(DUT_RT_GetLoginTokenInfo)
TEXT(DUT_RT_GetMacFilter)
TEXT(DUT_RT_GetMacFilterList)
TEXT(DUT_RT_GetMacFilterMode)
EXPORT int DUT_RT_GetManuallyAssignIP(void *handle, unsigned int *enable, char *ip_retJsonBuffer, unsigned int iBufferLength, unsigned int *needLength)
{ return rget(handle, __func__, TN, ip_retJsonBuffer, iBufferLength, needLength, "uenable", enable); }
TEXT(DUT_RT_GetMediaBridgeModeConfig)
EXPORT int DUT_RT_GetModelname(void *handle, char *pbuffer, unsigned int buffer_len)
{ return rget(handle, __func__, TX, pbuffer, buffer_len, 0, ""); }
TEXT(DUT_RT_GetNoticeConfig)
EXPORT int DUT_RT_GetNotification(void *handle, unsigned int page_no, unsigned int count_num, char *ip_retJsonBuffer, unsigned int iBufferLength, unsigned int *needLength)
{ return rget(handle, __func__, TN, ip_retJsonBuffer, iBufferLength, needLength, ""); }
EXPORT int DUT_RT_GetNotificationByEventID(void *handle, const char *event_id_array, unsigned int index, unsigned int count_num, unsigned int read_status, char *ip_retJsonBuffer, unsigned int iBufferLength, unsigned int *needLength)
{ return rget(handle, __func__, TN, ip_retJsonBuffer, iBufferLength, needLength, ""); }
EXPORT int DUT_RT_GetNVRAM(void *handle, const char *items, char *pbuffer, unsigned int ret_length, unsigned int *real_length)
{ return rget(handle, __func__, TN, pbuffer, ret_length, real_length, ""); }
EXPORT int DUT_RT_GetOAuthBindingStatus(void *handle, unsigned int *auth_status, char *pRuleForJson, unsigned int allocLen, unsigned int *neededLen)
{ return rget(handle, __func__, TN, pRuleForJson, allocLen, neededLen, "uauth_status", auth_status); }
EXPORT int DUT_RT_GetOpenNATList(void *handle, unsigned int *enable, char *pRuleForJson, unsigned int allocLen, unsigned int *neededLen)
{ return rget(handle, __func__, TN, pRuleForJson, allocLen, neededLen, "uenable", enable); }
EXPORT int DUT_RT_GetOperationMode(void *handle, unsigned int *mode, char *pbuffer, unsigned int ret_length, unsigned int *real_length)
{ return rget(handle, __func__, TN, pbuffer, ret_length, real_length, "umode", mode); }
EXPORT int DUT_RT_GetParentalControl(void *handle, char *pInBuffer, unsigned int bufLen)
{ return rget(handle, __func__, TX, pInBuffer, bufLen, 0, ""); }
TEXT(DUT_RT_GetParentalControlReward)
EXPORT int DUT_RT_GetPortForward(void *handle, unsigned int *enable, char *pRuleForJson, unsigned int allocLen, unsigned int *neededLen)
{ return rget(handle, __func__, TN, pRuleForJson, allocLen, neededLen, "uenable", enable); }
EXPORT int DUT_RT_GetPPTPServer(void *handle, unsigned int *enable_vpn_server, unsigned int *enable_pptp_server, char *infobufptr, unsigned int length)
{ return rget(handle, __func__, TX, infobufptr, length, 0, "uenable_vpn_server,uenable_pptp_server", enable_vpn_server, enable_pptp_server); }
EXPORT int DUT_RT_GetQoS(void *handle, unsigned int *enable, unsigned int *qos_type)
{ return rget(handle, __func__, 0, 0, 0, 0, "uenable,uqos_type", enable, qos_type); }
EXPORT int DUT_RT_GetQoSAdaptive(void *handle, unsigned int *adaptive_type, unsigned int *upload_bandwidth, unsigned int *download_bandwidth, char *pInBuffer, unsigned int bufLen, unsigned int *outlen)
{ return rget(handle, __func__, TN, pInBuffer, bufLen, outlen, "uadaptive_type,uupload_bandwidth,udownload_bandwidth", adaptive_type, upload_bandwidth, download_bandwidth); }
EXPORT int DUT_RT_GetQoSBandwidthLimiter(void *handle, char *pInBuffer, unsigned int bufLen)
{ return rget(handle, __func__, TX, pInBuffer, bufLen, 0, ""); }
TEXT(DUT_RT_GetQOSGeForceNowState)
GETU(DUT_RT_GetQOSGeForceNowUpnpState, enable)
TEXT(DUT_RT_GetQOSMobileDevModeClientList)
TEXT(DUT_RT_GetQoSROGFirstRuleList)
TEXT(DUT_RT_GetQoSTraditional)
EXPORT int DUT_RT_GetQoSTraditionalBandwidth(void *handle, unsigned long long *upload_bandwidth, unsigned long long *download_bandwidth)
{ return rget(handle, __func__, 0, 0, 0, 0, "qupload_bandwidth,qdownload_bandwidth", upload_bandwidth, download_bandwidth); }
TEXT(DUT_RT_GetRCSupport)
EXPORT int DUT_RT_GetRebootSchedule(void *handle, unsigned int *enable, char *pRuleForJson, unsigned int allocLen, unsigned int *neededLen)
{ return rget(handle, __func__, TN, pRuleForJson, allocLen, neededLen, "uenable", enable); }
EXPORT int DUT_RT_GetRemoteConnectionState(void *handle, unsigned int *link_internet_state, unsigned int *wan_plug_in, unsigned int *wan_primary, unsigned int *remote_ip_type, unsigned int *tunnel_support, char *pRuleForJson, unsigned int allocLen, unsigned int *neededLen)
{ return rget(handle, __func__, TN, pRuleForJson, allocLen, neededLen, "ulink_internet_state,uwan_plug_in,uwan_primary,uremote_ip_type,utunnel_support", link_internet_state, wan_plug_in, wan_primary, remote_ip_type, tunnel_support); }
TEXT(DUT_RT_GetRepeaterConfig)
TEXT(DUT_RT_GetRoamingAssist)
TEXT(DUT_RT_GetSambaAccountList)
EXPORT int DUT_RT_GetSambaService(void *handle, char *pInBuffer, int bufferLength)
{ return rget(handle, __func__, TX, pInBuffer, bufferLength, 0, ""); }
TEXT(DUT_RT_GetSerialNumber)
EXPORT int DUT_RT_GetServicePreSetQoS(void *handle, const char *jsonBuffer, unsigned int *service)
{ return rget(handle, __func__, 0, 0, 0, 0, "uservice", service); }
EXPORT int DUT_RT_GetSystemStatus(void *handle, char *ok, int SMARTSYNC_PATHNAME_MAXLEN)
{ return rget(handle, __func__, TX, ok, SMARTSYNC_PATHNAME_MAXLEN, 0, ""); }
TEXT(DUT_RT_GetTelnet)
TEXT(DUT_RT_GetTerritoryCode)
EXPORT int DUT_RT_GetTimeZone(void *handle, const char *arg_json, char *pRuleForJson, unsigned int allocLen, unsigned int *neededLen)
{ return rget(handle, __func__, TN, pRuleForJson, allocLen, neededLen, ""); }
TEXT(DUT_RT_GetTimeZoneInfo)
EXPORT int DUT_RT_GetTMicroAESEncryptData(const char *payload_str, unsigned int aes_key_type, char *pJsonBuf, unsigned int nReplyBufLen, unsigned int *neededLength)
{ return rget(LOCALH, __func__, TN, pJsonBuf, nReplyBufLen, neededLength, ""); }
TEXT(DUT_RT_GetTrafficAnalyze)
EXPORT int DUT_RT_GetTrafficStatistic(void *handle, const char *client_mac, unsigned int dura, unsigned int timestamp, char *pbuffer, unsigned int ret_length, unsigned int *real_length)
{ return rget(handle, __func__, TN, pbuffer, ret_length, real_length, ""); }
TEXT(DUT_RT_GetUpTime)
EXPORT int DUT_RT_GetVPNClientList(void *handle, unsigned int type, char *ip_retJsonBuffer, unsigned int iBufferLength, unsigned int *needLength)
{ return rget(handle, __func__, TN, ip_retJsonBuffer, iBufferLength, needLength, ""); }
EXPORT int DUT_RT_GetVPNIGConfig(void *handle, unsigned int *enable, char *pRuleForJson, unsigned int allocLen, unsigned int *neededLen)
{ return rget(handle, __func__, TN, pRuleForJson, allocLen, neededLen, "uenable", enable); }
TEXT(DUT_RT_GetVPNIGPreShareKey)
EXPORT int DUT_RT_GetVPNServ_DecodeIGShareLink(const char *ticket, char *pJsonBuf, unsigned int nReplyBufLen, unsigned int *neededLength)
{ return rget(LOCALH, __func__, TN, pJsonBuf, nReplyBufLen, neededLength, ""); }
TEXT(DUT_RT_GetVPNServ_IGGuestConfig)
TEXT(DUT_RT_GetVPNServ_IGShareLink)
TEXT(DUT_RT_GetVPNServ_IPSECCertInfo)
TEXT(DUT_RT_GetVPNServ_IPSECClientList)
TEXT(DUT_RT_GetVPNServ_IPSECConnState)
TEXT(DUT_RT_GetVPNServ_IPSECProfile)
TEXT(DUT_RT_GetWakeOnLanList)
EXPORT int DUT_RT_GetWanConfig(void *handle, unsigned int wanif_index, char *pInBuffer, int bufferLength)
{ return rget(handle, __func__, TX, pInBuffer, bufferLength, 0, ""); }
EXPORT int DUT_RT_GetWanUpDown(void *handle, unsigned int wanif_index, unsigned int *result)
{ return rget(handle, __func__, 0, 0, 0, 0, "uresult", result); }
TEXT(DUT_RT_GetWifiProbeStatus)
TEXT(DUT_RT_GetWirelessBandType)
TEXT(DUT_RT_GetWirelessConfig)
TEXT(DUT_RT_GetWirelessCtrlChannel)
GETU(DUT_RT_GetWirelessDFS, enable)
GETU(DUT_RT_GetWirelessGuardMode, guard_mode)
TEXT(DUT_RT_GetWirelessLinkRate)
TEXT(DUT_RT_GetWirelessLog)
EXPORT int DUT_RT_GetWirelessOffSchedule(void *handle, unsigned int wlband, char *pRuleForJson, unsigned int allocLen, unsigned int *neededLen)
{ return rget(handle, __func__, TN, pRuleForJson, allocLen, neededLen, ""); }
EXPORT int DUT_RT_GetWirelessTxPower(void *handle, char *infobufptr, unsigned int length)
{ return rget(handle, __func__, TX, infobufptr, length, 0, ""); }
TEXT(DUT_RT_GetWirelessWPS)
GETU(DUT_RT_GetWirelessWPSStatus, status)
TEXT(DUT_RT_GetXSetting)
TEXT(DUT_RT_LinkInternetStatus)
EXPORT int DUT_RT_LiveUpdate_CheckResult(void *handle, char *pInBuffer, int bufferLength)
{ return rget(handle, __func__, TX, pInBuffer, bufferLength, 0, ""); }
GETU(DUT_RT_LiveUpdate_CheckSecurity, fix_pass)
ACT0(DUT_RT_LiveUpdate_CheckUpdate)
ACT0(DUT_RT_LiveUpdate_DoUpgrade)
TEXT(DUT_RT_LiveUpdate_GetReleaseNote)
PUTU(DUT_RT_LiveUpdate_SetFWPath, 0, apps_sq, "uKapps_sq")
TEXT(DUT_RT_PLC_GetPhyRate)
EXPORT int DUT_RT_QueryRestartServices(void *handle, unsigned long long *services)
{ return rget(handle, __func__, 0, 0, 0, 0, "qservices", services); }
EXPORT int DUT_RT_SecurityAssessment(void *handle, char *aa, int SMARTSYNC_PATHNAME_MAXLEN)
{ return rget(handle, __func__, TX, aa, SMARTSYNC_PATHNAME_MAXLEN, 0, ""); }
EXPORT int DUT_RT_SendFeedbackMailToFRS(const char *jsonBuffer)
{ return rput(LOCALH, __func__, F_ACT, "sTjsonBuffer", jsonBuffer); }
PUTS(DUT_RT_Set_ASUS_EULA, 0)
PUTS(DUT_RT_Set_TM_EULA, 0)
EXPORT int DUT_RT_SetAiProtectionFilter(void *handle, unsigned int enable, const char *ruleForJson)
{ return rput(handle, __func__, 0, "uKenable,sTruleForJson", enable, ruleForJson); }
PUTU(DUT_RT_SetAutoChannelSelDFS, 0, enable, "uKenable")
PUTU(DUT_RT_SetBandwidthMonitorMode, 0, enable, "uKenable")
PUTU(DUT_RT_SetBlockAllDeviceState, 0, enable, "uKenable")
PUTS(DUT_RT_SetChangeLocationCode, 0)
EXPORT int DUT_RT_SetChannelSpec(void *handle, unsigned int band, const char *chanspec)
{ return rput(handle, __func__, 0, "uXband,sTchanspec", band, chanspec); }
EXPORT int DUT_RT_SetClientListFamilyGroup(void *handle, int action_mode, unsigned char *str_bytes)
{ return rput(handle, __func__, 0, "iKaction_mode,sTstr_bytes", action_mode, (const char *)str_bytes); }
EXPORT int DUT_RT_SetClientListName(void *handle, unsigned char *_String)
{ return rput(handle, __func__, 0, "sT_String", (const char *)_String); }
PUTU(DUT_RT_SetCNBoostModeEnable, 0, enable, "uKenable")
EXPORT int DUT_RT_SetConnDiagRemoteLog(void *handle, unsigned int enable, unsigned int interval_sec)
{ return rput(handle, __func__, 0, "uKenable,uKinterval_sec", enable, interval_sec); }
PUTS(DUT_RT_SetDDNSConfig, 0)
EXPORT int DUT_RT_SetDDNSService(void *handle, int enable, const char *ddns_hostname)
{ return rput(handle, __func__, 0, "iKenable,sTddns_hostname", enable, ddns_hostname); }
PUTS(DUT_RT_SetDelClientData, 0)
PUTS(DUT_RT_SetDiagnosticLog, 0)
PUTS(DUT_RT_SetDiagnosticLogOnce, 0)
PUTS(DUT_RT_SetDNSConfig, 0)
EXPORT int DUT_RT_SetDNSFilterConfig(void *handle, unsigned int filter_enable, unsigned int filter_mode, const char *jsonBuffer)
{ return rput(handle, __func__, 0, "uKfilter_enable,uKfilter_mode,sTjsonBuffer", filter_enable, filter_mode, jsonBuffer); }
ACT0(DUT_RT_SetELinkModeDisable)
PUTS(DUT_RT_SetEnableBandwidth160M, 0)
PUTU(DUT_RT_SetEnableExistWiFiNotice, 0, enable, "uKenable")
PUTU(DUT_RT_SetEnableNewWiFiNotice, 0, enable, "uKenable")
PUTS(DUT_RT_SetFeedbackMail, 0)
PUTU(DUT_RT_SetFTPAnonymousLogin, 0, anonymous_enable, "uKanonymous_enable")
PUTS(DUT_RT_SetFTPService, 0)
EXPORT int DUT_RT_SetGroupTimeQuotaProfileList(void *handle, unsigned char *str_bytes)
{ return rput(handle, __func__, 0, "sTstr_bytes", (const char *)str_bytes); }
EXPORT int DUT_RT_SetGuestWireless(void *handle, unsigned int wlanif_index, unsigned int guestif_index, unsigned char *pData)
{ return rput(handle, __func__, 0, "uXwlanif_index,uXguestif_index,sTpData", wlanif_index, guestif_index, (const char *)pData); }
PUTS(DUT_RT_SetHighEfficiencyFrame, 0)
EXPORT int DUT_RT_SetHttpProtocol(void *handle, unsigned int start_all_service, const char *jsonBuffer)
{ return rput(handle, __func__, 0, "uXstart_all_service,sTjsonBuffer", start_all_service, jsonBuffer); }
PUTS(DUT_RT_SetHttpWANAccess, 0)
PUTS(DUT_RT_SetLANIPTVConfig, 0)
EXPORT int DUT_RT_SetLANIPTVMovistarConfig(void *handle, unsigned int iptv_lan_con_type, unsigned int wan_type, const char *jsonBuffer)
{ return rput(handle, __func__, 0, "uXiptv_lan_con_type,uKwan_type,sTjsonBuffer", iptv_lan_con_type, wan_type, jsonBuffer); }
PUTS(DUT_RT_SetMacFilter, 0)
PUTS(DUT_RT_SetMacFilterList, 0)
PUTS(DUT_RT_SetMacFilterMode, 0)
EXPORT int DUT_RT_SetManuallyAssignIP(void *handle, unsigned int enable, const char *jsonBuffer)
{ return rput(handle, __func__, 0, "uKenable,sTjsonBuffer", enable, jsonBuffer); }
EXPORT int DUT_RT_SetMediaBridgeModeConfig(void *handle, unsigned char *byArray)
{ return rput(handle, __func__, 0, "sTbyArray", (const char *)byArray); }
EXPORT int DUT_RT_SetNotificationStatus(void *handle, const char *event_id, const char *timestamp, unsigned int status)
{ return rput(handle, __func__, 0, "sJevent_id,sJtimestamp,uJstatus", event_id, timestamp, status); }
EXPORT int DUT_RT_SetNVRAM(void *handle, const char *jsonBuffer, const char *actionMode, unsigned int prepare_services)
{ return rput(handle, __func__, 0, "sTjsonBuffer,sXactionMode,uXprepare_services", jsonBuffer, actionMode, prepare_services); }
PUTS(DUT_RT_SetOAuthBindingData, 0)
EXPORT int DUT_RT_SetOpenNATList(void *handle, unsigned int enable, unsigned char *tempBuf)
{ return rput(handle, __func__, 0, "uKenable,sTtempBuf", enable, (const char *)tempBuf); }
EXPORT int DUT_RT_SetOperationMode(void *handle, unsigned int mode, unsigned char *_String)
{ return rput(handle, __func__, 0, "uKmode,sT_String", mode, (const char *)_String); }
PUTS(DUT_RT_SetParamsDebugTest, 0)
PUTS(DUT_RT_SetParentalControl, 0)
PUTS(DUT_RT_SetParentalControlReward, 0)
EXPORT int DUT_RT_SetPortForward(void *handle, unsigned int enable, const char *ruleForJson)
{ return rput(handle, __func__, 0, "uKenable,sTruleForJson", enable, ruleForJson); }
EXPORT int DUT_RT_SetPPTPServer(void *handle, unsigned int enable_vpn_server, unsigned int enable_pptp_server, const char *clientList)
{ return rput(handle, __func__, 0, "uKenable_vpn_server,uKenable_pptp_server,sTclientList", enable_vpn_server, enable_pptp_server, clientList); }
EXPORT int DUT_RT_SetQoS(void *handle, unsigned int enable, unsigned int qos_type)
{ return rput(handle, __func__, 0, "uKenable,uKqos_type", enable, qos_type); }
EXPORT int DUT_RT_SetQoSAdaptive(void *handle, unsigned int adaptive_type, unsigned int upload_bandwidth, unsigned int download_bandwidth, const char *customPrio_JsonBuffer)
{ return rput(handle, __func__, 0, "uKadaptive_type,uKupload_bandwidth,uKdownload_bandwidth,sTcustomPrio_JsonBuffer", adaptive_type, upload_bandwidth, download_bandwidth, customPrio_JsonBuffer); }
PUTS(DUT_RT_SetQoSBandwidthLimiter, 0)
PUTS(DUT_RT_SetQOSGeForceNowState, 0)
PUTU(DUT_RT_SetQOSGeForceNowUpnpState, 0, enable, "uKenable")
PUTS(DUT_RT_SetQOSMobileDevModeClientList, 0)
PUTS(DUT_RT_SetQOSMobileGameModeClientList, 0)
EXPORT int DUT_RT_SetQoSServiceROGFirst(void *handle, const char *clientMac, unsigned int state)
{ return rput(handle, __func__, 0, "sTclientMac,uKstate", clientMac, state); }
PUTS(DUT_RT_SetQoSTraditional, 0)
EXPORT int DUT_RT_SetRebootSchedule(void *handle, unsigned int enable, const char *jsonBuffer)
{ return rput(handle, __func__, 0, "uKenable,sTjsonBuffer", enable, jsonBuffer); }
EXPORT int DUT_RT_SetRepeaterConfig(void *handle, unsigned char *_String)
{ return rput(handle, __func__, 0, "sT_String", (const char *)_String); }
PUTS(DUT_RT_SetRoamingAssist, 0)
PUTS(DUT_RT_SetSambaService, 0)
PUTS(DUT_RT_SetSecurity, 0)
EXPORT int DUT_RT_SetServiceNoticeState(void *handle, const char *event_id, unsigned int act_bit_operation, unsigned int enable)
{ return rput(handle, __func__, 0, "sTevent_id,uKact_bit_operation,uKenable", event_id, act_bit_operation, enable); }
PUTU(DUT_RT_SetSmartConnect, 0, type, "uKtype")
PUTS(DUT_RT_SetTelnet, 0)
PUTS(DUT_RT_SetTimeZoneInfo, 0)
PUTS(DUT_RT_SetTrafficAnalyze, 0)
EXPORT int DUT_RT_SetVPNIGConfig(void *handle, unsigned int enable, const char *jsonBuffer)
{ return rput(handle, __func__, 0, "uKenable,sTjsonBuffer", enable, jsonBuffer); }
EXPORT int DUT_RT_SetVPNServ_EnableIGGuest(const char *jsonBuffer, char *pJsonBuf, unsigned int nReplyBufLen, unsigned int *neededLength)
{ H *x = LOCALH; int r = rput(x, __func__, F_NOFIN, "sTjsonBuffer", jsonBuffer);
    return fin(x, __func__, r ? r : rget(x, __func__, TN|F_NOFIN, pJsonBuf, nReplyBufLen, neededLength, ""), 1); }
EXPORT int DUT_RT_SetVPNServ_IGGuestConfig(void *handle, int enable, const char *jsonBuffer)
{ return rput(handle, __func__, 0, "iXenable,sTjsonBuffer", enable, jsonBuffer); }
PUTS(DUT_RT_SetVPNServ_IPSECClientList, 0)
PUTS(DUT_RT_SetWakeOnLanList, 0)
EXPORT int DUT_RT_SetWanDHCP(void *handle, unsigned int wanif_index, const char *DNS1IP, const char *DNS2IP)
{ return rput(handle, __func__, 0, "uJwanif_index,sJDNS1IP,sJDNS2IP", wanif_index, DNS1IP, DNS2IP); }
EXPORT int DUT_RT_SetWanMACAddress(void *handle, unsigned int wanif_index, const char *MACAddress)
{ return rput(handle, __func__, 0, "uKwanif_index,sTMACAddress", wanif_index, MACAddress); }
EXPORT int DUT_RT_SetWanPPPoE(void *handle, unsigned int wanif_index, const char *pppoe_account, const char *pppoe_password)
{ return rput(handle, __func__, 0, "uJwanif_index,sJpppoe_account,sJpppoe_password", wanif_index, pppoe_account, pppoe_password); }
EXPORT int DUT_RT_SetWanPPTPL2TP(void *handle, unsigned int wanif_index, const char *ServerName, unsigned int EnableDHCP, const char *IPAddress, const char *IPMask, const char *GatewayIP, unsigned int EnableDNS, const char *DNS1IP, const char *DNS2IP, const char *PPPOE_Account, const char *PPPOE_Password)
{ return rput(handle, __func__, 0, "uJwanif_index,sJServerName,uJEnableDHCP,sJIPAddress,sJIPMask,sJGatewayIP,uJEnableDNS,sJDNS1IP,sJDNS2IP,sJPPPOE_Account,sJPPPOE_Password", wanif_index, ServerName, EnableDHCP, IPAddress, IPMask, GatewayIP, EnableDNS, DNS1IP, DNS2IP, PPPOE_Account, PPPOE_Password); }
ACT0(DUT_RT_SetWANRealIPReDetect)
EXPORT int DUT_RT_SetWanStaticIP(void *handle, unsigned int wanif_index, const char *IPAddress, const char *IPMask, const char *GatewayIP, const char *DNS1IP, const char *DNS2IP)
{ return rput(handle, __func__, 0, "uJwanif_index,sJIPAddress,sJIPMask,sJGatewayIP,sJDNS1IP,sJDNS2IP", wanif_index, IPAddress, IPMask, GatewayIP, DNS1IP, DNS2IP); }
EXPORT int DUT_RT_SetWanType(void *handle, unsigned int wanif_index, unsigned int wan_type)
{ return rput(handle, __func__, 0, "uKwanif_index,uKwan_type", wanif_index, wan_type); }
EXPORT int DUT_RT_SetWanUpDown(void *handle, unsigned int wanif_index, unsigned int flag)
{ return rput(handle, __func__, 0, "uXwanif_index,uKresult", wanif_index, flag); }
EXPORT int DUT_RT_SetWebdavService(void *handle, int enable_aidisk, int enable_smartaccess, int webdav_protocols_type)
{ return rput(handle, __func__, 0, "iKenable_aidisk,iKenable_smartaccess,iKwebdav_protocols_type", enable_aidisk, enable_smartaccess, webdav_protocols_type); }
EXPORT int DUT_RT_SetWirelessConfig(void *handle, unsigned char *tmpFilter)
{ return rput(handle, __func__, 0, "sTtmpFilter", (const char *)tmpFilter); }
PUTU(DUT_RT_SetWirelessDFS, 0, enable, "uKenable")
PUTU(DUT_RT_SetWirelessGuardMode, 0, guard_mode, "uKguard_mode")
PUTS(DUT_RT_SetWirelessOffSchedule, 0)
PUTS(DUT_RT_SetWirelessTxPower, 0)
PUTS(DUT_RT_SetWirelessWPS, 0)
ACT0(DUT_RT_StartAPList)
ACT0(DUT_RT_StartWanDetect)
PUTS(DUT_RT_StartWirelessWPS, F_ACT)
ACT0(DUT_RT_SystemReboot)
EXPORT int DUT_RT_TotalWanIf(void *handle, char *pInBuffer, int bufferLength, unsigned int *total)
{ return rget(handle, __func__, TX, pInBuffer, bufferLength, 0, "utotal", total); }
EXPORT int DUT_RT_TotalWirelessIf(void *handle, char *pInBuffer, int bufferLength, unsigned int *total)
{ return rget(handle, __func__, TX, pInBuffer, bufferLength, 0, "utotal", total); }
ACT0(DUT_RT_UpdateClientList)
ACT0(DUT_RT_UpdateNetworkMap)
EXPORT int DUT_RT_UpdateVPNClient(void *handle, unsigned int type, unsigned int index, const char *jsonBuffer)
{ return rput(handle, __func__, F_ACT, "uKtype,uKindex,sTjsonBuffer", type, index, jsonBuffer); }
PUTS(DUT_RT_USBEject, F_ACT)
TEXT(DUT_RT_USBInfo)
TEXT(DUT_RT_USBIsExist)
PUTS(DUT_RT_WOL, F_ACT)
EXPORT int DUT_SetRoamingAssist(void *handle, int band, int rssi)
{ return rput(handle, __func__, 0, "iXband,iKrssi", band, rssi); }
EXPORT int DUTUtil_GetHeaderInfo(void *handle, char *infobufptr, unsigned int length, unsigned int *neededLength)
{ return rget(handle, __func__, TN|F_NOLOGIN, infobufptr, length, neededLength, ""); }
EXPORT int DUTUtil_LoginRemainingLockTime(void *handle, char *buffer, unsigned int maxBufferLen, unsigned int *pretJsonBufferLen)
{ return rget(handle, __func__, TN|F_NOLOGIN, buffer, maxBufferLen, pretJsonBufferLen, ""); }
EXPORT int DUTUtil_RT_GetAiHomeAPILevel(const char *HostIP, unsigned int HostPort, unsigned int ProtocolType, unsigned int timeout_sec, unsigned char *retLevel)
{ return rget(HOSTH(HostIP, HostPort, ProtocolType), __func__, 0, 0, 0, 0, "bretLevel", retLevel); }
EXPORT int DUTUtil_RT_GetHttpdAiHomeVer(const char *HostIP, unsigned int HostPort, unsigned int ProtocolType, unsigned int timeout_sec, unsigned char *retVer)
{ return rget(HOSTH(HostIP, HostPort, ProtocolType), __func__, 0, 0, 0, 0, "bretVer", retVer); }
EXPORT int DUTUtil_RT_GetImagePath(const char *HostIP, unsigned int HostPort, unsigned int ProtocolType, unsigned int timeout_sec, char *pInBuffer, int bufferLength)
{ return rget(HOSTH(HostIP, HostPort, ProtocolType), __func__, TX, pInBuffer, bufferLength, 0, ""); }
