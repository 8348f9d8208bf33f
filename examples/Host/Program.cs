// Example desktop host (Windows): does the host's part for the LanbeVik plug-in and no more. It
// composes LanbeVik.dll with MEF, gives the plug-in its ID and COMM path, sends a language and a
// theme, prints the plug-in's requests and shows its main UI in a window.
// Usage: Host [language, e.g. en or ja] [theme, 0 light or 1 dark]
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Windows;
using BRIVERIAPluginInterface;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Host
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application app = new Application();
            CompositionContainer container = new CompositionContainer(
                new AssemblyCatalog(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LanbeVik.dll")));
            IASUSPlugin plugin = container.GetExportedValue<IASUSPlugin>();

            plugin.SetPluginID(10);
            plugin.SetPluginCOMMPath("MainWindow:BRIVERIAOne:LanbeVik");
            plugin.EventRequestPluginData += (senderID, receiverPath, jsonArg, receiveEvent) =>
                Console.WriteLine(senderID + " -> " + receiverPath + ": " + jsonArg.ToString(Formatting.None));
            plugin.Initial();
            plugin.LanguageChangeCallback(null, args.Length > 0 ? args[0] : "en");
            plugin.UIThemeChangeCallback(0, args.Length > 1 ? int.Parse(args[1]) : 0);

            object ui = plugin.GetPluginUI(0, new JObject { ["Command"] = "GetMainUI" }, null);
            app.Run(new Window { Title = plugin.GetPluginDisplayName(), Content = ui, Width = 1024, Height = 700 });
        }
    }
}
