/*
 * Maps a culture code to a string-resource dictionary packed in the LanbeVik component and records
 * the chosen code in a static field. TranslationSource reads that field to decide whether to wrap
 * strings in direction marks, so the code and the returned dictionary should be installed
 * together. The method only builds the dictionary; installing it is left to the caller.
 */
using System;
using System.Windows;
using BRIVERIAPluginInterface;

namespace Router.Managers
{
    /// <summary>
    /// Has only static members and is internal to the assembly.
    /// </summary>
    class LanguageManager
    {
        /// <summary>
        /// 多语言标记，默认为英语
        /// </summary>
        public static string g_Language_Code = "en-US";
        /// <summary>
        /// languageCode must not be null, or IndexOf throws. A comma-separated value keeps only the
        /// text after the first comma: "en-US,fr-FR" becomes "fr-FR", while "a,b,c" becomes "b,c",
        /// which matches no case and falls to English. A comma at index 0 is not stripped, so
        /// ",de-DE" also falls to English.
        /// </summary>
        public static ResourceDictionary GetResourceDictionary(string languageCode)
        {
            int index = languageCode.IndexOf(",");
            if (index > 0)
            {
                languageCode = languageCode.Substring(index + 1);
            }
            // The trimmed code is stored even when it matches no case. g_Language_Code can then
            // hold an unsupported code while the English file is loaded.
            g_Language_Code = languageCode;
            // A new dictionary is built on every call. This method never merges it anywhere, so
            // the caller has to install it.
            ResourceDictionary dict = new ResourceDictionary();
            // String switch matching is exact and case-sensitive, so "en-us" or a bare "de" goes
            // to the default branch.
            switch(languageCode)
            {
                // Relative URIs naming a XAML file in the LanbeVik component. Arabic here and
                // Hebrew further down are the two codes TranslationSource wraps with direction
                // marks.
                case "ar-SA":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.Arabic.xaml", UriKind.Relative);		                        
                    break;
		        case "cs-CZ":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.Czech.xaml", UriKind.Relative);		            
                    break;	
		        case "da-DK":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.Danish.xaml", UriKind.Relative);		                
                    break;	
		        case "de-DE":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.German.xaml", UriKind.Relative);		               
                    break;	
		        case "el-GR":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.Greek.xaml", UriKind.Relative);		               
                    break;	
		        // en-US loads the same EditedEnglish file as the default branch.
		        case "en-US":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.EditedEnglish.xaml", UriKind.Relative);		               
                    break;	
                case "es-ES":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.Spanish.xaml", UriKind.Relative);		                
                    break;	
                case "fi-FI":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.Finnish.xaml", UriKind.Relative);		               
                    break;	
                case "fr-FR":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.French.xaml", UriKind.Relative);		                
                    break;	
                case "hu-HU":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.Hungarian.xaml", UriKind.Relative);		                
                    break;	
                case "id-ID":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.Indonesian.xaml", UriKind.Relative);		                
                    break;	
                case "it-IT":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.Italian.xaml", UriKind.Relative);		               
                    break;	
                case "he-IL":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.Hebrew.xaml", UriKind.Relative);		                
                    break;	
                case "ja-JP":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.Japanese.xaml", UriKind.Relative);		                
                    break;	
                case "ko-KR":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.Korean.xaml", UriKind.Relative);		               
                    break;	
                case "nl-NL":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.Dutch.xaml", UriKind.Relative);		                
                    break;	
                // Only nb-NO is mapped for Norwegian; any other Norwegian code falls to English.
                case "nb-NO":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.Norwegian.xaml", UriKind.Relative);		                
                    break;	
                case "pl-PL":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.Polish.xaml", UriKind.Relative);		               
                    break;	
                // Portuguese has two files, selected by pt-BR and pt-PT; any other Portuguese code
                // falls to English.
                case "pt-BR":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.PortugueseBrazilian.xaml", UriKind.Relative);		                
                    break;	
                case "pt-PT":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.PortugueseEurope.xaml", UriKind.Relative);		                
                    break;	
                case "ro-RO":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.Romanian.xaml", UriKind.Relative);		               
                    break;	
                case "ru-RU":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.Russian.xaml", UriKind.Relative);		               
                    break;	
                case "sk-SK":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.Slovak.xaml", UriKind.Relative);		               
                    break;	
                case "sv-SE":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.Swedish.xaml", UriKind.Relative);		               
                    break;	
                case "th-TH":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.Thai.xaml", UriKind.Relative);		                
                    break;	
                case "tr-TR":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.Turkish.xaml", UriKind.Relative);		               
                    break;	
                case "uk-UA":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.Ukrainian.xaml", UriKind.Relative);		               
                    break;	
                case "vi-VN":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.Vietnamese.xaml", UriKind.Relative);		               
                    break;	
                // Chinese has two files, selected by zh-CN and zh-TW; any other Chinese code falls
                // to English.
                case "zh-CN":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.SimplifiedChinese.xaml", UriKind.Relative);		                
                    break;	
                case "zh-TW":
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.TraditionalChinese.xaml", UriKind.Relative);		                
                    break;	
                // Fallback for every unmatched code: the EditedEnglish file.
                default:
                    dict.Source = new Uri(@"\LanbeVik;Component\Resources\StringResources.EditedEnglish.xaml", UriKind.Relative);		               
                    break;
            }
            return dict;
        }

    }
}
