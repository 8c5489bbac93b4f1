// Stand-in for KanColleViewer, the host: composes the plugins in a folder with MEF,
// initializes them, then sends each notifier one notification per further argument.
// Usage: KanColleViewer.exe PLUGIN_FOLDER [TYPE...]
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;

namespace Grabacr07.KanColleViewer.Composition
{
    class Program
    {
        class Notification : INotification
        {
            public string Type { get; set; }
        }

        static int Main(string[] args)
        {
            var container = new CompositionContainer(new DirectoryCatalog(Path.GetFullPath(args[0])));
            try
            {
                foreach (var plugin in container.GetExportedValues<IPlugin>())
                {
                    plugin.Initialize();
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
            var notifiers = container.GetExportedValues<INotifier>();
            foreach (var type in args.Skip(1))
            {
                foreach (var notifier in notifiers)
                {
                    notifier.Notify(new Notification { Type = type });
                }
            }
            return 0;
        }
    }
}
