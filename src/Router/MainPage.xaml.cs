/*
 * Hosts a router plugin page inside a host window: it implements IASUSPlugin, trades JSON command
 * messages with the host through EventRequestPluginData and EventReceivePluginData, and switches
 * MainFrame between a login page and a router info page. On load it reads saved router entries
 * from local settings on a background task. It opens the login page when the in-memory list was
 * empty, or the info page when an entry is online with a Util set. One DlgFrame slot is shared by
 * the user-info, login-failed, reconnect Wi-Fi and apply-fail dialogs. A reference-counted loading
 * overlay and two visibility handlers keep MainFrame disabled while either layer shows. Static
 * fields such as g_MainInstance, g_ThemeId, g_FlowDirect and selectedlanguage hold process-wide
 * state that the host's theme and language callbacks rewrite.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ASUSPluginInterface;
using System.Diagnostics;
using System.Windows.Markup;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Composition;
using Router.LocalValus;
using Router.Log;
using Router.Properties;
using SelnoNia;
using ASUSPluginInterface.CustomControls.LoadingView;
using System.Globalization;

namespace Router
{
    [Export(typeof(IASUSPlugin))]
    /// <summary>
    /// MainPage.xaml 的互動邏輯
    /// </summary>
    public partial class MainPage : UserControl, IASUSPlugin
    {
        /// <summary>
        /// Flow direction last applied by LanguageChangeCallback. The callback compares its new
        /// result against this value, so this.FlowDirection is reassigned only when the direction
        /// actually flips between left-to-right and right-to-left.
        /// </summary>
        public static FlowDirection g_FlowDirect = FlowDirection.LeftToRight;
        /// <summary>
        /// Returned as both the display name and the plugin name, and passed as the source tag to
        /// every UWPLog call in this class.
        /// </summary>
        public static string g_PageName = "LanbeVik";
        public static string selectedlanguage = "us"; // default setting, if the user logs in to an account and sets a language, selectedlanguage will change.
        /// <summary>
        /// Plugin id used until the host calls SetPluginID. It is sent as the sender id whenever
        /// this class raises EventRequestPluginData.
        /// </summary>
        public int g_PluginId = 10;
        /// <summary>
        /// Default communication path, replaced as a whole when the host calls SetPluginCOMMPath.
        /// </summary>
        public string g_pluginCOMMPath = "MainWindow:ASUSOne:LanbeVik";
        public string g_ParrentPluginComm = "MainWindow:ASUSOne"; //主程式的Comm path
        public string GetIconCmd = "GetIcon";
        /// <summary>
        /// Saved router entries. UserControl_Loaded fills the list from local settings only when it
        /// is empty, and each entry's IsOnline and Util values decide whether the info page opens.
        /// </summary>
        public List<RtBasicInfo> g_RtInfoLst = new List<RtBasicInfo>();
        public RouterDtCls g_RtInforForPg = new RouterDtCls { isOnline = false };
        /// <summary>
        /// Set by the constructor to the most recently created instance. InitialTask and
        /// GoUserCenterRegisterRouter go through this field rather than this, so with several
        /// instances they act on the latest one.
        /// </summary>
        public static MainPage g_MainInstance = null;
        private const string GetDeviceRegistryStatusCmd = "GetDeviceRegistryStatus";
        public const string RegInBgCmd = "RegisterDeviceInBackground";

        public DUTUtil.APP_GET_INFO g_APP_GET_INFO;
        public int g_AppLevel; //0: app level single router, 1: swich app level, 2, multiple router app level, 3: others
        public static int g_ThemeId = 0; //default light type = 0, dark type = 1;
        /// <summary>
        /// Timeout in milliseconds that IsRtOnline passes to DUTUtil.RT_getInfo; 10000 gives each
        /// probe ten seconds.
        /// </summary>
        public static uint g_GetInforTimerOut = 10000; //ms
        public static uint g_FindRouterTimerOut = 20000; //ms
        public static uint g_HttpProtocolType = DUTUtil.PROTOCOL_TYPE_HTTP;
        public static uint g_HttpPort = 80;

        public static uint g_DefaultProtocolType = DUTUtil.PROTOCOL_TYPE_HTTPS;
        public static uint g_DefaulPort = 8443;

        public static string g_AdvanceHttpWebSetUrl = "http://gateway.example/Advanced_Wireless_Content.asp";
        public static string g_AdvanceHttpsWebSetUrl = "https://gateway.example:8443/Advanced_Wireless_Content.asp";
        public static string g_AdvanceHttpQosSetUrl = "http://gateway.example/QoS_EZQoS.asp";
        public static string g_AdvanceHttpsQosSetUrl = "https://gateway.example:8443/QoS_EZQoS.asp";
        public RCSupport g_RCSupport;
        /// <summary>
        /// Nesting counter for the loading overlay. Each Visible call to SetLoadControlState adds
        /// one, each Collapsed call removes one, and the overlay hides only when the count reaches
        /// zero.
        /// </summary>
        private int LoadingUIShowCount = 0;
        /// <summary>
        /// The apply-fail dialog currently shown in DlgFrame. SetApplyFailDlgStuate sets it back to
        /// null when it closes the dialog.
        /// </summary>
        private ApplyFailInform ApplyFailDlg = null;
        /// <summary>
        /// Receives the reconnect Wi-Fi result: true after OK and false after Cancel. Callers
        /// assign it; while it is null the answer is dropped.
        /// </summary>
        public RecnctWifiStatueChangeDelegate RecntWifiResultEvent = null;
        public delegate void RecnctWifiStatueChangeDelegate(Boolean blAccept);
        public delegate void ThemeChange(int theme);
        public event ThemeChange ThemeChangeEvent;
        public bool g_IsCheckASUSRt;
        public bool g_IsGetRtInfor;    //feature need: get basic info form RT only at the beginning
        public bool g_PrintAPIInfor;    //printf more infor in debug mode
        public event EventHandlerReceivePluginData EventReceivePluginData;
        public event EventHandlerRequestPluginData EventRequestPluginData;
        public event EventHandlerLoadingPageShow EventAppLoadingPageShow;
        public MainPage()
        {
            this.InitializeComponent();
            // Publishes the instance globally before the host can call any callback that reads
            // g_MainInstance.
            g_MainInstance = this;

            // Replies to requests this class builds come back here, because each of those requests
            // passes EventReceivePluginData as its reply handler.
            this.EventReceivePluginData += new EventHandlerReceivePluginData(this.ReceivePluginDataCallback);
        }

        public string GetChildPluginPath()
        {
            return ""; 
        }

        public string GetPluginData(int senderID, string jsonArg)
        {
            return ""; 
        }

        public string GetPluginDisplayName()
        {
            return g_PageName;
        }

        public string GetPluginIcon(int style, int theme)
        {
            return "";
        }

        public int GetPluginID()
        {
            return g_PluginId;
        }

        public string GetPluginName()
        {
            return g_PageName;
        }

        public void Initial()
        {
            // Host entry point. It only wires the theme handler. A theme change raised before this
            // call is kept in g_ThemeId and applied later, when UserControl_Loaded replays
            // g_ThemeId.
            InitialTask();
        }

        private void InitialTask()
        {         
            // Subscribes on g_MainInstance, which the constructor set. Calling Initial twice adds
            // the handler twice, so every theme change would then run SetTheme twice.
            g_MainInstance.ThemeChangeEvent += this.G_MainInstance_ThemeChangeEvent;
        }


        /// <summary>
        /// Turns the host's language code into two values: selectedlanguage, a short code kept in a
        /// static field, and a full culture name for resource lookup. A branch matches either the
        /// bare code or a comma-prefixed culture inside a longer string, and the first match wins.
        /// For example, "fr" and "x,fr-FR" both give selectedlanguage "fr" and languageCode
        /// "fr-FR", while "zh-Hant-HK" gives "tw" and "zh-TW". A null code throws at the first
        /// Contains call, and the catch logs it.
        /// </summary>
        public async void LanguageChangeCallback(object sender, string languageCode)
        {
            try
            {
                if (languageCode == "ar" || languageCode.Contains(",ar-SA"))
                {
                    selectedlanguage = "ar";
                    languageCode = "ar-SA";
                }
                else if (languageCode == "en" || languageCode.Contains(",en-US"))
                {
                    selectedlanguage = "us";
                    languageCode = "en-US";
                }
                else if (languageCode == "cs" || languageCode.Contains(",cs-CZ"))
                {
                    selectedlanguage = "cz";
                    languageCode = "cs-CZ";
                }
                else if (languageCode == "da" || languageCode.Contains(",da-DK"))
                {
                    selectedlanguage = "dk";
                    languageCode = "da-DK";
                }
                else if (languageCode == "nl" || languageCode.Contains(",nl-NL"))
                {
                    selectedlanguage = "nl";
                    languageCode = "nl-NL";
                }
                else if (languageCode == "fi" || languageCode.Contains(",fi-FI"))
                {
                    selectedlanguage = "fi";
                    languageCode = "fi-FI";
                }
                else if (languageCode == "fr" || languageCode.Contains(",fr-FR"))
                {
                    selectedlanguage = "fr";
                    languageCode = "fr-FR";
                }
                else if (languageCode == "de" || languageCode.Contains(",de-DE"))
                {
                    selectedlanguage = "de";
                    languageCode = "de-DE";
                }
                else if (languageCode == "he" || languageCode.Contains(",he-IL"))
                {
                    selectedlanguage = "il";
                    languageCode = "he-IL";
                }
                else if (languageCode == "hu" || languageCode.Contains(",hu-HU"))
                {
                    selectedlanguage = "hu";
                    languageCode = "hu-HU";
                }                
                else if (languageCode == "id" || languageCode.Contains(",id-ID"))
                {
                    selectedlanguage = "id";
                    languageCode = "id-ID";
                }
                else if (languageCode == "it" || languageCode.Contains(",it-IT"))
                {
                    selectedlanguage = "it";
                    languageCode = "it-IT";
                }
                else if (languageCode == "ja" || languageCode.Contains(",ja-JP"))
                {
                    selectedlanguage = "jp";
                    languageCode = "ja-JP";
                }
                else if (languageCode == "ko" || languageCode.Contains(",ko-KR"))
                {
                    selectedlanguage = "kr";
                    languageCode = "ko-KR";
                }
                else if (languageCode == "nb" || languageCode.Contains(",nb-NO"))
                {
                    selectedlanguage = "no";
                    languageCode = "nb-NO";
                }
                else if (languageCode == "pl" || languageCode.Contains(",pl-PL"))
                {
                    selectedlanguage = "pl";
                    languageCode = "pl-PL";
                }
                else if (languageCode == "pt-br" || languageCode.Contains(",pt-BR"))
                {
                    selectedlanguage = "br";
                    languageCode = "pt-BR";
                }
                else if (languageCode == "pt-pt" || languageCode.Contains(",pt-PT"))
                {
                    selectedlanguage = "pt";
                    languageCode = "pt-PT";
                }
                else if (languageCode == "ro" || languageCode.Contains(",ro-RO"))
                {
                    selectedlanguage = "ro";
                    languageCode = "ro-RO";
                }
                else if (languageCode == "ru" || languageCode.Contains(",ru-RU"))
                {
                    selectedlanguage = "ru";
                    languageCode = "ru-RU";
                }
                else if (languageCode == "sk" || languageCode.Contains(",sk-SK"))
                {
                    selectedlanguage = "sk";
                    languageCode = "sk-SK";
                }
                else if (languageCode == "es" || languageCode.Contains(",es-ES"))
                {
                    selectedlanguage = "es";
                    languageCode = "es-ES";
                }
                else if (languageCode == "sv" || languageCode.Contains(",sv-SE"))
                {
                    selectedlanguage = "se";
                    languageCode = "sv-SE";
                }
                else if (languageCode == "th" || languageCode.Contains(",th-TH"))
                {
                    selectedlanguage = "th";
                    languageCode = "th-TH";
                }
                else if (languageCode == "tr" || languageCode.Contains(",tr-TR"))
                {
                    selectedlanguage = "tr";
                    languageCode = "tr-TR";
                }
                else if (languageCode == "uk" || languageCode.Contains(",uk-UA"))
                {
                    selectedlanguage = "ua-ua";
                    languageCode = "uk-UA";
                }
                else if (languageCode == "vi" || languageCode.Contains(",vi-VN"))
                {
                    selectedlanguage = "vn";
                    languageCode = "vi-VN";
                }
                else if (languageCode == "zh-Hant" || languageCode == "zh-Hant-HK" || languageCode.Contains(",zh-TW"))
                {
                    selectedlanguage = "tw";
                    languageCode = "zh-TW";
                }
                else if (languageCode == "zh-Hans-CN" || languageCode.Contains(",zh-CN"))
                {
                    selectedlanguage = "cn";
                    languageCode = "zh-CN";
                }
                else if (languageCode == "el" || languageCode.Contains(",el-GR"))
                {
                    selectedlanguage = "gr";
                    languageCode = "el-GR";
                }
                // When no branch matches, selectedlanguage keeps its previous value and the input
                // goes on unchanged.
                FlowDirection direct = g_FlowDirect;
                // Only Arabic and Hebrew switch the page to right-to-left. The substring test also
                // catches an unmapped input such as "ar-SA" on its own, which matched neither "ar"
                // nor ",ar-SA" above.
                if (languageCode.Contains("ar-SA") || languageCode.Contains("he-IL"))
                {
                    g_FlowDirect = FlowDirection.RightToLeft;
                }
                else
                {
                    g_FlowDirect = FlowDirection.LeftToRight;
                }

                if(direct != g_FlowDirect)
                {
                    this.FlowDirection = g_FlowDirect;
                }
                // CultureInfo throws for a name it does not recognise, and the catch logs it. In
                // that case the culture and frame refresh are skipped, but the flow direction set
                // just above has already taken effect.
                Properties.Resources.Culture = new CultureInfo(languageCode);
                
                // Reloads the current content of both frames so their pages are rebuilt under the
                // new Resources.Culture.
                this.MainFrame.Refresh();
                this.DlgFrame.Refresh();
            }
            catch (Exception exp)
            {
                await UWPLog.WriteLogAsync(g_PageName, "LanguageChangeCallback func has exception, stacktrace:" + exp.StackTrace 
                    + ";Msg:" + exp.Message);
            }
        }

        /// <summary>
        /// Handles JSON commands sent by the host and answers each handled one with a JSON reply
        /// addressed to "MainWindow". Null or empty data returns at once, and invalid JSON makes
        /// JObject.Parse throw, which is logged. A missing or unknown Command falls to default and
        /// nothing is sent.
        /// </summary>
        public async void ReceivePluginDataCallback(int senderID, string receiveData)
        {
            try
            {
                if (receiveData == null || receiveData == "")
                    return;

                JObject json = JObject.Parse(receiveData);
                string Command = json.Value<string>("Command");
                switch (Command)
                {
                    case "QueryStopPlugin":
                        {                          
                            // The reply has the shape {Command, Version,
                            // Parameters:[{Status:"OK"}]}. When queryOK is zero, Status is "BUSY"
                            // and a Description array is added.
                            int queryOK = 1;

                            JObject sendData = new JObject();
                            sendData.Add("Command", "QueryStopPlugin");
                            sendData.Add("Version", "1.0.0.0");

                            JArray jArrayPara = new JArray();
                            if (queryOK != 0)
                                jArrayPara.Add(new JObject(new JProperty("Status", "OK")));
                            else
                                jArrayPara.Add(new JObject(new JProperty("Status", "BUSY"),
                                    new JProperty("Description", new JArray("A Busy Description 1", "A Busy Description 2", "A Busy Description 3"))));

                            sendData.Add("Parameters", jArrayPara);
                            EventRequestPluginData?.Invoke(g_PluginId, "MainWindow", sendData.ToString(), EventReceivePluginData);
                        }
                        break;
                    case "StopPlugin":
                        {
                            // StopPlugin is acknowledged with Status OK; this method stops nothing
                            // itself.
                            JObject sendData = new JObject();
                            sendData.Add("Command", "StopPlugin");
                            sendData.Add("Version", "1.0.0.0");

                            JArray jArrayPara = new JArray();
                            jArrayPara.Add(new JObject(new JProperty("Status", "OK")));
                            sendData.Add("Parameters", jArrayPara);
                            EventRequestPluginData?.Invoke(g_PluginId, "MainWindow", sendData.ToString(), EventReceivePluginData);
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exp)
            {
                await UWPLog.WriteLogAsync(g_PageName, "ReceivePluginDataCallback func has exception, stacktrace:"
                                    + exp.StackTrace + ";Msg:" + exp.Message);
            }
            
        }

        public void SetChildPlugin(IEnumerable<IASUSPlugin> childPlugins)
        {
        }

        public void SetPluginCOMMPath(string pluginCOMMPath)
        {
            g_pluginCOMMPath = pluginCOMMPath;
        }

        public void SetPluginData(int senderID, string jsonArg , object obj=null)
        {
            ; 
        }

        public void SetPluginID(int pluginID)
        {
            g_PluginId = pluginID;
        }

        public void SetPluginUpdateMsg(int msg)
        {
            ; 
        }

        public void UIThemeChangeCallback(int style, int theme)
        {
            // Stored before the event is raised, so a page that loads later still picks up the
            // theme through UserControl_Loaded.
            g_ThemeId = theme;
            ThemeChangeEvent?.Invoke(theme);
        }

        public Visibility GetDlgStatue()
        {
            // Visible while a dialog is shown and Hidden after one closes. The close paths in this
            // class use Hidden, not Collapsed.
            return DlgFrame.Visibility;
        }
        /// <summary>
        /// Loads RouterInforPg into MainFrame unless it is already the current source, so repeated
        /// calls do not reload the page. Dispatcher.Invoke runs synchronously on the UI thread,
        /// which lets background tasks call this method.
        /// </summary>
        public async void NavigateToInfoPage()
        {
            try
            {
                this.Dispatcher.Invoke(() =>
                {
                    if (this.MainFrame.CurrentSource == null || !MainFrame.CurrentSource.OriginalString.Contains("RouterInforPg.xaml"))
                    {
                        this.MainFrame.Source = new Uri("/LanbeVik;component/RouterInforPg.xaml", UriKind.Relative);
                    }
                });
            }
            catch (Exception exp)
            {
                await UWPLog.WriteLogAsync(g_PageName, "NavigateToInfoPage has excption, message:" + exp.Message + "; StackTrace:"
                                                    + exp.StackTrace);
            }
        }
        /// <summary>
        /// Same pattern as NavigateToInfoPage, for LoginPg: it skips the navigation when that page
        /// is already loaded and marshals to the UI thread.
        /// </summary>
        public async void NavigateToLoginPage()
        {
            try
            {
                this.Dispatcher.Invoke(() =>
                {
                    if (this.MainFrame.CurrentSource == null || !MainFrame.CurrentSource.OriginalString.Contains("LoginPg.xaml"))
                    {
                        this.MainFrame.Source = new Uri("/LanbeVik;component/LoginPg.xaml", UriKind.Relative);
                    }
                });
            }
            catch (Exception exp)
            {
                await UWPLog.WriteLogAsync(g_PageName, "NavigateToLoginPage has excption, message:" + exp.Message + "; StackTrace:"
                    + exp.StackTrace);
            }
        }

        /// <summary>
        /// Shows the overlay and then picks the first page. With an empty list it loads the saved
        /// routers and opens the login page even if the read failed; the error is logged and the
        /// list stays empty. With a non-empty list it opens the info page only when some entry is
        /// online and has a Util set; otherwise MainFrame keeps whatever page it had.
        /// </summary>
        private async void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Replays the stored theme, because changes raised before the handler was attached
                // were only saved in g_ThemeId.
                G_MainInstance_ThemeChangeEvent(g_ThemeId);
                SetLoadControlState(Visibility.Visible, "");

                if (g_RtInfoLst.Count == 0)
                {
                    // The await resumes on the UI thread. The list assignment and the navigation
                    // after it therefore run on the dispatcher, even though the read itself runs
                    // on the thread pool.
                    RtBasicInfoLstRetInfo btLstRet = await GetLocalLogInfo();
                    if (btLstRet.retInfo.IsSucceed)
                    {
                        this.g_RtInfoLst = btLstRet.rtLst;
                    }
                    else
                    {
                        await UWPLog.WriteLogAsync(g_PageName, btLstRet.retInfo.ErrMessage);
                    }

                    NavigateToLoginPage();
                }
                else
                {                    
                    //check whether a RT is online the first time the page is loading.
                    bool bRet = false;
                    for (int i = 0; i < g_MainInstance.g_RtInfoLst.Count; i++)
                    {
                        if (g_MainInstance.g_RtInfoLst[i].IsOnline && (g_MainInstance.g_RtInfoLst[i].Util != null))
                        {
                            bRet = true; //there is online RT
                            break;
                        }
                    }

                    if (bRet)
                        NavigateToInfoPage();
                }

                SetLoadControlState(Visibility.Collapsed, "");
                              

            }
            catch (Exception exp)
            {
                await UWPLog.WriteLogAsync(g_PageName,"UserControl_Loaded has exception, msg:" + exp.Message 
                    + "; StackTrace:" + exp.StackTrace);
            }
        }


        /// <summary>
        /// Maps the integer theme onto ThemeType. Any value other than Light or Dark, for example
        /// 5, falls back to SetTheme's default, which is Light.
        /// </summary>
        private async void G_MainInstance_ThemeChangeEvent(int theme)
        {
            try
            {
                switch (theme)
                {
                    case (int)Router.ThemeType.Light:
                        SetTheme(ThemeType.Light);
                        break;


                    case (int)Router.ThemeType.Dark:
                        SetTheme(ThemeType.Dark);
                        break;
                    default:
                        SetTheme();
                        break;
                }
            }
            catch (Exception exp)
            {
                await UWPLog.WriteLogAsync(g_PageName, "G_MainInstance_ThemeChangeEvent has exception, msg:"
                    + exp.Message + "; StackTrace:" + exp.StackTrace);
            }
        }
        /// <summary>
        /// Swaps the theme dictionary in place. It finds the first merged dictionary whose Source
        /// contains "Style/Theme/" and points it at Light.xaml or Dark.xaml. A dictionary that
        /// already names the wanted file is left alone, which avoids a reload. Only that first
        /// theme dictionary is changed, and if none exists nothing changes.
        /// </summary>
        private async void SetTheme(ThemeType themeType = ThemeType.Light)
        {
            
            try
            {
                var dictionays = this.Resources.MergedDictionaries;
                if (null != dictionays)
                {
                    string baseUri = "";
                    switch (themeType)
                    {
                        case ThemeType.Light:
                            baseUri = "Style/Theme/Light.xaml";
                            break;
                        case ThemeType.Dark:
                            baseUri = "Style/Theme/Dark.xaml";
                            break;
                        default:
                            break;
                    }

                    for (int i = 0; i < dictionays.Count; i++)
                    {
                        if (dictionays[i].Source.OriginalString.Contains("Style/Theme/"))
                        {
                            if (dictionays[i].Source.OriginalString.Contains(baseUri))
                                break;

                            // The lambda captures i. Dispatcher.Invoke runs it synchronously
                            // before the loop breaks, so i still indexes the matched dictionary
                            // when it runs.
                            this.Dispatcher.Invoke(() =>
                            {
                                dictionays[i].Source = new Uri(baseUri, UriKind.Relative);
                            });

                            break;
                        }

                    }
                }
            }
            catch (Exception exp)
            {
                await UWPLog.WriteLogAsync(g_PageName, "SetTheme has exception:" + exp.Message);
            }

        }

        /// <summary>
        /// Reads the saved router entries on a task that is created cold and started here.
        /// "RtCount" holds N, and entry i lives under the keys Rt{i}Name, Rt{i}Ip, Rt{i}Port,
        /// Rt{i}ProtocolType, Rt{i}UserName, Rt{i}PSW, Rt{i}ProductId and Rt{i}LabelMac. A missing
        /// or empty count, or N of zero or less, gives an empty list with IsSucceed true.
        /// </summary>
        private Task<RtBasicInfoLstRetInfo> GetLocalLogInfo()
        {
            Task<RtBasicInfoLstRetInfo> task = new Task<RtBasicInfoLstRetInfo>(() =>
            {
                RtBasicInfoLstRetInfo rtBasicInfoLstRetInfo = new RtBasicInfoLstRetInfo();
                // Failure is the default, so any exception in the try leaves IsSucceed false with
                // ErrCode and ErrMessage filled in.
                rtBasicInfoLstRetInfo.retInfo.IsSucceed = false;
                try
                {
                    List<RtBasicInfo> rtLst = new List<RtBasicInfo>();
                    if (RWLocalValue.HasValue("RtCount"))
                    {
                        string strCount = RWLocalValue.GetValue("RtCount");
                        if (strCount != "")
                        {
                            // A non-numeric count makes int.Parse throw. The whole read then fails
                            // and no partial list is returned.
                            int count = int.Parse(strCount);
                            if (count > 0)
                            {
                                //get all log in saved in local settings
                                for (int i = 0; ; i++)
                                {
                                    string strRet = "";
                                    RtBasicInfo rtInfo = new RtBasicInfo();

                                    //get name
                                    rtInfo.RtName = RWLocalValue.GetValue("Rt" + i + "Name");

                                    //get Ip
                                    rtInfo.IP = RWLocalValue.GetValue("Rt" + i + "Ip");

                                    //get Port
                                    strRet = RWLocalValue.GetValue("Rt" + i + "Port");
                                    // An empty Port or ProtocolType key leaves that field
                                    // unassigned. A non-numeric value makes uint.Parse throw,
                                    // which fails the whole read and discards the entries already
                                    // gathered.
                                    if (strRet != "")
                                    {
                                        rtInfo.Port = uint.Parse(strRet);
                                    }


                                    //get ProtocolType
                                    strRet = RWLocalValue.GetValue("Rt" + i + "ProtocolType");
                                    if (strRet != "")
                                    {
                                        rtInfo.ProtocolType = uint.Parse(strRet);
                                    }

                                    //get UserName
                                    rtInfo.UserName = RWLocalValue.GetValue("Rt" + i + "UserName");

                                    //get UserPsw
                                    rtInfo.PSW = RWLocalValue.GetValue("Rt" + i + "PSW");

                                    //get ProductId
                                    rtInfo.ProductId = RWLocalValue.GetValue("Rt" + i + "ProductId");

                                    //get LabelMac
                                    rtInfo.LabelMac = RWLocalValue.GetValue("Rt" + i + "LabelMac");

                                    rtLst.Add(rtInfo);

                                    // This is the only exit from the loop, which has no condition
                                    // of its own. With count "2" it reads indexes 0 and 1 and
                                    // breaks after the second Add.
                                    if (rtLst.Count == count)
                                        break;
                                }
                            }

                        }
                    }

                    rtBasicInfoLstRetInfo.retInfo.IsSucceed = true;
                    rtBasicInfoLstRetInfo.rtLst = rtLst;
                }
                catch (Exception exp)
                {
                    rtBasicInfoLstRetInfo.retInfo.ErrCode = exp.HResult;
                    rtBasicInfoLstRetInfo.retInfo.ErrMessage = "Get RT infor from loacl settings has exception, msg:" + exp.Message
                        + "; StackTrace:" + exp.StackTrace;
                }

                return rtBasicInfoLstRetInfo;
            });
            task.Start();
            return task;
        }

        /// <summary>
        /// Shows or hides the loading overlay with nesting. For example, Visible, Visible,
        /// Collapsed leaves the count at 1 and the overlay still showing; a second Collapsed brings
        /// it to 0 and hides it. An empty descrip is replaced with the resource string R2_18.
        /// MainFrame is hidden while the overlay shows.
        /// </summary>
        public async void SetLoadControlState(Visibility vis, string descrip = "")
        {
            try
            {
                if (descrip == "")
                {
                    descrip = Router.Properties.Resources.R2_18;
                }

                // Invoke is synchronous, so the counter changes on the UI thread in the order the
                // calls arrive, even when callers run on different threads.
                this.Dispatcher.Invoke(() =>
                {
                    if (vis == Visibility.Visible)
                    {
                        loadCtl.LoadingTextContent = descrip;

                        LoadingUIShowCount++;
                        LoadGrid.Visibility = Visibility.Visible;
                        //Block Frame event
                        MainFrame.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        // Stops surplus Collapsed calls from pushing the counter below zero. An
                        // unmatched Collapsed while the count is already zero still hides the
                        // overlay.
                        if (LoadingUIShowCount > 0)
                            LoadingUIShowCount--;

                        if (LoadingUIShowCount == 0)
                        {
                            LoadGrid.Visibility = Visibility.Hidden;
                            //Enable Frame event
                            MainFrame.Visibility = Visibility.Visible;
                        }
                    }
                });
            }
            catch (Exception exp)
            {
                await UWPLog.WriteLogAsync(g_PageName, "SetLoadControlState has exception, msg:" + exp.Message
                  + "; StackTrace:" + exp.StackTrace);
            }
            
        }

        /// <summary>
        /// Collapsed hides DlgFrame but keeps its content. Any other value builds a new UserInforPg
        /// around dataContext and shows it, replacing whatever dialog was in the frame.
        /// </summary>
        public async void ShowUserInfoDlg(object dataContext, Visibility visi)
        {
            try
            {
                this.Dispatcher.Invoke(()=> {
                    if (visi == Visibility.Collapsed)
                    {
                        DlgFrame.Visibility = Visibility.Hidden;
                    }
                    else
                    { 
                        UserInforPg uInfoPg = new UserInforPg(dataContext);
                        DlgFrame.Content = uInfoPg;
                        DlgFrame.Navigate(uInfoPg);
                        DlgFrame.Visibility = Visibility.Visible;
                    }
                });                
            }
            catch(Exception exp)
            {
                await UWPLog.WriteLogAsync(g_PageName, "ShowUserInfoDlg has exception, msg:" + exp.Message
                  + "; StackTrace:" + exp.StackTrace);
            }
        }

        /// <summary>
        /// Puts a LoginFailedInform into the shared DlgFrame, replacing any open dialog. Unlike
        /// ShowUserInfoDlg, it touches the controls with no Dispatcher.Invoke, so it has to be
        /// called on the UI thread.
        /// </summary>
        public async void ShowLoginFaileDlg()
        {
            try
            {
                LoginFailedInform loginFailedInform = new LoginFailedInform();
                loginFailedInform.OkBtnClickEvent += LoginFailedOkBtnClick;
                DlgFrame.Content = loginFailedInform;
                DlgFrame.Visibility = Visibility.Visible;
            }
            catch (Exception exp)
            {
                await UWPLog.WriteLogAsync(g_PageName, "ShowLoginFaileDlg has exception,hResult="
                    + exp.HResult + ";StactTrace="+ exp.StackTrace);
            }
        }

        public async void LoginFailedOkBtnClick()
        {
            try
            {
                // Hides the frame and then drops the dialog instance, so the next Show call starts
                // from an empty frame.
                DlgFrame.Visibility = Visibility.Hidden;
                DlgFrame.Content = null;
            }
            catch (Exception exp)
            {
                await UWPLog.WriteLogAsync(g_PageName, "ShowLoginFaileDlg has exception,hResult="
                    + exp.HResult + ";StactTrace=" + exp.StackTrace);
            }
        }

        /// <summary>
        /// Shows the reconnect prompt in DlgFrame, replacing any open dialog, and wires both
        /// buttons. Like ShowLoginFaileDlg, it must run on the UI thread.
        /// </summary>
        public async void ShowReconnectWifiDlg()
        {
            try
            {
                ReconnectWifiInform rInform = new ReconnectWifiInform();
                rInform.OkBtnClickEvent += RecnctWifiOkClick;
                rInform.CancelBtnClickEvent += RecnctWifiCancelClick;
                DlgFrame.Content = rInform;
                DlgFrame.Visibility = Visibility.Visible;
            }
            catch (Exception exp)
            {
                await UWPLog.WriteLogAsync(g_PageName, "ShowLoginFaileDlg has exception,hResult="
                    + exp.HResult + ";StactTrace=" + exp.StackTrace);
            }
        }

        private async void RecnctWifiOkClick()
        {
            try
            {
                DlgFrame.Visibility = Visibility.Hidden;
                DlgFrame.Content = null;

                // The frame is cleared before the result is raised. A handler can therefore open
                // another dialog in DlgFrame without having it wiped straight away.
                RecntWifiResultEvent?.Invoke(true);
            }
            catch (Exception exp)
            {
                await UWPLog.WriteLogAsync(g_PageName, "ShowLoginFaileDlg has exception,hResult="
                    + exp.HResult + ";StactTrace=" + exp.StackTrace);
            }
        }

        private async void RecnctWifiCancelClick()
        {
            try
            {
                DlgFrame.Visibility = Visibility.Hidden;
                DlgFrame.Content = null;
                // Cancel follows the same order as OK: it clears the frame first and then reports
                // false.
                RecntWifiResultEvent?.Invoke(false);
            }
            catch (Exception exp)
            {
                await UWPLog.WriteLogAsync(g_PageName, "ShowLoginFaileDlg has exception,hResult="
                    + exp.HResult + ";StactTrace=" + exp.StackTrace);
            }
        }
        #region input / output function zone
        /// <summary>
        /// Forwards a request to the host with this plugin's id as the sender. receiveEvent is the
        /// callback the reply is delivered to. With no subscriber, the request is silently dropped.
        /// </summary>
        public async void RequestPluginData(string receiverPath, string jsonArg, EventHandlerReceivePluginData receiveEvent)
        {
            try
            {
                EventRequestPluginData?.Invoke(g_PluginId,receiverPath, jsonArg, receiveEvent);
            }
            catch (Exception exp)
            {
                await UWPLog.WriteLogAsync(g_PageName, "RequestPluginData func has exception, stacktrace:" 
                    + exp.StackTrace + ";Msg:" + exp.Message);
            }
        }

        /// <summary>
        /// Visible builds an ApplyFailInform for errCode, shows it in DlgFrame and hides MainFrame.
        /// Any other value closes the dialog, but only if DlgFrame is Visible, and then shows
        /// MainFrame again. That close path clears whatever dialog DlgFrame holds, not only an
        /// apply-fail one.
        /// </summary>
        public async void SetApplyFailDlgStuate(Visibility visi = Visibility.Visible, Int32 errCode = 0)
        {
            try
            {
                if (visi == Visibility.Visible)
                {
                    ApplyFailDlg = new ApplyFailInform(errCode);
                    ApplyFailDlg.OkBtnClickEvent = ApplyOkClick;
                    DlgFrame.Content = ApplyFailDlg;
                    DlgFrame.Visibility = Visibility.Visible;

                    MainFrame.Visibility = Visibility.Hidden;

                    // Returning here keeps the show path from falling through into the close code
                    // below.
                    return;
                }

                if (DlgFrame.Visibility == Visibility.Visible)
                {
                    MainFrame.Visibility = Visibility.Visible;

                    DlgFrame.Visibility = Visibility.Hidden;
                    DlgFrame.Content = null;
                    ApplyFailDlg = null;
                }
            }
            catch (Exception exp)
            {
                await UWPLog.WriteLogAsync(g_PageName,"SetApplyFailDlgStuate has exception,hResult="
                    + exp.HResult + ";StactTrace=" + exp.StackTrace);
            }
        }

        private async void ApplyOkClick()
        {
            try
            {
                // Closing goes through the Collapsed path so MainFrame is made visible again along
                // with the dialog being removed.
                SetApplyFailDlgStuate(Visibility.Collapsed, 0);
            }
            catch (Exception exp)
            {
                await UWPLog.WriteLogAsync(g_PageName, "ShowLoginFaileDlg has exception,hResult="
                    + exp.HResult + ";StactTrace=" + exp.StackTrace);
            }
        }

        public async void SendBI(BI.Event.Defines.BI_SUBJECTS subject, string category,
            BI.Event.Defines.BI_PAGES page, BI.Event.Defines.BI_BEHAVIOR action, uint count)
        {
            try
            {
                await System.Threading.Tasks.Task.Run(() => {
                    JObject jObj = new JObject();
                    jObj.Add("Command", "SendBIEvent");
                    jObj.Add("Version", "1.0.0.0");

                    JArray jArrayPara = new JArray();

                    JObject jParaObj = new JObject();
                    jParaObj.Add("Subject", (int)subject);
                    jParaObj.Add("Category", category);
                    jParaObj.Add("Page", (int)page);
                    jParaObj.Add("Action", (int)action);
                    jParaObj.Add("Count", count);

                    jArrayPara.Add(jParaObj);
                    jObj.Add("Parameters", jArrayPara);
                    // RequestPluginData catches and logs its own exceptions, so the catch in this
                    // method only sees failures from building the JSON.
                    RequestPluginData("MainWindow", jObj.ToString(), EventReceivePluginData);
                });
            }
            catch (Exception exp)
            {
                await UWPLog.WriteLogAsync(g_PageName, "SendBI func has exception, stacktrace:"
                    + exp.StackTrace + ";Msg:" + exp.Message);
            }
        }

        /// <summary>
        /// Task must be used withawait / .Result / .Wait() that mean task won't be failed.
        /// </summary>
        /// <param name="rtInforLst"></param>
        /// <returns></returns>
        public Task<Boolean> IsRtOnline(List<RtBasicInfo> rtInforLst)
        {
            // Only the first entry marked IsOnline is probed. For example, with [offline, A
            // online, B online] only A is queried. The result is true when RT_getInfo returns 0
            // within g_GetInforTimerOut ms. An empty list, or one with no online entry, gives
            // false without any probe. Exceptions also give false, so awaiting the task does not
            // throw.
            Task<Boolean> isRtOnlinTask =  new Task<bool>(() => {
                Boolean bIsRtOnline = false;
                try
                {
                    DUTUtil.APP_GET_INFO app_get_Info = new DUTUtil.APP_GET_INFO();
                    int ret = 0;

                    //find deafult RT
                    int defaultIndex = -1;
                    for (int i = 0; i < rtInforLst.Count; i++)
                    {
                        if (rtInforLst[i].IsOnline)
                        {
                            defaultIndex = i;
                            break;                            
                        }                        
                    }

                    if (defaultIndex == -1)
                    {                        
                        bIsRtOnline = false;
                        return bIsRtOnline;
                    }


                    string strIp = rtInforLst[defaultIndex].IP;
                    uint port = rtInforLst[defaultIndex].Port;
                    uint protocalType = rtInforLst[defaultIndex].ProtocolType;

                    ret = DUTUtil.RT_getInfo(strIp, port, protocalType, MainPage.g_GetInforTimerOut, ref app_get_Info);

                    // With g_PrintAPIInfor set, every return code is logged; otherwise only
                    // nonzero codes are. Wait blocks this worker thread until the log write
                    // completes.
                    if (MainPage.g_MainInstance.g_PrintAPIInfor || (ret != 0))
                        UWPLog.WriteLogAsync(MainPage.g_PageName, "RT_getInfo return=" + ret.ToString()).Wait();

                    if (ret == 0)
                        bIsRtOnline = true;                    
                }
                catch (Exception)
                {
                    bIsRtOnline = false;
                }

                return bIsRtOnline;
            });
            isRtOnlinTask.Start();
            return isRtOnlinTask;
        }
        #endregion

        /// <summary>
        /// Both visibility handlers apply the same rule to the two layers. Whichever layer changes
        /// last therefore leaves IsEnabled matching the combined state.
        /// </summary>
        private async void DlgFrame_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // MainFrame is disabled while a dialog or the loading overlay is visible, so the page
                // underneath cannot be clicked.
                if (LoadGrid.Visibility == Visibility.Visible || DlgFrame.Visibility == Visibility.Visible)
                {
                    this.MainFrame.IsEnabled = false;
                }
                else
                {
                    this.MainFrame.IsEnabled = true;
                }
            }
            catch (Exception exp)
            {
                await UWPLog.WriteLogAsync(g_PageName, "DlgFrame_IsVisibleChanged func has exception, message:" + exp.Message
                    + "; StackTrace:" + exp.StackTrace);
            }
        }

        private async void LoadGrid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // The loading overlay also toggles IsEnabled. MainFrame is re-enabled only once
                // neither the overlay nor a dialog is visible.
                if (LoadGrid.Visibility == Visibility.Visible || DlgFrame.Visibility == Visibility.Visible)
                {
                    this.MainFrame.IsEnabled = false;
                }
                else
                {
                    this.MainFrame.IsEnabled = true;
                }
            }
            catch (Exception exp)
            {
                await UWPLog.WriteLogAsync(g_PageName, "LoadGrid_IsVisibleChanged func has exception, message:" + exp.Message
                  + "; StackTrace:" + exp.StackTrace);
            }
        }
        /// <summary>
        /// Asks MainWindow to run NavigationByPath. The forward path opens user-center registration
        /// with SN appended as a query value, and the backward path names this plugin so navigation
        /// can return here. For example, SN "ABC123" gives
        /// "MainWindow:UserCenterRoot/ToRegisterDevice?SN=ABC123". The request is sent through
        /// g_MainInstance.
        /// </summary>
        public async void GoUserCenterRegisterRouter(string SN)
        {
            try
            {
                string forwardCOMMPath = "MainWindow:UserCenterRoot/ToRegisterDevice?SN=" + SN;
                JObject jParameters = new JObject();
                jParameters["Command"] = "NavigationByPath";
                jParameters["Version"] = "1.0.0.0";
                jParameters["Parameters"] = new JArray();
                ((JArray)jParameters["Parameters"]).Add(new JObject(
                    new JProperty("BackwardCOMMPath", "MainWindow:AsusOne:LanbeVik"),
                    new JProperty("ForwardCOMMPath", forwardCOMMPath)));

                g_MainInstance.RequestPluginData("MainWindow", jParameters.ToString(), EventReceivePluginData);
            }
            catch (Exception exp)
            {
                await UWPLog.WriteLogAsync(g_PageName, "RegistryBtn_Click has exception:" + exp.Message);
            }
        }
    }
}
