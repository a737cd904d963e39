/*
 * Decides which camera file goes to which screen: a row of three camera paths is ordered by a
 * PLAYERSCREEN layout, and files missing on disk are dropped. Three-screen layouts only reorder,
 * and two-screen layouts move the second camera up when the first is missing. Single-screen
 * layouts fall back through front, rear and in. The returned array can hold zero to three items.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace WPFPlayer
{
  public static class Utils
  {
    public static bool ExistFile(string path_) => !string.IsNullOrEmpty(path_) && File.Exists(path_);

    /// <summary>
    /// index_ must be valid in all three lists; the row-wise PLAYLIST.Add keeps them the same
    /// length.
    /// </summary>
    public static PLAYLIST.ITEM[] FileSelector(PLAYLIST pl, int index_, VideoPlayer.PLAYERSCREEN playerScreen_)
    {
      List<string> filePaths = new List<string>()
      {
        pl.Items[0][index_].Path,
        pl.Items[1][index_].Path,
        pl.Items[2][index_].Path,
      };
      return FileSelector(filePaths, playerScreen_);
    }

    /// <summary>
    /// inFiles_ needs at least three entries, in front, rear, in order. screens starts as empty
    /// items, so slots a layout leaves unset are removed by the final filter.
    /// </summary>
    public static PLAYLIST.ITEM[] FileSelector(IList<string> inFiles_, VideoPlayer.PLAYERSCREEN playerScreen_)
    {
      int f = 0, r = 1, i = 2;
      PLAYLIST.ITEM[] cameras = new PLAYLIST.ITEM[3];
      PLAYLIST.ITEM[] screens = new PLAYLIST.ITEM[3];
      for (int j = 0; j < screens.Length; j++)
      {
        screens[j] = new PLAYLIST.ITEM();
      }
      cameras[f] = new PLAYLIST.ITEM(inFiles_[0], VideoPlayer.PLAYERSCREEN.FRONT);
      cameras[r] = new PLAYLIST.ITEM(inFiles_[1], VideoPlayer.PLAYERSCREEN.REAR);
      cameras[i] = new PLAYLIST.ITEM(inFiles_[2], VideoPlayer.PLAYERSCREEN.IN);

      switch (playerScreen_)
      {
        // Any value not listed falls back to front, rear, in.
        case VideoPlayer.PLAYERSCREEN.FRONT_REAR_IN:
        default:
          {
            screens[0] = cameras[f];
            screens[1] = cameras[r];
            screens[2] = cameras[i];
            break;
          }
        case VideoPlayer.PLAYERSCREEN.FRONT_IN_REAR:
          {
            screens[0] = cameras[f];
            screens[1] = cameras[i];
            screens[2] = cameras[r];
            break;
          }
        case VideoPlayer.PLAYERSCREEN.REAR_FRONT_IN:
          {
            screens[0] = cameras[r];
            screens[1] = cameras[f];
            screens[2] = cameras[i];
            break;
          }
        case VideoPlayer.PLAYERSCREEN.REAR_IN_FRONT:
          {
            screens[0] = cameras[r];
            screens[1] = cameras[i];
            screens[2] = cameras[f];
            break;
          }
        case VideoPlayer.PLAYERSCREEN.IN_FRONT_REAR:
          {
            screens[0] = cameras[i];
            screens[1] = cameras[f];
            screens[2] = cameras[r];
            break;
          }
        case VideoPlayer.PLAYERSCREEN.IN_REAR_FRONT:
          {
            screens[0] = cameras[i];
            screens[1] = cameras[r];
            screens[2] = cameras[f];
            break;
          }
        // In two-screen layouts both cameras are placed in order when the first camera's file
        // exists; otherwise the second camera takes screen 0 and screen 1 stays empty. FRONT_REAR
        // with front missing and rear present yields [rear], and with both present yields [front,
        // rear].
        case VideoPlayer.PLAYERSCREEN.FRONT_REAR:
          {
            screens[0] = ExistFile(cameras[f].Path) ? cameras[f] : cameras[r];
            screens[1] = ExistFile(cameras[f].Path) ? cameras[r] : new PLAYLIST.ITEM();
            break;
          }
        case VideoPlayer.PLAYERSCREEN.REAR_FRONT:
          {
            screens[0] = ExistFile(cameras[r].Path) ? cameras[r] : cameras[f];
            screens[1] = ExistFile(cameras[r].Path) ? cameras[f] : new PLAYLIST.ITEM();
            break;
          }
        case VideoPlayer.PLAYERSCREEN.FRONT_IN:
          {
            screens[0] = ExistFile(cameras[f].Path) ? cameras[f] : cameras[i];
            screens[1] = ExistFile(cameras[f].Path) ? cameras[i] : new PLAYLIST.ITEM();
            break;
          }
        case VideoPlayer.PLAYERSCREEN.IN_FRONT:
          {
            screens[0] = ExistFile(cameras[i].Path) ? cameras[i] : cameras[f];
            screens[1] = ExistFile(cameras[i].Path) ? cameras[f] : new PLAYLIST.ITEM();
            break;
          }
        case VideoPlayer.PLAYERSCREEN.REAR_IN:
          {
            screens[0] = ExistFile(cameras[r].Path) ? cameras[r] : cameras[i];
            screens[1] = ExistFile(cameras[r].Path) ? cameras[i] : new PLAYLIST.ITEM();
            break;
          }
        case VideoPlayer.PLAYERSCREEN.IN_REAR:
          {
            screens[0] = ExistFile(cameras[i].Path) ? cameras[i] : cameras[r];
            screens[1] = ExistFile(cameras[i].Path) ? cameras[r] : new PLAYLIST.ITEM();
            break;
          }
        case VideoPlayer.PLAYERSCREEN.FRONT:
          {
            screens[0] = cameras[f];
            break;
          }
        case VideoPlayer.PLAYERSCREEN.REAR:
          {
            screens[0] = cameras[r];
            break;
          }
        case VideoPlayer.PLAYERSCREEN.IN:
          {
            screens[0] = cameras[i];
            break;
          }
      } // switch

      // For a single screen whose chosen file is missing, front, rear and in are tried in turn:
      // REAR with no rear file but a front file shows front, and if no file exists the result is
      // empty.
      if (playerScreen_ == VideoPlayer.PLAYERSCREEN.FRONT ||
          playerScreen_ == VideoPlayer.PLAYERSCREEN.REAR ||
          playerScreen_ == VideoPlayer.PLAYERSCREEN.IN)
      {
        if (!ExistFile(screens[0].Path))
        {
          screens[0] = cameras[f];
        }
        if (!ExistFile(screens[0].Path))
        {
          screens[0] = cameras[r];
        }
        if (!ExistFile(screens[0].Path))
        {
          screens[0] = cameras[i];
        }
      }
      // Three-screen results shift up past missing files, so FRONT_REAR_IN with no rear file gives
      // [front, in].
      screens = screens.Where(d => ExistFile(d.Path)).ToArray();
      return screens;
    } // FileSelector()
  } // class Utils
}
