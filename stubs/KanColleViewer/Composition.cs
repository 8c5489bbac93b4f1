// Stand-in for KanColleViewer's plugin interfaces: only the members that SoundNotifier uses.
// The host provides the real ones at run time.
namespace Grabacr07.KanColleViewer.Composition
{
    public interface IPlugin
    {
        void Initialize();
    }

    public interface INotifier
    {
        void Notify(INotification notification);
    }

    public interface INotification
    {
        string Type { get; }
    }
}
