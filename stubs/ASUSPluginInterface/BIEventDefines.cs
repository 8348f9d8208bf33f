// Stand-in for the desktop host's BI.Event.Defines enums (defined here once; the plug-in also
// references BRIVERIAPluginInterface): only the members that the plug-in sends.
namespace BI.Event.Defines
{
    public enum BI_SUBJECTS
    {
        MYASUS_ASUSONE,
    }

    public enum BI_PAGES
    {
        MYASUS_ASUSONE_ROUTER,
    }

    public enum BI_BEHAVIOR
    {
        Click,
    }
}
