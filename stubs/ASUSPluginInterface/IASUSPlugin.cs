// Stand-in for the desktop host's ASUSPluginInterface.IASUSPlugin (string JSON) and its delegates:
// only the members that MainPage implements.
using System.Collections.Generic;

namespace ASUSPluginInterface
{
    public delegate void EventHandlerReceivePluginData(int senderID, string jsonData);
    public delegate void EventHandlerRequestPluginData(int senderID, string receiverPath, string jsonArg, EventHandlerReceivePluginData receiveEvent);
    public delegate void EventHandlerLoadingPageShow(int senderID, bool isShow);

    public interface IASUSPlugin
    {
        event EventHandlerReceivePluginData EventReceivePluginData;
        event EventHandlerRequestPluginData EventRequestPluginData;
        event EventHandlerLoadingPageShow EventAppLoadingPageShow;

        string GetChildPluginPath();
        string GetPluginData(int senderID, string jsonArg);
        string GetPluginDisplayName();
        string GetPluginIcon(int style, int theme);
        int GetPluginID();
        string GetPluginName();
        void Initial();
        void LanguageChangeCallback(object sender, string languageCode);
        void ReceivePluginDataCallback(int senderID, string receiveData);
        void SetChildPlugin(IEnumerable<IASUSPlugin> childPlugins);
        void SetPluginCOMMPath(string pluginCOMMPath);
        void SetPluginData(int senderID, string jsonArg, object obj = null);
        void SetPluginID(int pluginID);
        void SetPluginUpdateMsg(int msg);
        void UIThemeChangeCallback(int style, int theme);
    }
}
