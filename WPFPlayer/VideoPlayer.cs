using System;

namespace WPFPlayer
{
  /// <summary>
  /// WPF版プレーヤ (画面の並びと全画面ウィンドウからの通知)
  /// </summary>
  public class VideoPlayer
  {
    /// <summary>
    /// 再生画面: 単画面, 2画面, 3画面の並び順
    /// </summary>
    public enum PLAYERSCREEN : int
    {
      FRONT,
      REAR,
      IN,
      FRONT_REAR,
      REAR_FRONT,
      FRONT_IN,
      IN_FRONT,
      REAR_IN,
      IN_REAR,
      FRONT_REAR_IN,
      FRONT_IN_REAR,
      REAR_FRONT_IN,
      REAR_IN_FRONT,
      IN_FRONT_REAR,
      IN_REAR_FRONT,
    }

    /// <summary>
    /// 全画面ウィンドウのクリック (sender, ボタン)
    /// </summary>
    public Action<object, int> MouseClick { get; set; }

    /// <summary>
    /// 全画面ウィンドウのキー入力
    /// </summary>
    public System.Windows.Input.KeyEventHandler FullScreenKeyDown { get; set; }
  }
}
