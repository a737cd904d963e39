using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MPlayer.Tests
{
    /// <summary>Small videos made once per run with ffmpeg's lavfi sources.</summary>
    static class TestVideos
    {
        static readonly Lazy<string> dir = new Lazy<string>(() =>
        {
            string d = Path.Combine(Path.GetTempPath(), "mplayer-tests-" + Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(d);
            return d;
        });

        public static string Dir => dir.Value;

        /// <summary>3 s of testsrc at 320x240, 25 fps, no sound.</summary>
        public static string Front => Make("front.mp4", "-f lavfi -i testsrc=size=320x240:rate=25:duration=3");

        /// <summary>3 s at 352x288 with a sine tone.</summary>
        public static string Rear => Make("rear.mp4", "-f lavfi -i testsrc2=size=352x288:rate=25:duration=3 -f lavfi -i sine=duration=3 -shortest");

        /// <summary>1 s at 352x288 in ffmpeg's smooth-streaming form, whose track header is version 1.</summary>
        public static string Version1 => Make("version1.ismv", "-f lavfi -i testsrc2=size=352x288:rate=25:duration=1");

        public static string Second => Make("second.mp4", "-f lavfi -i testsrc=size=320x240:rate=25:duration=3");

        /// <summary>Left half red, right half blue.</summary>
        public static string RedBlue => Make("redblue.mp4", "-f lavfi -i color=c=red:size=320x240:rate=25:duration=3,drawbox=x=160:y=0:w=160:h=240:color=blue:t=fill");

        public static string NotVideo
        {
            get
            {
                string path = Path.Combine(Dir, "notvideo.mp4");
                File.WriteAllText(path, "not a video");
                return path;
            }
        }

        public static string Make(string name, string input)
        {
            string path = Path.Combine(Dir, name);
            if (!File.Exists(path))
            {
                var p = Process.Start(new ProcessStartInfo("ffmpeg", "-v error -y " + input + " -pix_fmt yuv420p \"" + path + "\"") { UseShellExecute = false });
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
            }
            return path;
        }
    }

    static class Pump
    {
        /// <summary>Runs the message loop until the condition holds or the time is up.</summary>
        public static bool Until(Func<bool> condition, double seconds = 10)
        {
            var sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (sw.Elapsed.TotalSeconds > seconds) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static void For(double seconds) => Until(() => false, seconds);
    }
}
