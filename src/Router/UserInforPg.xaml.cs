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
            Resources.MergedDictionaries.Add(ThemeDictionary.For(MainPage.g_ThemeId));
            FlowDirection = MainPage.g_FlowDirect;
            RtBasicInfo rtInfo = (RtBasicInfo)dataContext;
            RtName.Text = string.Format(Properties.Resources.RouterName, rtInfo.RtName);
            UserName.Text = string.Format(Properties.Resources.UserName, rtInfo.UserName);
        }
    }
}
