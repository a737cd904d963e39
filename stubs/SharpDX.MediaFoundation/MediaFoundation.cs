// Stand-in for SharpDX.MediaFoundation: Media Foundation is a Windows media framework, so this
// has only what MfThumbCreate calls. The source reader gets the file's facts from ffprobe and
// decodes the frame at its position with ffmpeg into RGB32 rows (StubMedia.MediaFile).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using StubMedia;

namespace SharpDX.MediaFoundation
{
    public static class MediaManager
    {
        public static void Startup(bool useLightVersion)
        {
        }

        public static void Shutdown()
        {
        }
    }

    public class MediaAttributeKey
    {
        public MediaAttributeKey(string guid)
        {
            Guid = new Guid(guid);
        }

        public Guid Guid { get; }
    }

    public class MediaAttributeKey<T> : MediaAttributeKey
    {
        public MediaAttributeKey(string guid) : base(guid)
        {
        }
    }

    public static class MediaTypeAttributeKeys
    {
        public static readonly MediaAttributeKey<Guid> MajorType = new MediaAttributeKey<Guid>("48EBA18E-F8C9-4687-BF11-0A74C9F96A8F");
        public static readonly MediaAttributeKey<Guid> Subtype = new MediaAttributeKey<Guid>("F7E34C9A-42E8-4714-B74B-CB29D72C35E5");
        public static readonly MediaAttributeKey<long> FrameSize = new MediaAttributeKey<long>("1652C33D-D6B2-4012-B834-72030849A37D");
        public static readonly MediaAttributeKey<int> DefaultStride = new MediaAttributeKey<int>("644B4E48-1E02-4516-B0EB-C01CA9D49AC6");
    }

    public static class SourceReaderAttributeKeys
    {
        public static readonly MediaAttributeKey<bool> EnableVideoProcessing = new MediaAttributeKey<bool>("FB394F3D-CCF1-42EE-BBB3-F9B845D5681D");
    }

    public static class PresentationDescriptionAttributeKeys
    {
        public static readonly MediaAttributeKey<long> Duration = new MediaAttributeKey<long>("6C990D33-BB8E-477A-8598-0D5D96FCD88A");
    }

    public static class MediaTypeGuids
    {
        public static readonly Guid Video = new Guid("73646976-0000-0010-8000-00AA00389B71");
    }

    public static class VideoFormatGuids
    {
        public static readonly Guid Rgb32 = new Guid("00000016-0000-0010-8000-00AA00389B71");
    }

    public enum SourceReaderIndex
    {
        FirstVideoStream = unchecked((int)0xFFFFFFFC),
        MediaSource = unchecked((int)0xFFFFFFFF),
    }

    [Flags]
    public enum SourceReaderControlFlags
    {
        None = 0,
    }

    [Flags]
    public enum SourceReaderFlags
    {
        None = 0,
        Endofstream = 2,
    }

    public class MediaAttributes : IDisposable
    {
        private readonly Dictionary<Guid, object> values = new Dictionary<Guid, object>();

        public MediaAttributes(int initialSize = 0)
        {
        }

        public void Set(Guid guidKey, object value) => values[guidKey] = value;

        public void Set<T>(MediaAttributeKey<T> guidKey, T value) => values[guidKey.Guid] = value;

        public T Get<T>(MediaAttributeKey<T> guidKey) => (T)values[guidKey.Guid];

        public void Dispose()
        {
        }
    }

    public class MediaType : MediaAttributes
    {
    }

    public class SourceReader : IDisposable
    {
        private const int MF_E_UNSUPPORTED_BYTESTREAM_TYPE = unchecked((int)0xC00D36C4);
        private readonly MediaFile file;
        private Guid subtype;
        private long position;

        public SourceReader(string url, MediaAttributes attributes)
        {
            file = MediaFile.Probe(url);
            if (file == null) throw new COMException("Unsupported byte stream: " + url, MF_E_UNSUPPORTED_BYTESTREAM_TYPE);
        }

        /// <summary>The frames are always given out as RGB32.</summary>
        public void SetCurrentMediaType(SourceReaderIndex streamIndex, MediaType mediaType)
        {
            subtype = mediaType.Get(MediaTypeAttributeKeys.Subtype);
        }

        public MediaType GetCurrentMediaType(SourceReaderIndex streamIndex)
        {
            var type = new MediaType();
            type.Set(MediaTypeAttributeKeys.MajorType, MediaTypeGuids.Video);
            type.Set(MediaTypeAttributeKeys.Subtype, subtype);
            type.Set(MediaTypeAttributeKeys.FrameSize, ((long)file.Width << 32) | (uint)file.Height);
            type.Set(MediaTypeAttributeKeys.DefaultStride, file.Width * 4);
            return type;
        }

        /// <summary>The duration in 100-ns units.</summary>
        public T GetPresentationAttribute<T>(SourceReaderIndex streamIndex, MediaAttributeKey<T> key)
        {
            return (T)(object)(long)(file.Duration * 10000000);
        }

        /// <summary>The position in 100-ns units.</summary>
        public void SetCurrentPosition(long time) => position = time;

        public Sample ReadSample(SourceReaderIndex streamIndex, SourceReaderControlFlags controlFlags,
            out int actualStreamIndex, out SourceReaderFlags streamFlags, out long timestamp)
        {
            actualStreamIndex = 0;
            timestamp = position;
            // As with Media Foundation's reader, no frame starts at or after the end of the stream.
            byte[] frame = position >= (long)(file.Duration * 10000000) ? null : file.DecodeFrame(position / 10000000d, "bgra", false);
            streamFlags = frame == null ? SourceReaderFlags.Endofstream : SourceReaderFlags.None;
            return frame == null ? null : new Sample(frame);
        }

        public void Dispose()
        {
        }
    }

    public class Sample : IDisposable
    {
        private readonly byte[] data;

        internal Sample(byte[] data)
        {
            this.data = data;
        }

        public MediaBuffer ConvertToContiguousBuffer() => new MediaBuffer(data);

        public void Dispose()
        {
        }
    }

    public class MediaBuffer : IDisposable
    {
        private readonly byte[] data;
        private GCHandle handle;

        internal MediaBuffer(byte[] data)
        {
            this.data = data;
        }

        public IntPtr Lock(out int maxLength, out int currentLength)
        {
            maxLength = currentLength = data.Length;
            if (!handle.IsAllocated) handle = GCHandle.Alloc(data, GCHandleType.Pinned);
            return handle.AddrOfPinnedObject();
        }

        public void Unlock()
        {
            if (handle.IsAllocated) handle.Free();
        }

        public void Dispose() => Unlock();
    }
}
