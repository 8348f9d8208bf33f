using System;
using System.IO;
using System.Threading.Tasks;

namespace Router.Log
{
    /// <summary>
    /// Appends timed lines to name.log in the LanbeVik folder of the user's local application data.
    /// The write runs on the thread pool, so callers may await it or Wait() on it from the UI thread.
    /// </summary>
    public static class UWPLog
    {
        private static readonly object LogLock = new object();

        public static Task WriteLogAsync(string name, string message)
        {
            return Task.Run(() =>
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LanbeVik");
                lock (LogLock)
                {
                    Directory.CreateDirectory(folder);
                    File.AppendAllText(Path.Combine(folder, name + ".log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message + Environment.NewLine);
                }
            });
        }
    }
}
