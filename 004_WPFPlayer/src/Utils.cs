using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace WPFPlayer
{
  public static class Utils
  {
    public static bool ExistFile(string path_) => !string.IsNullOrEmpty(path_) && File.Exists(path_);

    /// <summary>
    /// Takes the index-th entry of each camera list; each list must have more than index_ items.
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
    /// Builds the screen order for a layout; the result holds only items whose files exist, so it
    /// can be shorter than the layout's screen count.
    /// </summary>
    public static PLAYLIST.ITEM[] FileSelector(IList<string> inFiles_, VideoPlayer.PLAYERSCREEN playerScreen_)
    {
      // f, r and i are the fixed input positions of the front, rear and interior paths.
      int f = 0, r = 1, i = 2;
      PLAYLIST.ITEM[] f1 = new PLAYLIST.ITEM[3];
      PLAYLIST.ITEM[] s1 = new PLAYLIST.ITEM[3];
      for (int j = 0; j < s1.Length; j++)
      {
        s1[j] = new PLAYLIST.ITEM();
      }
      f1[f] = new PLAYLIST.ITEM(inFiles_[0], VideoPlayer.PLAYERSCREEN.FRONT);
      f1[r] = new PLAYLIST.ITEM(inFiles_[1], VideoPlayer.PLAYERSCREEN.REAR);
      f1[i] = new PLAYLIST.ITEM(inFiles_[2], VideoPlayer.PLAYERSCREEN.IN);

      switch (playerScreen_)
      {
        case VideoPlayer.PLAYERSCREEN.FRONT_REAR_IN:
        default:
          {
            s1[0] = f1[f];
            s1[1] = f1[r];
            s1[2] = f1[i];
            break;
          }
        case VideoPlayer.PLAYERSCREEN.FRONT_IN_REAR:
          {
            s1[0] = f1[f];
            s1[1] = f1[i];
            s1[2] = f1[r];
            break;
          }
        case VideoPlayer.PLAYERSCREEN.REAR_FRONT_IN:
          {
            s1[0] = f1[r];
            s1[1] = f1[f];
            s1[2] = f1[i];
            break;
          }
        case VideoPlayer.PLAYERSCREEN.REAR_IN_FRONT:
          {
            s1[0] = f1[r];
            s1[1] = f1[i];
            s1[2] = f1[f];
            break;
          }
        case VideoPlayer.PLAYERSCREEN.IN_FRONT_REAR:
          {
            s1[0] = f1[i];
            s1[1] = f1[f];
            s1[2] = f1[r];
            break;
          }
        case VideoPlayer.PLAYERSCREEN.IN_REAR_FRONT:
          {
            s1[0] = f1[i];
            s1[1] = f1[r];
            s1[2] = f1[f];
            break;
          }
        case VideoPlayer.PLAYERSCREEN.FRONT_REAR:
          {
            // In two-screen layouts a missing first camera lets the second one take screen 0,
            // leaving screen 1 empty.
            s1[0] = ExistFile(f1[f].Path) ? f1[f] : f1[r];
            s1[1] = ExistFile(f1[f].Path) ? f1[r] : new PLAYLIST.ITEM();
            break;
          }
        case VideoPlayer.PLAYERSCREEN.REAR_FRONT:
          {
            s1[0] = ExistFile(f1[r].Path) ? f1[r] : f1[f];
            s1[1] = ExistFile(f1[r].Path) ? f1[f] : new PLAYLIST.ITEM();
            break;
          }
        case VideoPlayer.PLAYERSCREEN.FRONT_IN:
          {
            s1[0] = ExistFile(f1[f].Path) ? f1[f] : f1[i];
            s1[1] = ExistFile(f1[f].Path) ? f1[i] : new PLAYLIST.ITEM();
            break;
          }
        case VideoPlayer.PLAYERSCREEN.IN_FRONT:
          {
            s1[0] = ExistFile(f1[i].Path) ? f1[i] : f1[f];
            s1[1] = ExistFile(f1[i].Path) ? f1[f] : new PLAYLIST.ITEM();
            break;
          }
        case VideoPlayer.PLAYERSCREEN.REAR_IN:
          {
            s1[0] = ExistFile(f1[r].Path) ? f1[r] : f1[i];
            s1[1] = ExistFile(f1[r].Path) ? f1[i] : new PLAYLIST.ITEM();
            break;
          }
        case VideoPlayer.PLAYERSCREEN.IN_REAR:
          {
            s1[0] = ExistFile(f1[i].Path) ? f1[i] : f1[r];
            s1[1] = ExistFile(f1[i].Path) ? f1[r] : new PLAYLIST.ITEM();
            break;
          }
        case VideoPlayer.PLAYERSCREEN.FRONT:
          {
            s1[0] = f1[f];
            break;
          }
        case VideoPlayer.PLAYERSCREEN.REAR:
          {
            s1[0] = f1[r];
            break;
          }
        case VideoPlayer.PLAYERSCREEN.IN:
          {
            s1[0] = f1[i];
            break;
          }
      } // switch

      // For single-screen layouts a missing chosen file falls back to front, then rear, then
      // interior, whichever exists first.
      if (playerScreen_ == VideoPlayer.PLAYERSCREEN.FRONT ||
          playerScreen_ == VideoPlayer.PLAYERSCREEN.REAR ||
          playerScreen_ == VideoPlayer.PLAYERSCREEN.IN)
      {
        if (!ExistFile(s1[0].Path))
        {
          s1[0] = f1[f];
        }
        if (!ExistFile(s1[0].Path))
        {
          s1[0] = f1[r];
        }
        if (!ExistFile(s1[0].Path))
        {
          s1[0] = f1[i];
        }
      }
      // Drops empty placeholders and items whose files do not exist.
      s1 = s1.Where(d => ExistFile(d.Path)).ToArray();
      return s1;
    } // FileSelector()
  } // class Utils
}
