using System;
using System.Windows;

namespace Router
{
    /// <summary>
    /// Display theme. The values are fixed at 0 and 1, so they keep their meaning wherever a theme
    /// is stored as a number.
    /// </summary>
    public enum ThemeType
    {
        Light = 0,
        Dark = 1,
    }

    /// <summary>
    /// The theme dictionary for a theme number. Content of the panel's frames does not see the
    /// panel's resources, so the pages and dialogs shown there merge this themselves.
    /// </summary>
    static class ThemeDictionary
    {
        public static ResourceDictionary For(int theme)
        {
            return new ResourceDictionary { Source = new Uri("/LanbeVik;component/Style/Theme/" + (theme == (int)ThemeType.Dark ? "Dark" : "Light") + ".xaml", UriKind.Relative) };
        }
    }
}
