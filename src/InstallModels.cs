using System;
using System.IO;
using System.Text;

namespace SyneRex {
    internal sealed class InstallOptions {
        internal bool AllUsers;
        internal InstallMode Mode;
        internal bool AutoStart;
        internal bool RemoveUserData;
        internal string InstallDirectory;
        internal bool DesktopShortcut = true;
        internal bool StartMenuShortcut = true;
        internal bool LaunchAfter = true;
    }
    internal enum InstallMode { Install, Uninstall }
    internal sealed class InstallLogger : IDisposable {
        private readonly StreamWriter writer;
        internal string Path { get; private set; }
        internal InstallLogger(bool allUsers) {
            string root = Environment.GetFolderPath(allUsers
                ? Environment.SpecialFolder.CommonApplicationData
                : Environment.SpecialFolder.LocalApplicationData);
            // The name is UTC time to the second, so two loggers started within the same second
            // would share one file but for the GUID after it.
            Path = System.IO.Path.Combine(root, "BranoTec", "Installer", "Logs",
                DateTime.UtcNow.ToString("yyyyMMdd-HHmmss") + "-" + Guid.NewGuid().ToString("N") + ".log");
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
            writer = new StreamWriter(Path, true, Encoding.UTF8);
            // Each line reaches disk as written, so the log survives a crash before Dispose.
            writer.AutoFlush = true;
            Write("START", "BranoTec 2.0.7; " + Environment.OSVersion.VersionString + "; " +
                (Environment.Is64BitOperatingSystem ? "x64" : "x86"));
        }
        internal void Write(string code, string message) {
            writer.WriteLine(DateTime.UtcNow.ToString("O") + " [" + code + "] " + Safe(message));
        }
        private static string Safe(string message) {
            if (string.IsNullOrEmpty(message)) return string.Empty;
            string profile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            // Replace ignores case, as Windows paths do, so no casing of the profile path stays in
            // the log unchanged.
            return message.Replace(profile, "%USERPROFILE%", StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// END must be written before the writer is disposed.
        /// </summary>
        public void Dispose() { Write("END", "Log finalizado"); writer.Dispose(); }
    }
}
