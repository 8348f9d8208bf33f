/*
 * Finds routers reachable through the PC's default gateways and logs in to one, either
 * automatically with saved credentials or from the user's input. On load, the page first checks
 * whether a saved router is already online. If none is, ScanLanbeVik probes each gateway from
 * GetGatewayIp and picks a candidate into g_CurRtInfo. Initail then tries the saved credentials,
 * and LoginBtn_Click handles a manual login through LoginFunc. Successful logins update the main
 * page's shared router list and the numbered local-value slots kept by RecordLogInfoToLocal and
 * UpdateLocalLogInfo. Blocking router calls run on started tasks, and the main page's checking
 * flag stops overlapping scans.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Management;

using SelnoNia;
using Router.Log;
using Router.LocalValus;
using Newtonsoft.Json;

namespace Router
{
    /// <summary>
    /// LoginPg.xaml 的交互逻辑
    /// </summary>
    public partial class LoginPg : Page
    {
        /// <summary>
        /// The router chosen by the last scan. It is read by Initail and LoginBtn_Click, and
        /// LoginBtn_Click overwrites its port and protocol when the port box is shown.
        /// </summary>
        public RtInfor g_CurRtInfo;
        /// <summary>
        /// Subscribes to theme changes and applies the current theme at once, so the page matches
        /// the main page before any change event arrives.
        /// </summary>
        public LoginPg()
        {
            InitializeComponent();
            MainPage.g_MainInstance.ThemeChangeEvent += G_MainInstance_ThemeChangeEvent;
            G_MainInstance_ThemeChangeEvent(MainPage.g_ThemeId);
            FlowDirection = MainPage.g_FlowDirect;
        }

        private async void Page_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // A scan is already running, for example one started by a Refresh click, so this
                // call does nothing. Every later exit from the try clears the flag again.
                if (MainPage.g_MainInstance.g_IsCheckASUSRt)
                {
                    return;
                }
                MainPage.g_MainInstance.g_IsCheckASUSRt = true;
                // Shows the loading overlay with the first resource message. The finally-style
                // call at the end of the method hides it.
                MainPage.g_MainInstance.SetLoadControlState(Visibility.Visible, Properties.Resources.R21_31);
                /*初始化port为不可见*/
                this.port.Visibility = Visibility.Collapsed;
                // Starts from an empty router, so a scan that finds no answering router can't
                // leave a stale router from an earlier load.
                g_CurRtInfo = new RtInfor();
                // If a saved router answers, the page navigates straight to the info page and no
                // gateway scan runs.
                if (MainPage.g_MainInstance.g_RtInfoLst.Count > 0)
                {
                    if (await MainPage.g_MainInstance.IsRtOnline(MainPage.g_MainInstance.g_RtInfoLst))
                    {
                        MainPage.g_MainInstance.SetLoadControlState(Visibility.Collapsed, "");
                        MainPage.g_MainInstance.g_IsCheckASUSRt = false;
                        MainPage.g_MainInstance.NavigateToInfoPage();
                        return;
                    }
                }

                // Runs on a started task, so the slow per-gateway probing stays off the UI thread.
                List<RtInfor> RtInforlist = await ScanLanbeVik();
              
              
                // Replaces the scanning message in the overlay with the second resource message
                // for the login phase.
                this.Dispatcher.Invoke(()=> {

                    MainPage.g_MainInstance.SetLoadControlState(Visibility.Collapsed, "");


                    MainPage.g_MainInstance.SetLoadControlState(Visibility.Visible, Properties.Resources.R21_32);
                });
               
                // No adapter has a default gateway, or the scan threw. In that case the page hides
                // the login form and shows the hint panel instead.
                if (RtInforlist.Count == 0)
                {
                    this.loginPanel.Visibility = Visibility.Collapsed;
                    MainPage.g_MainInstance.SetLoadControlState(Visibility.Collapsed, "");
                    /*SSID提示文本框显示*/
                    this.ShowInforPanel.Visibility = Visibility.Visible;
                    MainPage.g_MainInstance.g_IsCheckASUSRt = false;
                    return;
                }

                int index = -1;
                // Takes the first candidate whose port answered. Candidates keep the gateway order
                // from GetGatewayIp.
                for (int i = 0; i < RtInforlist.Count; i++)
                {
                    if (RtInforlist[i].IsPortCorrect)
                    {
                        index = i;
                        g_CurRtInfo = RtInforlist[i];
                        break;
                    }
                }

                // Every candidate failed to connect or timed out on both ports. The first gateway
                // is kept, and the port box is shown so the user can type the port for
                // LoginBtn_Click to use.
                if (index == -1)
                {
                    g_CurRtInfo = RtInforlist[0];
                    this.port.Visibility = Visibility.Visible;
                    this.loginPanel.Visibility = Visibility.Visible;
                    this.ShowInforPanel.Visibility = Visibility.Collapsed;
                    MainPage.g_MainInstance.SetLoadControlState(Visibility.Collapsed, "");
                    MainPage.g_MainInstance.g_IsCheckASUSRt = false;
                    return;
                }

                
                // Initail may log in with saved credentials and navigate away itself. A failed
                // result is only logged, and the page still falls back to the manual form.
                ResultInfor initRet = await Initail();
                if (!initRet.IsSucceed)
                {
                    await UWPLog.WriteLogAsync(MainPage.g_PageName, initRet.ErrMessage);
                }
                // Makes sure the login form, not the hint panel, is visible for a manual login.
                if (this.loginPanel.Visibility == Visibility.Collapsed || this.ShowInforPanel.Visibility == Visibility.Visible)
                {
                    this.loginPanel.Visibility = Visibility.Visible;
                    this.ShowInforPanel.Visibility = Visibility.Collapsed;
                }
                MainPage.g_MainInstance.g_IsCheckASUSRt = false;
            }
            catch (Exception ex)
            {
                await UWPLog.WriteLogAsync(MainPage.g_PageName,"Page_Loaded func has exception, message:" + ex.Message + "; StackTrace:" + ex.StackTrace);
            }
            // Hides the overlay both after the normal path and after a logged exception. Early
            // returns above hide it themselves.
            MainPage.g_MainInstance.SetLoadControlState(Visibility.Collapsed, "");
        }

        /// <summary>
        /// Probes each gateway and returns one RtInfor per gateway that gave a usable answer. Each
        /// gateway is tried first on the default port and protocol, then on the HTTP port and
        /// protocol, with a timeout argument of 3000 for every call.
        /// </summary>
        Task<List<RtInfor>> ScanLanbeVik()
        {
            Task<List<RtInfor>> task = new Task<List<RtInfor>>(() =>
            {
                List<RtInfor> rtINfors = new List<RtInfor>();
                try
                {
                    List<String> _gateWayIpList = GetGatewayIp();
                    // A null or empty list gives an empty result, which Page_Loaded treats as "no
                    // router found".
                    if (_gateWayIpList == null || _gateWayIpList.Count == 0)
                    {
                        return rtINfors;
                    }
                    int result = -1;
                    for (int index = 0; index < _gateWayIpList.Count; index++)
                    {
                        RtInfor rtinfo = new RtInfor();
                        if (MainPage.g_MainInstance.g_PrintAPIInfor)
                        {
                            UWPLog.WriteLogAsync(MainPage.g_PageName, "Gateway ip is " + _gateWayIpList[index]).Wait();
                        }
                        DUTUtil.APP_GET_INFO app_get_info = new DUTUtil.APP_GET_INFO();
                        // The default port answered with info, so the router is recorded as
                        // correct with its info block, and the HTTP attempt is skipped.
                        result = DUTUtil.RT_getInfo(_gateWayIpList[index], MainPage.g_DefaulPort, MainPage.g_DefaultProtocolType, 3000, ref app_get_info);
                        if (MainPage.g_MainInstance.g_PrintAPIInfor || result != 0)
                        {
                            UWPLog.WriteLogAsync(MainPage.g_PageName, "RT_getInfo return=" + result).Wait();
                        }
                        if (result == 0)
                        {
                            rtinfo.GatewayIp = _gateWayIpList[index];
                            rtinfo.Port = MainPage.g_DefaulPort;
                            rtinfo.ProtocolType = MainPage.g_DefaultProtocolType;
                            rtinfo.AppGetInfor = app_get_info;
                            rtinfo.IsPortCorrect = true;
                            rtINfors.Add(rtinfo);
                            continue;
                        }
                        else if (result == (int)DUTUtil.DUT_RESULT.DUT_RESULT_CURL_GOT_NOTHING)
                        {
                            string ImagePath = "";
                            result = DUTUtil.RT_getImagePath(_gateWayIpList[index], MainPage.g_DefaulPort, MainPage.g_DefaultProtocolType, 3000, ref ImagePath);
                            if (MainPage.g_MainInstance.g_PrintAPIInfor || result != 0)
                            {
                                UWPLog.WriteLogAsync(MainPage.g_PageName, "RT_getInfo return=" + result).Wait();
                            }
                            if (result == 0)
                            {
                                if (ImagePath != "")
                                {

                                    rtinfo.GatewayIp = _gateWayIpList[index];
                                    rtinfo.Port = MainPage.g_DefaulPort;
                                    rtinfo.ProtocolType = MainPage.g_DefaultProtocolType;
                                    rtinfo.IsPortCorrect = true;
                                    rtINfors.Add(rtinfo);
                                    continue;
                                }
                            }
                        }
                        // Reached when the default-port attempts did not give a router. This
                        // happens on any other result code, or when the image-path probe failed or
                        // returned an empty path.
                        result = DUTUtil.RT_getInfo(_gateWayIpList[index], MainPage.g_HttpPort, MainPage.g_HttpProtocolType, 3000, ref app_get_info);
                        if (MainPage.g_MainInstance.g_PrintAPIInfor || result != 0)
                        {
                            UWPLog.WriteLogAsync(MainPage.g_PageName, "RT_getInfo return=" + result).Wait();
                        }
                        if (result == 0)
                        {
                            rtinfo.GatewayIp = _gateWayIpList[index];
                            rtinfo.Port = MainPage.g_HttpPort;
                            rtinfo.ProtocolType = MainPage.g_HttpProtocolType;
                            rtinfo.AppGetInfor = app_get_info;
                            rtinfo.IsPortCorrect = true;
                            rtINfors.Add(rtinfo);
                        }
                        else if (result == (int)DUTUtil.DUT_RESULT.DUT_RESULT_COULDNT_CONNECT || result == (int)DUTUtil.DUT_RESULT.DUT_RESULT_OPERATION_TIMEDOUT)
                        {
                            rtinfo.GatewayIp = _gateWayIpList[index];
                            rtinfo.IsPortCorrect = false;
                            rtINfors.Add(rtinfo);

                        }
                        else if (result == (int)DUTUtil.DUT_RESULT.DUT_RESULT_CURL_GOT_NOTHING)
                        {
                            string ImagePath = "";
                            result = DUTUtil.RT_getImagePath(_gateWayIpList[index], MainPage.g_HttpPort, MainPage.g_HttpProtocolType, 3000, ref ImagePath);
                            if (MainPage.g_MainInstance.g_PrintAPIInfor || result != 0)
                            {
                                UWPLog.WriteLogAsync(MainPage.g_PageName, "RT_getImagePath return = " + result + " ; ImagePath = " + ImagePath).Wait();
                            }

                            if (result == 0)
                            {
                                if (ImagePath != "")
                                {
                                    rtinfo.GatewayIp = _gateWayIpList[index];
                                    rtinfo.Port = MainPage.g_HttpPort;
                                    rtinfo.ProtocolType = MainPage.g_HttpProtocolType;
                                    rtinfo.IsPortCorrect = true;
                                    rtINfors.Add(rtinfo);
                                }
                            }
                        }
                    }
                }
                catch(Exception e)
                {
                    UWPLog.WriteLogAsync(MainPage.g_PageName, "Scan Vendor Router has exception, msg = " + e.Message + " ; stackTrace " + e.StackTrace).Wait();
                }
                return rtINfors;
            });
            // The task is created cold, so Start is required before the caller can await it.
            task.Start();
            return task;
        }

        /// <summary>
        /// 查找路由器，获取网关IP
        /// </summary>
        public List<String> GetGatewayIp()
        {
            List<string> ips = new List<string>();
            try
            {
                using (ManagementObjectSearcher query = new ManagementObjectSearcher("Select * from Win32_NetworkAdapterConfiguration where IPEnabled=True"))
                using (ManagementObjectCollection queryCollection = query.Get())
                {
                    foreach (ManagementObject mo in queryCollection)
                    {
                        // Disposes each adapter object once it has been read, whatever happens
                        // inside the loop.
                        using (mo)
                        {
                            mo.Get();
                            if (mo["DefaultIPGateway"] != null)
                            {
                                try
                                {
                                    // If the value is not a string array, the cast gives null and
                                    // Length throws. The inner catch then skips only this adapter.
                                    String[] defaultGatway = mo["DefaultIPGateway"] as String[];
                                    if(defaultGatway.Length>0)
                                        ips.Add(defaultGatway[0]);
                                }
                                catch
                                {

                                }
                            }
                        }
                    }
                }
            }
            catch(Exception e)
            {
                UWPLog.WriteLogAsync(MainPage.g_PageName, "GetGatewayIp has exception, msg=" + e.Message + "stackTrace=" + e.StackTrace).Wait();
            }
            return ips;
        }

        /// <summary>
        /// Tries the saved credentials on the scanned router. It looks for a saved entry with the
        /// same product ID, logs in with it, and on success copies the scanned name, IP, port and
        /// protocol into that entry, persists it and navigates. IsSucceed is true even when no
        /// saved entry matched. Only an exception makes it false.
        /// </summary>
        private Task<ResultInfor> Initail()
        {
            Task<ResultInfor> task = new Task<ResultInfor>(() =>
            {
                ResultInfor ret = new ResultInfor();
                ret.IsSucceed = false;
                try
                {
                    Boolean existSameRt = false;
                    for (int i = 0; i < MainPage.g_MainInstance.g_RtInfoLst.Count; i++)
                    {
                        if (g_CurRtInfo.AppGetInfor.DutPktGetInfo.pkt_get_info.ProductID == MainPage.g_MainInstance.g_RtInfoLst[i].ProductId)
                        {
                            // The BI click event is sent through the dispatcher because this code
                            // runs on a task thread.
                            this.Dispatcher.Invoke(() => {
                                MainPage.g_MainInstance.SendBI(BI.Event.Defines.BI_SUBJECTS.MYASUS_ASUSONE, "ROUTER_LOGIN", BI.Event.Defines.BI_PAGES.MYASUS_ASUSONE_ROUTER, BI.Event.Defines.BI_BEHAVIOR.Click, 1);
                            });
                            LoginResultInfo resultInfo = LoginFunc(MainPage.g_MainInstance.g_RtInfoLst[i]);
                            // A failed login leaves this entry untouched, and the loop goes on to
                            // any later entry with the same product ID.
                            if (resultInfo.retInfo.IsSucceed)
                            {
                                MainPage.g_MainInstance.g_RtInfoLst[i].IsOnline = true;
                                MainPage.g_MainInstance.g_RtInfoLst[i].Util = resultInfo.util;
                                if (MainPage.g_MainInstance.g_RtInfoLst[i].RtName != g_CurRtInfo.AppGetInfor.ExtendNo)
                                {
                                    MainPage.g_MainInstance.g_RtInfoLst[i].RtName = g_CurRtInfo.AppGetInfor.ExtendNo;
                                }
                                if (MainPage.g_MainInstance.g_RtInfoLst[i].IP != g_CurRtInfo.GatewayIp)
                                {
                                    MainPage.g_MainInstance.g_RtInfoLst[i].IP = g_CurRtInfo.GatewayIp;
                                }
                                if (MainPage.g_MainInstance.g_RtInfoLst[i].Port != g_CurRtInfo.Port)
                                {
                                    MainPage.g_MainInstance.g_RtInfoLst[i].Port = g_CurRtInfo.Port;
                                }
                                if (MainPage.g_MainInstance.g_RtInfoLst[i].ProtocolType != g_CurRtInfo.ProtocolType)
                                {
                                    MainPage.g_MainInstance.g_RtInfoLst[i].ProtocolType = g_CurRtInfo.ProtocolType;
                                }
                                // Writes the refreshed entry back to the numbered local-value slot
                                // that has the same product ID.
                                UpdateLocalLogInfo(MainPage.g_MainInstance.g_RtInfoLst[i]);
                                existSameRt = true;
                                // Only the first saved entry that logs in successfully is used.
                                break;
                            }
                        }
                    }
                    if (existSameRt)
                    {
                        MainPage.g_MainInstance.NavigateToInfoPage();
                    }
                    ret.IsSucceed = true;
                }
                catch (Exception e)
                {
                    ret.IsSucceed = false;
                    ret.ErrCode = e.HResult;
                    ret.ErrMessage = "Initail has exception,message:" + e.Message + "; StackTrace:" + e.StackTrace;
                }
                return ret;
            });
            task.Start();
            return task;
        }

        /// <summary>
        /// Connects a new DUTUtil to the router's address, authorizes, then reads the API level and
        /// RC support into the main page's shared fields. It succeeds only when all four steps
        /// succeed. The connected util is returned once authorization passes, even if a later query
        /// fails.
        /// </summary>
        public LoginResultInfo LoginFunc(RtBasicInfo rtInfo)
        {
            LoginResultInfo ret = new LoginResultInfo();
            ret.retInfo.IsSucceed = false;
            try
            {
                DUTUtil utUtil = new DUTUtil();
                int res = utUtil.hostAddress(rtInfo.IP, rtInfo.Port, rtInfo.ProtocolType);
                if (MainPage.g_MainInstance.g_PrintAPIInfor || res != 0)
                {
                    UWPLog.WriteLogAsync(MainPage.g_PageName, "hostAddress return=" + res).Wait();
                }
                // A failed address setup or authorization returns at once with IsSucceed false and
                // no util.
                if (res != 0)
                {
                    UWPLog.WriteLogAsync(MainPage.g_PageName, "Failed to create host address.").Wait();
                    return ret;
                }

                res = utUtil.authorization(rtInfo.UserName, rtInfo.PSW);
                if (MainPage.g_MainInstance.g_PrintAPIInfor || res != 0)
                {
                    UWPLog.WriteLogAsync(MainPage.g_PageName, "authorization return=" + res).Wait();
                }
                if (res != 0)
                {
                    UWPLog.WriteLogAsync(MainPage.g_PageName, "Failed to authorization.").Wait();
                    return ret;
                }
                ret.util = utUtil;

                /*获取API Level*/

                IntResultInfor getAPILevelRetInfo = GetAPILevel(utUtil);
                // Each shared value is stored as soon as its own query succeeds, even if the other
                // query fails.
                if (getAPILevelRetInfo.retInfo.IsSucceed)
                {
                    MainPage.g_MainInstance.g_AppLevel = getAPILevelRetInfo.Result;
                }

                RCSupportRetInfo getRCSupportRetInfo = GetRCSupport(utUtil);
                if(getRCSupportRetInfo.retInfor.IsSucceed)
                {
                    MainPage.g_MainInstance.g_RCSupport = getRCSupportRetInfo.result;
                }
                if (getAPILevelRetInfo.retInfo.IsSucceed && getRCSupportRetInfo.retInfor.IsSucceed)
                {
                    ret.retInfo.IsSucceed = true;
                }
            }
            catch (Exception e)
            {
                UWPLog.WriteLogAsync(MainPage.g_PageName, "LoginTask has excption:" + e.Message).Wait();
                ret.retInfo.ErrMessage = "LoginTask has excption:" + e.Message;
            }
            return ret;
        }

        /// <summary>
        /// Reads the JSON API-level string from the router and parses its AiHOMEAPILevel field with
        /// int.Parse. A text value such as "5" gives 5. Malformed JSON, a missing field or a
        /// non-numeric value throws into the catch, leaving IsSucceed false.
        /// </summary>
        IntResultInfor GetAPILevel(DUTUtil utUtil)
        {
            IntResultInfor retInfo = new IntResultInfor();
            retInfo.retInfo.IsSucceed = false;
            try
            {
                int result = 0;
                String apiLevelStr = "";
                int ret = utUtil.RT_getAllAPILevel(ref apiLevelStr);
                if (MainPage.g_MainInstance.g_PrintAPIInfor)
                {
                    UWPLog.WriteLogAsync(MainPage.g_PageName, "RT_getAllAPILevel return = " + ret + " ; APILevelStr = " + apiLevelStr).Wait();
                }
                if (ret == 0)
                {
                    dynamic json = Newtonsoft.Json.Linq.JToken.Parse(apiLevelStr);
                    result = int.Parse(json.AiHOMEAPILevel.Value);
                    retInfo.retInfo.IsSucceed = true;
                    retInfo.Result = result;
                }
                else
                {
                    UWPLog.WriteLogAsync(MainPage.g_PageName, "RT_getAllAPILevel return=" + ret).Wait();
                }
            }
            catch (Exception e)
            {
                UWPLog.WriteLogAsync(MainPage.g_PageName, "GetAPILevel has exception, msg : " + e.Message + " ; StackTrace : " + e.StackTrace).Wait();
            }
            return retInfo;
        }

        /// <summary>
        /// Reads the RC support JSON and deserializes it into RCSupport. It returns IsSucceed false
        /// when the router call fails or parsing throws.
        /// </summary>
        RCSupportRetInfo GetRCSupport(DUTUtil utUtil)
        {
            RCSupportRetInfo retInfo = new RCSupportRetInfo();
            retInfo.retInfor.IsSucceed = false;
            try
            {
                RCSupport result = new RCSupport();
                String rcSupportStr = null;
                int ret = utUtil.RT_getRCSupport(ref rcSupportStr);
                if (MainPage.g_MainInstance.g_PrintAPIInfor)
                {
                    UWPLog.WriteLogAsync(MainPage.g_PageName, "RT_getRCSupport return = " + ret + " ; rcSupportStr = " + rcSupportStr).Wait();
                }
                if (ret == 0)
                {
                    // Key names with a hyphen or a leading digit can't be C# property names, so
                    // they are rewritten before deserializing. This one does not touch the 160M
                    // key, which has a different tail.
                    rcSupportStr = rcSupportStr.Replace("band5g-2_support", "band5g_2_support");
                    // Any key containing this text gets the prefix, since an identifier can't
                    // start with a digit.
                    rcSupportStr = rcSupportStr.Replace("11AX_support","RCSupport_11AX_support");
                    rcSupportStr = rcSupportStr.Replace("dututil_band5g-2_160M_support", "dututil_band5g_2_160M_support");
                    result = JsonConvert.DeserializeObject<RCSupport>(rcSupportStr);
                    retInfo.retInfor.IsSucceed = true;
                    retInfo.result = result;
                }
                else
                {
                    UWPLog.WriteLogAsync(MainPage.g_PageName, "RT_getRCSupport return=" + ret).Wait();
                }
            }
            catch (Exception e)
            {
                UWPLog.WriteLogAsync(MainPage.g_PageName, "GetRCSupport has exception, msg:" + e.Message + ";StackTrace:" + e.StackTrace).Wait();
            }
            return retInfo;
        }

        /// <summary>
        /// Logs in with the typed user name and password against g_CurRtInfo. On success, the
        /// router is merged into the shared list and local storage, and the page navigates to the
        /// info page. On failure, the login-failed dialog is shown.
        /// </summary>
        private async void LoginBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MainPage.g_MainInstance.SetLoadControlState(Visibility.Visible, "");
                MainPage.g_MainInstance.SendBI(BI.Event.Defines.BI_SUBJECTS.MYASUS_ASUSONE, "ROUTER_LOGIN", BI.Event.Defines.BI_PAGES.MYASUS_ASUSONE_ROUTER, BI.Event.Defines.BI_BEHAVIOR.Click, 1);
                // The port box is only shown when the scan found no answering port. Its value then
                // replaces the scanned port.
                if(this.port.Visibility == Visibility.Visible)
                {
                    uint inputPort;
                    // Empty or non-numeric text, or a value outside the uint range, counts as a
                    // failed login.
                    if (!uint.TryParse(this.port.Text, out inputPort))
                    {
                        MainPage.g_MainInstance.ShowLoginFaileDlg();
                        MainPage.g_MainInstance.SetLoadControlState(Visibility.Collapsed, "");
                        return;
                    }
                    g_CurRtInfo.Port = inputPort;
                    // Typing the same number as g_HttpPort selects HTTP. Any other port selects
                    // HTTPS.
                    if (g_CurRtInfo.Port == MainPage.g_HttpPort)
                    {
                        g_CurRtInfo.ProtocolType = DUTUtil.PROTOCOL_TYPE_HTTP;
                    }
                    else
                    {
                        g_CurRtInfo.ProtocolType = DUTUtil.PROTOCOL_TYPE_HTTPS;
                    }
                }
                RtBasicInfo RtInfo = new RtBasicInfo();
                RtInfo.UserName = this.routerID.Text;
                RtInfo.PSW = this.passWd.Password;
                RtInfo.IP = g_CurRtInfo.GatewayIp;
                RtInfo.Port = g_CurRtInfo.Port;
                RtInfo.ProtocolType = g_CurRtInfo.ProtocolType;
                RtInfo.LabelMac = g_CurRtInfo.AppGetInfor.LabelMac;
                // A null product ID leaves RtInfo's own default in place, and the new-router
                // branch below tries to fill it in.
                if (g_CurRtInfo.AppGetInfor.DutPktGetInfo.pkt_get_info.ProductID != null)
                {
                    RtInfo.ProductId = g_CurRtInfo.AppGetInfor.DutPktGetInfo.pkt_get_info.ProductID;
                }
                // LoginFunc runs on a started task so the overlay stays responsive while the
                // router calls block.
                LoginResultInfo loginRetInfo = await LoginTask(RtInfo);
                if (loginRetInfo.retInfo.IsSucceed)
                {
                    RtInfo.IsOnline = true;
                    RtInfo.Util = loginRetInfo.util;
                    Boolean isNewRt = true;
                    for (int i = 0;i<MainPage.g_MainInstance.g_RtInfoLst.Count;i++)
                    {
                        // A router already in the list is matched by product ID. Its connection
                        // details and credentials are overwritten with the new login's values.
                        if(RtInfo.ProductId == MainPage.g_MainInstance.g_RtInfoLst[i].ProductId)
                        {
                            MainPage.g_MainInstance.g_RtInfoLst[i].IP = RtInfo.IP;
                            MainPage.g_MainInstance.g_RtInfoLst[i].IsOnline = RtInfo.IsOnline;
                            MainPage.g_MainInstance.g_RtInfoLst[i].Port = RtInfo.Port;
                            MainPage.g_MainInstance.g_RtInfoLst[i].ProtocolType = RtInfo.ProtocolType;
                            MainPage.g_MainInstance.g_RtInfoLst[i].PSW = RtInfo.PSW;
                            MainPage.g_MainInstance.g_RtInfoLst[i].UserName = RtInfo.UserName;
                            MainPage.g_MainInstance.g_RtInfoLst[i].Util = RtInfo.Util;
                            // The ?? keeps the saved name and DDNS whenever the new object leaves
                            // them null.
                            MainPage.g_MainInstance.g_RtInfoLst[i].RtName = RtInfo.RtName ?? MainPage.g_MainInstance.g_RtInfoLst[i].RtName;
                            MainPage.g_MainInstance.g_RtInfoLst[i].DDNS = RtInfo.DDNS ?? MainPage.g_MainInstance.g_RtInfoLst[i].DDNS;
                            MainPage.g_MainInstance.g_RtInfoLst[i].LabelMac = RtInfo.LabelMac;
                            UpdateLocalLogInfo(MainPage.g_MainInstance.g_RtInfoLst[i]);
                            isNewRt = false;
                            break;
                        }
                    }
                    if(isNewRt)
                    {
                        APPGETINFORetInfo appGetInforRetInfo = new APPGETINFORetInfo();
                        // The scan had no info for this router, for example after an image-path
                        // match. Info is then fetched again over the logged-in port and protocol
                        // to get the name, MAC and product ID.
                        if(g_CurRtInfo.AppGetInfor.DutPktGetInfo.pkt_get_info.ProductID == null)
                        {
                            if (RtInfo.RtName == null || RtInfo.RtName == "")
                            {
                                appGetInforRetInfo = await GetRtAppInfoTask(g_CurRtInfo.GatewayIp, g_CurRtInfo.Port, g_CurRtInfo.ProtocolType);
                                if (appGetInforRetInfo.retInfo.IsSucceed)
                                {
                                    g_CurRtInfo.AppGetInfor = appGetInforRetInfo.appGetInfor;
                                    RtInfo.LabelMac = appGetInforRetInfo.appGetInfor.LabelMac;
                                    RtInfo.RtName = appGetInforRetInfo.appGetInfor.ExtendNo;
                                    RtInfo.ProductId = appGetInforRetInfo.appGetInfor.DutPktGetInfo.pkt_get_info.ProductID;
                                }
                            }
                        }
                        else
                        {
                            appGetInforRetInfo.appGetInfor = g_CurRtInfo.AppGetInfor;
                            RtInfo.LabelMac = appGetInforRetInfo.appGetInfor.LabelMac;
                            RtInfo.RtName = appGetInforRetInfo.appGetInfor.ExtendNo;
                            RtInfo.ProductId = appGetInforRetInfo.appGetInfor.DutPktGetInfo.pkt_get_info.ProductID;
                        }
                        // The new router is appended to the shared list and to the next numbered
                        // local slot. A failed info fetch still saves it with whatever fields it
                        // has.
                        MainPage.g_MainInstance.g_RtInfoLst.Add(RtInfo);
                        RecordLogInfoToLocal(RtInfo);
                    }

                    MainPage.g_MainInstance.NavigateToInfoPage();
                }
                else
                {
                    MainPage.g_MainInstance.ShowLoginFaileDlg();
                }
            }
            catch (Exception ex)
            {
                await UWPLog.WriteLogAsync(MainPage.g_PageName,"LoginBtn_Click has exception,message:" + ex.Message + ";StackTrace:" + ex.StackTrace);
            }
            MainPage.g_MainInstance.SetLoadControlState(Visibility.Collapsed, "");
        }
        #region
        /// <summary>
        /// Maps theme ID 0 to light and 1 to dark. Any other value falls back to light.
        /// </summary>
        private async void G_MainInstance_ThemeChangeEvent(int theme)
        {
            try
            {
                switch (theme)
                {
                    case 0:
                        SetTheme();
                        break;
                    case 1:
                        SetTheme(ThemeType.Dark);
                        break;
                    default:
                        SetTheme();
                        break;
                }
            }
            catch (Exception ex)
            {
                await UWPLog.WriteLogAsync(MainPage.g_PageName, "G_MainInstance_ThemeChangeEvent func has exception, message:" + ex.Message + "; StackTrace:" + ex.StackTrace);
            }

        }
        /// <summary>
        /// Finds the first merged dictionary whose source path contains the theme folder and points
        /// it at the requested theme file. It does nothing if that dictionary already uses that
        /// file.
        /// </summary>
        private async void SetTheme(ThemeType themeType = ThemeType.Light)
        {

            try
            {
                var dictionays = this.Resources.MergedDictionaries;
                if (dictionays != null)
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
                    }
                    for (int i = 0; i < dictionays.Count; i++)
                    {
                        if (dictionays[i].Source.OriginalString.Contains("Style/Theme/"))
                        {
                            if (dictionays[i].Source.OriginalString.Contains(baseUri))
                                break;
                            // Dispatcher.Invoke runs synchronously, so the captured i still names
                            // the matched dictionary when the lambda runs.
                            this.Dispatcher.Invoke(() =>
                            {
                                dictionays[i].Source = new Uri(baseUri, UriKind.Relative);
                            });
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                await UWPLog.WriteLogAsync(MainPage.g_PageName, "SetTheme has exception:" + ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Fetches router info on a started task, using the main page's info timeout instead of the
        /// scan's fixed 3000. A non-zero result is returned as ErrCode with IsSucceed false.
        /// </summary>
        public Task<APPGETINFORetInfo> GetRtAppInfoTask(string ip, uint port, uint protocolType)
        {
            Task<APPGETINFORetInfo> getRtAppInfoTask = new Task<APPGETINFORetInfo>(() =>
            {
                APPGETINFORetInfo retInfo = new APPGETINFORetInfo();
                retInfo.retInfo.IsSucceed = false;
                try
                {
                    DUTUtil.APP_GET_INFO app_get_info = new DUTUtil.APP_GET_INFO();
                    int ret = DUTUtil.RT_getInfo(ip, port, protocolType, MainPage.g_GetInforTimerOut, ref app_get_info);
                    if (MainPage.g_MainInstance.g_PrintAPIInfor)
                    {
                        UWPLog.WriteLogAsync(MainPage.g_PageName, "RT_getInfo return=" + ret).Wait();
                    }
                    if (ret == 0)
                    {
                        retInfo.retInfo.IsSucceed = true;
                        retInfo.appGetInfor = app_get_info;
                    }
                    else
                    {
                        UWPLog.WriteLogAsync(MainPage.g_PageName, "RT_getInfo return=" + ret).Wait();
                        retInfo.retInfo.ErrCode = ret;
                        retInfo.retInfo.ErrMessage = "RT_getInfo func return fail, ret=" + ret;
                    }
                }
                catch (Exception e)
                {
                    UWPLog.WriteLogAsync(MainPage.g_PageName, "RT_getInfo has excption,Message=" + e.Message + "; StackTrace:" + e.StackTrace).Wait();
                    retInfo.retInfo.ErrCode = e.HResult;
                    retInfo.retInfo.ErrMessage = "RT_getInfo has excption,Message=" + e.Message + "; StackTrace:" + e.StackTrace;
                }
                return retInfo;
            });
            getRtAppInfoTask.Start();
            return getRtAppInfoTask;
        }

        /// <summary>
        /// Wraps the blocking LoginFunc in a started task so callers can await it.
        /// </summary>
        private Task<LoginResultInfo> LoginTask(RtBasicInfo rtInfo)
        {
            Task<LoginResultInfo> loginTask = new Task<LoginResultInfo>(() =>
            {
                return LoginFunc(rtInfo);
            });
            loginTask.Start();
            return loginTask;
        }

        /// <summary>
        /// 记录登录过的路由器信息到本地
        /// </summary>
        /// <param name="rtinfo"></param>
        public async void RecordLogInfoToLocal(RtBasicInfo rtinfo)
        {
            try
            {
                Boolean existRtcount = RWLocalValue.HasValue("RtCount");
                string countstr = "";
                if (existRtcount)
                {
                    countstr = RWLocalValue.GetValue("RtCount");
                }
                int count = 0;
                if(countstr!="")
                {
                    int.TryParse(countstr, out count);
                }

                RWLocalValue.SetValue("Rt" + count + "Name", rtinfo.RtName);
                RWLocalValue.SetValue("Rt" + count + "Ip", rtinfo.IP);
                RWLocalValue.SetValue("Rt" + count + "Port", rtinfo.Port.ToString());
                RWLocalValue.SetValue("Rt" + count + "ProtocolType", rtinfo.ProtocolType.ToString());
                RWLocalValue.SetValue("Rt" + count + "UserName", rtinfo.UserName);
                RWLocalValue.SetValue("Rt" + count + "PSW", rtinfo.PSW);
                RWLocalValue.SetValue("Rt" + count + "ProductId", rtinfo.ProductId);
                RWLocalValue.SetValue("Rt" + count + "LabelMac", rtinfo.LabelMac);
                count++;
                RWLocalValue.SetValue("RtCount", count.ToString());
            }
            catch (Exception e)
            {
                await UWPLog.WriteLogAsync(MainPage.g_PageName, "RecordLogInfoToLocal func has exception, message:" + e.Message + "; StackTrace:" + e.StackTrace);
            }
        }

        /// <summary>
        /// 更新记录本地的信息
        /// </summary>
        /// <param name="rtinfo"></param>
        public async void UpdateLocalLogInfo(RtBasicInfo rtinfo)
        {
            try
            {
                string countstr = RWLocalValue.GetValue("RtCount");
               
                int count = 0;
                if (countstr != "")
                {
                    // A non-numeric count leaves count at 0, so no slot is scanned.
                    int.TryParse(countstr, out count);
                }

                for (int i = 0; i < count; i++)
                {
                    if (RWLocalValue.GetValue("Rt" + i + "ProductId") == rtinfo.ProductId)
                    {
                        RWLocalValue.SetValue("Rt" + i + "Name", rtinfo.RtName);
                        RWLocalValue.SetValue("Rt" + i + "Ip", rtinfo.IP);
                        RWLocalValue.SetValue("Rt" + i + "Port", rtinfo.Port.ToString());
                        RWLocalValue.SetValue("Rt" + i + "ProtocolType", rtinfo.ProtocolType.ToString());
                        RWLocalValue.SetValue("Rt" + i + "UserName", rtinfo.UserName);
                        RWLocalValue.SetValue("Rt" + i + "PSW", rtinfo.PSW);
                        RWLocalValue.SetValue("Rt" + i + "LabelMac", rtinfo.LabelMac);
                    }
                }
            }
            catch (Exception e)
            {
                await UWPLog.WriteLogAsync(MainPage.g_PageName, "UpdateLocalLogInfo func has exception, message:" + e.Message + "; StackTrace:" + e.StackTrace);
            }
        }

        /// <summary>
        /// Sends a BI click event, then reruns the whole load sequence. The checking flag makes
        /// this do nothing while a scan is still running.
        /// </summary>
        private async void RefreshBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MainPage.g_MainInstance.SendBI(BI.Event.Defines.BI_SUBJECTS.MYASUS_ASUSONE, "NotFoundRouter_Refresh_BTN", BI.Event.Defines.BI_PAGES.MYASUS_ASUSONE_ROUTER, BI.Event.Defines.BI_BEHAVIOR.Click, 1);
                Page_Loaded(this, null);
            }
            catch (Exception ex)
            {
                await UWPLog.WriteLogAsync(MainPage.g_PageName, "RefreshBtn_Click func has exception, message:" + ex.Message + "; StackTrace:" + ex.StackTrace);
            }
        }

        private async void PassWd_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter submits the form by calling the click handler directly. That handler does
                // not read its arguments.
                if(e.Key == Key.Return)
                {
                    LoginBtn_Click(this,null);
                }
            }
            catch (Exception ex)
            {
                await UWPLog.WriteLogAsync(MainPage.g_PageName, "PassWd_KeyDown func has exception, message:" + ex.Message + "; StackTrace:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Enables the login button only when the user name and password are non-empty. The port
        /// text is also required while the port box is visible.
        /// </summary>
        public void SetLoginBtnState()
        {
            if(this.port.Visibility == Visibility.Visible)
            {
                if (this.routerID.Text != "" && this.passWd.Password != "" && this.port.Text!="")
                {
                    LoginBtn.IsEnabled = true;
                }
                else
                {
                    LoginBtn.IsEnabled = false;
                }
            }
            else
            {
                if (this.routerID.Text != "" && this.passWd.Password != "")
                {
                    LoginBtn.IsEnabled = true;
                }
                else
                {
                    LoginBtn.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Each input change re-evaluates the button state. The three handlers differ only in which
        /// field raised the event.
        /// </summary>
        private void RouterID_TextChanged(object sender, TextChangedEventArgs e)
        {
            SetLoginBtnState();
        }

        private void PassWd_PasswordChanged(object sender, RoutedEventArgs e)
        {
            SetLoginBtnState();
        }

        private void Port_TextChanged(object sender, TextChangedEventArgs e)
        {
            SetLoginBtnState();
        }

        /// <summary>
        /// Opens the FAQ page variant for the selected language. "cn" uses a regional host, "tw"
        /// and "us" insert the language into the path, and any other value keeps the default
        /// address.
        /// </summary>
        private void HyperlinkFAQ_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MainPage.g_MainInstance.SendBI(BI.Event.Defines.BI_SUBJECTS.MYASUS_ASUSONE, "ErrorMessage_FAQ", BI.Event.Defines.BI_PAGES.MYASUS_ASUSONE_ROUTER, BI.Event.Defines.BI_BEHAVIOR.Click, 1);
                String url = "https://www.vendor.example/support/FAQ/1046912";
                switch (MainPage.selectedlanguage)
                {
                    case "cn":
                        url = "https://www.vendor-cn.example/support/FAQ/1046912";
                        break;
                    case "tw":
                    case "us":
                        url = "https://www.vendor.example/" + MainPage.selectedlanguage + "/support/FAQ/1046912";
                        break;
                    default:
                        break;
                }
                System.Diagnostics.Process myprocess = new System.Diagnostics.Process()
                {
                    StartInfo = new System.Diagnostics.ProcessStartInfo(url)
                };
                myprocess.Start();
            }
            catch (Exception ex)
            {
                UWPLog.WriteLogAsync(MainPage.g_PageName, "ManualTxt_Click has excption. StackTrace:" + ex.StackTrace + ".Message:" + ex.Message).Wait();
            }
        }

        /// <summary>
        /// Marks the Right arrow key as handled so it is not routed further from the link.
        /// </summary>
        private void HyperlinkFAQ_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Right)
                {
                    e.Handled = true;
                }
            }
            catch(Exception ex)
            {
                UWPLog.WriteLogAsync(MainPage.g_PageName, "LoginPg HyperlinkFAQ_KeyDown has exception:"+ex.Message).Wait();
            }
        }

        /// <summary>
        /// Opens the password-reset FAQ address by starting a process with it. A failure is only
        /// logged.
        /// </summary>
        private async void ResetPswFAQ_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                String url = "https://www.vendor.example/support/FAQ/1000925/";
                System.Diagnostics.Process myprocess = new System.Diagnostics.Process()
                {
                    StartInfo = new System.Diagnostics.ProcessStartInfo(url)
                };
                myprocess.Start();
            }
            catch(Exception ex)
            {
                await UWPLog.WriteLogAsync(MainPage.g_PageName,"ResetPswFAQ_Click func has exception, message:" + ex.Message + "; StackTrace:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Same Right-arrow handling as the FAQ link, applied to the other hyperlink button.
        /// </summary>
        private void HyperlinkButton_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Right)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                UWPLog.WriteLogAsync(MainPage.g_PageName, "LoginPg ResetPswFAQ_Click has exception:" + ex.Message).Wait();
            }
        }
    }
}
