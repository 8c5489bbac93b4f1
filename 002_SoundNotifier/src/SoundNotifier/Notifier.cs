/*
 * Sounds notifications by launching an external player: Player builds the path to bgPlayer.exe in
 * a SoundNotifier folder beside this assembly, and Notify starts it with the notification type as
 * its arguments.
 */
using Grabacr07.KanColleViewer.Composition;
using System;
using System.ComponentModel.Composition;
using System.Reflection;
using System.IO;
using System.Diagnostics;

namespace SoundNotifier
{
    [Export(typeof(INotifier))]
    [ExportMetadata("Guid", "D5A18CF6-2E8A-4025-B9C9-E2A6BFDEF214")]
    class Notifier : INotifier
    {
        public static string Player
        {
            get
            {
                var exe = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // Adds a separator only when one is missing, so the folder name is joined with
                // exactly one.
                if (!exe.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    exe = exe + Path.DirectorySeparatorChar;
                }
                exe = exe + "SoundNotifier" + Path.DirectorySeparatorChar;
                exe = exe + "bgPlayer.exe";

                return exe;
            }
        }

        public void Notify(INotification notification)
        {
            var exe = Player;
            var args = notification.Type;
            
            ProcessStartInfo info = new ProcessStartInfo(){
                FileName = exe,
                Arguments = args,
            };  
            // Disposing frees only the process handle without waiting, so the player keeps running
            // on its own; the null check covers Start returning no process.
            Process.Start(info)?.Dispose();
        }
    }
}
