/*
 * Extracts one frame from a video file at a given time using Media Foundation and saves it as a
 * JPEG, either at its native size or stretched to a fixed size. Main parses the command line,
 * starts Media Foundation, gets the frame from CreateVideoBitmap, encodes it, and shuts Media
 * Foundation down in finally. CreateVideoBitmap asks the source reader for RGB32 output, seeks,
 * reads forward to the target time, and copies the sample's pixels into a new Bitmap. The caller
 * owns that Bitmap and must dispose it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using SharpDX.MediaFoundation;

namespace MfThumbCreate {
    class Program {
        /// <summary>
        /// Copies raw bytes between unmanaged pointers; here it moves the frame's pixel bytes from
        /// the Media Foundation buffer into the locked bitmap.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CopyMemory")]
        static extern void CopyMemory(IntPtr dest, IntPtr src, int length);

        static public void Main(string[] args) {
            string input_ = "";
            string output_ = "";
            double pos_ = 0d;
            uint width_ = 0;
            uint height_ = 0;
            // Defaults when arguments are left out: position 0 seconds, size 0 (native size) and
            // JPEG quality 95.
            long quality_ = 95;

            // Only 2, 3, 5 or 6 arguments are accepted. Each case parses its own extra arguments
            // and then jumps to the next smaller case, so 6 arguments parse quality, then width
            // and height, then position, then input and output. A count of 4, or any parse
            // failure, prints the usage text.
            switch ( args.Length ) {
                case 2:
                    input_ = args[0]; output_ = args[1];
                    break;
                case 3:
                    if ( double.TryParse(args[2], out pos_) == false ) goto default;
                    goto case 2;
                case 5:
                    if ( uint.TryParse(args[3], out width_) == false || uint.TryParse(args[4], out height_) == false ) goto default;
                    goto case 3;
                case 6:
	                if ( long.TryParse(args[5], out quality_) == false ) goto default;
                    goto case 5;
                default:
                    Console.WriteLine("usage:");
                    Console.WriteLine("MfThumbCreate.exe [Input File] [Ouput File] [Position(sec)] [Width(pixel)] [Height(pixel)] [Quality(1-100)]");
                    return;
            }

            if ( File.Exists(input_) == false ) { Console.WriteLine("Input File not found."); return; }

            try {
                // Startup must come before any SourceReader is created; the finally block calls
                // Shutdown even when reading or saving throws.
                MediaManager.Startup(false);
                using ( var frame_ = CreateVideoBitmap(input_, pos_) ) {
                    var p = new EncoderParameters(1);
                    p.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality_);
                    // Picks the installed JPEG encoder, so the output is JPEG whatever extension
                    // the output path has.
                    var codec_ = ImageCodecInfo.GetImageEncoders().Where(d => d.FormatID == ImageFormat.Jpeg.Guid).FirstOrDefault();
                    // When either size is zero, the frame keeps its native size. Otherwise it is
                    // stretched to exactly width by height.
                    if ( width_ == 0 || height_ == 0 ) {
                        frame_.Save(output_, codec_, p);
                    }
                    else {
                        // The whole frame is drawn into the whole target rectangle without keeping
                        // the aspect ratio; for example, a 1920x1080 frame with 300 by 300 becomes
                        // a square image.
                        using ( var bitmap_ = new Bitmap((int)width_, (int)height_) ) {
                            using ( var graphics = Graphics.FromImage(bitmap_) ) {
                                graphics.DrawImage(frame_, new Rectangle(0, 0, bitmap_.Width, bitmap_.Height), 0, 0, frame_.Width, frame_.Height, GraphicsUnit.Pixel);
                                bitmap_.Save(output_, codec_, p);
                            }
                        }
                    }
                }
            }
            catch ( Exception exp ) {
                // Every failure, including the frame size check in CreateVideoBitmap, is printed
                // to the console rather than rethrown.
                Console.WriteLine(exp);
            }
            finally {
                MediaManager.Shutdown();
            }
        }

        public static Bitmap CreateVideoBitmap(string videoPath_, double pos_) {
            using ( var preAttr_ = new MediaAttributes(1) ) {
                using ( var type_ = new MediaType() ) {
                    // Enables the reader's own video processing, so decoded frames can be
                    // converted to the RGB32 subtype requested below.
                    preAttr_.Set(SourceReaderAttributeKeys.EnableVideoProcessing.Guid, true);
                    using ( var sourceReader = new SourceReader(videoPath_, preAttr_) ) {
                        type_.Set(MediaTypeAttributeKeys.MajorType, MediaTypeGuids.Video);
                        type_.Set(MediaTypeAttributeKeys.Subtype, VideoFormatGuids.Rgb32);
                        sourceReader.SetCurrentMediaType(SourceReaderIndex.FirstVideoStream, type_);

                        // Reads back the media type actually in effect, which holds the frame size
                        // and row stride of the RGB32 output.
                        var mediaType = sourceReader.GetCurrentMediaType(SourceReaderIndex.FirstVideoStream);

                        var duration = sourceReader.GetPresentationAttribute<long>(SourceReaderIndex.MediaSource, PresentationDescriptionAttributeKeys.Duration);
                        var frameSize = mediaType.Get<long>(MediaTypeAttributeKeys.FrameSize);
                        var stride = mediaType.Get<int>(MediaTypeAttributeKeys.DefaultStride);

                        Rectangle imageRect = new Rectangle();
                        // FrameSize packs the width into the upper 32 bits and the height into the
                        // lower 32 bits; 1920x1080 is stored as (1920 << 32) | 1080.
                        imageRect.Width = (int)(frameSize >> 32);
                        imageRect.Height = (int)(frameSize & 0xFFFFFFFF);


                        // The position is given in seconds, and Media Foundation uses
                        // 100-nanosecond units, so 1.5 s becomes 15,000,000. It is clamped to just
                        // before the end, where the last frame still lies, as no sample is read at
                        // the end of the stream.
                        var targetTime_ = Math.Min((long)(pos_ * 10000000), duration - 1);
                        sourceReader.SetCurrentPosition(targetTime_);

                        // The seek lands on the key frame at or before the position, so samples are
                        // read until one reaches it. The last sample read is the frame that gets
                        // saved, also when the stream ends first.
                        var sample = sourceReader.ReadSample(SourceReaderIndex.FirstVideoStream, 0, out _, out _, out long time_);
                        while ( sample != null && time_ < targetTime_ ) {
                            var next_ = sourceReader.ReadSample(SourceReaderIndex.FirstVideoStream, 0, out _, out _, out time_);
                            if ( next_ == null ) break;
                            sample.Dispose();
                            sample = next_;
                        }
                        using ( sample ) {
                            using ( var buffer = sample.ConvertToContiguousBuffer() ) {
                                var dataPtr = buffer.Lock(out _, out int currentLength);
                                // Format32bppRgb uses 4 bytes per pixel and ignores the fourth
                                // byte, the same layout as RGB32.
                                var bitmap = new Bitmap(imageRect.Width, imageRect.Height, PixelFormat.Format32bppRgb);
                                var bmpData = bitmap.LockBits(imageRect, ImageLockMode.WriteOnly, PixelFormat.Format32bppRgb);

                                // For example, a stride of 7680 bytes (1920 × 4) at a height of
                                // 1080 gives 8,294,400 bytes. The check rejects bottom-up
                                // (negative) strides and any length larger than the sample buffer
                                // or the locked bitmap. Before throwing, it unlocks and disposes
                                // by hand, because the using blocks cover only the buffer and the
                                // sample.
                                long copyLength = (long)stride * imageRect.Height;
                                if ( stride < 0 || copyLength > currentLength || copyLength > (long)bmpData.Stride * bmpData.Height ) {
                                    bitmap.UnlockBits(bmpData);
                                    buffer.Unlock();
                                    bitmap.Dispose();
                                    throw new InvalidDataException("Frame data does not match the frame size.");
                                }

                                // The bytes are copied as one block, so the bitmap keeps the
                                // sample's row layout unchanged.
                                CopyMemory(bmpData.Scan0, dataPtr, (int)copyLength);

                                bitmap.UnlockBits(bmpData);
                                buffer.Unlock();

                                // The bitmap is returned unlocked; the using blocks dispose the
                                // buffer and the sample on the way out.
                                return bitmap;
                            }
                        }
                    }
                }
            }
        }
    }
}
