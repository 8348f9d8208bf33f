using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Router.Log;

namespace Router
{
    /// <summary>
    /// Shows the router of the panel's list that is online; it is read again on every load, so a
    /// new login shows on the next visit.
    /// </summary>
    public partial class RouterInforPg : Page
    {
        public RouterInforPg()
        {
            InitializeComponent();
            // Content of the panel's frames does not see the panel's resources or flow direction, so it
            // takes them itself, and follows the panel's theme changes while it is loaded.
            FlowDirection = MainPage.g_FlowDirect;
            Unloaded += (s, e) => MainPage.g_MainInstance.ThemeChangeEvent -= SetTheme;
        }

        private void SetTheme(int theme)
        {
            Dispatcher.Invoke(() =>
            {
                Resources.MergedDictionaries.Clear();
                Resources.MergedDictionaries.Add(ThemeDictionary.For(theme));
            });
        }

        private async void Page_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                SetTheme(MainPage.g_ThemeId);
                MainPage.g_MainInstance.ThemeChangeEvent += SetTheme;
                RtBasicInfo rtInfo = MainPage.g_MainInstance.g_RtInfoLst.FirstOrDefault(rt => rt.IsOnline);
                if (rtInfo == null)
                    return;

                RtName.Text = string.Format(Properties.Resources.RouterName, rtInfo.RtName);
                ProductId.Text = string.Format(Properties.Resources.ProductId, rtInfo.ProductId);
                Address.Text = string.Format(Properties.Resources.RouterAddress, rtInfo.IP, rtInfo.Port);
                LabelMac.Text = string.Format(Properties.Resources.LabelMac, rtInfo.LabelMac);
            }
            catch (Exception ex)
            {
                await UWPLog.WriteLogAsync(MainPage.g_PageName, "RouterInforPg Page_Loaded has exception, message:" + ex.Message + "; StackTrace:" + ex.StackTrace);
            }
        }
    }
}
