/*
 * Models the box tree of an MP4 or QuickTime file. Each class stands for one box kind, is named by
 * its four-letter code, and keeps its child boxes in typed lists. MOOV derives summary values
 * (codecs, frame size, duration, frame rate) in two steps. It first picks the video or audio track
 * by the handler subtype, then walks down through the first child at each level. Width, Height,
 * MediaLength and FrameRate are computed on first read and cached, so the Trak lists must be fully
 * filled before any of them is read. Each ToString prints one indented header line from the
 * inherited Level, Address and Size, then appends its children's dumps.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Text;

namespace ThumbCreate {
	public class MOOV : ATOM {
		/// <summary>
		/// -1 means not yet computed. The getters store 0 when there is no video track, and they
		/// never reset the cache if Trak changes later.
		/// </summary>
		private int width = -1;
		private int height = -1;
		private double mediaLength = -1;
		private double frameRate = -1;
		public List<MVHD> Mvhd { get; set; } = new List<MVHD>();
		public List<TRAK> Trak { get; set; } = new List<TRAK>();

		public MOOV() {
			Name = "moov";
		}

		/// <summary>
		/// Returns the first sample description string of the video track. It follows the first
		/// mdia, minf and stsd entries in turn. An empty list makes First throw, and any such
		/// exception gives an empty string, as does having no video track. The result is not
		/// cached.
		/// </summary>
		public string VideoCodec {
			get {
				try {
					int trakIndex = VideoTrak;
					if ( trakIndex >= 0 ) {
						return Trak[trakIndex].
							Mdia.First().
							Minf.First().
							Stsd.First().
							SampleDescription.First();
					}
					return string.Empty;
				} catch {
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// Same walk as VideoCodec, but starts from the last track whose handler subtype is "soun".
		/// </summary>
		public string AudioCodec {
			get {
				try {
					int trakIndex = AudioTrak;
					if ( trakIndex >= 0 ) {
						return Trak[trakIndex].
							Mdia.First().
							Minf.First().
							Stsd.First().
							SampleDescription.First();
					}
					return string.Empty;
				} catch {
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// The tkhd width is 16.16 fixed point, and the shift drops the fraction. For example,
		/// 0x07800000 &gt;&gt; 16 gives 0x0780, which is 1920. There is no catch here: a track with
		/// no tkhd makes First throw and leaves width at -1, so the next read tries again.
		/// </summary>
		public int Width {
			get {
				if ( width < 0 ) {
					int trakIndex = VideoTrak;
					if ( trakIndex >= 0 ) {
						TKHD tkhd = Trak[trakIndex].Tkhd.First();
						width = (int)( tkhd.Width >> 16 );
					} else {
						width = 0;
					}
				}
				return width;
			}
		}

		public int Height {
			get {
				if ( height < 0 ) {
					int trakIndex = VideoTrak;
					if ( trakIndex >= 0 ) {
						TKHD tkhd = Trak[trakIndex].Tkhd.First();
						height = (int)( tkhd.Height >> 16 );
					} else {
						height = 0;
					}
				}
				return height;
			}
		}

		/// <summary>
		/// Converts media-timescale units to seconds. A duration of 900000 at a timescale of 90000
		/// gives 10.0. A TimeScale of 0 gives Infinity, or NaN when Duration is also 0. Neither is
		/// below zero, so that value is cached.
		/// </summary>
		public double MediaLength {
			get {
				if ( mediaLength < 0 ) {
					int trakIndex = VideoTrak;
					if ( trakIndex >= 0 ) {
						MDHD mdhd = Trak[trakIndex].Mdia.First().Mdhd.First();
						mediaLength = (double)mdhd.Duration / mdhd.TimeScale;
					} else {
						mediaLength = 0;
					}
				}
				return mediaLength;
			}
		}

		/// <summary>
		/// Treats each stsz sample as one frame. 300 samples over a MediaLength of 10.0 gives 30.0.
		/// Reading MediaLength here fills its cache as a side effect.
		/// </summary>
		public double FrameRate {
			get {
				if ( frameRate < 0 ) {
					int trakIndex = VideoTrak;
					if ( trakIndex >= 0 ) {
						STSZ stsz = Trak[trakIndex].Mdia.First().Minf.First().Stbl.First().Stsz.First();
						frameRate = (double)stsz.SampleCount / MediaLength;
					} else {
						frameRate = 0;
					}
				}
				return frameRate;
			}
		}

		/// <summary>
		/// The break leaves only the innermost loop, and the scan goes on through every track. The
		/// result is therefore the last track with a "vide" handler under its mdia: if tracks 0 and
		/// 2 are both video, it returns 2. Handlers held in MINF.Hdlr are not checked. The search
		/// runs again on every read.
		/// </summary>
		private int VideoTrak {
			get {
				int vtrack = -1;
				for ( int i = 0; i < Trak.Count(); i++ ) {
					foreach ( var mdia in Trak[i].Mdia ) {
						foreach ( var hdlr in mdia.Hdlr ) {
							if ( hdlr.ComponentSubType == "vide" ) {
								vtrack = i;
								break;
							}
						}
					}
				}
				return vtrack;
			}
		}
		private int AudioTrak {
			get {
				int atrack = -1;
				for ( int i = 0; i < Trak.Count(); i++ ) {
					foreach ( var mdia in Trak[i].Mdia ) {
						foreach ( var hdlr in mdia.Hdlr ) {
							if ( hdlr.ComponentSubType == "soun" ) {
								atrack = i;
								break;
							}
						}
					}
				}
				return atrack;
			}
		}

		/// <summary>
		/// Prints movie-header children before track children, whatever their order in the file.
		/// </summary>
		public string ToString() {
			string margin = new string( ' ', Level );
			StringBuilder sb = new StringBuilder();
			sb.AppendLine( string.Format( margin + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size ) );
			for ( int i = 0 ; i < Mvhd.Count ; i++ ) {
				sb.Append( Mvhd[i].ToString() );
			}
			for ( int i = 0 ; i < Trak.Count ; i++ ) {
				sb.Append( Trak[i].ToString() );
			}
			return sb.ToString();
		}
	}

	/// <summary>
	/// Carries no parsed fields; the dump shows only its header line.
	/// </summary>
	public class MVHD : ATOM {
		public MVHD() {
			Name = "mvhd";
		}

		public string ToString() {
			string margin = new string( ' ', Level );
			StringBuilder sb = new StringBuilder();
			sb.AppendLine( string.Format( margin + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size ) );
			return sb.ToString();
		}
	}

	/// <summary>
	/// One track. MOOV reads its first tkhd for frame size and its mdia list to find the handler
	/// type.
	/// </summary>
	public class TRAK : ATOM {
		public List<TKHD> Tkhd { get; set; } = new List<TKHD>();
		public List<MDIA> Mdia { get; set; } = new List<MDIA>();

		public TRAK() {
			Name = "trak";
		}

		public string ToString() {
			string margin = new string( ' ', Level );
			StringBuilder sb = new StringBuilder();
			sb.AppendLine( string.Format( margin + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size ) );
			for ( int i = 0 ; i < Tkhd.Count ; i++ ) {
				sb.Append( Tkhd[i].ToString() );
			}
			for ( int i = 0 ; i < Mdia.Count ; i++ ) {
				sb.Append( Mdia[i].ToString() );
			}
			return sb.ToString();
		}
	}

	public class MDIA : ATOM {
		public List<MDHD> Mdhd { get; set; } = new List<MDHD>();
		public List<HDLR> Hdlr { get; set; } = new List<HDLR>();
		public List<MINF> Minf { get; set; } = new List<MINF>();

		public MDIA() {
			// The four-letter box code, as it shows up in the dump output.
			Name = "mdia";
		}

		/// <summary>
		/// Children are printed in a fixed order, mdhd, hdlr, then minf, not in their order in the
		/// file.
		/// </summary>
		public string ToString() {
			string margin = new string( ' ', Level );
			StringBuilder sb = new StringBuilder();
			sb.AppendLine( string.Format( margin + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size ) );
			for ( int i = 0 ; i < Mdhd.Count ; i++ ) {
				sb.Append( Mdhd[i].ToString() );
			}
			for ( int i = 0 ; i < Hdlr.Count ; i++ ) {
				sb.Append( Hdlr[i].ToString() );
			}
			for ( int i = 0 ; i < Minf.Count ; i++ ) {
				sb.Append( Minf[i].ToString() );
			}
			return sb.ToString();
		}
	}

	/// <summary>
	/// Width and Height hold the raw 16.16 fixed-point values, and MOOV shifts them to whole
	/// pixels.
	/// </summary>
	public class TKHD : ATOM {
		public TKHD() {
			Name = "tkhd";
		}
		public uint TrackId { get; set; }
		public ulong Duration { get; set; }
		public uint Width { get; set; }
		public uint Height { get; set; }

		public string ToString() {
			string margin = new string( ' ', Level );
			StringBuilder sb = new StringBuilder();
			sb.AppendLine( string.Format( margin + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size ) );
			sb.AppendLine( string.Format( margin + "  ├ TrackId: {0}", TrackId ) );
			sb.AppendLine( string.Format( margin + "  ├ Duration: {0}", Duration ) );
			sb.AppendLine( string.Format( margin + "  ├ Width: {0}", Width ) );
			sb.AppendLine( string.Format( margin + "  └ Height: {0}", Height ) );
			return sb.ToString();
		}
	}

	/// <summary>
	/// MOOV divides Duration by TimeScale to get seconds, so TimeScale is in ticks per second.
	/// </summary>
	public class MDHD : ATOM {
		public MDHD() {
			Name = "mdhd";
		}

		public uint TimeScale { get; set; }
		public ulong Duration { get; set; }

		public string ToString() {
			string margin = new string( ' ', Level );
			StringBuilder sb = new StringBuilder();
			sb.AppendLine( string.Format( margin + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size ) );
			sb.AppendLine( string.Format( margin + "  ├ TimeScale: {0}", TimeScale ) );
			sb.AppendLine( string.Format( margin + "  └ Duration: {0}", Duration ) );
			return sb.ToString();
		}
	}

	/// <summary>
	/// MOOV compares ComponentSubType ordinally with "vide" and "soun" to classify the track. Any
	/// other value, or null, matches neither.
	/// </summary>
	public class HDLR : ATOM {
		public HDLR() {
			Name = "hdlr";
		}
		public string ComponentType { get; set; }
		public string ComponentSubType { get; set; }

		public string ToString() {
			string margin = new string( ' ', Level );
			StringBuilder sb = new StringBuilder();
			sb.AppendLine( string.Format( margin + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size ) );
			sb.AppendLine( string.Format( margin + "  ├ ComponentType: {0}", ComponentType ) );
			sb.AppendLine( string.Format( margin + "  └ ComponentSubByte: {0}", ComponentSubType ) );
			return sb.ToString();
		}
	}

	/// <summary>
	/// MOOV reads the codec from this node's Stsd list, not from STBL, so an stsd box has to be
	/// stored here for VideoCodec and AudioCodec to find it.
	/// </summary>
	public class MINF : ATOM {
		public List<VMHD> Vmhd { get; set; } = new List<VMHD>();
		public List<SMHD> Smhd { get; set; } = new List<SMHD>();
		public List<DINF> Dinf { get; set; } = new List<DINF>();
		public List<STSD> Stsd { get; set; } = new List<STSD>();
		public List<STBL> Stbl { get; set; } = new List<STBL>();
		public List<HDLR> Hdlr { get; set; } = new List<HDLR>();

		public MINF() {
			Name = "minf";
		}

		public string ToString() {
			string margin = new string( ' ', Level );
			StringBuilder sb = new StringBuilder();
			sb.AppendLine( string.Format( margin + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size ) );
			foreach ( var vmhd in Vmhd ) {
				sb.Append( vmhd.ToString() );
			}
			foreach ( var smhd in Smhd ) {
				sb.Append( smhd.ToString() );
			}
			foreach ( var dinf in Dinf ) {
				sb.Append( dinf.ToString() );
			}
			foreach ( var stsd in Stsd ) {
				sb.Append( stsd.ToString() );
			}
			foreach ( var stbl in Stbl ) {
				sb.Append( stbl.ToString() );
			}
			foreach ( var hdlr in Hdlr ) {
				sb.Append( hdlr.ToString() );
			}
			return sb.ToString();
		}
	}

	public class VMHD : ATOM {
		public VMHD() {
			Name = "vmhd";
		}

		public string ToString() {
			string margin = new string( ' ', Level );
			StringBuilder sb = new StringBuilder();
			sb.AppendLine( string.Format( margin + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size ) );
			return sb.ToString();
		}
	}

	public class SMHD : ATOM {
		public SMHD() {
			Name = "smhd";
		}

		public string ToString() {
			string margin = new string( ' ', Level );
			StringBuilder sb = new StringBuilder();
			sb.AppendLine( string.Format( margin + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size ) );
			return sb.ToString();
		}
	}

	public class DINF : ATOM {
		public DINF() {
			Name = "dinf";
		}

		public string ToString() {
			string margin = new string( ' ', Level );
			StringBuilder sb = new StringBuilder();
			sb.AppendLine( string.Format( margin + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size ) );
			return sb.ToString();
		}
	}

	public class STBL : ATOM {
		public List<STTS> Stts { get; set; } = new List<STTS>();
		public List<STSZ> Stsz { get; set; } = new List<STSZ>();

		public STBL() {
			Name = "stbl";
		}

		/// <summary>
		/// Each child dump already ends in a newline, so AppendLine adds a blank line after each
		/// one.
		/// </summary>
		public string ToString() {
			string margin = new string( ' ', Level );
			StringBuilder sb = new StringBuilder();
			sb.AppendLine( string.Format( margin + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size ) );
			for ( int i = 0 ; i < Stts.Count ; i++ ) {
				sb.AppendLine( Stts[i].ToString() );
			}
			for ( int i = 0 ; i < Stsz.Count ; i++ ) {
				sb.AppendLine( Stsz[i].ToString() );
			}
			return sb.ToString();
		}
	}

	public class STSD : ATOM {
		public List<string> SampleDescription { get; set; } = new List<string>();

		public STSD() {
			Name = "stsd";
		}

		public string ToString() {
			string margin = new string( ' ', Level );
			StringBuilder sb = new StringBuilder();
			sb.AppendLine( string.Format( margin + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size ) );
			foreach ( var s in SampleDescription ) {
				sb.AppendLine( string.Format( margin + "  └ Codec: {0}", s ) );
			}
			return sb.ToString();
		}
	}

	/// <summary>
	/// SampleCount and SampleDuration are parallel lists read at the same index. SampleDuration
	/// needs at least as many entries as SampleCount, or the dump throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public class STTS : ATOM {
		public List<uint> SampleCount { get; set; } = new List<uint>();
		public List<uint> SampleDuration { get; set; } = new List<uint>();

		public STTS() {
			Name = "stts";
		}

		public string ToString() {
			string margin = new string( ' ', Level );
			StringBuilder sb = new StringBuilder();
			sb.AppendLine( string.Format( margin + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size ) );
			for ( int i = 0 ; i < SampleCount.Count() ; i++ ) {
				sb.AppendLine( string.Format( margin + " ├ TimeScale: {0}", SampleCount[i] ) );
				sb.AppendLine( string.Format( margin + " └ Duration: {0}", SampleDuration[i] ) );
			}
			return sb.ToString();
		}
	}

	/// <summary>
	/// MOOV.FrameRate reads SampleCount. The SampleSizes list is held but not printed by the dump.
	/// </summary>
	public class STSZ : ATOM {
		public List<uint> SampleSizes { get; set; } = new List<uint>();

		public STSZ() {
			Name = "stsz";
		}

		public uint SampleSize { get; set; }
		public uint SampleCount { get; set; }

		public string ToString() {
			string margin = new string( ' ', Level );
			StringBuilder sb = new StringBuilder();
			sb.AppendLine( string.Format( margin + " {0}  Addr: 0x{1:X8}  Size: {2}", Name, Address, Size ) );
			sb.AppendLine( string.Format( margin + "  └ SampleSize: {0}", SampleSize ) );
			return sb.ToString();
		}
	}
}
