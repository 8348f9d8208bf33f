// Stand-in for the desktop host's BRIVERIAPluginInterface.CustomControls.LoadingView.LoadingView:
// only the loading text that the plug-in sets.
using System.Windows;
using System.Windows.Controls;

namespace BRIVERIAPluginInterface.CustomControls.LoadingView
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
