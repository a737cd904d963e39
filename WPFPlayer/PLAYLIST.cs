/*
 * Keeps three parallel path lists, one per camera: index 0 front, 1 rear and 2 in, as the row-wise
 * Add assigns them. A row index picks one file from each camera.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WPFPlayer
{
  public class PLAYLIST
  {
    public List<List<ITEM>> Items { get; set; } = new List<List<ITEM>>();

    public PLAYLIST()
    {
      for (int i = 0; i < 3; i++)
      {
        Items.Add(new List<ITEM>());
      }
    }

    /// <summary>
    /// Empties each list but keeps all three, so Items[0] to Items[2] stay valid.
    /// </summary>
    public void Clear()
    {
      foreach (var item in Items)
      {
        item.Clear();
      }
    }

    /// <summary>
    /// target indexes Items directly, so it must be 0, 1 or 2; the switch only picks the screen tag
    /// stored in each item.
    /// </summary>
    public void Add(int target, IList<string> list, bool clear_)
    {
      var source = target switch
      {
        1 => VideoPlayer.PLAYERSCREEN.REAR,
        2 => VideoPlayer.PLAYERSCREEN.IN,
        _ => VideoPlayer.PLAYERSCREEN.FRONT,
      };

      if (clear_)
      {
        Items[target].Clear();
      }

      foreach (var file in list)
      {
        Items[target].Add(new ITEM(file, source));
      }
    }

    public void Add(IList<string> filePaths_, bool clear_)
    {
      if (clear_)
      {
        Clear();
      }
      for (int i = 0; i < 3; i++)
      {
        VideoPlayer.PLAYERSCREEN vpscreen = i switch
        {
          0 => VideoPlayer.PLAYERSCREEN.FRONT,
          1 => VideoPlayer.PLAYERSCREEN.REAR,
          _ => VideoPlayer.PLAYERSCREEN.IN,
        };
        // Each call adds exactly one item to every list, padding with empty paths so the lists
        // stay the same length; with two paths the in list gets an empty item.
        Items[i].Add(i < filePaths_.Count() ? new ITEM(filePaths_[i], vpscreen) : new ITEM(string.Empty, vpscreen));
      }
    }

    public class ITEM
    {
      public VideoPlayer.PLAYERSCREEN Source { get; set; } = VideoPlayer.PLAYERSCREEN.FRONT;
      public string Path { get; set; } = string.Empty;
      public ITEM()
      {
      }
      public ITEM(string path, VideoPlayer.PLAYERSCREEN source)
      {
        // Only single-camera values are accepted, so a layout value such as FRONT_REAR throws
        // ArgumentOutOfRangeException.
        if (source == VideoPlayer.PLAYERSCREEN.FRONT ||
            source == VideoPlayer.PLAYERSCREEN.REAR ||
            source == VideoPlayer.PLAYERSCREEN.IN)
        {
          Source = source;
          Path = path;
        }
        else
        {
          throw new ArgumentOutOfRangeException(string.Format("設定値 {0} は無効", source));
        }
      }
      public override string ToString()
      {
        return Path;
      }
    } // class ITEM

  }
}
