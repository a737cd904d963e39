// Stand-in for the MediaInfo library's .NET wrapper: only what DsPlayer's Render.Load asks
// (the video frame rate), answered from ffprobe through StubMedia.MediaFile.
using System;
using System.Globalization;
using StubMedia;

namespace MediaInfo
{
    public enum StreamKind
    {
        General,
        Video,
        Audio,
    }

    public class MediaInfo : IDisposable
    {
        private MediaFile file;

        /// <summary>Returns 1 when the file holds a video stream, else 0.</summary>
        public int Open(string fileName)
        {
            file = MediaFile.Probe(fileName);
            return file == null ? 0 : 1;
        }

        /// <summary>"FrameRate" of the first video stream as an invariant decimal; "" otherwise.</summary>
        public string Get(StreamKind streamKind, int streamNumber, string parameter)
        {
            if (file == null || streamKind != StreamKind.Video || streamNumber != 0 || parameter != "FrameRate")
                return string.Empty;
            return file.FrameRate.ToString("0.000", CultureInfo.InvariantCulture);
        }

        public void Close() => file = null;

        public void Dispose() => Close();
    }
}
