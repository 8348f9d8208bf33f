/*
 * A Binding subclass that lets markup look up a localized string by key on the shared
 * TranslationSource. Setting CurrentLangDict to a different dictionary raises PropertyChanged with
 * an empty name, which WPF treats as every property changing, so each such binding re-reads its
 * key.
 */
using Router.Managers;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;

namespace Router.Managers
{
    public class LocalizationExtension : Binding
    {
        /// <summary>
        /// The path "[name]" targets the string indexer. With OneWay mode, the bound text refreshes
        /// only when the source raises a change.
        /// </summary>
        public LocalizationExtension(string name) : base("[" + name + "]")
        {
            Mode = BindingMode.OneWay;
            Source = TranslationSource.Instance;
        }
    }

    public class TranslationSource : INotifyPropertyChanged
    {
        public static TranslationSource Instance { get; } = new TranslationSource();

        private ResourceDictionary currentLangDict = Application.Current.Resources;

        public string this[string key]
        {
            get
            {
                if (LanguageManager.g_Language_Code.Contains("ar-SA") || LanguageManager.g_Language_Code.Contains("he-IL"))
                {
                    // For ar-SA or he-IL, the text is wrapped in a U+200E left-to-right mark and a
                    // U+200F right-to-left mark. A missing key casts to null, so only the two
                    // marks are returned.
                    return "\u200E" + (string)currentLangDict[key] + "\u200F";
                }
                else
                {
                    return (string)currentLangDict[key];
                }
                
            }
        }

        public ResourceDictionary CurrentLangDict
        {
            get { return currentLangDict; }

            set
            {
                if (currentLangDict != value)
                {
                    currentLangDict = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
