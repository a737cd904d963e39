// Stand-in for DirectShowLib-2005: the filters. Each filter has pins that link and unlink
// as DirectShow's do; the file facts come from ffprobe and the frames from ffmpeg
// (StubMedia.MediaFile). Nothing is drawn: a renderer keeps its window settings and hands out
// the current frame through IBasicVideo.GetCurrentImage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using StubMedia;

namespace DirectShowLib
{
    internal static class HResult
    {
        public const int S_OK = 0;
        public const int S_FALSE = 1;
        public const int E_FAIL = unchecked((int)0x80004005);
        public const int E_ABORT = unchecked((int)0x80004004);
        public const int E_INVALIDARG = unchecked((int)0x80070057);
        public const int VFW_E_ALREADY_CONNECTED = unchecked((int)0x80040204);
        public const int VFW_E_NO_ACCEPTABLE_TYPES = unchecked((int)0x80040207);
        public const int VFW_E_NOT_CONNECTED = unchecked((int)0x80040209);
        public const int VFW_E_UNKNOWN_FILE_TYPE = unchecked((int)0x80040240);
        public const int VFW_E_NOT_IN_GRAPH = unchecked((int)0x8004025F);
    }

    internal class Pin : IPin
    {
        public Pin(Filter owner, PinDirection direction, Guid majorType)
        {
            Owner = owner;
            Direction = direction;
            MajorType = majorType;
        }

        public Filter Owner { get; }
        public PinDirection Direction { get; }
        public Guid MajorType { get; }
        public Pin Connected { get; set; }

        public int ConnectedTo(out IPin ppPin)
        {
            ppPin = Connected;
            return Connected == null ? HResult.VFW_E_NOT_CONNECTED : HResult.S_OK;
        }

        public int QueryDirection(out PinDirection pPinDir)
        {
            pPinDir = Direction;
            return HResult.S_OK;
        }

        public int EnumMediaTypes(out IEnumMediaTypes ppEnum)
        {
            ppEnum = new Enumerator<AMMediaType>(new[] { new AMMediaType { majorType = MajorType } });
            return HResult.S_OK;
        }
    }

    internal class Enumerator<T> : IEnumPins, IEnumMediaTypes, IEnumFilters
    {
        private readonly T[] items;
        private int next;

        public Enumerator(IEnumerable<T> items)
        {
            this.items = items.ToArray();
        }

        private int Next(int count, Array result)
        {
            int fetched = 0;
            while (fetched < count && next < items.Length)
            {
                result.SetValue(items[next++], fetched++);
            }
            return fetched == count ? HResult.S_OK : HResult.S_FALSE;
        }

        public int Next(int cPins, IPin[] ppPins, IntPtr pcFetched) => Next(cPins, ppPins);
        public int Next(int cMediaTypes, AMMediaType[] ppMediaTypes, IntPtr pcFetched) => Next(cMediaTypes, ppMediaTypes);
        public int Next(int cFilters, IBaseFilter[] ppFilter, IntPtr pcFetched) => Next(cFilters, ppFilter);
    }

    /// <summary>A filter: pins, a name, and the state of the graph it is in.</summary>
    public abstract class Filter : IBaseFilter
    {
        internal readonly List<Pin> Pins = new List<Pin>();

        protected Filter(string name)
        {
            Name = name;
        }

        internal string Name { get; set; }
        internal FilterGraph Graph { get; set; }

        internal Pin Input => Pins.FirstOrDefault(p => p.Direction == PinDirection.Input);

        private protected Pin AddPin(PinDirection direction, Guid majorType)
        {
            var pin = new Pin(this, direction, majorType);
            Pins.Add(pin);
            return pin;
        }

        /// <summary>Whether the input pin takes what the output pin gives.</summary>
        internal virtual bool Accepts(Pin input, Pin output) => input.MajorType == output.MajorType;

        internal virtual void InputConnected(Pin input)
        {
        }

        /// <summary>The file of the source this filter's input comes from, following the chain up.</summary>
        internal virtual MediaFile SourceFile => Input?.Connected?.Owner.SourceFile;

        /// <summary>Whether the flip filter stands between the source and this filter.</summary>
        internal virtual bool Flipped => Input?.Connected?.Owner.Flipped ?? false;

        public int Stop() => HResult.S_OK;
        public int Pause() => HResult.S_OK;
        public int Run(long tStart) => HResult.S_OK;

        public int GetState(int dwMilliSecsTimeout, out FilterState filtState)
        {
            filtState = Graph?.State ?? FilterState.Stopped;
            return HResult.S_OK;
        }

        public int EnumPins(out IEnumPins ppEnum)
        {
            ppEnum = new Enumerator<IPin>(Pins);
            return HResult.S_OK;
        }

        public int QueryFilterInfo(out FilterInfo pInfo)
        {
            pInfo = new FilterInfo { achName = Name, pGraph = Graph };
            return HResult.S_OK;
        }

        public int GetClassID(out Guid pClassID)
        {
            pClassID = GetType().GUID;
            return HResult.S_OK;
        }
    }

    /// <summary>"File Source (Async.)": names the file; its output gives the file's bytes.</summary>
    public class AsyncReader : Filter, IFileSourceFilter
    {
        public AsyncReader() : base("File Source (Async.)")
        {
            AddPin(PinDirection.Output, MediaType.Stream);
        }

        internal MediaFile File { get; private set; }

        internal override MediaFile SourceFile => File;

        /// <summary>A file that ffprobe cannot read as video does not load.</summary>
        public int Load(string pszFileName, AMMediaType pmt)
        {
            File = MediaFile.Probe(pszFileName);
            return File == null ? HResult.VFW_E_UNKNOWN_FILE_TYPE : HResult.S_OK;
        }
    }

    /// <summary>
    /// "GDCL Mpeg-4 Demultiplexor": once its input is linked to a loaded source it has a video
    /// output and, only when the file has sound, an audio output after it.
    /// </summary>
    public class Mpeg4Demultiplexor : Filter
    {
        public Mpeg4Demultiplexor() : base("GDCL Mpeg-4 Demultiplexor")
        {
            AddPin(PinDirection.Input, MediaType.Stream);
        }

        internal override bool Accepts(Pin input, Pin output) => base.Accepts(input, output) && output.Owner.SourceFile != null;

        internal override void InputConnected(Pin input)
        {
            Pins.RemoveAll(p => p.Direction == PinDirection.Output && p.Connected == null);
            AddPin(PinDirection.Output, MediaType.Video);
            if (SourceFile.HasAudio)
            {
                AddPin(PinDirection.Output, MediaType.Audio);
            }
        }
    }

    /// <summary>"LAV Video Decoder": video in, video out.</summary>
    public class VideoDecoder : Filter
    {
        public VideoDecoder() : this("LAV Video Decoder")
        {
        }

        protected VideoDecoder(string name) : base(name)
        {
            AddPin(PinDirection.Input, MediaType.Video);
            AddPin(PinDirection.Output, MediaType.Video);
        }
    }

    /// <summary>"Image Effects (DsFilterJKC)": mirrors the picture left to right.</summary>
    public class FlipFilter : VideoDecoder
    {
        public FlipFilter() : base("Image Effects (DsFilterJKC)")
        {
        }

        internal override bool Flipped => !base.Flipped;
    }

    /// <summary>
    /// A video renderer: keeps its window settings and rectangles, and gives the frame at the
    /// graph's position. It draws nothing; a double click on its owner goes to the drain window.
    /// </summary>
    public abstract class VideoRendererFilter : Filter, IVideoWindow, IBasicVideo
    {
        private const int WM_LBUTTONDBLCLK = 0x0203;
        private Control owner;
        private IntPtr drain;

        protected VideoRendererFilter(string name) : base(name)
        {
            AddPin(PinDirection.Input, MediaType.Video);
        }

        internal WindowStyle Style { get; private set; }
        internal bool Visible { get; private set; }
        internal WindowState WindowState { get; private set; }
        internal System.Drawing.Rectangle WindowPosition { get; private set; }
        internal System.Drawing.Rectangle SourcePosition { get; private set; }
        internal System.Drawing.Rectangle DestinationPosition { get; private set; }

        public int put_Owner(IntPtr ownerHandle)
        {
            if (owner != null) owner.DoubleClick -= OwnerDoubleClick;
            owner = Control.FromHandle(ownerHandle);
            if (owner != null) owner.DoubleClick += OwnerDoubleClick;
            return HResult.S_OK;
        }

        /// <summary>user32's SendMessage does nothing under Mono: the drain's WndProc is called.</summary>
        private void OwnerDoubleClick(object sender, EventArgs e)
        {
            Control target = Control.FromHandle(drain);
            if (target == null || Graph == null) return; // a renderer taken out of its graph hears no more clicks
            var wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            wndProc.Invoke(target, new object[] { Message.Create(drain, WM_LBUTTONDBLCLK, IntPtr.Zero, IntPtr.Zero) });
        }

        public int put_WindowStyle(WindowStyle windowStyle)
        {
            Style = windowStyle;
            return HResult.S_OK;
        }

        public int put_MessageDrain(IntPtr drainHandle)
        {
            drain = drainHandle;
            return HResult.S_OK;
        }

        public int put_Visible(OABool visible)
        {
            Visible = visible != OABool.False;
            return HResult.S_OK;
        }

        public int put_WindowState(WindowState windowState)
        {
            WindowState = windowState;
            return HResult.S_OK;
        }

        public int SetWindowPosition(int left, int top, int width, int height)
        {
            WindowPosition = new System.Drawing.Rectangle(left, top, width, height);
            return HResult.S_OK;
        }

        public int get_AvgTimePerFrame(out double pAvgTimePerFrame)
        {
            MediaFile file = SourceFile;
            pAvgTimePerFrame = file != null && file.FrameRate > 0 ? 1 / file.FrameRate : 0;
            return file == null ? HResult.VFW_E_NOT_CONNECTED : HResult.S_OK;
        }

        public int GetVideoSize(out int pWidth, out int pHeight)
        {
            MediaFile file = SourceFile;
            pWidth = file?.Width ?? 0;
            pHeight = file?.Height ?? 0;
            return file == null ? HResult.VFW_E_NOT_CONNECTED : HResult.S_OK;
        }

        public int SetSourcePosition(int left, int top, int width, int height)
        {
            SourcePosition = new System.Drawing.Rectangle(left, top, width, height);
            return HResult.S_OK;
        }

        public int SetDestinationPosition(int left, int top, int width, int height)
        {
            DestinationPosition = new System.Drawing.Rectangle(left, top, width, height);
            return HResult.S_OK;
        }

        /// <summary>
        /// A packed DIB of the frame at the graph's position: a 40-byte BITMAPINFOHEADER, then
        /// bottom-up 24-bit rows padded to 4 bytes. With no buffer only the size is given.
        /// </summary>
        public int GetCurrentImage(ref int pBufferSize, IntPtr pDIBImage)
        {
            MediaFile file = SourceFile;
            if (file == null || Graph == null) return HResult.VFW_E_NOT_CONNECTED;
            int row = file.Width * 3, stride = (row + 3) & ~3;
            int size = 40 + stride * file.Height;
            if (pDIBImage == IntPtr.Zero)
            {
                pBufferSize = size;
                return HResult.S_OK;
            }
            if (pBufferSize < size) return HResult.E_INVALIDARG;
            byte[] frame = file.DecodeFrame(Graph.Position, "bgr24", Flipped);
            if (frame == null) return HResult.E_FAIL;

            var dib = new byte[size];
            int[] header = { 40, file.Width, file.Height };
            for (int i = 0; i < header.Length; i++) Array.Copy(BitConverter.GetBytes(header[i]), 0, dib, i * 4, 4);
            BitConverter.GetBytes((short)1).CopyTo(dib, 12);   // planes
            BitConverter.GetBytes((short)24).CopyTo(dib, 14);  // bits per pixel
            BitConverter.GetBytes(stride * file.Height).CopyTo(dib, 20);
            for (int y = 0; y < file.Height; y++)
            {
                Array.Copy(frame, y * row, dib, 40 + (file.Height - 1 - y) * stride, row);
            }
            Marshal.Copy(dib, 0, pDIBImage, size);
            pBufferSize = size;
            return HResult.S_OK;
        }
    }

    public class VideoMixingRenderer9 : VideoRendererFilter
    {
        public VideoMixingRenderer9() : base("Video Mixing Renderer 9")
        {
        }
    }

    public class VideoRendererDefault : VideoRendererFilter
    {
        public VideoRendererDefault() : base("Video Renderer")
        {
        }
    }

    public class VideoRenderer : VideoRendererFilter
    {
        public VideoRenderer() : base("Video Renderer")
        {
        }
    }

    public class VideoMixingRenderer : VideoRendererFilter
    {
        public VideoMixingRenderer() : base("Video Mixing Renderer")
        {
        }
    }

    /// <summary>"DirectSound Device": audio in; keeps its volume (hundredths of a dB).</summary>
    public class DSoundRender : Filter, IBasicAudio
    {
        private int volume;

        public DSoundRender() : base("DirectSound Device")
        {
            AddPin(PinDirection.Input, MediaType.Audio);
        }

        public int put_Volume(int lVolume)
        {
            if (lVolume < -10000 || lVolume > 0) return HResult.E_INVALIDARG;
            volume = lVolume;
            return HResult.S_OK;
        }

        public int get_Volume(out int plVolume)
        {
            plVolume = volume;
            return HResult.S_OK;
        }
    }

    /// <summary>Binds a device entry to a new instance of its filter.</summary>
    public class DsMoniker
    {
        private readonly Func<IBaseFilter> create;

        internal DsMoniker(Func<IBaseFilter> create)
        {
            this.create = create;
        }

        public int BindToObject(object pbc, object pmkToLeft, ref Guid riidResult, out object ppvResult)
        {
            ppvResult = create();
            return HResult.S_OK;
        }
    }

    /// <summary>The registered filters of a category, by friendly name.</summary>
    public class DsDevice
    {
        private static readonly Guid LegacyAmFilterCategory = new Guid("083863F1-70DE-11D0-BD40-00A0C911CE86");

        private DsDevice(string name, Func<IBaseFilter> create)
        {
            Name = name;
            Mon = new DsMoniker(create);
        }

        public string Name { get; }
        public DsMoniker Mon { get; }

        public static DsDevice[] GetDevicesOfCat(Guid filterCategory)
        {
            if (filterCategory != LegacyAmFilterCategory) return new DsDevice[0];
            return new[]
            {
                new DsDevice("File Source (Async.)", () => new AsyncReader()),
                new DsDevice("GDCL Mpeg-4 Demultiplexor", () => new Mpeg4Demultiplexor()),
                new DsDevice("LAV Video Decoder", () => new VideoDecoder()),
                new DsDevice("Image Effects (DsFilterJKC)", () => new FlipFilter()),
                new DsDevice("Video Renderer", () => new VideoRenderer()),
            };
        }
    }
}
