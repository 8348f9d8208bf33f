/*
 * A two-button prompt that only raises events. Its text, theme and flow direction are fixed once
 * in the constructor from MainPage's static values, and the panel that shows it decides what OK
 * and Cancel do.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Router
{
    /// <summary>
    /// Asks whether to reconnect to the Wi-Fi; OK and Cancel raise their events.
    /// </summary>
    public partial class ReconnectWifiInform : UserControl
    {
        public event Action OkBtnClickEvent;
        public event Action CancelBtnClickEvent;

        public ReconnectWifiInform()
        {
            InitializeComponent();
            // The theme is read only here, so a theme change made while the prompt is shown does
            // not reach it.
            Resources.MergedDictionaries.Add(ThemeDictionary.For(MainPage.g_ThemeId));
            FlowDirection = MainPage.g_FlowDirect;
            Message.Text = Properties.Resources.ReconnectWifi;
            OkBtn.Content = Properties.Resources.OK;
            CancelBtn.Content = Properties.Resources.Cancel;
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            // With no subscriber, a click does nothing.
            OkBtnClickEvent?.Invoke();
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            CancelBtnClickEvent?.Invoke();
        }
    }
}
