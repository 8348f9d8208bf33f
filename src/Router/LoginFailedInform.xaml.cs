using System;
using System.Windows;
using System.Windows.Controls;

namespace Router
{
    /// <summary>
    /// Tells that the login failed, with the given code when it is not 0; OK raises OkBtnClickEvent.
    /// </summary>
    public partial class LoginFailedInform : UserControl
    {
        public event Action OkBtnClickEvent;

        public LoginFailedInform(int loginFailInt = 0)
        {
            InitializeComponent();
            Resources.MergedDictionaries.Add(ThemeDictionary.For(MainPage.g_ThemeId));
            FlowDirection = MainPage.g_FlowDirect;
            Message.Text = Properties.Resources.LoginFailed;
            if (loginFailInt != 0)
                Message.Text += " (" + loginFailInt + ")";
            OkBtn.Content = Properties.Resources.OK;
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            OkBtnClickEvent?.Invoke();
        }
    }
}
