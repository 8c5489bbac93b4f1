/*
 * Registers the plugin with the host through export metadata, and on initialization throws if the
 * player executable at Notifier.Player is missing, so a broken install fails at load rather than
 * on the first notification.
 */
using Grabacr07.KanColleViewer.Composition;
using System;
using System.ComponentModel.Composition;
using System.IO;

namespace SoundNotifier
{
    [Export(typeof(IPlugin))]
    [ExportMetadata("Guid", "D5A18CF6-2E8A-4025-B9C9-E2A6BFDEF214")]
    [ExportMetadata("Title", "SoundNotifier")]
    [ExportMetadata("Description", "通知音を鳴らす")]
    [ExportMetadata("Version", "1.0.0")]
    [ExportMetadata("Author", "plugin-author")]
    class SoundNotifier : IPlugin
    {
        public void Initialize()
        {
            if(!File.Exists(Notifier.Player)) {
                throw new NotImplementedException("Player Not Found." + Notifier.Player);
            }
        }
    }
}
