/*
 * Host control for the plugin's pages. It holds a MainFrame that shows either a login page or a
 * router-information page, a DlgFrame that carries modal prompts, and a LoadGrid loading overlay.
 * On load it reads saved router records from local storage into g_RtInfoLst and picks the page to
 * show. Visibility-changed handlers disable MainFrame while the overlay or a dialog is up, and the
 * overlay is reference-counted so nested show and hide calls pair up. Every dialog method puts a
 * fresh dialog into DlgFrame, and its OK or cancel handler hides the frame and clears its content.
 * A static Instance points at the most recently constructed control.
 */
using BRIVERIAPluginInterface;
using BRIVERIAPluginInterface.CustomControls;
using Router.CustomControls;
using Router.LocalValus;
using Router.Log;
using Router.Managers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace Router
{
    /// <summary>
    /// LanbeVikUserControl.xaml 的交互逻辑
    /// </summary>
    public partial class LanbeVikUserControl
    {
        /// <summary>
        /// Callback signature for the reconnect prompt: true when OK was chosen, false on cancel.
        /// </summary>
        public delegate void RecnctWifiStatueChangeDelegate(bool blAccept);

        /// <summary>
        /// The constructor overwrites this on every construction, so creating a second control
        /// redirects all Instance readers to the newer one.
        /// </summary>
        public static LanbeVikUserControl Instance
        {
            get { return _LanbeVikUserControl; }
            set { _LanbeVikUserControl = value; }
        }
        private static LanbeVikUserControl _LanbeVikUserControl;
        /// <summary>
        /// A public delegate field, not an event. The constructor adds themeChangedHandler to it,
        /// and invoking the field runs the theme resource swap.
        /// </summary>
        public EventHandler<ThemeChangedEventArgs> themeChangedEventHandler;
        
        /// <summary>
        ///  当前是显示还是隐藏
        /// </summary>
        private int LoadingUIShowCount;
        /// <summary>
        /// Saved router records. When the list is empty, load reads it from local storage;
        /// otherwise load scans it for an entry that is online and has a non-null Util.
        /// </summary>
        public List<RtBasicInfo> g_RtInfoLst = new List<RtBasicInfo>();
        public uint g_GetInforTimerOut = 10* 1000;    //10s
        /// <summary>
        /// Starts with isOnline false, so readers see an offline router until the object is
        /// replaced.
        /// </summary>
        public RouterDtCls g_RtInforForPg = new RouterDtCls { isOnline = false};

        /// <summary>
        /// 是否需要对WIFI进行重连
        /// </summary>
        public RecnctWifiStatueChangeDelegate RecntWifiResultEvent;

        public int g_AppLevel = 0;
        public RCSupport g_RCSupport;
        public RtBandList g_RtBandList;
        /// <summary>
        /// Holds the apply-fail dialog while it is shown. The hide branch of SetApplyFailDlgStuate
        /// sets it back to null.
        /// </summary>
        private ApplyFailInform ApplyFailDlg;

        #region Page Jump
        /// <summary>
        /// Both pages are created on first navigation and then reused, so each keeps its state when
        /// the frame switches back and forth.
        /// </summary>
        private RouterInforPg RouterInforPage;
        private LoginPg LoginPage;

        #endregion
        
        public LanbeVikUserControl()
        {
            // Instance is assigned before InitializeComponent, so it already refers to this
            // control during initialization and in the subscription below.
            _LanbeVikUserControl = this;
            InitializeComponent();
            // Instance is this control here. Removing the handler before adding it keeps exactly
            // one subscription, even if the lines ran twice on the same instance.
            Instance.themeChangedEventHandler -= themeChangedHandler;
            Instance.themeChangedEventHandler += themeChangedHandler;
        }

        /// <summary>
        /// Shows the overlay first. If no routers are in memory, it reads the saved ones and goes
        /// to the login page. If routers are in memory, it goes to the info page only when one is
        /// online with a Util; otherwise MainFrame keeps its current page.
        /// </summary>
        private async void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            UWPLog.WriteLogAsync(LanbeVikPlugin.Instance.pluginName, "LanbeVik UserControl_Loaded").Wait();
            // Copies the plugin's flow direction onto this control. WPF children inherit it, so
            // the whole tree mirrors for right-to-left languages.
            FlowDirection = LanbeVikPlugin.Instance.CurrentFlowDirect;
            try
            {
                // Each Visible call raises the overlay count and must be matched by a Collapsed
                // call; the matching call is the one after the branches.
                SetLoadControlState(Visibility.Visible);
                if (g_RtInfoLst.Count == 0)
                {

                    // The storage read runs on a thread-pool task. On failure the error text is
                    // logged and g_RtInfoLst stays empty.
                    var lst = await GetLocalLogInfo();
                    if (lst.retInfo.IsSucceed)
                    {
                        g_RtInfoLst = lst.rtLst;
                    }
                    else
                    {
                       await UWPLog.WriteLogAsync(LanbeVikPlugin.Instance.pluginName, lst.retInfo.ErrMessage);
                    }
                    // The login page is shown whether or not the read succeeded, because this
                    // branch means no router was held in memory.
                    NavigateToLoginPage();
                }
                else    //本地有登录过，存储了登录信息
                {
                    var anyRtOnline = false;
                    for (var i = 0; i < g_RtInfoLst.Count; i++)
                    {
                        if (g_RtInfoLst[i].IsOnline && g_RtInfoLst[i].Util != null)
                        {
                            anyRtOnline = true;
                            break;
                        }
                    }
                    if (anyRtOnline)
                        NavigateToInfoPage();
                }
                SetLoadControlState(Visibility.Collapsed);
            }
            catch (Exception ex)
            {
                await UWPLog.WriteLogAsync(LanbeVikPlugin.Instance.pluginName, "UserControlPage UserControl_Loaded has exception, msg:" +
                                              ex.Message + "; StackTrace:" + ex.StackTrace);
            }
        }
        
        /// <summary>
        /// 展示或隐藏加载提示窗口
        /// </summary>
        /// <param name="vis"></param>
        public async void SetLoadControlState(Visibility vis, string descrip = "")
        {
            try
            {
                // An empty descrip is replaced by the localized text for key stringR2_18. Callers
                // that pass their own text skip the lookup.
                if (descrip == "")
                {
                    descrip = TranslationSource.Instance.CurrentLangDict["stringR2_18"] as string;
                }
                // Dispatcher.Invoke runs the block on the UI thread and returns only after it
                // finishes, so this method can be called from background tasks.
                Dispatcher.Invoke(() =>
                {
                    if (vis == Visibility.Visible)  //加载
                    {
                        // The text is overwritten even when the overlay is already up, so the
                        // latest caller's description is the one shown.
                        loadCtl.LoadingTextContent = descrip;
                        LoadingUIShowCount++;
                        LoadGrid.Visibility = Visibility.Visible;
                        MainFrame.Visibility = Visibility.Hidden;
                    }
                    else    //关闭加载
                    {
                        // The counter is clamped at zero. Trace: Visible, Visible, Collapsed
                        // leaves 1 and the overlay still up; the next Collapsed reaches 0 and
                        // restores MainFrame. Further Collapsed calls only re-hide the already
                        // hidden grid.
                        if (LoadingUIShowCount > 0)
                        {
                            LoadingUIShowCount--;
                        }
                        if (LoadingUIShowCount == 0)
                        {
                            LoadGrid.Visibility = Visibility.Hidden;
                            MainFrame.Visibility = Visibility.Visible;
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                await UWPLog.WriteLogAsync(LanbeVikPlugin.Instance.pluginName, "UserControlPage SetLoadControlState has exception, msg:" +
                                              ex.Message + "; StackTrace:" + ex.StackTrace);
            }
        }

        public void NavigateToInfoPage()
        {
            try
            {
                // Navigation runs on the UI thread through the dispatcher. A failure is logged by
                // waiting on the log task, so this call returns only after the message is written.
                Dispatcher.Invoke(() =>
                {
                    if (RouterInforPage == null)
                    {
                        RouterInforPage = new RouterInforPg();
                    }
                    MainFrame.Navigate(RouterInforPage);
                });
            }
            catch (Exception e)
            {
                UWPLog.WriteLogAsync(LanbeVikPlugin.Instance.pluginName, "UserControlPage NavigateToInfoPage has excption, message:" + e.Message + "; StackTrace:" + e.StackTrace).Wait();
            }
        }

        public void NavigateToLoginPage()
        {
            try
            {
                // Same pattern as the info page: create the page once, then navigate the shared
                // frame to it on the UI thread.
                Dispatcher.Invoke(() =>
                {
                    if (LoginPage == null)
                    {
                        LoginPage = new LoginPg();
                    }
                    MainFrame.Navigate(LoginPage);
                });
            }
            catch (Exception e)
            {
                UWPLog.WriteLogAsync(LanbeVikPlugin.Instance.pluginName, "UserControlPage NavigateToLoginPage has excption, message:" + e.Message + "; StackTrace:" + e.StackTrace).Wait();
            }
        }

        /// <summary>
        /// 从本地获取登录过的路由器信息
        /// </summary>
        /// <returns></returns>
        private Task<RtBasicInfoLstRetInfo> GetLocalLogInfo()
        {
            // A cold task, started explicitly below, so all storage reads and parsing run off the
            // UI thread. The result carries a success flag, error text and the list.
            var task = new Task<RtBasicInfoLstRetInfo>(() =>
            {
                RtBasicInfoLstRetInfo ret = new RtBasicInfoLstRetInfo();
                // Success stays false unless the try block completes. A missing or empty RtCount
                // key therefore still reports success with an empty list.
                ret.retInfo.IsSucceed = false;
                try
                {
                    List<RtBasicInfo> lst = new List<RtBasicInfo>();
                    if (RWLocalValue.HasValue("RtCount"))
                    {
                        string strCount = RWLocalValue.GetValue("RtCount");
                        if (strCount != "")
                        {
                            // Int32.Parse throws on non-numeric text, which sends control to the
                            // catch that deletes the stored container.
                            int rtCount = Int32.Parse(strCount);
                            if (rtCount > 0)
                            {
                                // Open-ended loop that stops once rtCount records are collected.
                                // Keys follow Rt{i}Name, Rt{i}Ip and so on, so RtCount 2 reads
                                // indices 0 and 1. A count of zero or below skips the loop and
                                // returns an empty list.
                                for (int i = 0; ; i++)
                                {
                                    string value = "";
                                    RtBasicInfo basicInfo = new RtBasicInfo();
                                    basicInfo.RtName = RWLocalValue.GetValue("Rt" + i + "Name");
                                    basicInfo.IP = RWLocalValue.GetValue("Rt" + i + "Ip");

                                    value = RWLocalValue.GetValue("Rt" + i + "Port");
                                    // An empty Port or ProtocolType leaves the field at its
                                    // default of 0. Non-numeric text throws into the catch.
                                    if (value != "")
                                    {
                                        basicInfo.Port = UInt32.Parse(value);
                                    }

                                    value = RWLocalValue.GetValue("Rt" + i + "ProtocolType");
                                    if (value != "")
                                    {
                                        basicInfo.ProtocolType = UInt32.Parse(value);
                                    }

                                    basicInfo.UserName = RWLocalValue.GetValue("Rt" + i + "UserName");
                                    basicInfo.PSW = RWLocalValue.GetValue("Rt" + i + "PSW");
                                    basicInfo.ProductId = RWLocalValue.GetValue("Rt" + i + "ProductId");
                                    basicInfo.LabelMac = RWLocalValue.GetValue("Rt" + i + "LabelMac");
                                    lst.Add(basicInfo);
                                    if (lst.Count == rtCount)
                                    {
                                        break;
                                    }
                                }

                            }
                        }

                    }
                    ret.retInfo.IsSucceed = true;
                    ret.rtLst = lst;
                }
                catch (Exception e)
                {
                    // Any exception in the read deletes the local value container before the error
                    // is reported, so the next load finds no saved routers.
                    RWLocalValue.DeleteContainer();
                    ret.retInfo.ErrMessage = "UserControlPage GetLocalLogInfo has exception, Message: " + e.Message + "; StackTrace: " + e.StackTrace;
                }
                return ret;
            });
            task.Start();
            return task;
        }

        /// <summary>
        /// 展示隐藏账户信息
        /// </summary>
        /// <param name="dataContext"></param>
        /// <param name="visi"></param>
        public async void ShowUserInfoDlg(object dataContext, Visibility visi)
        {
            try
            {
                Dispatcher.Invoke(() =>
                {
                    // Only Collapsed hides the frame, and its content is left in place. Any other
                    // value, Hidden included, builds a fresh UserInforPg around dataContext and
                    // shows it.
                    if (visi == Visibility.Collapsed)
                    {
                        DlgFrame.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        var userInforPg = new UserInforPg(dataContext);
                        DlgFrame.Content = userInforPg;
                        DlgFrame.Navigate(userInforPg);
                        DlgFrame.Visibility = Visibility.Visible;
                    }
                });
            }
            catch (Exception e)
            {
                await UWPLog.WriteLogAsync(LanbeVikPlugin.Instance.pluginName, "UserControlPage ShowUserInfoDlg has exception, Message:" + e.Message + "; StackTrace:" + e.StackTrace);
            }
        }

        /// <summary>
        /// 展示登录失败提示框
        /// </summary>
        /// <param name="LoginFailInt"></param>
        public async void ShowLoginFaileDlg(int LoginFailInt = 0)
        {
            try
            {
                // Builds a new dialog on each call and subscribes its OK handler. There is no
                // dispatcher hop, so this must run on the UI thread; from another thread the WPF
                // frame access throws and the error is only logged.
                LoginFailedInform loginFailedInfoer = new LoginFailedInform(LoginFailInt);
                loginFailedInfoer.OkBtnClickEvent += LoginFailedOkBtnClick;
                DlgFrame.Content = loginFailedInfoer;
                DlgFrame.Visibility = Visibility.Visible;
            }
            catch (Exception e)
            {
                await UWPLog.WriteLogAsync(LanbeVikPlugin.Instance.pluginName, "UserControlPage ShowLoginFaileDlg has exception, hResult = " +
                                              e.HResult + "; StactTrace = " + e.StackTrace);
            }

        }

        /// <summary>
        /// 登录失败 OK 按钮 响应函数
        /// </summary>
        public async void LoginFailedOkBtnClick()
        {
            try
            {
                // Hiding the frame and dropping its content lets the next dialog method start from
                // an empty frame.
                DlgFrame.Visibility = Visibility.Hidden;
                DlgFrame.Content = null;
            }
            catch (Exception e)
            {
                await UWPLog.WriteLogAsync(LanbeVikPlugin.Instance.pluginName, "UserControlPage LoginFailedOkBtnClick has exception,hResult=" + e.HResult +
                                              ";StactTrace=" + e.StackTrace);
            }

        }

        /// <summary>
        /// 展示拒绝访问对话框
        /// </summary>
        public async void SetApplyFailDlgStuate(Visibility visi = Visibility.Visible, int errCode = 0)
        {
            try
            {
                // Unlike the other dialogs, this one also hides MainFrame while it is shown. The
                // hide branch runs only when DlgFrame is currently Visible; otherwise it changes
                // nothing, MainFrame included.
                if (visi == Visibility.Visible)
                {
                    ApplyFailDlg = new ApplyFailInform(errCode);
                    ApplyFailDlg.OkBtnClickEvent += ApplyOkClick;
                    DlgFrame.Content = ApplyFailDlg;
                    DlgFrame.Visibility = Visibility.Visible;
                    MainFrame.Visibility = Visibility.Hidden;
                }
                else
                {
                    if (DlgFrame.Visibility == Visibility.Visible)
                    {
                        MainFrame.Visibility = Visibility.Visible;
                        DlgFrame.Visibility = Visibility.Hidden;
                        DlgFrame.Content = null;
                        ApplyFailDlg = null;
                    }
                }
            }
            catch (Exception e)
            {
                await UWPLog.WriteLogAsync(LanbeVikPlugin.Instance.pluginName, "UserControlPage SetApplyFailDlgStuate has exception, hResult = " + e.HResult +
                                              "; StactTrace = " + e.StackTrace);
            }

        }

        private async void ApplyOkClick()
        {
            try
            {
                // The OK click goes through the hide branch, which restores MainFrame and clears
                // ApplyFailDlg.
                SetApplyFailDlgStuate(Visibility.Collapsed);
            }
            catch (Exception e)
            {
                await UWPLog.WriteLogAsync(LanbeVikPlugin.Instance.pluginName, "UserControlPage ApplyOkClick has exception, hResult = " + e.HResult +
                                              "; StactTrace = " + e.StackTrace);
            }
        }

        public Visibility GetDlgStatue()
        {
            // Visible means one of this control's dialogs is currently in DlgFrame.
            return DlgFrame.Visibility;
        }

        /// <summary>
        /// 展示重连Wifi弹出框
        /// </summary>
        public async void ShowReconnectWifiDlg()
        {
            try
            {
                // The user's choice comes back through RecntWifiResultEvent from the OK and cancel
                // handlers below.
                ReconnectWifiInform reconn = new ReconnectWifiInform();
                reconn.OkBtnClickEvent += RecnctWifiOkClick;
                reconn.CancelBtnClickEvent += RecnctWifiCancelClick;
                DlgFrame.Content = reconn;
                DlgFrame.Visibility = Visibility.Visible;
            }
            catch (Exception e)
            {
                await
                    UWPLog.WriteLogAsync(LanbeVikPlugin.Instance.pluginName,
                        "UserControlPage ShowReconnectWifiDlg has exception, hResult = " + e.HResult + "; StactTrace = " + e.StackTrace);
            }
        }

        /// <summary>
        /// 确定重连
        /// </summary>
        private async void RecnctWifiOkClick()
        {
            try
            {
                DlgFrame.Visibility = Visibility.Hidden;
                DlgFrame.Content = null;
                // The frame is cleared before the callback runs, so a subscriber that opens a new
                // dialog is not overwritten afterwards.
                RecntWifiResultEvent?.Invoke(true);
            }
            catch (Exception e)
            {
                await UWPLog.WriteLogAsync(LanbeVikPlugin.Instance.pluginName, "UserControlPage RecnctWifiOkClick has exception,hResult = " + e.HResult +
                                              "; StactTrace = " + e.StackTrace);
            }

        }

        /// <summary>
        /// 取消重连
        /// </summary>
        private async void RecnctWifiCancelClick()
        {
            try
            {
                DlgFrame.Visibility = Visibility.Hidden;
                DlgFrame.Content = null;
                // False signals cancel. With no subscriber, the dialog just closes.
                RecntWifiResultEvent?.Invoke(false);
            }
            catch (Exception e)
            {
                await UWPLog.WriteLogAsync(LanbeVikPlugin.Instance.pluginName, "UserControlPage RecnctWifiCancelClick has exception, hResult = " + e.HResult +
                                              "; StactTrace = " + e.StackTrace);
            }

        }

        private async void DlgFrame_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Reads Visibility, not the IsVisible value that triggered the event, to decide
                // whether MainFrame accepts input.
                if (DlgFrame.Visibility == Visibility.Visible)  //弹出提示框
                {
                    MainFrame.IsEnabled = false;
                }
                else
                {
                    MainFrame.IsEnabled = true;
                }
            }
            catch (Exception ex)
            {
                await UWPLog.WriteLogAsync(LanbeVikPlugin.Instance.pluginName, "UserControlPage DlgFrame_IsVisibleChanged func has exception, message:" +
                                              ex.Message + "; StackTrace:" + ex.StackTrace);
            }
        }

        private async void LoadGrid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // The loading overlay takes priority and keeps MainFrame disabled. Once it hides,
                // the enabled state follows DlgFrame, so an open dialog keeps MainFrame disabled
                // after loading ends.
                if (LoadGrid.Visibility == Visibility.Visible)  //加载菊花
                {
                    MainFrame.IsEnabled = false;
                    return;
                }

                if (DlgFrame.Visibility == Visibility.Visible)  //弹出提示框
                {
                    MainFrame.IsEnabled = false;
                }
                else
                {
                    MainFrame.IsEnabled = true;
                }
            }
            catch (Exception ex)
            {
                await UWPLog.WriteLogAsync(LanbeVikPlugin.Instance.pluginName, "LoadGrid_IsVisibleChanged func has exception, Message:" +
                                              ex.Message + "; StackTrace:" + ex.StackTrace);
            }
        }

        void themeChangedHandler(object sender, ThemeChangedEventArgs args)
        {
            // Theme 0 selects Light and 1 selects Dark. Any other value leaves sourcePath empty,
            // and because every string contains the empty string, the loop matches the first theme
            // dictionary and stops without changing it.
            var theme = args.Theme;
            Dispatcher.Invoke(() =>
            {
                if (Resources.MergedDictionaries != null)
                {
                    string sourcePath = "";
                    switch (theme)
                    {
                        case 0:
                            sourcePath = "Style/Theme/Light.xaml";
                            break;
                        case 1:
                            sourcePath = "Style/Theme/Dark.xaml";
                            break;
                    }

                    // Only the first merged dictionary whose source contains Style/Theme/ is
                    // swapped, and it is left alone if it already points at the wanted file.
                    for (int i = 0; i < Resources.MergedDictionaries.Count; i++)
                    {
                        if (Resources.MergedDictionaries[i].Source.OriginalString.Contains("Style/Theme/"))
                        {
                            if (Resources.MergedDictionaries[i].Source.OriginalString.Contains(sourcePath))
                            {
                                break;
                            }
                            // This already runs inside a Dispatcher.Invoke on the UI thread, so
                            // the nested Invoke executes inline rather than queuing.
                            Dispatcher.Invoke(() =>
                            {
                                Resources.MergedDictionaries[i].Source = new System.Uri(sourcePath, System.UriKind.Relative);
                            });
                            break;
                        }
                    }
                }
            }, System.Windows.Threading.DispatcherPriority.Normal);
        }

        private void MainPg_Unloaded(object sender, RoutedEventArgs e)
        {
            // Unloading hides and empties the dialog frame, so a dialog does not reappear when the
            // control is loaded again.
            DlgFrame.Visibility = Visibility.Hidden;
            DlgFrame.Content = null;
        }
    }
}
