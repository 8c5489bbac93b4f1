/*
 * Tests compose SoundNotifier.dll with MEF and put a shell script at its player path. One test
 * checks that Initialize throws while that script is absent and succeeds once it exists. The other
 * checks that Notify runs the script with the notification type as its argument.
 */
using Grabacr07.KanColleViewer.Composition;
using System;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace SoundNotifier.Tests
{
    // Composes SoundNotifier.dll from the test's output folder as the host does;
    // an executable script stands at its player path and records its arguments.
    public class SoundNotifierTests
    {
        class Notification : INotification
        {
            public string Type { get; set; }
        }

        static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;
        static readonly string Player = Path.Combine(Folder, "SoundNotifier", "bgPlayer.exe");
        static readonly string Record = Path.Combine(Folder, "SoundNotifier", "args.txt");

        readonly CompositionContainer container = new CompositionContainer(new DirectoryCatalog(Folder, "SoundNotifier.dll"));

        static void InstallPlayer()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Player));
            // The script writes args.tmp and then renames it, so args.txt only ever appears
            // complete.
            File.WriteAllText(Player, "#!/bin/sh\ncd \"$(dirname \"$0\")\" && echo \"$*\" > args.tmp && mv args.tmp args.txt\n");
            // WaitForExit makes the script executable before any test runs it.
            Process.Start("chmod", "+x \"" + Player + "\"").WaitForExit();
        }

        [Fact]
        public void InitializeRefusesUnlessPlayerIsInstalled()
        {
            File.Delete(Player);
            var plugin = container.GetExportedValue<IPlugin>();
            var ex = Assert.ThrowsAny<Exception>(() => plugin.Initialize());
            // The path follows the text directly, with no separator.
            Assert.Equal("Player Not Found." + Player, ex.Message);

            InstallPlayer();
            plugin.Initialize();
        }

        [Fact]
        public void NotifyStartsPlayerWithType()
        {
            InstallPlayer();
            File.Delete(Record);
            container.GetExportedValue<INotifier>().Notify(new Notification { Type = "Expedition" });
            // Polls for up to about ten seconds (100 tries of 100 ms), since the script may write
            // its file after Notify returns.
            for (var i = 0; i < 100 && !File.Exists(Record); i++)
            {
                Thread.Sleep(100);
            }
            // echo ends its output with a newline.
            Assert.Equal("Expedition\n", File.ReadAllText(Record));
        }
    }
}
