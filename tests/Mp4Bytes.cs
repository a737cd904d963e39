using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace MPlayer.Tests
{
    /// <summary>MP4 boxes built byte by byte.</summary>
    static class Mp4Bytes
    {
        /// <summary>
        /// The size counts the 8 header bytes plus the content, so Box("free", new byte[8]) writes
        /// 16 as its size.
        /// </summary>
        public static byte[] Box(string name, params byte[][] content) => Box((uint)(8 + content.Sum(c => c.Length)), name, content);

        public static byte[] Box(uint size, string name, params byte[][] content)
        {
            // The size goes first as a big-endian 32-bit number, the layout MP4 box headers use.
            var bytes = new List<byte> { (byte)(size >> 24), (byte)(size >> 16), (byte)(size >> 8), (byte)size };
            bytes.AddRange(Encoding.ASCII.GetBytes(name));
            foreach (var c in content) bytes.AddRange(c);
            return bytes.ToArray();
        }

        public static string Write(string name, params byte[][] boxes)
        {
            string path = Path.Combine(TestVideos.Dir, name);
            File.WriteAllBytes(path, boxes.SelectMany(b => b).ToArray());
            return path;
        }

        /// <summary>The moov box of a file.</summary>
        public static byte[] Moov(string path)
        {
            byte[] file = File.ReadAllBytes(path);
            // ASCII decoding gives one char per byte, so the string index is the byte index. The
            // first "moov" text is taken as the box type, and stepping back 4 reaches its size.
            int at = Encoding.ASCII.GetString(file).IndexOf("moov") - 4;
            int size = file[at] << 24 | file[at + 1] << 16 | file[at + 2] << 8 | file[at + 3];
            return file.Skip(at).Take(size).ToArray();
        }

        /// <summary>
        /// A 16-byte ftyp with brand "isom" and a zeroed minor version.
        /// </summary>
        public static byte[] Ftyp => Box("ftyp", Encoding.ASCII.GetBytes("isom"), new byte[4]);
    }
}
