// Stand-in for DirectShowLib-2005: the filter graph manager. It links the stand-in
// filters and keeps a clock: the position moves with real time times the rate while running and
// stops at the duration of the longest loaded file.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace DirectShowLib
{
    public class FilterGraph : IGraphBuilder, IMediaControl, IMediaPosition, IMediaEventEx, IVideoFrameStep
    {
        private readonly List<Filter> filters = new List<Filter>();
        private readonly Stopwatch clock = new Stopwatch();
        private double basePosition;
        private double rate = 1;

        internal FilterState State { get; private set; } = FilterState.Stopped;

        internal double Duration => filters.OfType<AsyncReader>().Where(s => s.File != null).Select(s => s.File.Duration).DefaultIfEmpty(0).Max();

        internal double Position => Math.Min(Duration, basePosition + (State == FilterState.Running ? clock.Elapsed.TotalSeconds * rate : 0));

        private void Rebase(double position)
        {
            basePosition = Math.Max(0, Math.Min(Duration, position));
            clock.Restart();
        }

        public int AddFilter(IBaseFilter pFilter, string pName)
        {
            // The stub accepts only its own Filter classes and refuses a filter that is already in
            // a graph, while DirectShow takes any IBaseFilter. DirectShow also makes up a unique
            // name when the given one is missing or clashes; the stub does not.
            if (!(pFilter is Filter filter)) return HResult.E_INVALIDARG;
            if (filter.Graph != null) return HResult.E_INVALIDARG;
            filter.Graph = this;
            if (!string.IsNullOrEmpty(pName)) filter.Name = pName;
            filters.Add(filter);
            return HResult.S_OK;
        }

        public int RemoveFilter(IBaseFilter pFilter)
        {
            if (!(pFilter is Filter filter) || !filters.Remove(filter)) return HResult.E_INVALIDARG;
            foreach (Pin pin in filter.Pins) Disconnect(pin);
            filter.Graph = null;
            return HResult.S_OK;
        }

        public int EnumFilters(out IEnumFilters ppEnum)
        {
            ppEnum = new Enumerator<IBaseFilter>(filters);
            return HResult.S_OK;
        }

        public int ConnectDirect(IPin ppinOut, IPin ppinIn, AMMediaType pmt)
        {
            if (!(ppinOut is Pin output) || !(ppinIn is Pin input)
                || output.Direction != PinDirection.Output || input.Direction != PinDirection.Input)
                return HResult.E_INVALIDARG;
            if (output.Owner.Graph != this || input.Owner.Graph != this) return HResult.VFW_E_NOT_IN_GRAPH;
            if (output.Connected != null || input.Connected != null) return HResult.VFW_E_ALREADY_CONNECTED;
            if (!input.Owner.Accepts(input, output)) return HResult.VFW_E_NO_ACCEPTABLE_TYPES;
            output.Connected = input;
            input.Connected = output;
            input.Owner.InputConnected(input);
            return HResult.S_OK;
        }

        /// <summary>No filters are inserted between the pins.</summary>
        public int Connect(IPin ppinOut, IPin ppinIn) => ConnectDirect(ppinOut, ppinIn, null);

        public int Disconnect(IPin ppin)
        {
            if (!(ppin is Pin pin)) return HResult.E_INVALIDARG;
            if (pin.Connected == null) return HResult.S_FALSE;
            pin.Connected.Connected = null;
            pin.Connected = null;
            return HResult.S_OK;
        }

        /// <summary>Source, demultiplexer, decoder, renderer and, with sound, the audio renderer.</summary>
        public int RenderFile(string lpcwstrFile, string lpcwstrPlayList)
        {
            var source = new AsyncReader();
            int hr = AddFilter(source, lpcwstrFile);
            if (hr == 0) hr = source.Load(lpcwstrFile, null);
            if (hr != 0) return hr;
            Filter[] chain = { source, new Mpeg4Demultiplexor(), new VideoDecoder(), new VideoMixingRenderer9() };
            for (int i = 1; i < chain.Length && hr == 0; i++)
            {
                AddFilter(chain[i], null);
                hr = Connect(chain[i - 1].Pins.First(p => p.Direction == PinDirection.Output && p.Connected == null), chain[i].Input);
            }
            Pin audio = chain[1].Pins.FirstOrDefault(p => p.MajorType == MediaType.Audio);
            if (hr == 0 && audio != null)
            {
                var sound = new DSoundRender();
                AddFilter(sound, null);
                hr = Connect(audio, sound.Input);
            }
            return hr;
        }

        public int Abort() => HResult.S_OK;

        public int Run()
        {
            if (State != FilterState.Running)
            {
                Rebase(Position);
                State = FilterState.Running;
            }
            return HResult.S_OK;
        }

        public int Pause()
        {
            Rebase(Position);
            State = FilterState.Paused;
            return HResult.S_OK;
        }

        public int Stop()
        {
            Rebase(Position);
            State = FilterState.Stopped;
            return HResult.S_OK;
        }

        public int GetState(int msTimeout, out FilterState pfs)
        {
            pfs = State;
            return HResult.S_OK;
        }

        public int get_Duration(out double plength)
        {
            plength = Duration;
            return HResult.S_OK;
        }

        public int get_CurrentPosition(out double pllTime)
        {
            pllTime = Position;
            return HResult.S_OK;
        }

        public int put_CurrentPosition(double llTime)
        {
            Rebase(llTime);
            return HResult.S_OK;
        }

        public int get_Rate(out double pdRate)
        {
            pdRate = rate;
            return HResult.S_OK;
        }

        public int put_Rate(double dRate)
        {
            if (dRate <= 0) return HResult.E_INVALIDARG;
            Rebase(Position);
            rate = dRate;
            return HResult.S_OK;
        }

        /// <summary>No event is ever pending.</summary>
        public int GetEvent(out EventCode lEventCode, out IntPtr lParam1, out IntPtr lParam2, int msTimeout)
        {
            // Unlike DirectShow, no completion event is queued at the end of the file. The
            // position just stops at the duration while the state stays Running.
            lEventCode = 0;
            lParam1 = lParam2 = IntPtr.Zero;
            return HResult.E_ABORT;
        }

        public int SetNotifyWindow(IntPtr hwnd, int lMsg, IntPtr lInstanceData) => HResult.S_OK;

        /// <summary>Moves the given number of frames on and pauses there.</summary>
        public int Step(int dwFrames, object pStepObject)
        {
            // The step happens at once and sends no step-complete event, whereas DirectShow steps
            // asynchronously.
            double fps = filters.OfType<AsyncReader>().Where(s => s.File != null).Select(s => s.File.FrameRate).FirstOrDefault();
            if (fps <= 0) return HResult.E_FAIL;
            Rebase(Position + dwFrames / fps);
            State = FilterState.Paused;
            return HResult.S_OK;
        }
    }
}
