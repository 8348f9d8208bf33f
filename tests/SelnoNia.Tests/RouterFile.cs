using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;

// Every test points DUTUTIL_ROUTER at its own file, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelnoNia.Tests
{
    /// <summary>
    /// The state of the router that the native stand-in answers from: a key=value file in a
    /// temporary folder, named by DUTUTIL_ROUTER for as long as this object lives.
    /// </summary>
    sealed class RouterFile : IDisposable
    {
        public const string Ip = "192.168.50.1", User = "admin", Password = "Pa55word";
        public const uint Port = 80, Http = 0;

        public readonly string Dir, Path;

        public RouterFile(params string[] lines)
        {
            Dir = Directory.CreateTempSubdirectory("dututil-").FullName;
            Path = System.IO.Path.Combine(Dir, "router.txt");
            File.WriteAllLines(Path, new[] { "ip=" + Ip, "port=" + Port, "protocol=" + Http, "user=" + User, "password=" + Password }
                .Concat(lines), new UTF8Encoding(false));
            Environment.SetEnvironmentVariable("DUTUTIL_ROUTER", Path);
            // On Linux, Environment.SetEnvironmentVariable changes only .NET's own copy; the
            // library reads the process environment with getenv.
            setenv("DUTUTIL_ROUTER", Path, 1);
        }

        /// <summary>The value the file holds for key, or null when it holds none.</summary>
        public string this[string key]
        {
            get => File.ReadAllLines(Path, Encoding.UTF8).Where(l => l.StartsWith(key + "="))
                       .Select(l => l.Substring(key.Length + 1)).LastOrDefault();
            set => File.WriteAllLines(Path, File.ReadAllLines(Path, Encoding.UTF8).Where(l => !l.StartsWith(key + "="))
                       .Append(key + "=" + value), new UTF8Encoding(false));
        }

        /// <summary>A path in this router's temporary folder.</summary>
        public string Local(string name) => System.IO.Path.Combine(Dir, name);

        /// <summary>A session as a caller opens it: address, then login.</summary>
        public static DUTUtil Login()
        {
            var dut = new DUTUtil();
            Assert.Equal(0, dut.hostAddress(Ip, Port, Http));
            Assert.Equal(0, dut.authorization(User, Password));
            return dut;
        }

        [DllImport("libc")] static extern int setenv(string name, string value, int overwrite);
        [DllImport("libc")] static extern int unsetenv(string name);

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("DUTUTIL_ROUTER", null);
            unsetenv("DUTUTIL_ROUTER");
            Directory.Delete(Dir, true);
        }
    }
}
