// Stand-in for the desktop host's ASUSPluginInterface.CustomControls (LoadingView, TextField,
// PasswordField, HyperlinkButton): only the members that the plug-in's XAML and code use.
using System.Windows;
using System.Windows.Controls;

namespace ASUSPluginInterface.CustomControls.LoadingView
{
    public class LoadingView : UserControl
    {
        private readonly TextBlock text = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };

        public LoadingView()
        {
            Content = text;
        }

        public string LoadingTextContent
        {
            get { return text.Text; }
            set { text.Text = value; }
        }
    }
}

namespace ASUSPluginInterface.CustomControls.TextField
{
    public class TextField : TextBox
    {
    }
}

namespace ASUSPluginInterface.CustomControls.PasswordField
{
    // PasswordBox is sealed, so the field wraps one.
    public class PasswordField : UserControl
    {
        private readonly PasswordBox box = new PasswordBox();

        public PasswordField()
        {
            Content = box;
        }

        public string Password
        {
            get { return box.Password; }
            set { box.Password = value; }
        }

        public event RoutedEventHandler PasswordChanged
        {
            add { box.PasswordChanged += value; }
            remove { box.PasswordChanged -= value; }
        }
    }
}

namespace ASUSPluginInterface.CustomControls.HyperlinkButton
{
    public class HyperlinkButton : Button
    {
    }
}
