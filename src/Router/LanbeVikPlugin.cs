/*
 * Exported to the host as an IASUSPlugin through MEF, this class talks to the host by exchanging
 * JObject messages. Each outgoing message has a "Command", a "Version" and a "Parameters" array,
 * and is raised through EventRequestPluginData, mostly toward "MainWindow". The constructor
 * records the instance as the static Instance and hooks ReceivePluginDataCallback to its own
 * EventReceivePluginData. That same event is passed as the reply handler on outgoing requests, so
 * the host's answers come back into that callback. GetPluginUI builds MainPage on the WPF
 * dispatcher and replays the language and theme already stored by LanguageChangeCallback and
 * UIThemeChangeCallback.
 */
using Newtonsoft.Json.Linq;
using Router.Log;
using Router.Managers;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Windows;
using BRIVERIAPluginInterface;
using BI.Event.Defines;
using static Router.Log.UWPLog;


namespace Router
{
    /// <summary>
    /// MEF composition finds this class through this attribute and hands it to the host under the
    /// IASUSPlugin contract.
    /// </summary>
    [Export(typeof(IASUSPlugin))]
    class LanbeVikPlugin : IASUSPlugin
    {
        /// <summary>
        /// Set by LanguageChangeCallback to RightToLeft only when the applied culture contains
        /// ar-SA or he-IL, and to LeftToRight otherwise; other code reads it through Instance.
        /// </summary>
        public FlowDirection CurrentFlowDirect = System.Windows.FlowDirection.LeftToRight;
        /// <summary>
        /// Changed only by a "SwitchWebApiRegion" message: "CN" sets it and "WW" clears it, while
        /// any other region value leaves it as it was.
        /// </summary>
        public bool g_IsRegionCN = false;

        /// <summary>
        /// ReceivePluginDataCallback is the subscriber wired in the constructor; this event is also
        /// handed out as the reply handler on outgoing requests.
        /// </summary>
        public event EventHandlerReceivePluginData EventReceivePluginData;
        /// <summary>
        /// Outbound channel to the host, raised with sender id, receiver path, payload and reply
        /// handler; with no subscriber, the ?.Invoke calls below send nothing.
        /// </summary>
        public event EventHandlerRequestPluginData EventRequestPluginData;
        public event EventHandlerReceivePluginUI EventReceivePluginUI;
        public event EventHandlerRequestPluginUI EventRequestPluginUI;
        public event EventHandlerLoadingPageShow EventAppLoadingPageShow;

        /// <summary>
        /// Assigned by the constructor, so it stays null until a LanbeVikPlugin is built and refers
        /// to the most recently constructed one.
        /// </summary>
        private static LanbeVikPlugin _LanbeVikPlugin = null;
        public static LanbeVikPlugin Instance { get { return _LanbeVikPlugin; } }
        /// <summary>
        /// Short code chosen by LanguageChangeCallback, e.g. "jp" for ja-JP or "ua-ua" for uk-UA;
        /// it starts as "us".
        /// </summary>
        public string selectedlanguage = "us";
        /// <summary>
        /// Culture name last applied by LanguageChangeCallback; empty until the first change, and
        /// used both to skip repeats and to seed a newly built panel.
        /// </summary>
        private string CurrentLanguage = "";

        public string pluginName = "LanbeVik";
        /// <summary>
        /// Sent as the sender id on every request; SetPluginID replaces the default.
        /// </summary>
        public int PluginId = 10;
        /// <summary>
        /// Replaced by SetPluginCOMMPath; it is not read inside this class.
        /// </summary>
        public string PluginCOMMPath = "MainWindow:BRIVERIAOne:LanbeVik";

        //Theme
        public int ThemeId = 2;
        /// <summary>
        /// Pack URIs pointing into the LanbeVik assembly's resources; ChanageCurrentTheme copies
        /// one of the first two into currentThemeStyleUri.
        /// </summary>
        public Uri lightThemeStyleUri = new Uri("pack://application:,,,/LanbeVik;component/Style/Theme/Light.xaml");
        public Uri darkThemeStyleUri = new Uri("pack://application:,,,/LanbeVik;component/Style/Theme/Dark.xaml");
        /// <summary>
        /// Starts as the light style; ThemeId starts at 2, which ChanageCurrentTheme maps to
        /// neither style, so this stays light until theme 0 or 1 arrives.
        /// </summary>
        public Uri currentThemeStyleUri = new Uri("pack://application:,,,/LanbeVik;component/Style/Theme/Light.xaml");

        public LanbeVikPlugin()
        {

            _LanbeVikPlugin = this;
            // Removing before adding keeps the handler from being attached twice; removing a
            // handler that is not attached does nothing.
            this.EventReceivePluginData -= ReceivePluginDataCallback;
            this.EventReceivePluginData += ReceivePluginDataCallback;
        }


        /// <summary>
        /// The interface queries for child paths, data and icon all answer null.
        /// </summary>
        public JObject GetChildPluginPath()
        {
            return null;
        }

        public JObject GetPluginData(int senderID, JObject jsonRequest)
        {
            return null;
        }

        public string GetPluginDisplayName()
        {
            return this.pluginName;
        }

        public JObject GetPluginIcon(int style, int theme)
        {
            return null;
        }

        public int GetPluginID()
        {
            return this.PluginId;
        }

        public string GetPluginName()
        {
            return this.pluginName;
        }

        /// <summary>
        /// Only the "GetMainUI" command yields a panel. Any other command, a missing command, or a
        /// null request (whose indexer access throws and is caught) returns null.
        /// </summary>
        public object GetPluginUI(int senderID, JObject jsonRequest, EventHandlerReceivePluginUIResult resultHandler)
        {
            try
            {
                if ((string)jsonRequest["Command"] == "GetMainUI")
                {
                    // An existing MainPage.g_MainInstance is returned as is; otherwise a new page
                    // is built.
                    if (MainPage.g_MainInstance == null)
                    {

                        // WPF elements must be created on the dispatcher thread. Invoke runs the
                        // lambda there synchronously and blocks the caller until the page is
                        // returned.
                        return Application.Current.Dispatcher.Invoke(
                            new Func<MainPage>(() =>
                            {
                                MainPage page = new MainPage();
                                // The panel's requests (BI events, navigation) go on to the host
                                // as JObject; the host's reply comes back to the panel as text.
                                page.EventRequestPluginData += (id, path, json, receive) =>
                                    RequestPluginData(path, JObject.Parse(json), (fromId, reply) => receive?.Invoke(fromId, reply.ToString()));
                                // Initial runs before the stored language and theme are replayed.
                                // The "," prefix lets the replayed code match the ",xx-YY" cases
                                // of LanguageChangeCallback, e.g. ",ja-JP".
                                page.Initial();
                                // Language and theme the host sent before asking for the panel.
                                if (CurrentLanguage != "")
                                    page.LanguageChangeCallback(this, "," + CurrentLanguage);
                                page.UIThemeChangeCallback(0, ThemeId);
                                return page;
                            }
                        ));
                    }
                    else
                    {
                        return MainPage.g_MainInstance;
                    }
                }

            }
            catch (Exception ex)
            {
                // Wait blocks until the log entry is written, so null is only returned after
                // logging.
                UWPLog.WriteLogAsync(pluginName, "GetPluginUI Failed, " + ex.Message).Wait();
            }
            return null;
        }

        public void Initial()
        {
            return;
        }
        /// <summary>
        /// Accepts either a bare code such as "ja", "pt-br" or "zh-Hans-CN", or any string
        /// containing ",xx-YY", and normalizes it to a culture name. For example, ",ja-JP" gives
        /// selectedlanguage "jp" and languageCode "ja-JP".
        /// </summary>
        public void LanguageChangeCallback(object sender, string languageCode)
        {
            try
            {
                // The panel gets the raw, unnormalized code, before any mapping below.
                MainPage.g_MainInstance?.LanguageChangeCallback(sender, languageCode);
                switch (languageCode)
                {
                    // Guarded cases are tested in the order listed, so a string containing several
                    // ",xx-YY" parts takes the first match; bare-code matching is exact and
                    // case-sensitive.
                    case string _ when languageCode.Contains(",ar-SA"):
                    case "ar":
                        selectedlanguage = "ar";
                        languageCode = "ar-SA";
                        break;
                    case string _ when languageCode.Contains(",en-US"):
                    case "en":
                        selectedlanguage = "us";
                        languageCode = "en-US";
                        break;
                    case string _ when languageCode.Contains(",cs-CZ"):
                    case "cs":
                        selectedlanguage = "cz";
                        languageCode = "cs-CZ";
                        break;
                    case string _ when languageCode.Contains(",da-DK"):
                    case "da":
                        selectedlanguage = "dk";
                        languageCode = "da-DK";
                        break;
                    case string _ when languageCode.Contains(",nl-NL"):
                    case "nl":
                        selectedlanguage = "nl";
                        languageCode = "nl-NL";
                        break;
                    case string _ when languageCode.Contains(",fi-FI"):
                    case "fi":
                        selectedlanguage = "fi";
                        languageCode = "fi-FI";
                        break;
                    case string _ when languageCode.Contains(",fr-FR"):
                    case "fr":
                        selectedlanguage = "fr";
                        languageCode = "fr-FR";
                        break;
                    case string _ when languageCode.Contains(",de-DE"):
                    case "de":
                        selectedlanguage = "de";
                        languageCode = "de-DE";
                        break;
                    case string _ when languageCode.Contains(",he-IL"):
                    case "he":
                        selectedlanguage = "il";
                        languageCode = "he-IL";
                        break;
                    case string _ when languageCode.Contains(",hu-HU"):
                    case "hu":
                        selectedlanguage = "hu";
                        languageCode = "hu-HU";
                        break;
                    case string _ when languageCode.Contains(",id-ID"):
                    case "id":
                        selectedlanguage = "id";
                        languageCode = "id-ID";
                        break;
                    case string _ when languageCode.Contains(",it-IT"):
                    case "it":
                        selectedlanguage = "it";
                        languageCode = "it-IT";
                        break;
                    case string _ when languageCode.Contains(",ja-JP"):
                    case "ja":
                        selectedlanguage = "jp";
                        languageCode = "ja-JP";
                        break;
                    case string _ when languageCode.Contains(",ko-KR"):
                    case "ko":
                        selectedlanguage = "kr";
                        languageCode = "ko-KR";
                        break;
                    case string _ when languageCode.Contains(",nb-NO"):
                    case "nb":
                        selectedlanguage = "no";
                        languageCode = "nb-NO";
                        break;
                    case string _ when languageCode.Contains(",pl-PL"):
                    case "pl":
                        selectedlanguage = "pl";
                        languageCode = "pl-PL";
                        break;
                    case string _ when languageCode.Contains(",pt-BR"):
                    // Bare Portuguese codes must be lower-case "pt-br" or "pt-pt"; "pt-BR" only
                    // matches through the ",pt-BR" guard.
                    case "pt-br":
                        selectedlanguage = "br";
                        languageCode = "pt-BR";
                        break;
                    case string _ when languageCode.Contains(",pt-PT"):
                    case "pt-pt":
                        selectedlanguage = "pt";
                        languageCode = "pt-PT";
                        break;
                    case string _ when languageCode.Contains(",ro-RO"):
                    case "ro":
                        selectedlanguage = "ro";
                        languageCode = "ro-RO";
                        break;
                    case string _ when languageCode.Contains(",ru-RU"):
                    case "ru":
                        selectedlanguage = "ru";
                        languageCode = "ru-RU";
                        break;
                    case string _ when languageCode.Contains(",sk-SK"):
                    case "sk":
                        selectedlanguage = "sk";
                        languageCode = "sk-SK";
                        break;
                    case string _ when languageCode.Contains(",es-ES"):
                    case "es":
                        selectedlanguage = "es";
                        languageCode = "es-ES";
                        break;
                    case string _ when languageCode.Contains(",sv-SE"):
                    case "sv":
                        selectedlanguage = "se";
                        languageCode = "sv-SE";
                        break;
                    case string _ when languageCode.Contains(",th-TH"):
                    case "th":
                        selectedlanguage = "th";
                        languageCode = "th-TH";
                        break;
                    case string _ when languageCode.Contains(",tr-TR"):
                    case "tr":
                        selectedlanguage = "tr";
                        languageCode = "tr-TR";
                        break;
                    case string _ when languageCode.Contains(",uk-UA"):
                    case "uk":
                        // This short code has a different form from the others, two letters joined
                        // by a hyphen.
                        selectedlanguage = "ua-ua";
                        languageCode = "uk-UA";
                        break;
                    case string _ when languageCode.Contains(",vi-VN"):
                    case "vi":
                        selectedlanguage = "vn";
                        languageCode = "vi-VN";
                        break;
                    case string _ when languageCode.Contains(",zh-TW"):
                    // Both Traditional Chinese bare codes map to zh-TW.
                    case "zh-Hant":
                    case "zh-Hant-HK":
                        selectedlanguage = "tw";
                        languageCode = "zh-TW";
                        break;
                    case string _ when languageCode.Contains(",zh-CN"):
                    case "zh-Hans-CN":
                        selectedlanguage = "cn";
                        languageCode = "zh-CN";
                        break;
                    case string _ when languageCode.Contains(",el-GR"):
                    case "el":
                        selectedlanguage = "gr";
                        languageCode = "el-GR";
                        break;
                    // Unmatched input keeps selectedlanguage unchanged and passes the raw code on
                    // as the culture name.
                    default:
                        break;
                }


                // selectedlanguage has already been updated, but a repeat of the applied culture
                // stops here, before the flow direction and dictionary are reset.
                if (CurrentLanguage == languageCode)
                    return;

                CurrentLanguage = languageCode;

                // Contains also catches raw codes that fell through to default, such as
                // ",ar-SA-x".
                if (languageCode.Contains("ar-SA") || languageCode.Contains("he-IL"))
                {
                    LanbeVikPlugin.Instance.CurrentFlowDirect = System.Windows.FlowDirection.RightToLeft;
                }
                else
                {
                    LanbeVikPlugin.Instance.CurrentFlowDirect = System.Windows.FlowDirection.LeftToRight;
                }

                // Swaps the translation dictionary for the new culture.
                TranslationSource.Instance.CurrentLangDict = LanguageManager.GetResourceDictionary(languageCode);
            }
            catch (Exception ex)
            {

                // Logs both the stack trace and the message; Wait blocks the caller until the
                // write completes.
                UWPLog.WriteLogAsync(Instance.pluginName, "LanguageChangeCallback func has exception, stacktrace : " + ex.StackTrace + " ; Msg : " + ex.Message).Wait();
            }
        }

        /// <summary>
        /// Handles three commands: "QueryStopPlugin", "StopPlugin" and "SwitchWebApiRegion"; any
        /// other command is ignored. A null payload throws inside the try and is logged.
        /// </summary>
        public void ReceivePluginDataCallback(int dataFromID, JObject jsonReceiveData)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(jsonReceiveData.ToString()))
                    return;
                if ((string)jsonReceiveData["Command"] == "QueryStopPlugin")
                {
                    // With queryOK at 1 the reply's single parameter is {"Status":"OK"}; a 0 would
                    // send "BUSY" with a Description array instead.
                    int queryOK = 1; // 0 : deny to terminate, 1: allow
                    JObject jo = new JObject();
                    jo.Add("Command", "QueryStopPlugin");
                    jo.Add("Version", "1.0.0.0");
                    JArray ja = new JArray();
                    if (queryOK != 0)
                    {
                        ja.Add(new JObject(
                            new JProperty("Status", "OK")));
                    }
                    else
                    {
                        ja.Add(new JObject(
                            new JProperty("Status", "BUSY"),
                            new JProperty("Description",
                                new JArray("A Busy Description 1", "A Busy Description 2", "A Busy Description 3" ))
                            ));
                    }
                    jo.Add("Parameters", ja);
                    // The answer goes to "MainWindow" with EventReceivePluginData as the reply
                    // handler, so any response returns into this method.
                    EventRequestPluginData?.Invoke(this.PluginId, "MainWindow", jo, this.EventReceivePluginData);
                }
                else if ((string)jsonReceiveData["Command"] == "StopPlugin")
                {
                    // StopPlugin is only acknowledged with Status OK; nothing else is torn down in
                    // this method.
                    JObject jo = new JObject();
                    jo.Add("Command", "StopPlugin");
                    jo.Add("Version", "1.0.0.0");
                    JArray ja = new JArray();
                    ja.Add(new JObject(
                        new JProperty("Status", "OK")));
                    jo.Add("Parameters", ja);

                    EventRequestPluginData?.Invoke(this.PluginId, "MainWindow", jo, this.EventReceivePluginData);

                }
                else if((string)jsonReceiveData["Command"] == "SwitchWebApiRegion")
                {
                    // Reads Parameters[0].WebApiRegion; if Parameters is missing the indexer
                    // throws and the exception is logged below.
                    string region = (string)jsonReceiveData["Parameters"][0]["WebApiRegion"];
                    if (region == "CN")
                        g_IsRegionCN = true;
                    else if (region == "WW")
                        g_IsRegionCN = false;

                }
                
            }
            catch (Exception ex)
            {
                UWPLog.WriteLogAsync(this.pluginName, "ReceivePluginDataCallback has Exception, Exception is " + ex.Message).Wait();

            }
        }

        public void ReceivePluginUICallback(int uiFromID, object uiObject)
        {

        }

        public void SetChildPlugin(IEnumerable<IASUSPlugin> childPlugins)
        {

        }

        public void SetPluginCOMMPath(string pluginCOMMPath)
        {
            PluginCOMMPath = pluginCOMMPath;

        }

        public void SetPluginData(int senderID, JObject jsonRequest, object obj = null)
        {

        }

        public void SetPluginID(int pluginID) { PluginId = pluginID; }
        public void SetPluginUpdateMsg(int msg) { }


        /// <summary>
        /// A theme equal to ThemeId returns at once. Otherwise ThemeId is stored, then the style
        /// URI is switched, then the panel is told, in that order.
        /// </summary>
        public void UIThemeChangeCallback(int style, int theme)
        {
            try
            {
                if (this.ThemeId == theme)
                {
                    return;
                }
                this.ThemeId = theme;

                // Only 0 (light) and 1 (dark) change the URI; other values update ThemeId alone.
                ChanageCurrentTheme(theme);
                // The panel may not exist yet; it then picks up ThemeId when it is created.
                MainPage.g_MainInstance?.UIThemeChangeCallback(style, theme);

            }
            catch (Exception ex)
            {
                // Wait blocks until logged.
                UWPLog.WriteLogAsync(pluginName, "UIThemeChangeCallback has Exception, ex = " + ex.Message).Wait();
                return;
            }

        }

        /// <summary>
        /// Hive task - SendBI
        /// </summary>
        /// <param name="subject">BI subject.</param>
        /// <param name="category">BI category, can be null.</param>
        /// <param name="page">BI page.</param>
        /// <param name="action">BI action.</param>
        /// <param name="count">BI count.</param>
        public async void SendBI(BI_SUBJECTS subject, string category, BI_PAGES page, BI_BEHAVIOR action, uint count)
        {
            try
            {
                await Task.Run(() =>
                {
                    #region Construct PluginData JObject
                    JObject jsonSend = new JObject();
                    jsonSend.Add("Command", "SendBIEvent");
                    jsonSend.Add("Version", "1.0.0.0");

                    JArray par = new JArray();
                    JObject paraObj = new JObject();
                    // Enum values travel as their integer values; a null category becomes a JSON
                    // null.
                    paraObj.Add("Subject", (int) subject);
                    paraObj.Add("Category", category);
                    paraObj.Add("Page", (int) page);
                    paraObj.Add("Action", (int) action);
                    paraObj.Add("Count", count);
                    par.Add(paraObj);

                    jsonSend.Add("Parameters", par);
                    #endregion
                    
                    // Replies, if any, return through EventReceivePluginData into
                    // ReceivePluginDataCallback.
                    RequestPluginData("MainWindow", jsonSend, EventReceivePluginData);
                });
            }
            catch (Exception ex)
            {
                await UWPLog.WriteLogAsync(this.pluginName, "SendBI func has exception, stacktrace:" + ex.StackTrace + ";Msg:" + ex.Message);
            }
        }

        /// <summary>
        /// Hive task - RequestPluginData
        /// </summary>
        /// <param name="receiverPath">Path of receiver plugin.</param>
        /// <param name="jsonArg">Plugin data.</param>
        /// <param name="receiveEvent">Event after plugin finish.</param>
        public async void RequestPluginData(string receiverPath, JObject jsonArg, EventHandlerReceivePluginData receiveEvent)
        {
            // The event is raised synchronously on the caller's thread with PluginId as the
            // sender. Exceptions thrown by host handlers are caught and logged rather than passed
            // back.
            try
            {
                EventRequestPluginData?.Invoke(this.PluginId, receiverPath, jsonArg, receiveEvent);
            }
            catch (Exception ex)
            {
                await UWPLog.WriteLogAsync(this.pluginName, "RequestPluginData func has exception, stacktrace:" + ex.StackTrace + "; Msg:" + ex.Message);
            }
        }

        /// <summary>
        /// Call UserCenter register page.
        /// </summary>
        /// <param name="SN"></param>
        public async void GoUserCenterRegisterRouter(string SN)
        {
            try
            {
                // SN is appended as given; for SN "ABC123" the forward path is
                // "MainWindow:UserCenterRoot/ToRegisterDevice?SN=ABC123".
                string newPath = "MainWindow:UserCenterRoot/ToRegisterDevice?SN=" + SN;
                #region Construct PluginData JObject
                // A "NavigationByPath" request carries a backward path (a literal here, not
                // PluginCOMMPath) and the forward path to open.
                JObject jsonSend = new JObject();
                jsonSend["Command"] = "NavigationByPath";
                jsonSend["Version"] = "1.0.0.0";
                jsonSend["Parameters"] = new JArray();
                ((JArray)jsonSend["Parameters"]).Add(new JObject(
                    new JProperty("BackwardCOMMPath", "MainWindow:BriveriaOne:LanbeVik"),
                    new JProperty("ForwardCOMMPath", newPath)
                    ));
                #endregion
                // Dispatch runs synchronously through RequestPluginData; this catch only sees
                // errors from building the message.
                RequestPluginData("MainWindow", jsonSend, this.EventReceivePluginData);
            }
            catch (Exception ex)
            {
                await UWPLog.WriteLogAsync(pluginName, "GoUserCenterRegisterRouter has exception:" + ex.Message);
            }
        }
        /// <summary>
        /// Maps theme 0 to the light style and 1 to the dark style, leaving currentThemeStyleUri
        /// unchanged for any other value.
        /// </summary>
        private void ChanageCurrentTheme(int theme=0)
        {
            if (theme == 0)
            {
                this.currentThemeStyleUri = lightThemeStyleUri;
            }
            else if (theme == 1)
            {
                this.currentThemeStyleUri = darkThemeStyleUri;
            }
        }
    }

    /// <summary>
    /// Holds the same style and theme pair that UIThemeChangeCallback receives.
    /// </summary>
    public class ThemeChangedEventArgs : EventArgs
    {
        public int Style { get; set; }
        public int Theme { get; set; }

        public ThemeChangedEventArgs(int style, int theme)
        {
            Style = style;
            Theme = theme;
        }
    }


}
