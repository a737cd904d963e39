using System;
using System.IO;
using System.Xml.Serialization;

namespace XmlParser
{
    /// <summary>
    /// プログラムの設定 (プログラムと同じフォルダの XML ファイルに保存)
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// 前方画面のビデオレンダラ (0:VMR9 2:Default 3:Legacy 4:VMR7)
        /// </summary>
        public int VrenderFront { get; set; } = 0;

        /// <summary>
        /// 後方画面のビデオレンダラ (0:VMR9 2:Default 3:Legacy 4:VMR7)
        /// </summary>
        public int VrenderRear { get; set; } = 0;

        /// <summary>
        /// 地図参照URL
        /// </summary>
        public string IndirectFileURL { get; set; } = string.Empty;

        /// <summary>
        /// アップデート確認URL
        /// </summary>
        public string UpdUrl { get; set; } = string.Empty;

        /// <summary>
        /// 地図最大倍率 (15～18)
        /// </summary>
        public int MapMaxZoomLv { get; set; } = 18;

        /// <summary>
        /// デバッグ出力 (0:なし 1:コンソール 2:ファイル)
        /// </summary>
        public int DebugOut { get; set; } = 0;

        /// <summary>
        /// 手動ズームの表示位置を数値で表示する
        /// </summary>
        public bool ShowZoomPosition { get; set; } = false;

        /// <summary>
        /// ファイルが無いか読めなければ初期値
        /// </summary>
        public static Settings Load(string path)
        {
            if (!File.Exists(path))
            {
                return new Settings();
            }
            try
            {
                using (var stream = File.OpenRead(path))
                {
                    return (Settings)new XmlSerializer(typeof(Settings)).Deserialize(stream);
                }
            }
            catch (InvalidOperationException)
            {
                return new Settings();
            }
        }

        public void Save(string path)
        {
            using (var stream = File.Create(path))
            {
                new XmlSerializer(typeof(Settings)).Serialize(stream, this);
            }
        }
    }
}
