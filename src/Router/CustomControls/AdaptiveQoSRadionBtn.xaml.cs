/*
 * A WPF user control whose code-behind exposes bindable dependency properties: four image states
 * (normal, hover, press, selected), a model name string, and checked and tab-stop flags. Its only
 * behaviour is forwarding. When the inner radio button's Checked handler runs, the control raises
 * RadioBtnCheck with itself as sender. Owners therefore subscribe to RadioBtnCheck rather than
 * reaching into the inner radio button.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Router.Log;
using Router.Managers;

namespace Router.CustomControls
{
    /// <summary>
    /// AdaptiveQoSRadionBtn.xaml 的交互逻辑
    /// </summary>
    public partial class AdaptiveQoSRadionBtn 
    {
        /// <summary>
        /// Raised with this control as sender and EventArgs.Empty each time the Checked handler
        /// runs. The null-conditional invoke makes it a no-op when there are no subscribers.
        /// </summary>
        public event EventHandler RadioBtnCheck;
        public AdaptiveQoSRadionBtn()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The four image properties register no metadata, so each reads back as null until it is
        /// set, and the getter's cast passes that null through.
        /// </summary>
        public static readonly DependencyProperty NormalImageSourceProperty =
            DependencyProperty.Register("NormalImageSource", typeof(BitmapImage), typeof(AdaptiveQoSRadionBtn));
        public static readonly DependencyProperty HoverImageSourceProperty =
            DependencyProperty.Register("HoverImageSource", typeof(BitmapImage), typeof(AdaptiveQoSRadionBtn));
        public static readonly DependencyProperty PressImageSourceProperty =
            DependencyProperty.Register("PressImageSource", typeof(BitmapImage), typeof(AdaptiveQoSRadionBtn));
        public static readonly DependencyProperty SelectedImageSourceProperty =
            DependencyProperty.Register("SelectedImageSource", typeof(BitmapImage), typeof(AdaptiveQoSRadionBtn));
        /// <summary>
        /// Defaults to the literal text ModelName, not to null or empty, so an instance that never
        /// sets it reads back that placeholder string.
        /// </summary>
        public static readonly DependencyProperty ModelNameProperty =
            DependencyProperty.Register(nameof(ModelName), typeof(string), typeof(AdaptiveQoSRadionBtn), new PropertyMetadata(@"ModelName"));
        /// <summary>
        /// Checked and tab-stop default to false. The markup binds them to the inner radio button.
        /// </summary>
        public static readonly DependencyProperty RadioButtonIsCheckedProperty =
            DependencyProperty.Register("RadioButtonIsChecked", typeof(bool), typeof(AdaptiveQoSRadionBtn), new PropertyMetadata(false));

        public static readonly DependencyProperty RadioButtonIsTabStopProperty =
            DependencyProperty.Register("RadioButtonIsTabStop", typeof(bool), typeof(AdaptiveQoSRadionBtn), new PropertyMetadata(false));

        public System.Windows.Media.Imaging.BitmapImage NormalImageSource
        {
            get => (BitmapImage) GetValue(NormalImageSourceProperty);
            set => SetValue(NormalImageSourceProperty, value);
        }

        public BitmapImage HoverImageSource
        {
            get => (BitmapImage)GetValue(HoverImageSourceProperty);
            set => SetValue(HoverImageSourceProperty, value);
        }

        public BitmapImage PressImageSource
        {
            get => (BitmapImage)GetValue(PressImageSourceProperty);
            set => SetValue(PressImageSourceProperty, value);
        }
        public BitmapImage SelectedImageSource
        {
            get => (BitmapImage)GetValue(SelectedImageSourceProperty);
            set => SetValue(SelectedImageSourceProperty, value);
        }

        public string ModelName
        {
            get => (string) GetValue(ModelNameProperty);
            set => SetValue(ModelNameProperty, value);
        }

        public bool RadioButtonIsChecked
        {
            get => (bool) GetValue(RadioButtonIsCheckedProperty);
            set => SetValue(RadioButtonIsCheckedProperty, value);
        }

        public bool RadioButtonIsTabStop
        {
            get => (bool) GetValue(RadioButtonIsTabStopProperty);
            set => SetValue(RadioButtonIsTabStopProperty, value);
        }

        /// <summary>
        /// Handler for the inner radio button's Checked event. The routed args are dropped and
        /// replaced by EventArgs.Empty, so subscribers cannot see which element raised the event or
        /// mark it handled.
        /// </summary>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            RadioBtnCheck?.Invoke(this, EventArgs.Empty);
        }
    }
}
