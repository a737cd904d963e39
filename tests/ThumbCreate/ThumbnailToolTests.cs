/*
 * Tests the MfThumbCreate tool and two MP4 box readers. The tool is loaded into the test process,
 * and its entry point is invoked with command-line arguments while console output is captured. Its
 * JPEGs are compared with frames that ffmpeg extracts at the same times. The player's ImgDump is
 * handed the same tool's path. MP4BoxRead is checked on files made by ffmpeg and on files
 * assembled box by box, to see where parsing gives up.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MPlayer.Tests.ThumbCreate
{
    public class MfThumbCreateTests
    {
        static string Run(params string[] args)
        {
            // The tool runs inside the test process. Console.Out is swapped for a StringWriter and
            // restored in finally, even when the entry point throws, so later tests write to the
            // real console.
            var main = Assembly.LoadFrom(Path.Combine(Application.StartupPath, "MfThumbCreate.exe")).EntryPoint;
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try { main.Invoke(null, new object[] { args }); }
            finally { Console.SetOut(console); }
            return output.ToString();
        }

        /// <summary>Mean difference per channel between two images of one size.</summary>
        static double Difference(Bitmap a, Bitmap b)
        {
            // Every fourth pixel is sampled in each direction. For 160x120 that is 40 × 30 = 1200
            // pixels and a divisor of 3 × 1200 = 3600, giving the mean absolute difference of one
            // channel on a 0–255 scale.
            double sum = 0;
            for (int y = 0; y < a.Height; y += 4)
                for (int x = 0; x < a.Width; x += 4)
                {
                    Color p = a.GetPixel(x, y), q = b.GetPixel(x, y);
                    sum += Math.Abs(p.R - q.R) + Math.Abs(p.G - q.G) + Math.Abs(p.B - q.B);
                }
            return sum / (3 * (a.Width / 4) * (a.Height / 4));
        }

        [Fact]
        public void WritesTheFrameAtThePositionAsAJpeg()
        {
            string output = Path.Combine(TestVideos.Dir, "mf.jpg");
            string reference = TestVideos.Make("ref1s.bmp", "-ss 1 -i \"" + TestVideos.Front + "\" -frames:v 1 -s 160x120");
            // The arguments are input, output, position in seconds, width, height and a sixth
            // numeric value.
            Run(TestVideos.Front, output, "1.0", "160", "120", "90");
            using (var jpeg = new Bitmap(output))
            using (var expected = new Bitmap(reference))
            using (var other = new Bitmap(TestVideos.Make("ref0s.bmp", "-i \"" + TestVideos.Front + "\" -frames:v 1 -s 160x120")))
            {
                Assert.Equal(new Size(160, 120), jpeg.Size);
                Assert.True(jpeg.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Jpeg));
                double diff = Difference(jpeg, expected);
                Assert.True(diff < 12, "difference " + diff);
                // The result must also be further from the 0 s frame than from the 1 s frame,
                // which shows the tool seeked rather than taking the first frame.
                Assert.True(Difference(jpeg, other) > diff);
            }

            // With only input and output given, the JPEG keeps the rear clip's native 352x288.
            Run(TestVideos.Rear, output);
            using (var native = new Bitmap(output))
                Assert.Equal(new Size(352, 288), native.Size);

            // a position past the end gives the last frame
            string last = Path.Combine(TestVideos.Dir, "mflast.jpg");
            // 5 s is past the 3 s clip. The reference uses -sseof -0.04, one frame time at 25 fps
            // before the end, which is the last frame.
            Run(TestVideos.Front, last, "5", "160", "120");
            using (var jpeg = new Bitmap(last))
            using (var expected = new Bitmap(TestVideos.Make("ref3s.bmp", "-sseof -0.04 -i \"" + TestVideos.Front + "\" -frames:v 1 -s 160x120")))
                Assert.True(Difference(jpeg, expected) < 12);
        }

        [Fact]
        public void RefusesBadArgumentsAndMissingInput()
        {
            // Each of these prints the usage text: four arguments with no height, a non-numeric
            // position, or a non-numeric sixth value. A missing input file prints its own message
            // instead.
            Assert.StartsWith("usage:", Run("a.mp4", "b.jpg", "1", "160"));
            Assert.StartsWith("usage:", Run("a.mp4", "b.jpg", "x"));
            Assert.StartsWith("usage:", Run("a.mp4", "b.jpg", "1", "160", "120", "best"));
            Assert.Equal("Input File not found.", Run(Path.Combine(TestVideos.Dir, "none.mp4"), "b.jpg").Trim());
        }

        [Fact]
        public void PlayerImgDumpLaunchesTheToolAndMirrors()
        {
            string tool = Path.Combine(Application.StartupPath, "MfThumbCreate.exe");
            // The static VideoPlayer.Log is assigned first, because this test creates no
            // VideoPlayer instance.
            DsPlayer.VideoPlayer.Log = new DsPlayer.LogWriter(DsPlayer.LogWriter.OUTPUT_DEST.NONE, TestVideos.Dir);
            // With true as the second argument, the red-left clip comes back blue on the left.
            // With zero width and height, it comes back at the clip's 320x240.
            using (var picture = (Bitmap)DsPlayer.VideoPlayer.ImgDump.GetPicture(tool, true, TestVideos.RedBlue, 1.0, 0, 0))
            {
                Assert.Equal(new Size(320, 240), picture.Size);
                Color left = picture.GetPixel(40, 120), right = picture.GetPixel(280, 120);
                Assert.True(left.B > 200 && left.R < 60, "left " + left);
                Assert.True(right.R > 200 && right.B < 60, "right " + right);
            }
        }
    }

    public class ThumbCreateMp4BoxReadTests
    {
        [Fact]
        public void ReadsAMadeMp4()
        {
            var info = new global::ThumbCreate.MP4BoxRead(TestVideos.Rear);
            Assert.Equal(352, info.Width);
            Assert.Equal(288, info.Height);
            Assert.Equal(3, info.MediaLength, 1);
            Assert.Equal(25, info.FrameRate, 1);
            // The rear clip carries the sine tone, so both a video codec and an audio codec are
            // expected.
            Assert.Equal("avc1", info.VideoCodec);
            Assert.Equal("mp4a", info.AudioCodec);

            // ffmpeg writes a smooth-streaming file's track header as version 1 (64-bit times)
            var version1 = new global::ThumbCreate.MP4BoxRead(TestVideos.Version1);
            Assert.Equal(new[] { 352, 288 }, new[] { version1.Width, version1.Height });
        }

        [Fact]
        public void StopsWithoutFtypOrBeforeATooSmallBox()
        {
            byte[] moov = Mp4Bytes.Moov(TestVideos.Rear);
            // ftyp followed only by moov, with no media data, still yields width 352.
            Assert.Equal(352, new global::ThumbCreate.MP4BoxRead(Mp4Bytes.Write("moov.mp4", Mp4Bytes.Ftyp, moov)).Width);

            // A free box in place of ftyp leaves width and length at 0.
            var noFtyp = new global::ThumbCreate.MP4BoxRead(Mp4Bytes.Write("noftyp.mp4", Mp4Bytes.Box("free", new byte[8]), moov));
            Assert.Equal(0, noFtyp.Width);
            Assert.Equal(0, noFtyp.MediaLength);

            // A box declaring size 4, smaller than its own 8-byte header, comes before moov, so
            // moov is never reached.
            var small = new global::ThumbCreate.MP4BoxRead(Mp4Bytes.Write("small.mp4", Mp4Bytes.Ftyp, Mp4Bytes.Box(4, "free"), moov));
            Assert.Equal(0, small.Width);
        }
    }
}
