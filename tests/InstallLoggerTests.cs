/*
 * Checks InstallLogger through the file it writes. A logger writes a START line, one line per
 * Write, and an END line on Dispose. The file goes under local or common application data,
 * depending on allUsers, and separate loggers get separate files.
 */
using System;
using System.IO;
using Xunit;

namespace SyneRex {
    public class InstallLoggerTests {
        [Theory]
        [InlineData(false, Environment.SpecialFolder.LocalApplicationData)]
        [InlineData(true, Environment.SpecialFolder.CommonApplicationData)]
        public void WritesTheLog(bool allUsers, Environment.SpecialFolder folder) {
            string profile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            InstallLogger logger = new InstallLogger(allUsers);
            logger.Write("STEP", "copy files");
            logger.Write("STEP", "");
            logger.Write("STEP", System.IO.Path.Combine(profile.ToUpperInvariant(), "app.exe"));
            logger.Dispose();
            string[] lines = File.ReadAllLines(logger.Path);
            // The file is deleted before any assertion runs, so a failing test leaves no file
            // behind.
            File.Delete(logger.Path);
            Assert.StartsWith(Environment.GetFolderPath(folder), logger.Path);
            // Five lines: START, the three steps (including the empty one), and END.
            Assert.Equal(5, lines.Length);
            Assert.Contains("[START] BranoTec 2.0.7;", lines[0]);
            Assert.EndsWith("[STEP] copy files", lines[1]);
            Assert.EndsWith("[STEP] ", lines[2]);
            Assert.EndsWith("[STEP] " + System.IO.Path.Combine("%USERPROFILE%", "app.exe"), lines[3]);
            Assert.EndsWith("[END] Log finalizado", lines[4]);
        }
        [Fact]
        public void TwoLoggersKeepFilesOfTheirOwn() {
            InstallLogger first = new InstallLogger(false);
            InstallLogger second = new InstallLogger(false);
            first.Write("STEP", "first");
            second.Write("STEP", "second");
            first.Dispose();
            second.Dispose();
            foreach (InstallLogger logger in new InstallLogger[] { first, second }) {
                string[] lines = File.ReadAllLines(logger.Path);
                File.Delete(logger.Path);
                Assert.Equal(3, lines.Length);
                Assert.Contains("[START] ", lines[0]);
                Assert.EndsWith(logger == first ? "[STEP] first" : "[STEP] second", lines[1]);
                Assert.EndsWith("[END] Log finalizado", lines[2]);
            }
            // The two loggers are created one right after the other, yet their paths must differ.
            Assert.NotEqual(first.Path, second.Path);
        }
    }
}
