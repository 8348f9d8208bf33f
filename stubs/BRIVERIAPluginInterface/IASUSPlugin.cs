// Stand-in for the desktop host's BRIVERIAPluginInterface.IASUSPlugin (JObject JSON, GetPluginUI)
// and its delegates: only the members that LanbeVikPlugin implements.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace BRIVERIAPluginInterface
{
    public delegate void EventHandlerReceivePluginData(int senderID, JObject jsonData);
    public delegate void EventHandlerRequestPluginData(int senderID, string receiverPath, JObject jsonArg, EventHandlerReceivePluginData receiveEvent);
    public delegate void EventHandlerLoadingPageShow(int senderID, bool isShow);
    public delegate void EventHandlerReceivePluginUI(int uiFromID, object uiObject);
    public delegate void EventHandlerReceivePluginUIResult(int uiFromID, object uiObject);
    public delegate void EventHandlerRequestPluginUI(int senderID, string receiverPath, JObject jsonRequest, EventHandlerReceivePluginUIResult resultHandler);

    public interface IASUSPlugin
    {
        event EventHandlerReceivePluginData EventReceivePluginData;
        event EventHandlerRequestPluginData EventRequestPluginData;
        event EventHandlerReceivePluginUI EventReceivePluginUI;
        event EventHandlerRequestPluginUI EventRequestPluginUI;
        event EventHandlerLoadingPageShow EventAppLoadingPageShow;

        JObject GetChildPluginPath();
        JObject GetPluginData(int senderID, JObject jsonRequest);
        string GetPluginDisplayName();
        JObject GetPluginIcon(int style, int theme);
        int GetPluginID();
        string GetPluginName();
        object GetPluginUI(int senderID, JObject jsonRequest, EventHandlerReceivePluginUIResult resultHandler);
        void Initial();
        void LanguageChangeCallback(object sender, string languageCode);
        void ReceivePluginDataCallback(int dataFromID, JObject jsonReceiveData);
        void ReceivePluginUICallback(int uiFromID, object uiObject);
        void SetChildPlugin(IEnumerable<IASUSPlugin> childPlugins);
        void SetPluginCOMMPath(string pluginCOMMPath);
        void SetPluginData(int senderID, JObject jsonRequest, object obj = null);
        void SetPluginID(int pluginID);
        void SetPluginUpdateMsg(int msg);
        void UIThemeChangeCallback(int style, int theme);
    }
}
