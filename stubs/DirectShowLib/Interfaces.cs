// Stand-in for DirectShowLib-2005 (DirectShow.NET): the DirectShow types, enums and
// interfaces that DsPlayer's VideoPlayer uses, and nothing more. DirectShow itself, a Windows
// media framework with its filters and renderers, is not rebuilt: see FilterGraph.cs and
// Filters.cs for what stands in for it.
using System;

namespace DirectShowLib
{
    public enum FilterState
    {
        Stopped = 0,
        Paused = 1,
        Running = 2,
    }

    public enum PinDirection
    {
        Input = 0,
        Output = 1,
    }

    public enum OABool
    {
        False = 0,
        True = -1,
    }

    [Flags]
    public enum WindowStyle
    {
        Child = 0x40000000,
        ClipChildren = 0x02000000,
    }

    public enum WindowState
    {
        Hide = 0,
        ShowNormal = 1,
        ShowMinNoActive = 7,
        ForceMinimize = 11,
    }

    public enum EventCode
    {
        Complete = 0x01,
        UserAbort = 0x02,
        ErrorAbort = 0x03,
        VideoSizeChanged = 0x0A,
        DisplayChanged = 0x16,
        VMRRenderDeviceSet = 0x53,
    }

    public struct FilterInfo
    {
        public string achName;
        public IFilterGraph pGraph;
    }

    /// <summary>
    /// The stub has only the major and sub type fields. The library's AMMediaType also carries the
    /// format block and the sample fields.
    /// </summary>
    public class AMMediaType
    {
        public Guid majorType;
        public Guid subType;
    }

    public static class MediaType
    {
        public static readonly Guid Video = new Guid("73646976-0000-0010-8000-00AA00389B71");
        public static readonly Guid Audio = new Guid("73647561-0000-0010-8000-00AA00389B71");
        public static readonly Guid Stream = new Guid("E436EB83-524F-11CE-9F53-0020AF0BA770");
    }

    public static class DsUtils
    {
        /// <summary>The media types here hold no unmanaged memory.</summary>
        public static void FreeAMMediaType(AMMediaType mt)
        {
        }
    }

    /// <summary>
    /// The stub's interfaces are plain .NET interfaces holding only the members used here. The
    /// library's interfaces are COM imports with more methods, so a real COM object cannot be cast
    /// to these.
    /// </summary>
    public interface IBaseFilter
    {
        int Stop();
        int Pause();
        int Run(long tStart);
        int GetState(int dwMilliSecsTimeout, out FilterState filtState);
        int EnumPins(out IEnumPins ppEnum);
        int QueryFilterInfo(out FilterInfo pInfo);
        int GetClassID(out Guid pClassID);
    }

    public interface IPin
    {
        int ConnectedTo(out IPin ppPin);
        int QueryDirection(out PinDirection pPinDir);
        int EnumMediaTypes(out IEnumMediaTypes ppEnum);
    }

    public interface IEnumPins
    {
        int Next(int cPins, IPin[] ppPins, IntPtr pcFetched);
    }

    public interface IEnumMediaTypes
    {
        int Next(int cMediaTypes, AMMediaType[] ppMediaTypes, IntPtr pcFetched);
    }

    public interface IEnumFilters
    {
        int Next(int cFilters, IBaseFilter[] ppFilter, IntPtr pcFetched);
    }

    public interface IFilterGraph
    {
        int AddFilter(IBaseFilter pFilter, string pName);
        int RemoveFilter(IBaseFilter pFilter);
        int EnumFilters(out IEnumFilters ppEnum);
        int ConnectDirect(IPin ppinOut, IPin ppinIn, AMMediaType pmt);
        int Disconnect(IPin ppin);
    }

    public interface IGraphBuilder : IFilterGraph
    {
        int Connect(IPin ppinOut, IPin ppinIn);
        int RenderFile(string lpcwstrFile, string lpcwstrPlayList);
        int Abort();
    }

    public interface IMediaControl
    {
        int Run();
        int Pause();
        int Stop();
        int GetState(int msTimeout, out FilterState pfs);
    }

    public interface IMediaPosition
    {
        int get_Duration(out double plength);
        int get_CurrentPosition(out double pllTime);
        int put_CurrentPosition(double llTime);
        int get_Rate(out double pdRate);
        int put_Rate(double dRate);
    }

    public interface IMediaEventEx
    {
        int GetEvent(out EventCode lEventCode, out IntPtr lParam1, out IntPtr lParam2, int msTimeout);
        int SetNotifyWindow(IntPtr hwnd, int lMsg, IntPtr lInstanceData);
    }

    public interface IVideoFrameStep
    {
        int Step(int dwFrames, object pStepObject);
    }

    public interface IVideoWindow
    {
        int put_Owner(IntPtr owner);
        int put_WindowStyle(WindowStyle windowStyle);
        int put_MessageDrain(IntPtr drain);
        int put_Visible(OABool visible);
        int put_WindowState(WindowState windowState);
        int SetWindowPosition(int left, int top, int width, int height);
    }

    public interface IBasicVideo
    {
        int get_AvgTimePerFrame(out double pAvgTimePerFrame);
        int GetVideoSize(out int pWidth, out int pHeight);
        int SetSourcePosition(int left, int top, int width, int height);
        int SetDestinationPosition(int left, int top, int width, int height);
        int GetCurrentImage(ref int pBufferSize, IntPtr pDIBImage);
    }

    public interface IBasicAudio
    {
        int put_Volume(int lVolume);
        int get_Volume(out int plVolume);
    }

    public interface IFileSourceFilter
    {
        int Load(string pszFileName, AMMediaType pmt);
    }
}
