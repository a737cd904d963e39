/*
 * Makes one still image from a video file given on the command line. It reads the size and length
 * from the file's MP4 boxes through MP4BoxRead. Then it opens the video in a muted, paused WPF
 * MediaPlayer at the requested second and waits for decoding. The frame is drawn, kept to its
 * aspect ratio and centred, into a bitmap of the requested size. A render that comes out all black
 * is retried; a good one is saved as PNG, BMP or JPEG according to the output extension.
 */
using System;
using System.Linq;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows;
using System.Threading;
using System.IO;
using System.Drawing.Imaging;
using System.Management;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace ThumbCreate
{
    class Program
    {
        /// <summary>
        /// MediaPlayer, DrawingVisual and RenderTargetBitmap are WPF objects, which need a
        /// single-threaded apartment thread.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string input; string output;
            double sec = 0; int width = 0; int height = 0; 
            // Decoding may take at most 10 s. A black render is retried up to nRetry times, with
            // delayMs between tries.
            const int nTimeOut = 10 * 1000;
            const int delayMs = 800;
            int nRetry = 10;

            // Check Params are exist or not.
            bool isValidArgs = args.Length == 2 || args.Length == 3 || args.Length == 5;

            // Accepted forms are: input output; input output seconds; and input output seconds
            // width height. Four arguments are rejected. Omitted values stay 0, and for width and
            // height 0 later means the video's own size.
            if (isValidArgs && args.Length >= 3)
            {
                if (double.TryParse(args[2], out sec) == false)
                {
                    isValidArgs = false;
                }
            }

            if (isValidArgs && args.Length >= 5)
            {
                if (int.TryParse(args[3], out width) == false)
                {
                    isValidArgs = false;
                }
                else if (int.TryParse(args[4], out height) == false)
                {
                    isValidArgs = false;
                }
            }

            if (!isValidArgs)
            {
                Console.WriteLine("usage:");
                Console.WriteLine("ThumbCreate.exe [Input File] [Ouput File] [Position(sec)] [Width(pixel)] [Height(pixel)]");
                return;
            }

            input = args[0];
            output = args[1];

            // The extension is upper-cased so the switch below also matches ".png" or ".Png". Any
            // extension the switch does not list is written as JPEG.
            string ext = Path.GetExtension(output).ToUpper();

            // Check input file exist or not.
            if (!File.Exists(input))
            {
                Console.WriteLine("Input File not found.");
                return;
            }

            try
            {
                // The version stays 0.0 if the WMI query fails, so the extra wait for build 22000
                // and later is skipped. If several instances are returned, the last one wins.
                Version osVer = new Version();

                // Get OS Version
                try
                {
                    using (ManagementClass mc = new ManagementClass("Win32_OperatingSystem"))
                    using (ManagementObjectCollection moc = mc.GetInstances())
                    {
                        foreach (ManagementObject mo in moc)
                        {
                            Console.WriteLine("{0} Ver:{1} Build:{2}", mo["Caption"], mo["Version"], mo["BuildNumber"]);
                            osVer = new Version((string)mo["Version"]);
                            mo.Dispose();
                        }
                    }
                }
                catch(Exception ex)
                {
                    Console.WriteLine(ex);
                    Console.WriteLine("Failed to get OS Version. Continue.");
                }

                // Get File Information
                MP4BoxRead info = new MP4BoxRead(input);

                // Nothing is rendered unless MP4BoxRead gives a nonzero width, height and length.
                if (info.Width == 0 || info.Height == 0 || info.MediaLength == 0)
                {
                    Console.WriteLine("Cannot get Video Data. Skipped.");
                    return;
                }

                // Get File FullPath
                input = Path.GetFullPath(input);

                // Must use absolute path ("file:///D:/aaa.mp4")
                MediaTimeline timeline = new MediaTimeline(new Uri(input));
                // The player is driven by this clock, so it is started, paused and positioned
                // through clock.Controller. ScrubbingEnabled lets a paused seek show the frame at
                // the new position.
                MediaClock clock = timeline.CreateClock();
                MediaPlayer player = new MediaPlayer();
                player.IsMuted = true;
                player.ScrubbingEnabled = true;
                player.Clock = clock;

                clock.Controller.Begin();
	            clock.Controller.Pause();

                // The target is clamped to the range from 0 to length - 0.01. For example, 100 s
                // in a 60 s file becomes 59.99, and -5 becomes 0.
                clock.Controller.Seek(TimeSpan.FromSeconds(Math.Max(0, Math.Min(sec, info.MediaLength - 0.01))), System.Windows.Media.Animation.TimeSeekOrigin.BeginTime);

                // WaitFor Decode Start
                Stopwatch sw = new Stopwatch();

                sw.Start();

                Console.Write("Decode Start:");

                // Polls every 100 ms until the media is fully loaded and its frame size is known.
                // After 10 s the program exits without writing any output.
                while (player.DownloadProgress < 1 || (player.NaturalVideoWidth <= 0 || player.NaturalVideoHeight <= 0))
                {
                    Console.Write("=");

                    if (sw.ElapsedMilliseconds > nTimeOut)
                    {
                        // Not Recovery
                        Console.WriteLine("Playback Timeout. Cannot decode file.");
                        return;
                    }

                    Thread.Sleep(100);
                }

                Console.WriteLine(string.Empty);
                sw.Stop();

                Console.WriteLine("Decode Done. DlProgress:{0} VideoSize:{1}x{2} TimeSpan:{3}",
                    player.DownloadProgress,
                    player.NaturalVideoWidth, player.NaturalVideoHeight,
                    player.NaturalDuration.HasTimeSpan ? player.NaturalDuration.TimeSpan.ToString() : "Auto");

                // Must wait for Windows11.
                if (osVer >= new Version(10, 0, 22000))
                {
                    Thread.Sleep(200);
                }

                // Calc Thumbnail Size
                int videoWidth = info.Width;
                int videoHeight = info.Height;

                // The size used here comes from the MP4 boxes, not from player.NaturalVideoWidth.
                // With neither width nor height given, the thumbnail is the full frame size.
                if (width == 0)
                {
                    width = videoWidth;
                }

                if (height == 0)
                {
                    height = videoHeight;
                }

                // Fit inside width by height, keeping aspect ratio; e.g. 1920x1080 into 320x320 gives
                // min(320, 568)=320 by min(320, 180)=180.
                int outputWidth = Math.Min(width, height * videoWidth / videoHeight);
                // At most one side shrinks and the other keeps the requested value, so the
                // leftover area becomes bars.
                int outputHeight = Math.Min(height, width * videoHeight / videoWidth);

                Console.WriteLine("OutputSize:{0}x{1} ThumArea:{2}x{3}",
                    width, height,
                    outputWidth, outputHeight);

                // Create Picture Object
                using (MemoryStream ms = new MemoryStream())
                {
                    System.Drawing.Image img;

                    DrawingVisual drv = new DrawingVisual();

                    do
                    {
                        using (DrawingContext dc = drv.RenderOpen())
                        {
                            // The video is drawn centred in the width × height canvas. For
                            // example, 320×180 in 320×320 starts at (0, 70), leaving 70-pixel
                            // bands above and below.
                            dc.DrawVideo(player,
                            new Rect(
                                (width - outputWidth) / 2, (height - outputHeight) / 2,
                                outputWidth, outputHeight
                            ));
                            dc.Close();
                        }

                        // At 96 DPI one device-independent unit equals one pixel, so the bitmap is
                        // exactly width × height pixels.
                        RenderTargetBitmap rtb = new RenderTargetBitmap(
                        width, height,
                        96, 96,
                        PixelFormats.Pbgra32);

                        rtb.Render(drv);

                        // The frame is encoded as BMP in memory only to hand it to System.Drawing,
                        // which does the final save.
                        BmpBitmapEncoder encoder = new BmpBitmapEncoder();
                        encoder.Frames.Add(BitmapFrame.Create(rtb));
                        // Each pass replaces the bitmap in the stream, so FromStream, which reads
                        // from the start, gets this pass's render.
                        ms.SetLength(0);
                        encoder.Save(ms);

                        img = System.Drawing.Image.FromStream(ms);

                        // Black Screen Retry.
                        if (IsBmpAllBlack(img) == false)
                        {
                            Console.WriteLine("Capture Done.");
                            break;
                        }
                        else
                        {
                            // With nRetry starting at 10, this allows 11 renders and 10 pauses of
                            // 800 ms before giving up.
                            if (nRetry <= 0)
                            {
                                Console.WriteLine("Capture Error.");
                                return;
                            }
                            
                            Console.WriteLine("Bmp is all-black. Retry render.");
                            Thread.Sleep(delayMs);
                            nRetry--;
                        }
                    } while (true);

                    Debug.WriteLine($"OutFile:{output} Ext:{ext}");

                    switch (ext)
                    {
                        case ".PNG":
                            Debug.WriteLine("Will Save as PNG File.");
                            img.Save(output, ImageFormat.Png);
                            break;
                        case ".BMP":
                            Debug.WriteLine("Will Save as BMP File.");
                            img.Save(output, ImageFormat.Bmp);
                            break;
                        case ".JPEG":
                        case ".JPG":
                        default:
                            Debug.WriteLine("Will Save as JPEG File.");
                            // The GDI+ JPEG codec is looked up so that a quality of 90 can be set.
                            // The fallback saves with the default quality.
                            var jpgEncoder = ImageCodecInfo.GetImageEncoders().Where(d => d.FormatID == ImageFormat.Jpeg.Guid).FirstOrDefault();
                            if (jpgEncoder != null)
                            {
                                System.Drawing.Imaging.EncoderParameters jpgParams = new System.Drawing.Imaging.EncoderParameters(1);
                                jpgParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 90L);
                                img.Save(output, jpgEncoder, jpgParams);
                            }
                            else
                            {
                                Console.WriteLine("Cannot get Jpeg Encoder. Use GDI.");
                                img.Save(output, ImageFormat.Jpeg);
                            }
                            break;
                    }

                    Console.WriteLine("Saved to file {0}", output);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                Console.WriteLine("Decode Error");
                return;
            }
        }

        /// <summary>
        /// Copies the image as 32-bit ARGB and reports black only if every pixel has zero blue,
        /// green and red. Alpha is ignored, so the transparent bands around a letterboxed frame
        /// count as black too. At 32 bits per pixel each row is width × 4 bytes, so a single copy
        /// of width × height × 4 bytes covers the locked area.
        /// </summary>
        static bool IsBmpAllBlack(System.Drawing.Image img)
        {
            using (var bitmap = new System.Drawing.Bitmap(img))
            {
                BitmapData data = bitmap.LockBits(
                    new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height),
                    ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                byte[] pixeldata = new byte[bitmap.Width * bitmap.Height * 4];
                Marshal.Copy(data.Scan0, pixeldata, 0, pixeldata.Length);

                for (int i = 0; i < pixeldata.Length; i += 4)
                {
                    // Each pixel's bytes are in blue, green, red, alpha order, and the fourth byte
                    // is skipped.
                    if (pixeldata[i] != 0 || pixeldata[i + 1] != 0 || pixeldata[i + 2] != 0)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
