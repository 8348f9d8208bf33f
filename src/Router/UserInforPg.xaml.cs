using System;
using System.Windows;
using System.Windows.Controls;

namespace Router
{
    /// <summary>
    /// Shows the router account it is given: an RtBasicInfo's router name and user name.
    /// </summary>
    public partial class UserInforPg : Page
    {
        public UserInforPg(object dataContext)
        {
            InitializeComponent();
            // Content of the panel's frames does not see the panel's resources, so it takes the theme itself.
            Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri("/LanbeVik;component/Style/Theme/" + (MainPage.g_ThemeId == (int)ThemeType.Dark ? "Dark" : "Light") + ".xaml", UriKind.Relative) });
            RtBasicInfo rtInfo = (RtBasicInfo)dataContext;
            RtName.Text = string.Format(Properties.Resources.RouterName, rtInfo.RtName);
            UserName.Text = string.Format(Properties.Resources.UserName, rtInfo.UserName);
        }
    }
}
