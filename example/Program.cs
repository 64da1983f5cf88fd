/*
 * Reads the install mode (matched ignoring case) and directory from the first two arguments. It
 * logs them and each remaining argument as a STEP, then prints the finished log file.
 */
using System;
using System.IO;

namespace SyneRex {
    internal static class Program {
        private static void Main(string[] args) {
            InstallOptions options = new InstallOptions();
            options.Mode = Enum.Parse<InstallMode>(args[0], true);
            options.InstallDirectory = args[1];
            InstallLogger log = new InstallLogger(options.AllUsers);
            log.Write("OPTIONS", "Mode=" + options.Mode + "; Directory=" + options.InstallDirectory +
                "; Desktop=" + options.DesktopShortcut + "; StartMenu=" + options.StartMenuShortcut +
                "; LaunchAfter=" + options.LaunchAfter);
            foreach (string step in args[2..]) log.Write("STEP", step);
            // Dispose must come before reading, because the END line appears only after disposal.
            log.Dispose();
            Console.Write(File.ReadAllText(log.Path));
        }
    }
}
