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
}
