/*
 * Defines the value types that carry router data and call outcomes. Seven of the structs pair a
 * ResultInfor with one payload: an online state, a list, a string, an int, a SelnoNia.DUTUtil, an
 * APP_GET_INFO or a capability set. A caller checks the outcome before reading that payload.
 * RCSupport holds one string per router capability, and RtInfor gathers the connection details of
 * one router. All are structs, so each assignment or return copies them field by field, while
 * reference fields such as strings and the list are shared between copies.
 */
using System.Collections.Generic;

namespace Router
{
    /// <summary>
    /// Connection details for one router: the app info plus gateway address, port and protocol.
    /// Left at default, Port and ProtocolType are 0, GatewayIp is null and IsPortCorrect is false.
    /// </summary>
    public struct RtInfor
    {
        public SelnoNia.DUTUtil.APP_GET_INFO AppGetInfor;
        /// <summary>
        /// Kept as plain text, so this struct neither parses nor validates it, and an unset value
        /// is null rather than an empty string.
        /// </summary>
        public string GatewayIp;
        /// <summary>
        /// Unsigned, so casting an int such as -1 to uint wraps to 4294967295 outside a checked
        /// context instead of failing.
        /// </summary>
        public uint Port;
        public uint ProtocolType;
        /// <summary>
        /// Separate from Port, so a nonzero Port says nothing about whether the port was judged
        /// correct; read this flag for that.
        /// </summary>
        public bool IsPortCorrect;
    }

    /// <summary>
    /// Outcome reported as a flag and message only; unlike ResultInfor it has no error code.
    /// </summary>
    public struct RegistryResultCls
    {
        public bool blIsSucceed;
        public string ErrMessage;
    }

    /// <summary>
    /// Pairs an outcome with the online state. When retInfor.IsSucceed is false, result still holds
    /// whatever was written or its default, so check the outcome first.
    /// </summary>
    public struct RouterDtClsRetInfo
    {
        /// <summary>
        /// Named retInfor here and in RCSupportRetInfo, but retInfo in the other wrappers, so code
        /// handling several wrappers must use each exact name.
        /// </summary>
        public ResultInfor retInfor;
        public RouterDtCls result;
    }

    public struct RtBasicInfoLstRetInfo
    {
        public ResultInfor retInfo;
        /// <summary>
        /// A reference inside a value type: copying the wrapper copies only the reference, so both
        /// copies share one list. The default is null rather than an empty list, so check it before
        /// enumerating.
        /// </summary>
        public List<RtBasicInfo> rtLst;
    }

    public struct StrResultInfo
    {
        public ResultInfor retInfo;
        /// <summary>
        /// Meaningful only when retInfo.IsSucceed is true; left unset it stays null.
        /// </summary>
        public string Result;
    }

    public struct IntResultInfor
    {
        public ResultInfor retInfo;
        /// <summary>
        /// Defaults to 0, which cannot be told apart from a real zero result without checking
        /// retInfo.IsSucceed.
        /// </summary>
        public int Result;
    }

    /// <summary>
    /// util holds the logged-in session when IsSucceed is true.
    /// </summary>
    public struct LoginResultInfo
    {
        public ResultInfor retInfo;
        public SelnoNia.DUTUtil util;
    }

    /// <summary>
    /// Pairs an outcome with the same APP_GET_INFO type that RtInfor stores in AppGetInfor.
    /// </summary>
    public struct APPGETINFORetInfo
    {
        public ResultInfor retInfo;
        public SelnoNia.DUTUtil.APP_GET_INFO appGetInfor;
    }

    /// <summary>
    /// Whether the router shown on the info page is online.
    /// </summary>
    public struct RouterDtCls
    {
        /// <summary>
        /// A default RouterDtCls reads as offline, because bool fields start false.
        /// </summary>
        public bool isOnline;
    }

    /// <summary>
    /// A default instance leaves every string in result null, so check retInfor.IsSucceed before
    /// reading capabilities.
    /// </summary>
    public struct RCSupportRetInfo
    {
        public ResultInfor retInfor;
        public RCSupport result;
    }

    /// <summary>
    /// One string per router capability, named after the capability it reports. Values are text
    /// rather than bool, so any on/off test has to compare strings, and an unfilled field is null
    /// rather than empty. With well over a hundred reference fields, each copy of this struct
    /// duplicates all of them, which makes passing it by value far costlier than passing the small
    /// structs here.
    /// </summary>
    public struct RCSupport
    {
        public string bwdpi_support;
        public string wpa3_support;
        public string wifilogo_support;
        public string band2g_support;
        public string band5g_support;
        public string band5g_2_support;
        public string live_update_support;
        public string cooler_support;
        public string power_support;
        public string repeater_support;
        public string concurrep_support;
        public string psta_support;
        public string wisp_support;
        public string wl6_support;  // WLxx driver
        public string Bcmwifi_support; // for Bcm drive,
        public string Rawifi_support; // for Ralin / Mediatek drive,
        public string Qcawifi_support;
        public string Rtkwifi_support;
        public string lantiq_support;
        public string wifi_logo_support;
        public string SwitchCtrl_support;
        public string dsl_support;
        public string vdsl_support;
        public string dualWAN_support;
        public string ruisp_support;
        public string ssh_support;
        public string snmp_support;
        public string multissid_support;
        /// <summary>
        /// Named as a count but stored as a string like the flags, so numeric use needs parsing,
        /// for example with int.TryParse on the text.
        /// </summary>
        public string multissid_count_support;
        public string no5gmssid_support;
        public string wifi_hw_sw_support;
        public string wifi_tog_btn_support;  // WiFi on/off or enable/disable
        public string default_psk_support;
        public string location_list_support;
        public string cfg_wps_btn_support;  // reset wps button on device by GUI,
        public string usbX_support;
        public string usb_support;
        public string usb3_support;
        public string usbPortNums_support;  // to make sure AiDisk port UI
        public string printer_support;
        public string appbase_support;
        public string appnet_support;
        public string media_support;
        public string noiTunes_support;
        public string nomedia_support;
        public string noftp_support;
        public string noaidisk_support;
        public string cloudsync_support;
        public string aicloudipk_support;
        public string yadns_hideqis;
        public string yadns_support;
        public string manualstb_support;
        public string wps_multiband_support;
        public string modem_support;
        public string IPv6_support;
        public string ParentalCtrl2_support;
        public string pptpd_support;
        public string openvpnd_support;
        public string vpnc_support; // VPN Fusion
        public string WebDav_support;
        public string HTTPS_support;	// Enable HTTPS access UI
        public string nodm_support;
        public string wimax_support;
        public string downsize_4m_support;	//for 4M flash
        public string downsize_8m_support;	//for 8M flash
        public string hwmodeSwitch_support;	//switch router and repeater firmware
        public string diskUtility_support;
        public string networkTool_support;
        public string band5g_11ac_support;
        public string optimizeXbox_support;
        public string spectrum_support;
        public string mediareview_support;
        public string userRSSI_support;
        public string timemachine_support;
        public string kyivstar_support; //For kyivstar info
        public string email_support;
        public string feedback_support;
        public string swisscom_support;
        public string tmo_support; // for T-Mobile
        public string wl_mfp_support; // For 802.11 MFP - Management Frame Protection
        public string force_upgrade_support; //For Force Upgrade URL and do Upgrade
        public string adBlock_support; // For AdBlock url
        public string keyGuard_support; // For KeyGuard url
        public string rog_support; //ROG version
        public string smart_connect_support; //Smart Connect
        public string rrsut_support;
        public string gobi_support; //for 4G LTE
        public string findasus_support;
        public string usericon_support;
        public string localAP_support;
        public string ntfs_sparse_support;
        public string tr069_support;
        public string tor_support;
        public string stainfo_support;
        public string dhcp_override_support;  // To decide if dhcp server can override dnsmasq table. The table is no sense if the feature is off though.
        public string wtfast_support;
        public string powerline_support;
        public string reboot_schedule_support;
        public string app_support;
        public string amas_support;       // ASUS AiMesh
        public string amas_bdl_support;   // AiMesh zero-wait reset
        public string amas_eap_support;   // AiMesh EAPachet
        public string dpi_mals_support;
        public string dpi_vp_support;
        public string dpi_cc_support;
        public string adaptive_qos_support;
        public string traffic_analyzer_support;
        public string webs_filter_support;
        public string apps_filter_support;
        public string web_history_support;
        public string bandwidth_monitor_support;
        public string utf8_ssid_support;
        public string dblog_support;
        public string amazon_avs_support;
        public string eula_support;
        public string alexa_support;
        public string ifttt_support;
        public string separate_ssid_support;
        public string RCSupport_11AX_support;
        public string acs_dfs_support;
        public string lyra_hide_support;
        public string aura_rgb_support;
        public string qis_hide_he_features_support;
        public string open_nat_support;
        public string uu_accel_support;
        public string frs_feedback_support;
        public string dututil_band5g_160M_support;
        public string dututil_band5g_2_160M_support;
        public string dututil_hook_iptvSettings_support;
        public string dututil_CNBoostMode_support;
        public string dututil_MobileGameMode_support;
        public string vpn_fusion_support;
        public string conndiag_support;
        public string hnd_support;
        public string mbo_support;
        public string elink_support;
        public string AWV_dpi_mals_support;
        public string AWV_dpi_vp_support;
        public string AWV_dpi_cc_support;
        public string AWV_ledg_support;
        public string re_reconnect_support;
        public string force_roaming_support;
        public string sta_ap_bind_support;
        public string SCHED_V2_support;
        public string WL_SCHED_V2_support;
        public string del_client_data_support;
        public string gameMode_support;
        public string Instant_Guard_support;
        public string amazon_wss_support;
        public string led_ctrl_cap_support;
        public string aqos_mobile_game_mode_support;
        public string ipsec_srv_support;
        public string WL_SCHED_V3_support;
        public string PC_SCHED_V3_support;
        public string ookla_support;
        public string AWV_ookla_support;
        public string cfg_sync_support;
        public string wifi6e_support;
        /// <summary>
        /// The MaxRule and MaxLen fields below are named as limits but kept as strings, so compare
        /// them only after parsing. An ordinal comparison of the text "10" with "9" puts "10"
        /// first.
        /// </summary>
        public string MaxRule_parentctrl_support;
        public string MaxRule_PC_DAYTIME_support;
        public string MaxRule_bwdpi_wrs_support;
        public string PC_REWARD_support;
        public string tencent_qmacc_support;
        public string MaxLen_http_name_support;
        public string MaxLen_http_passwd_support;
        public string nandflash_support;
        public string meoVoda_support;
        public string movistarTriple_support;
        public string ipv6pt_support;
        public string hdspindown_support;
        public string wrs_wbl_support;
        public string letsencrypt_support;
        public string bcmfa_support;
        public string tcode_support;
        public string cloudcheck_support;
        public string realip_support;
        public string proxysta_support;
        public string account_binding_support;
        public string rp_express_2g_support;
        public string rp_express_5g_support;
        public string noRouter_support;
        public string RPMesh_support;
        public string odm_support;
        public string dualband_support;
        public string triband_support;
        public string dhcp_static_dns_support;
        public string wanMax_support;
        public string amas_wgn_support;
        public string captcha_support;
        public string ledg_support;
        /// <summary>
        /// Also a count-style name held as text; parse it the same way as multissid_count_support.
        /// </summary>
        public string ledg_count_support;
        public string wpa3rp_support;
        public string amasRouter_support;
        public string amasNode_support;
    }
}
