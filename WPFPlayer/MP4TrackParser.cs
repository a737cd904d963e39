/*
 * Holds an in-memory tree of MP4 boxes, from moov down to the sample tables, where each box keeps
 * its children in typed lists, and derives basic stream facts from that tree. MOOV picks the video
 * or audio track by scanning every track's hdlr subtype. It then follows the first mdia, minf and
 * stsd or stbl entries to get the codec name, picture size, duration and sample count. Width,
 * Height, MediaLength and FrameRate are worked out on first read and cached, so the tree must be
 * filled before they are read. Each ToString prints its box and its children, indented by Level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace WPFPlayer
{
    public class MOOV : ATOM

    {
        /// <summary>
        /// Both lists start empty. With no tracks, every derived property below falls back to an
        /// empty string or 0.
        /// </summary>
        public List<MVHD> Mvhd { get; set; } = new List<MVHD>();
        public List<TRAK> Trak { get; set; } = new List<TRAK>();

        public MOOV()
        {
            Name = "moov";
        }

        /// <summary>
        /// Returns the first sample description in the first stsd of the video track's first minf.
        /// Any empty list along that path makes First throw InvalidOperationException. The catch
        /// turns that, or any other exception, into an empty string, which is also the result when
        /// there is no video track.
        /// </summary>
        public string VideoCodec
        {
            get
            {
                try
                {
                    int track = VideoTrak;
                    if (track >= 0)
                    {
                        var stsd = Trak[track].Mdia.First().Minf.First().Stsd.First();
                        return stsd.SampleDescription.First();
                    }
                    return string.Empty;
                } catch
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Follows the same path as VideoCodec, applied to the track chosen by AudioTrak.
        /// </summary>
        public string AudioCodec
        {
            get
            {
                try
                {
                    int track = AudioTrak;
                    if (track >= 0)
                    {
                        var stsd = Trak[track].Mdia.First().Minf.First().Stsd.First();
                        return stsd.SampleDescription.First();
                    }
                    return string.Empty;
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// The value -1 marks "not yet computed". After the first read the field holds the result,
        /// including 0 when there is no video track, and it is not recomputed even if Trak changes
        /// later.
        /// </summary>
        int width = -1;
        public int Width
        {
            get
            {
                if (width < 0)
                {
                    var track = VideoTrak;
                    if (track >= 0)
                    {
                        var tkhd = Trak[track].Tkhd.First();
                        // The raw value is treated as 16.16 fixed point, so the shift keeps the
                        // integer part: a stored 125829120 (1920 << 16) gives 1920. Unlike the
                        // codec properties, this getter has no catch, so an empty Tkhd list throws
                        // here.
                        width = (int)(tkhd.Width >> 16);
                    }
                    else
                    {
                        width = 0;
                    }
                }
                return width;
            }
        }

        int height = -1;
        public int Height
        {
            get
            {
                if (height < 0)
                {
                    var track = VideoTrak;
                    if (track >= 0)
                    {
                        var tkhd = Trak[track].Tkhd.First();
                        height = (int)(tkhd.Height >> 16);
                    }
                    else
                    {
                        height = 0;
                    }
                }
                return height;
            }
        }

        double mediaLength = -1.0;
        public double MediaLength
        {
            get
            {
                if (mediaLength < 0)
                {
                    var track = VideoTrak;
                    if (track >= 0)
                    {
                        var mdhd = Trak[track].Mdia.First().Mdhd.First();
                        // Duration is counted in TimeScale units per second, so 900000 / 90000
                        // gives 10.0 seconds. The division is done in double, so a TimeScale of 0
                        // yields Infinity or NaN instead of throwing. A NaN result stays cached
                        // because NaN < 0 is false.
                        mediaLength = (double)mdhd.Duration / mdhd.TimeScale;
                    }
                    else
                    {
                        mediaLength = 0;
                    }
                }
                return mediaLength;
            }
        }

        double frameRate = -1.0;
        public double FrameRate
        {
            get
            {
                if (frameRate < 0)
                {
                    var track = VideoTrak;
                    if (track >= 0)
                    {
                        var stsz = Trak[track].Mdia.First().Minf.First().Stbl.First().Stsz.First();
                        // Sample count divided by seconds gives frames per second: 300 samples
                        // over a MediaLength of 10.0 s give 30.0. Reading MediaLength here also
                        // fills its cache. A MediaLength of 0 gives Infinity, or NaN when the
                        // sample count is also 0.
                        frameRate = stsz.SampleCount / MediaLength;
                    }
                    else
                    {
                        frameRate = 0;
                    }
                }
                return frameRate;
            }
        }


        /// <summary>
        /// Scans every track and every hdlr under every mdia, and is recomputed on each call. The
        /// result is the index of the last track whose subtype is "vide", or -1 if none matches.
        /// The callers check for a negative index before indexing Trak.
        /// </summary>
        int VideoTrak
        {
            get
            {
                int videoTrak = -1;
                for ( int i = 0; i < Trak.Count(); i++)
                {
                    foreach (MDIA mdia in Trak[i].Mdia)
                    {
                        foreach (HDLR hdlr in mdia.Hdlr)
                        {
                            if (hdlr.ComponentSubType == "vide")
                            {
                                videoTrak = i;
                                // This break leaves only the hdlr loop while the mdia and track
                                // loops continue, which is why a later video track overrides an
                                // earlier one.
                                break;
                            }
                        }
                    }
                }
                return videoTrak;
            }
        }

        /// <summary>
        /// Uses the same scan as VideoTrak with the subtype "soun", returning the last matching
        /// index or -1.
        /// </summary>
        int AudioTrak
        {
            get
            {
                int audioTrak = -1;
                for (int i = 0; i < Trak.Count(); i++)
                {
                    foreach (MDIA mdia in Trak[i].Mdia)
                    {
                        foreach (HDLR hdlr in mdia.Hdlr)
                        {
                            if (hdlr.ComponentSubType == "soun")
                            {
                                audioTrak = i;
                                break;
                            }
                        }
                    }
                }
                return audioTrak;
            }
        }


        /// <summary>
        /// This method is declared without override, so it hides the inherited ToString. It runs
        /// only when called on a MOOV-typed expression; calls through ATOM or object use their own
        /// version. The child calls below go through the list element types, so each child's own
        /// version is the one picked.
        /// </summary>
        public string ToString()
        {
            string pad = new string(' ', Level);
            var sb = new StringBuilder();
            // This header line is shared by every box type: Level spaces of indent, then the name,
            // the address as eight hex digits and the size. For example, Level 2 gives "   trak
            // Addr: 0x0000002C  Size: 512".
            sb.AppendLine(String.Format(pad + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size));
            for (int i = 0; i < Mvhd.Count; i++)
            {
                sb.Append(Mvhd[i].ToString());
            }
            for (int i = 0; i < Trak.Count; i++)
            {
                sb.Append(Trak[i].ToString());
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// Keeps only the fields common to all boxes, and its ToString prints just the header line.
    /// </summary>
    public class MVHD : ATOM

    {
        public MVHD()
        {
            Name = "mvhd";
        }

        public string ToString()
        {
            string pad = new string(' ', Level);
            var sb = new StringBuilder();
            sb.AppendLine(String.Format(pad + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size));
            return sb.ToString();
        }
    }

    public class TRAK : ATOM

    {
        public List<TKHD> Tkhd { get; set; } = new List<TKHD>();
        public List<MDIA> Mdia { get; set; } = new List<MDIA>();

        public TRAK()
        {
            Name = "trak";
        }

        public string ToString()
        {
            string pad = new string(' ', Level);
            var sb = new StringBuilder();
            sb.AppendLine(String.Format(pad + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size));
            for (int i = 0; i < Tkhd.Count; i++)
            {
                sb.Append(Tkhd[i].ToString());
            }
            for (int i = 0; i < Mdia.Count; i++)
            {
                sb.Append(Mdia[i].ToString());
            }
            return sb.ToString();
        }
    }

    public class MDIA : ATOM

    {
        public List<MDHD> Mdhd { get; set; } = new List<MDHD>();
        public List<HDLR> Hdlr { get; set; } = new List<HDLR>();
        public List<MINF> Minf { get; set; } = new List<MINF>();


        public MDIA()
        {
            Name = "mdia";
        }

        public string ToString()
        {
            string pad = new string(' ', Level);
            var sb = new StringBuilder();
            sb.AppendLine(String.Format(pad + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size));
            for (int i = 0; i < Mdhd.Count; i++)
            {
                sb.Append(Mdhd[i].ToString());
            }
            for (int i = 0; i < Hdlr.Count; i++)
            {
                sb.Append(Hdlr[i].ToString());
            }
            for (int i = 0; i < Minf.Count; i++)
            {
                sb.Append(Minf[i].ToString());
            }
            return sb.ToString();
        }
    }

    public class TKHD : ATOM

    {
        public TKHD()
        {
            Name = "tkhd";
        }

        public UInt32 TrackId      {get;set;}
		public UInt64 Duration     {get;set;}
        /// <summary>
        /// Width and Height are stored as read. MOOV.Width and MOOV.Height shift them right by 16
        /// to get pixels, while ToString prints the raw values.
        /// </summary>
        public UInt32 Width      { get; set; }
        public UInt32 Height      { get; set; }

        public string ToString()
        {
            string pad = new string(' ', Level);
            var sb = new StringBuilder();
            sb.AppendLine(String.Format(pad + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size));
            sb.AppendLine(String.Format(pad + "  ├ TrackId: {0}", TrackId));
            sb.AppendLine(String.Format(pad + "  ├ Duration: {0}", Duration));
            sb.AppendLine(String.Format(pad + "  ├ Width: {0}", Width));
            sb.AppendLine(String.Format(pad + "  └ Height: {0}", Height));
            return sb.ToString();
        }
    }

    public class MDHD : ATOM

    {
        public MDHD()
        {
            Name = "mdhd";
        }

        /// <summary>
        /// TimeScale is the number of Duration units per second; MOOV.MediaLength divides Duration
        /// by it.
        /// </summary>
        public UInt32 TimeScale     {get;set;}
		public UInt64 Duration      {get;set;}

        public string ToString()
        {
            string pad = new string(' ', Level);
            var sb = new StringBuilder();
            sb.AppendLine(String.Format(pad + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size));
            sb.AppendLine(String.Format(pad + "  ├ TimeScale: {0}", TimeScale));
            sb.AppendLine(String.Format(pad + "  └ Duration: {0}", Duration));
            return sb.ToString();
        }
    }


    public class HDLR : ATOM

    {
        public HDLR()
        {
            Name = "hdlr";
        }

        public string ComponentType { get; set; }
        /// <summary>
        /// MOOV compares this with "vide" and "soun" using ordinal string equality to find the
        /// video and audio tracks.
        /// </summary>
        public string ComponentSubType { get; set; }

        public string ToString()
        {
            string pad = new string(' ', Level);
            var sb = new StringBuilder();
            sb.AppendLine(String.Format(pad + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size));
            sb.AppendLine(String.Format(pad + "  ├ ComponentType: {0}", ComponentType));
            sb.AppendLine(String.Format(pad + "  └ ComponentSubByte: {0}", ComponentSubType));
            return sb.ToString();
        }
    }


    public class MINF : ATOM

    {
        public List<VMHD> Vmhd { get; set; } = new List<VMHD>();
        public List<SMHD> Smhd { get; set; } = new List<SMHD>();
        public List<DINF> Dinf { get; set; } = new List<DINF>();
        /// <summary>
        /// The codec properties in MOOV read the stsd from this list, not from an STBL. A tree that
        /// holds stsd only under stbl therefore leaves VideoCodec and AudioCodec empty.
        /// </summary>
        public List<STSD> Stsd { get; set; } = new List<STSD>();
        public List<STBL> Stbl { get; set; } = new List<STBL>();
        public List<HDLR> Hdlr { get; set; } = new List<HDLR>();


        public MINF()
        {
            Name = "minf";
        }

        public string ToString()
        {
            string pad = new string(' ', Level);
            var sb = new StringBuilder();
            sb.AppendLine(String.Format(pad + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size));
            foreach (var elm in Vmhd)
            {
                sb.Append(elm.ToString());
            }
            foreach (var elm in Smhd)
            {
                sb.Append(elm.ToString());
            }
            foreach (var elm in Dinf)
            {
                sb.Append(elm.ToString());
            }
            foreach (var elm in Stsd)
            {
                sb.Append(elm.ToString());
            }
            foreach (var elm in Stbl)
            {
                sb.Append(elm.ToString());
            }
            foreach (var elm in Hdlr)
            {
                sb.Append(elm.ToString());
            }
            return sb.ToString();
        }
    }


    public class VMHD : ATOM

    {
        public VMHD()
        {
            Name = "vmhd";
        }

        public string ToString()
        {
            string pad = new string(' ', Level);
            var sb = new StringBuilder();
            sb.AppendLine(String.Format(pad + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size));
            return sb.ToString();
        }
    }

    public class SMHD : ATOM

    {
        public SMHD()
        {
            Name = "smhd";
        }

        public string ToString()
        {
            string pad = new string(' ', Level);
            var sb = new StringBuilder();
            sb.AppendLine(String.Format(pad + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size));
            return sb.ToString();
        }
    }

    public class DINF : ATOM

    {
        public DINF()
        {
            Name = "dinf";
        }

        public string ToString()
        {
            string pad = new string(' ', Level);
            var sb = new StringBuilder();
            sb.AppendLine(String.Format(pad + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size));
            return sb.ToString();
        }
    }

    public class STBL : ATOM

    {
        public List<STTS> Stts { get; set; } = new List<STTS>();
        public List<STSZ> Stsz { get; set; } = new List<STSZ>();

        public STBL()
        {
            Name = "stbl";
        }

        public string ToString()
        {
            string pad = new string(' ', Level);
            var sb = new StringBuilder();
            sb.AppendLine(String.Format(pad + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size));
            for (int i = 0; i < Stts.Count; i++)
            {
                // The child strings already end with a line break, so AppendLine leaves an empty
                // line after each stts and stsz block.
                sb.AppendLine(Stts[i].ToString());
            }
            for (int i = 0; i < Stsz.Count; i++)
            {
                sb.AppendLine(Stsz[i].ToString());
            }
            return sb.ToString();
        }
    }

    public class STSD : ATOM
    {
        /// <summary>
        /// MOOV uses only the first entry as the codec name, while ToString prints every entry.
        /// </summary>
        public List<string> SampleDescription { get; set; } = new List<string>();

        public STSD()
        {
            Name = "stsd";
        }

        public string ToString()
        {
            string pad = new string(' ', Level);
            var sb = new StringBuilder();
            sb.AppendLine(String.Format(pad + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size));
            foreach (var sampleDesc in SampleDescription)
            {
                sb.AppendLine(String.Format(pad + "  └ Codec: {0}", sampleDesc));
            }
            return sb.ToString();
        }
    }

    public class STTS : ATOM
    {
        public List<UInt32> SampleCount { get; set; } = new List<uint>();
        public List<UInt32> SampleDuration { get; set; } = new List<uint>();

        public STTS()
        {
            Name = "stts";
        }

        public string ToString()
        {
            string pad = new string(' ', Level);
            var sb = new StringBuilder();
            sb.AppendLine(String.Format(pad + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size));
            // SampleDuration must hold at least as many entries as SampleCount, or the indexing
            // below throws ArgumentOutOfRangeException.
            for (int i = 0; i < SampleCount.Count(); i++)
            {
                sb.AppendLine(String.Format(pad + " ├ TimeScale: {0}", SampleCount[i]));
                sb.AppendLine(String.Format(pad + " └ Duration: {0}", SampleDuration[i]));
            }
            return sb.ToString();
        }
    }

    public class STSZ : ATOM
    {
        public UInt32 SampleSize { get; set; } = 0;
        /// <summary>
        /// MOOV.FrameRate uses this as the frame count of the video track.
        /// </summary>
        public UInt32 SampleCount { get; set; } = 0;
        public List<UInt32> SampleSizes { get; set; } = new List<uint>();

        public STSZ()
        {
            Name = "stsz";
        }

        /// <summary>
        /// Prints only SampleSize, leaving SampleCount and the SampleSizes list out of the dump.
        /// </summary>
        public string ToString()
        {
            string pad = new string(' ', Level);
            var sb = new StringBuilder();
            sb.AppendLine(String.Format(pad + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size));
            sb.AppendLine(String.Format(pad + "  └ SampleSize: {0}", SampleSize));
            return sb.ToString();
        }
    }

}
