// Stand-in for QuartzTypeLib, the interop that Windows makes from quartz.dll's type library:
// only the interfaces and members DsPlayer's QTLP calls, enough to compile. QTLP creates the
// filter graph by CLSID through COM, which Mono lacks, so nothing here is ever instantiated.
namespace QuartzTypeLib
{
    public interface IMediaControl
    {
        void Run();
        void Pause();
        void Stop();
        void GetState(int msTimeout, out int pfs);
        void RenderFile(string strFilename);
    }

    public interface IMediaEventEx
    {
        void SetNotifyWindow(int hwnd, int lMsg, int lInstanceData);
    }

    public interface IMediaPosition
    {
        double Duration { get; }
        double CurrentPosition { get; set; }
        double Rate { get; set; }
    }

    public interface IVideoWindow
    {
        int Owner { get; set; }
        int WindowStyle { get; set; }
        int MessageDrain { get; set; }
        int Visible { get; set; }
        void SetWindowForeground(int focus);
        void SetWindowPosition(int left, int top, int width, int height);
    }

    public interface IBasicVideo
    {
        double AvgTimePerFrame { get; }
        void GetVideoSize(out int pWidth, out int pHeight);
        void SetSourcePosition(int left, int top, int width, int height);
        void SetDestinationPosition(int left, int top, int width, int height);
    }

    public interface IBasicAudio
    {
        int Volume { get; set; }
    }

    /// <summary>The filter graph manager coclass (CLSID E436EBB3-524F-11CE-9F53-0020AF0BA770).</summary>
    public interface FilgraphManager : IMediaControl
    {
    }
}
