/*
 * Holds width, height, frame rate and length for one media file and builds one instance per player
 * slot. Videos are measured by MP4BoxRead and images by decoding them with WPF's BitmapImage;
 * failures leave zeros.
 */
using System;
using System.IO;
using System.Linq;

namespace WPFPlayer
{
  public class MP4Info
  {
    public int Width { get; internal set; } = 0;
    public int Height { get; internal set; } = 0;
    public double FrameRate { get; internal set; } = 0;
    public double MediaLength { get; internal set; } = 0;

    public MP4Info()
    {
      Width = Height = 0;
      FrameRate = MediaLength = 0.0;
    }

    /// <summary>
    /// Fills exactly playerNumber slots, and a slot with no source, past the end of sources_ or
    /// null, gets an all-zero instance. Only slot 0 sets the out values, so with sources_ of [null,
    /// b] they stay 0.0 even though b is measured.
    /// </summary>
    public static MP4Info[] GetMediaInfos(PLAYLIST.ITEM[] sources_, out double frameRate, out double mediaLength, int playerNumber = 3, bool isVideo = true)
    {
      frameRate = 0.0; mediaLength = 0.0;
      MP4Info[] info = new MP4Info[playerNumber];
      for (int i = 0; i < playerNumber; i++)
      {
        if (sources_.Count() > i && sources_[i] != null)
        {
          info[i] = GetInfo(sources_[i], isVideo);
          if (i == 0)
          {
            frameRate = info[i].FrameRate;
            mediaLength = info[i].MediaLength;
          }
        }
        else 
        {
          info[i] = new MP4Info();
        }
      }

      return info;
    }

    public void Load(PLAYLIST.ITEM src)
    {
      try
      {
        MP4BoxRead info = new MP4BoxRead(src.Path);
        Width = info.Width;
        Height = info.Height;
        FrameRate = info.FrameRate;
        MediaLength = info.MediaLength;
        return;
      }
      catch { }
      // Reached only when creating MP4BoxRead or reading its properties throws, for example on a
      // null src, since MP4BoxRead catches its own parsing errors.
      Width = Height = 0;
      FrameRate = MediaLength = 0.0;
    }

    public override string ToString() => string.Format("SIZE:{0}x{1} LEN:{2} FPS:{3}", Width, Height, MediaLength, FrameRate);

    private static MP4Info GetInfo(PLAYLIST.ITEM src, bool isVideo = true)
    {
      MP4Info info = new MP4Info();

      if (isVideo)
      {
        info.Load(src);
      }
      else // IMAGE
      {
        try
        {
          var src_image = new System.Windows.Media.Imaging.BitmapImage();
          using (var fs = File.OpenRead(src.Path))
          {
            src_image.BeginInit();
            // OnLoad decodes the whole image during EndInit, so the bitmap keeps its pixels after
            // the stream is closed.
            src_image.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
            src_image.StreamSource = fs;
            src_image.EndInit();
            fs.Close();
          }
          info.Width = src_image.PixelWidth;
          info.Height = src_image.PixelHeight;
        }
        catch
        {
          info.Width = info.Height = 0;
        }
      }

      return info;
    }

  } // class MP4Info
} //namespace WPFPlayer
