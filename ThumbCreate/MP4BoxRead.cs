/*
 * Walks the boxes of an MP4 or similar ISO media file once, in the constructor, and builds a MOOV
 * tree from the headers it meets. The properties then forward video size, frame rate, length and
 * codecs from that tree. Parsing starts at the first "ftyp" found by a byte scan and then reads
 * box headers in file order. Container boxes are entered by reading straight on into their
 * children, while leaf boxes are decoded, consumed or skipped whole. Each child is attached to the
 * last parent of its kind added so far, so the box order in the file decides the tree. Progress
 * text or exception text ends up in Logs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace ThumbCreate
{
    /// <summary>
    /// All parsing happens inside the constructor, and the file is closed before it returns. An
    /// instance then holds only the resulting tree and the log.
    /// </summary>
    public class MP4BoxRead
    {
        // Box Base Ref:
        // https://www.cocotec.io/fragmentedmp4/specification/iso14496-12_2012.pdf
        // https://ffmpeg.org/pipermail/x264-devel/2013-April/010350.html
        // https://fossies.org/linux/gpac/src/isomedia/box_code_base.c

        private readonly MOOV moov = new MOOV();

        /// <summary>
        /// A missing file returns at once and leaves Logs null. Every other exit sets Logs,
        /// including the early returns for bad sizes and any exception caught below.
        /// </summary>
        public MP4BoxRead(string filePath_)
        {
            StringBuilder log = new StringBuilder();
            log.AppendLine();

            try
            {
                if (!File.Exists(filePath_))
                {
                    return;
                }

                // load file.
                using (FileStream fs = File.OpenRead(filePath_))
                using (BinaryReader br = new BinaryReader(fs))
                {
                    // search ftyp box address in file.
                    long ftypPosition = Search(Encoding.ASCII.GetBytes("ftyp"), fs, br);

                    if (ftypPosition == -1)
                    {
                        log.AppendLine("no ftyp box. it may not be MP4 file.");
                        Logs = log.ToString();
                        return;
                    }

                    // Search returns the offset of the "ftyp" name, and the box's 32-bit size is
                    // stored in the four bytes before it. For example, a name found at 4 moves the
                    // stream to 0.
                    fs.Seek(ftypPosition - 4, SeekOrigin.Begin);

                    // get box size
                    uint size = UInt32fromBE(br.ReadBytes(4));

                    // A header alone is 8 bytes (size plus name), so a smaller size cannot hold
                    // even its own header.
                    if (size < 8)
                    {
                        log.AppendLine("box size is too small (Min size = 8). returned.");
                        Logs = log.ToString();
                        return;
                    }

                    // read ftyp box.
                    fs.Seek(4, SeekOrigin.Current);

                    // read ftyp content
                    string ftyp = Encoding.ASCII.GetString(br.ReadBytes(4));

                    // The first four body bytes are the major brand, which is looked up in
                    // Ftyps.FTYPES to get a readable name.
                    if (Ftyps.FTYPES.ContainsKey(ftyp))
                    {
                        log.AppendLine($"ftyp: {Ftyps.FTYPES[ftyp]}");
                    }
                    else
                    {
                        log.AppendLine("Unknown ftyp type");
                    }

                    // skip remain bytes.
                    fs.Seek(size - 12, SeekOrigin.Current);

                    // The skip above assumes 12 bytes of the ftyp are already read: size, name and
                    // brand. For example, a 32-byte ftyp skips 20 more. Each pass of this loop
                    // reads one 8-byte header and leaves the stream just past it, which is why
                    // Address is fs.Position - 8 in every case below.
                    while (fs.Position < fs.Length)
                    {
                        // read box size
                        size = UInt32fromBE(br.ReadBytes(4));

                        // read box name
                        string name = Encoding.ASCII.GetString(br.ReadBytes(4));

                        // A size of 1 puts a 64-bit size after the name, as on a media box over
                        // 4 GB, and 0 makes the box run to the end of the file; such a box is
                        // skipped whole.
                        if (size == 1 || size == 0)
                        {
                            // For size 1, the 64-bit size counts the whole box, and 16 bytes of it
                            // (header plus the 64-bit field) are already read. For example, a
                            // stored size of 5,000,000,016 skips 5,000,000,000. For size 0, the
                            // seek lands exactly on the end of the file, which ends the loop.
                            fs.Seek(size == 1 ? (long)UInt64fromBE(br.ReadBytes(8)) - 16 : fs.Length - fs.Position, SeekOrigin.Current);
                            continue;
                        }

                        // Sizes 2 to 7 cannot cover their own header, so parsing stops here. The
                        // tree built so far stays in place, but its text is not added to the log.
                        if (size < 8)
                        {
                            log.AppendLine("box size is too small (Min size = 8). returned.");
                            Logs = log.ToString();
                            return;
                        }

                        // parse box info.
                        switch (name)
                        {
                            // Container boxes (moov, trak, mdia, minf, stbl) do not seek past
                            // their contents: the stream stays after their header, so the next
                            // pass reads their first child. A later moov overwrites the address
                            // and size recorded here.
                            case "moov":
                                moov.Address = fs.Position - 8;
                                moov.Size = size;
                                moov.Level = 0;
                                break;
                            case "mvhd":
                                // Level counts nesting depth from moov at 0 and is taken from the
                                // parent the box is attached to.
                                MVHD mvhd = new MVHD
                                {
                                    Address = fs.Position - 8,
                                    Size = size,
                                    Level = moov.Level + 1
                                };

                                moov.Mvhd.Add(mvhd);

                                // skip remain bytes.
                                fs.Seek(size - 8, SeekOrigin.Current);
                                break;
                            case "trak":
                                TRAK trak = new TRAK
                                {
                                    Address = fs.Position - 8,
                                    Size = size,
                                    Level = moov.Level + 1
                                };

                                // Every later tkhd, mdia and their descendants attach to this
                                // trak, because each case below reaches it through Trak.Last().
                                moov.Trak.Add(trak);

                                break;
                            case "tkhd":
                                TKHD tkhd = new TKHD
                                {
                                    Address = fs.Position - 8,
                                    Size = size,
                                    Level = moov.Trak.Last().Level + 1
                                };

                                // read entire box
                                byte[] tkhdBytes = ReadBoxBody(br, size);
                                // 76-32bit (width
                                // 80-32bit (height
                                // Version 1 widens the two times and the duration to 64 bits,
                                // which moves the duration to 28 and the size 12 bytes on.
                                int tkhdShift = tkhdBytes[0] == 0 ? 0 : 12;
                                // Offsets are into the body, which begins with a version byte and
                                // three flag bytes. In version 0, the duration at 20 follows the
                                // creation time, modification time, track ID and a reserved word,
                                // each 4 bytes.
                                tkhd.Duration = tkhdShift == 0 ? UInt32fromBE(tkhdBytes, 20) : UInt64fromBE(tkhdBytes, 28);
                                // Width and height keep the raw 32-bit field, which the format
                                // defines as 16.16 fixed point. So a 1920-pixel width is stored as
                                // 1920 × 65536 = 125,829,120.
                                tkhd.Width = UInt32fromBE(tkhdBytes, 76 + tkhdShift);
                                tkhd.Height = UInt32fromBE(tkhdBytes, 80 + tkhdShift);

                                moov.Trak.Last().Tkhd.Add(tkhd);
                                break;
                            case "mdia":
                                MDIA mdia = new MDIA
                                {
                                    Address = fs.Position - 8,
                                    Size = size,
                                    Level = moov.Trak.Last().Level + 1
                                };

                                moov.Trak.Last().Mdia.Add(mdia);
                                break;
                            case "hdlr":
                                HDLR hdlr = new HDLR
                                {
                                    Address = fs.Position - 8,
                                    Size = size
                                };

                                // read entire box
                                byte[] hdlrBytes = ReadBoxBody(br, size);
                                // After the version and flags word, the four-character codes at 4
                                // and 8 are stored as text. The one at 8 is the handler type, such
                                // as "vide" or "soun".
                                hdlr.ComponentType = Encoding.ASCII.GetString(hdlrBytes, 4, 4);
                                hdlr.ComponentSubType = Encoding.ASCII.GetString(hdlrBytes, 8, 4);

                                // An hdlr that comes before any minf in the current mdia is
                                // attached to that mdia. One that comes after a minf is attached
                                // to that minf instead.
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

                                break;
                            case "mdhd":
                                MDHD mdhd = new MDHD
                                {
                                    Address = fs.Position - 8,
                                    Size = size,
                                    Level = moov.Trak.Last().Mdia.Last().Level + 1
                                };

                                // read entire box
                                byte[] mdhdBytes = ReadBoxBody(br, size);

                                // Box Version 0 : 32bit
                                // Box Version 1 : 64bit
                                if (mdhdBytes[0] == 0)
                                {
                                    // In version 0, the creation and modification times are 4
                                    // bytes each, which puts the timescale at 12 and the duration
                                    // at 16. Version 1 doubles both times, which gives 20 and an
                                    // 8-byte duration at 24. Duration divided by TimeScale is
                                    // seconds; for example, 90000 over 30000 is 3 s.
                                    mdhd.TimeScale = UInt32fromBE(mdhdBytes, 12);
                                    mdhd.Duration = UInt32fromBE(mdhdBytes, 16);
                                }
                                else
                                {
                                    mdhd.TimeScale = UInt32fromBE(mdhdBytes, 20);

                                    mdhd.Duration = UInt64fromBE(mdhdBytes, 24);
                                }

                                moov.Trak.Last().Mdia.Last().Mdhd.Add(mdhd);
                                break;
                            case "minf":
                                MINF minf = new MINF
                                {
                                    Address = fs.Position - 8,
                                    Size = size,
                                    Level = moov.Trak.Last().Mdia.Last().Level + 1
                                };

                                moov.Trak.Last().Mdia.Last().Minf.Add(minf);
                                break;
                            // The vmhd, smhd and dinf bodies are read and dropped only to move
                            // past them; the code keeps just their position and size. Reading dinf
                            // whole also keeps its inner boxes from being walked as if they were
                            // its siblings.
                            case "vmhd":
                                VMHD vmhd = new VMHD
                                {
                                    Address = fs.Position - 8,
                                    Size = size,
                                    // skip vmhd and use minf level.
                                    Level = moov.Trak.Last().Mdia.Last().Minf.Last().Level + 1
                                };

                                // read entire box
                                ReadBoxBody(br, size);

                                moov.Trak.Last().Mdia.Last().Minf.Last().Vmhd.Add(vmhd);
                                break;
                            case "smhd":
                                SMHD smhd = new SMHD
                                {
                                    Address = fs.Position - 8,
                                    Size = size,
                                    // skip smhd and use minf level.
                                    Level = moov.Trak.Last().Mdia.Last().Minf.Last().Level + 1
                                };

                                // read entire box
                                ReadBoxBody(br, size);

                                moov.Trak.Last().Mdia.Last().Minf.Last().Smhd.Add(smhd);
                                break;
                            case "dinf":
                                DINF dinf = new DINF
                                {
                                    Address = fs.Position - 8,
                                    Size = size,
                                    // skip dinf and use minf level.
                                    Level = moov.Trak.Last().Mdia.Last().Minf.Last().Level + 1
                                };

                                // read entire box
                                ReadBoxBody(br, size);

                                moov.Trak.Last().Mdia.Last().Minf.Last().Dinf.Add(dinf);
                                break;
                            case "stsd":
                                STSD stsd = new STSD
                                {
                                    Address = fs.Position - 8,
                                    Size = size,
                                    // skip stsd and use minf level.
                                    Level = moov.Trak.Last().Mdia.Last().Minf.Last().Level + 1
                                };

                                // read entire box
                                byte[] stsdBytes = ReadBoxBody(br, size);

                                // The entry count follows the version and flags word, and entries
                                // start at body offset 8. Each entry is a small box whose name is
                                // the sample format, such as "avc1".
                                uint stsdEntryCount = UInt32fromBE(stsdBytes, 4);
                                uint stsdOffset = 8;

                                // The loop ends at the entry count, or when fewer than 8 bytes
                                // remain for another entry header.
                                for (int stsdCount = 0; stsdCount < stsdEntryCount && (long)stsdOffset + 8 <= stsdBytes.Length; stsdCount++)
                                {
                                    uint stsdBoxSize = UInt32fromBE(stsdBytes, (int)stsdOffset);

                                    // The format name is added before the size check, so an entry
                                    // with a bad size is still listed before the loop stops. For
                                    // example, one 100-byte entry at offset 8 moves the offset to
                                    // 108.
                                    stsd.SampleDescription.Add(Encoding.ASCII.GetString(stsdBytes, (int)stsdOffset + 4, 4));

                                    if (stsdBoxSize < 8 || stsdBoxSize > stsdBytes.Length - (long)stsdOffset)
                                    {
                                        break;
                                    }

                                    stsdOffset += stsdBoxSize;
                                }

                                moov.Trak.Last().Mdia.Last().Minf.Last().Stsd.Add(stsd);
                                break;
                            case "stbl":
                                STBL stbl = new STBL
                                {
                                    Address = fs.Position - 8,
                                    Size = size,
                                    // skip stbl and use minf level.
                                    Level = moov.Trak.Last().Mdia.Last().Minf.Last().Level + 1
                                };

                                moov.Trak.Last().Mdia.Last().Minf.Last().Stbl.Add(stbl);
                                break;
                            case "stts":
                                STTS stts = new STTS
                                {
                                    Address = fs.Position - 8,
                                    Size = size,
                                    // skip stts and use stbl level.
                                    Level = moov.Trak.Last().Mdia.Last().Minf.Last().Stbl.Last().Level + 1
                                };

                                // read entire box
                                byte[] sttsBytes = ReadBoxBody(br, size);

                                uint sttsEntryCount = UInt32fromBE(sttsBytes, 4);

                                // After the count at 4, each entry is 8 bytes: a sample count,
                                // then a duration in timescale units. For example, (300, 1001)
                                // means 300 samples of 1001 units each.
                                for (int sttsCount = 0; sttsCount < sttsEntryCount; sttsCount++)
                                {
                                    // Sample Count
                                    stts.SampleCount.Add(UInt32fromBE(sttsBytes, 8 + (sttsCount * 8)));

                                    // Sample Delta
                                    stts.SampleDuration.Add(UInt32fromBE(sttsBytes, 12 + (sttsCount * 8)));
                                }

                                moov.Trak.Last().Mdia.Last().Minf.Last().Stbl.Last().Stts.Add(stts);
                                break;
                            case "stsz":
                                STSZ stsz = new STSZ
                                {
                                    Address = fs.Position - 8,
                                    Size = size,
                                    // skip stsz and use stbl level.
                                    Level = moov.Trak.Last().Mdia.Last().Minf.Last().Stbl.Last().Level + 1
                                };

                                // read entire box
                                byte[] stszBytes = ReadBoxBody(br, size);

                                // A nonzero size at 4 applies to every sample; the sample count
                                // follows at 8.
                                stsz.SampleSize = UInt32fromBE(stszBytes, 4);
                                stsz.SampleCount = UInt32fromBE(stszBytes, 8);

                                // The per-sample table at 12 is read only when the box is big
                                // enough for it: 8 header bytes, plus 12 fixed bytes, plus 4 per
                                // sample. For example, 3 samples need a size of at least 32. A box
                                // with a nonzero common size and no table fails this test and
                                // leaves SampleSizes empty.
                                if (size >= 20 + (stsz.SampleCount * 4))
                                {
                                    for (int stszCount = 0; stszCount < stsz.SampleCount; stszCount++)
                                    {
                                        // Sample Size
                                        stsz.SampleSizes.Add(UInt32fromBE(stszBytes, 12 + (4 * stszCount)));
                                    }
                                }

                                moov.Trak.Last().Mdia.Last().Minf.Last().Stbl.Last().Stsz.Add(stsz);
                                break;
                            default:
                                // skip remain bytes.
                                fs.Seek(size - 8, SeekOrigin.Current);
                                break;
                        }
                    }

                    // Only a walk that reaches the end of the file adds the tree's ToString text
                    // to the log.
                    log.AppendLine(moov.ToString());
                    Logs = log.ToString();
                    log.Clear();
                }
            }
            catch (Exception ex)
            {
                // Any exception replaces the log with its text and drops the earlier lines. The
                // moov tree keeps the boxes added before the exception.
                Logs = ex.ToString();
            }
        }

        /// <summary>
        /// These values are read from moov's properties of the same names.
        /// </summary>
        public int Width => moov.Width;
        public int Height => moov.Height;
        public double FrameRate => moov.FrameRate;
        public double MediaLength => moov.MediaLength;
        public string VideoCodec => moov.VideoCodec;
        public string AudioCodec => moov.AudioCodec;
        public string Logs { get; internal set; }

        /// <summary>
        /// Reads the body after the 8-byte header, capped at the bytes left in the file. A box that
        /// claims more than the file holds therefore returns a shorter array; for example, size 100
        /// with 40 bytes left reads 40. Afterwards the stream sits at the next box or at the end of
        /// the file.
        /// </summary>
        private static byte[] ReadBoxBody(BinaryReader br, uint size)
        {
            long remain = br.BaseStream.Length - br.BaseStream.Position;
            return br.ReadBytes((int)Math.Min(size - 8L, remain));
        }

        private static ushort UInt16fromBE(byte[] bytes, int index = 0)
        {
            byte[] content = GetPartialBytes(bytes, index, 2);
            Array.Reverse(content);
            return BitConverter.ToUInt16(content, 0);
        }

        /// <summary>
        /// Copies 4 bytes at index, reverses them from big-endian file order, and converts them
        /// with BitConverter. On a little-endian machine, 00 00 01 00 gives 256.
        /// </summary>
        private static uint UInt32fromBE(byte[] bytes, int index = 0)
        {
            byte[] content = GetPartialBytes(bytes, index, 4);
            Array.Reverse(content);
            return BitConverter.ToUInt32(content, 0);
        }

        private static ulong UInt64fromBE(byte[] bytes, int index = 0)
        {
            byte[] content = GetPartialBytes(bytes, index, 8);
            Array.Reverse(content);
            return BitConverter.ToUInt64(content, 0);
        }

        /// <summary>
        /// Array.Copy throws when index + len runs past the array, so a body that is too short ends
        /// in the exception caught by the constructor.
        /// </summary>
        private static byte[] GetPartialBytes(byte[] org, int index, int len)
        {
            byte[] tmp = new byte[len];
            Array.Copy(org, index, tmp, 0, len);
            return tmp;
        }

        /// <summary>
        /// Scans forward from the current position one byte at a time, keeping the last
        /// pattern-length bytes in a window. It returns the offset of the first match's first byte,
        /// or -1 at the end of the file. For example, "ftyp" at offset 4 fills the window after 8
        /// reads, at position 8, so 8 - 4 = 4 is returned. The stream is left just after the match.
        /// </summary>
        private static long Search(byte[] pattern, FileStream fs, BinaryReader br)
        {
            int patternLen = pattern.Length;
            List<byte> window = new List<byte>();
            int b;

            long streamLength = br.BaseStream.Length;
            while (fs.Position < streamLength)
            {
                // 1byte read
                b = br.ReadByte();
                if (window.Count == patternLen)
                {
                    window.RemoveAt(0);
                }
                window.Add((byte)b);

                bool bMatch = true;
                // Only window.Count bytes are compared, so a matching prefix passes this loop
                // before the window fills and is rejected below.
                for (int i = 0; i < window.Count; i++)
                {
                    if (pattern[i] != window[i])
                    {
                        bMatch = false;
                        break;
                    }
                }

                // A prefix alone is no match: the window must be full.
                if (bMatch && window.Count == patternLen)
                {
                    return fs.Position - patternLen;
                }
            }

            return -1;
        }
    }
}
