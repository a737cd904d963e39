/*
 * Reads an MP4-style file box by box to gather its movie header, track layout, timing and sample
 * tables. It then exposes width, height, frame rate, length and codec codes from the collected
 * MOOV tree, together with a text log. All the work happens in the constructor: it scans byte by
 * byte for the ftyp box, logs its brand, then walks every later box in one flat loop. Container
 * boxes have only their 8-byte header read, so the next pass lands on their first child, while
 * leaf boxes are read or skipped by their size. Nesting is rebuilt from file order by attaching
 * each box to the most recently created container through Last().
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace WPFPlayer
{
  public class MP4BoxRead
  {
    /// <summary>
    /// Root of the parsed tree: every recognised box is stored under it, and the public properties
    /// read from it, so they reflect whatever was gathered before parsing stopped.
    /// </summary>
    private readonly MOOV  moov = new MOOV();

    /// <summary>
    /// Parses the whole file on construction; callers read the results from the properties and Logs
    /// afterwards, and exceptions become log text instead of being thrown.
    /// </summary>
    public MP4BoxRead(string filePath_)
    {
      StringBuilder logs = new StringBuilder();
      logs.AppendLine();
      try
      {
        if (!File.Exists(filePath_))
        {
          return;
        }

        using (FileStream fs = File.OpenRead(filePath_))
        using (BinaryReader br = new BinaryReader(fs))
        {
          // Find reads from the stream's current position, here 0, and returns the offset of the
          // "f" in "ftyp", which is 4 past the start of the box because the 4-byte size comes
          // first.
          long addr = Find(Encoding.ASCII.GetBytes("ftyp"), in fs, in br);

          if (addr == -1)
          {
            logs.AppendLine("no ftyp box. it may not be MP4 file.");
            Logs = logs.ToString();
            return;
          }

          // Steps back onto the size field; after reading it the stream sits on the type, which
          // the next seek skips to reach the major brand.
          fs.Seek(addr - 4, SeekOrigin.Begin);
          uint size = UInt32fromBE(br.ReadBytes(4));

          if (size < 8)
          {
            logs.AppendLine("box size is too small (Min size = 8). returned.");
            Logs = logs.ToString();
            return;
          }

          _ = fs.Seek(4, SeekOrigin.Current);
          string ftyp = Encoding.ASCII.GetString(br.ReadBytes(4));
          if (Ftyps.FTYPES.ContainsKey(ftyp))
          {
            logs.AppendLine(string.Format("ftyp: {0}", Ftyps.FTYPES[ftyp]));
          }
          else
          {
            logs.AppendLine("Unknown ftyp type");
          }

          // The stream is now 12 bytes into ftyp (size, type, brand), so this moves to its end:
          // for a 32-byte ftyp at offset 0 the position goes from 12 to 32, the next top-level
          // box.
          fs.Seek(size - 12, SeekOrigin.Current);

          // Parse all boxes
          while (fs.Position < fs.Length)
          {
            // Each pass starts on a box header: a 4-byte big-endian size covering the whole box,
            // then a 4-byte type code.
            size = UInt32fromBE(br.ReadBytes(4));
            string boxType = Encoding.ASCII.GetString(br.ReadBytes(4));

            // A size of 1 puts a 64-bit size after the type, as on a media box over 4 GB, and 0
            // makes the box run to the end of the file; such a box is skipped whole.
            if (size == 1 || size == 0)
            {
              // The header and the 8-byte large size leave the stream 16 bytes past the box start,
              // hence the -16; for size 0 the seek lands exactly on the end, which ends the loop.
              _ = fs.Seek(size == 1 ? (long)UInt64fromBE(br.ReadBytes(8)) - 16 : fs.Length - fs.Position, SeekOrigin.Current);
              continue;
            }

            // A size under 8 cannot hold its own header, and seeking by size - 8 would move
            // backwards.
            if (size < 8)
            {
              logs.AppendLine("box size is too small (Min size = 8). returned.");
              Logs = logs.ToString();
              return;
            }

            switch (boxType)
            {
              case "moov":
                {
                  // The header has already been read, so the box starts 8 bytes back; continuing
                  // without a seek makes the next pass read moov's first child.
                  moov.Address = fs.Position - 8;
                  moov.Size = size;
                  moov.Level = 0;
                  continue;
                }
              case "mvhd":
                {
                  MVHD mvhd = new MVHD()
                  {
                    Address = fs.Position - 8,
                    Size = size,
                    Level = moov.Level + 1,
                  };
                  moov.Mvhd.Add(mvhd);
                  _ = fs.Seek(size - 8, SeekOrigin.Current);
                  continue;
                }
              case "trak":
                {
                  TRAK trak = new TRAK()
                  {
                    Address = fs.Position - 8,
                    Size = size,
                    Level = moov.Level + 1,
                  };
                  moov.Trak.Add(trak);
                  // Later tkhd and mdia boxes and their descendants attach to this trak through
                  // Last() until the next trak appears; a child met before any trak makes Last()
                  // throw InvalidOperationException, which the outer catch turns into the log.
                  continue;
                }
              case "tkhd":
                {
                  TKHD tkhd= new TKHD()
                  {
                    Address = fs.Position - 8,
                    Size = size,
                    Level = moov.Trak.Last().Level + 1,
                  };

                  // Reading the body also moves the stream past the box; a body shorter than the
                  // offsets used makes GetPartialBytes throw, which ends parsing through the
                  // catch.
                  byte[] data = br.ReadBytes((int)size - 8);
                  // Offsets are into the body after the 8-byte header; these positions match the
                  // version 0 layout with 32-bit times. Version 1 widens the two times and the
                  // duration to 64 bits, which moves the duration to 28 and the size 12 bytes on.
                  int shift = data[0] == 0 ? 0 : 12;
                  tkhd.Duration = shift == 0 ? UInt32fromBE(data, 20) : UInt64fromBE(data, 28);
                  tkhd.Width = UInt32fromBE(data, 76 + shift);
                  tkhd.Height = UInt32fromBE(data, 80 + shift);

                  moov.Trak.Last().Tkhd.Add(tkhd);
                  continue;
                }
              case "mdia":
                {
                  MDIA mdia = new MDIA()
                  {
                    Address = fs.Position - 8,
                    Size = size,
                    Level = moov.Trak.Last().Level + 1,
                  };
                  moov.Trak.Last().Mdia.Add(mdia);
                  continue;
                }
              case "hdlr":
                {
                  HDLR hdlr = new HDLR()
                  {
                    Address = fs.Position - 8,
                    Size = size,
                  };

                  // Both codes are four ASCII characters at body offsets 4 and 8, after the 1-byte
                  // version and 3-byte flags.
                  byte[] data = br.ReadBytes((int)size - 8);
                  hdlr.ComponentType = Encoding.ASCII.GetString(data, 4, 4);
                  hdlr.ComponentSubType = Encoding.ASCII.GetString(data, 8, 4);
                  // hdlr is attached directly to the current mdia until that mdia has a minf;
                  // after that it goes to the latest minf.
                  if (moov.Trak.Last().Mdia.Last().Minf.Count == 0)
                  {
                    hdlr.Level = moov.Trak.Last().Mdia.Last().Level + 1;
                    moov.Trak.Last().Mdia.Last().Hdlr.Add(hdlr);
                  }
                  else
                  {
                    hdlr.Level = moov.Trak.Last().Mdia.Last().Minf.Last().Level + 1;
                    moov.Trak.Last().Mdia.Last().Minf.Last().Hdlr.Add(hdlr);
                  }
                  continue;
                }
              case "mdhd":
                {
                  MDHD mdhd = new MDHD()
                  {
                    Address = fs.Position - 8,
                    Size = size,
                    Level = moov.Trak.Last().Mdia.Last().Level + 1,
                  };

                  byte[] data = br.ReadBytes((int)size - 8);
                  byte version = data[0];

                  // Body layout: a 1-byte version, 3 bytes of flags, then creation and
                  // modification times. Version 0 has two 4-byte times, so the timescale is at
                  // 4+8=12 and the 4-byte duration at 16; version 1 has 8-byte times, giving
                  // 4+16=20 and an 8-byte duration at 24. Any nonzero version is read with the
                  // version 1 layout.
                  if (version == 0)
                  {
                    mdhd.TimeScale = UInt32fromBE(data, 12);
                    mdhd.Duration = UInt32fromBE(data, 16);
                  }
                  else // version == 1
                  {
                    mdhd.TimeScale = UInt32fromBE(data, 20);
                    mdhd.Duration = UInt64fromBE(data, 24);
                  }

                  moov.Trak.Last().Mdia.Last().Mdhd.Add(mdhd);
                  continue;
                }
              case "minf":
                {
                  MINF minf = new MINF
                  {
                    Address = fs.Position - 8,
                    Size = size,
                    Level = moov.Trak.Last().Mdia.Last().Level + 1,
                  };
                  moov.Trak.Last().Mdia.Last().Minf.Add(minf);
                  continue;
                }
              case "vmhd":
                {
                  VMHD vmhd = new VMHD
                  {
                    Address = fs.Position - 8,
                    Size = size,
                    Level = moov.Trak.Last().Mdia.Last().Minf.Last().Level + 1,
                  };
                  // The body is read and dropped only to advance the stream; for vmhd, smhd and
                  // dinf only position and size are kept.
                  _ = br.ReadBytes((int)size - 8);
                  moov.Trak.Last().Mdia.Last().Minf.Last().Vmhd.Add(vmhd);
                  continue;
                }
              case "smhd":
                {
                  SMHD smhd = new SMHD
                  {
                    Address = fs.Position - 8,
                    Size = size,
                    Level = moov.Trak.Last().Mdia.Last().Minf.Last().Level + 1,
                  };
                  _ = br.ReadBytes((int)size - 8);
                  moov.Trak.Last().Mdia.Last().Minf.Last().Smhd.Add(smhd);
                  continue;
                }
              case "dinf":
                {
                  DINF dinf = new DINF()
                  {
                    Address = fs.Position - 8,
                    Size = size,
                    Level = moov.Trak.Last().Mdia.Last().Minf.Last().Level + 1,
                  };
                  _ = br.ReadBytes((int)size - 8);
                  moov.Trak.Last().Mdia.Last().Minf.Last().Dinf.Add(dinf);
                  continue;
                }
              case "stsd":
                {
                  STSD stsd = new STSD
                  {
                    Address = fs.Position - 8,
                    Size = size,
                    Level = moov.Trak.Last().Mdia.Last().Minf.Last().Level + 1,
                  };
                  byte[] data = br.ReadBytes((int)size - 8);
                  // Body: version and flags, an entry count at 4, then entries from 8. Each entry
                  // opens with its own 4-byte size and a 4-byte format code, and the code is what
                  // is kept; the offset jumps by that size, so a first entry of size 86 puts the
                  // second at 8+86=94.
                  uint numOfDescription = UInt32fromBE(data, 4);
                  uint offset = 8;
                  for (int i = 0; i < numOfDescription; i++)
                  {
                    uint sizeOfEntry = UInt32fromBE(data, (int)offset);
                    stsd.SampleDescription.Add(Encoding.ASCII.GetString(data, (int)offset + 4, 4));
                    offset += sizeOfEntry;
                  }
                  moov.Trak.Last().Mdia.Last().Minf.Last().Stsd.Add(stsd);
                  continue;
                }
              case "stbl":
                {
                  STBL stbl = new STBL
                  {
                    Address = fs.Position - 8,
                    Size = size,
                    Level = moov.Trak.Last().Mdia.Last().Minf.Last().Level + 1,
                  };
                  moov.Trak.Last().Mdia.Last().Minf.Last().Stbl.Add(stbl);
                  continue;
                }
              case "stts":
                {
                  STTS stts = new STTS
                  {
                    Address = fs.Position - 8,
                    Size = size,
                    Level = moov.Trak.Last().Mdia.Last().Minf.Last().Stbl.Last().Level + 1,
                  };
                  byte[] data = br.ReadBytes((int)size - 8);
                  // Each table entry is 8 bytes, a sample count then a sample duration, starting
                  // at body offset 8; entry i=2 reads its count at 24 and its duration at 28.
                  uint entries = UInt32fromBE(data, 4);
                  for (int i = 0; i < entries; i++)
                  {
                    stts.SampleCount.Add(UInt32fromBE(data, 8 + i * 8));
                    stts.SampleDuration.Add(UInt32fromBE(data, 12 + i * 8));
                  }
                  moov.Trak.Last().Mdia.Last().Minf.Last().Stbl.Last().Stts.Add(stts);
                  continue;
                }
              case "stsz":
                {
                  STSZ stsz = new STSZ
                  {
                    Address = fs.Position - 8,
                    Size = size,
                    Level = moov.Trak.Last().Mdia.Last().Minf.Last().Stbl.Last().Level + 1,
                  };
                  byte[] data = br.ReadBytes((int)size - 8);
                  stsz.SampleSize = UInt32fromBE(data, 4);
                  stsz.SampleCount = UInt32fromBE(data, 8);
                  // The per-sample table starts at body offset 12, that is 20 bytes into the box,
                  // with 4 bytes per sample. It is read only when the box is long enough, so a
                  // count of 3 needs a size of at least 32; otherwise SampleSizes stays empty.
                  if (size >= 20 + (stsz.SampleCount * 4))
                  {
                    for (int i = 0; i < stsz.SampleCount; i++)
                    {
                      stsz.SampleSizes.Add(UInt32fromBE(data, 12 + (4 * i)));
                    }
                  }
                  moov.Trak.Last().Mdia.Last().Minf.Last().Stbl.Last().Stsz.Add(stsz);
                  continue;
                }
              default:
                {
                  // Every unlisted box, including the media data, is skipped whole by its size, so
                  // its body is never read.
                  _ = fs.Seek(size - 8, SeekOrigin.Current);
                  continue;
                }
            } // switch(boxType)
          } // while (fs.Position < fs.Length)

          logs.AppendLine(moov.ToString());
          // Logs is assigned on reaching the end of the file, on an early return or on an
          // exception; only a missing file leaves it unset.
          Logs = logs.ToString();
          logs.Clear();
        } // using (BinaryReader br), using stream
      }
      catch (Exception ex)
      {
        // A failure anywhere in parsing, such as a truncated body or a child box before its
        // container, replaces the log with the exception text.
        Logs = ex.ToString();
      }
    } // public MP4BoxRead(..)



    public int Width { get { return moov.Width; } }
    public int Height { get { return moov.Height; } }
    public double FrameRate { get { return moov.FrameRate; } }
    public double MediaLength { get { return moov.MediaLength; } }

    public string VideoCodec { get { return moov.VideoCodec; } }
    public string AudioCodec { get { return moov.AudioCodec; } }

    public string Logs
    {
      get;
      internal set;
    }

    /// <summary>
    /// These helpers copy the bytes at index and reverse them so BitConverter reads big-endian file
    /// data, for example 00 00 01 2C becomes 300.
    /// </summary>
    private static ushort UInt16fromBE(byte[] bytes, int index = 0)
    {
      byte[] partialByte = GetPartialBytes(bytes, index, 2);
      Array.Reverse(partialByte);
      return BitConverter.ToUInt16(partialByte, 0);
    }
    private static uint UInt32fromBE(byte[] bytes, int index = 0)
    {
      byte[] partialByte = GetPartialBytes(bytes, index, 4);
      Array.Reverse(partialByte);
      return BitConverter.ToUInt32(partialByte, 0);
    }
    private static ulong UInt64fromBE(byte[] bytes, int index = 0)
    {
      byte[] partialByte = GetPartialBytes(bytes, index, 8);
      Array.Reverse(partialByte);
      return BitConverter.ToUInt64(partialByte, 0);
    }
    /// <summary>
    /// Copying first keeps the reversal from changing the caller's buffer; Array.Copy throws
    /// ArgumentException when index + len runs past the array.
    /// </summary>
    private static byte[] GetPartialBytes(byte[] org, int index, int len)
    {
      byte[] dest = new byte[len];
      Array.Copy(org, index, dest, 0, len);
      return dest;
    }

    /// <summary>
    /// Reads one byte at a time, keeping the last pattern-length bytes in a sliding window, and
    /// returns the offset of the window's first byte once it equals pattern. The stream is left
    /// just after the match, or at the end when it returns -1. With "ftyp" at bytes 4..7, the match
    /// appears after reading byte 7 with Position at 8, so it returns 4.
    /// </summary>
    private static long Find(byte[] pattern, in FileStream fs_, in BinaryReader br_)
    {
      int pLen = pattern.Length;

      List<byte> buffer = new List<byte>();
      int current;
      long fslen = br_.BaseStream.Length;
      while (fs_.Position < fslen)
      {
        current = br_.ReadByte();
        if (buffer.Count == pLen)
        {
          buffer.RemoveAt(0);
        }
        buffer.Add((byte)current);
        bool isMatch = true;
        for (int i = 0; i < buffer.Count; i++)
        {
          if (pattern[i] != buffer[i])
          {
            isMatch = false;
            break;
          }
        }
        // A prefix alone is no match: the window must be full.
        if (isMatch && buffer.Count == pLen)
        {
          return fs_.Position - pLen;
        }
      } // while
      return -1L;
    } //  Find()

  } // class MP4BoxRead
} // namespace WPFPlayer
