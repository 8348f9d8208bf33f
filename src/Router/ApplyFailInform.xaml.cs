using System;
using System.Windows;
using System.Windows.Controls;

namespace Router
{
    /// <summary>
    /// Tells that access was denied or the change failed, with the error code. OkBtnClickEvent is a
    /// public delegate field, so the panel may either assign it or add to it.
    /// </summary>
    public partial class ApplyFailInform : UserControl
    {
        public Action OkBtnClickEvent;

        public ApplyFailInform(int errCode)
        {
            InitializeComponent();
            Resources.MergedDictionaries.Add(ThemeDictionary.For(MainPage.g_ThemeId));
            FlowDirection = MainPage.g_FlowDirect;
            Message.Text = string.Format(Properties.Resources.ApplyFail, errCode);
            OkBtn.Content = Properties.Resources.OK;
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            OkBtnClickEvent?.Invoke();
        }
    }
}
