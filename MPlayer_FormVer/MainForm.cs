using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DsPlayer;
using MPlayer_FormVer.ChildForms;
using XmlParser;

namespace MPlayer_FormVer
{
    public partial class MainForm : Form
    {
        private readonly List<string> startFiles;
        private readonly SecretFeature secretFeature;

        /// <summary>
        /// プログラムの設定ファイル (プログラムと同じフォルダ)
        /// </summary>
        private static readonly string SettingsPath = Path.Combine(Application.StartupPath, "Settings.xml");

        /// <summary>
        /// 実行中のメイン画面
        /// </summary>
        public static MainForm Instance { get; private set; }

        /// <summary>
        /// ログ出力 (プレーヤと共通)
        /// </summary>
        public static LogWriter Log { get; set; } = new LogWriter(LogWriter.OUTPUT_DEST.NONE, Application.StartupPath);

        /// <summary>
        /// 子画面のフォントサイズに掛ける倍率
        /// </summary>
        public float FontMulti { get; set; } = 1f;

        /// <summary>
        /// 動画プレーヤ
        /// </summary>
        public VideoPlayer Player { get; private set; }

        /// <summary>
        /// プログラムの設定
        /// </summary>
        public Settings Settings { get; private set; }

        /// <summary>
        /// ドライブレコーダーのフォルダ (コマンドライン引数のフォルダ)
        /// </summary>
        public string RecorderFolder { get; set; }

        /// <param name="args">[前方動画] [後方動画] [ドライブレコーダーのフォルダ]</param>
        public MainForm(string[] args)
        {
            Instance = this;
            InitializeComponent();
            menuStrip.Font = Design.GetFont(menuStrip, Design.MainForm.MENU_FONT_SIZE);
            labelStatus.Font = Design.GetFont(labelStatus, Design.MainForm.STATUS_LABEL_SIZE);
            drvSettingMenuItem.Text = Properties.Resources.STRING_TITLE_DRV_SETTING;

            RecorderFolder = args.FirstOrDefault(Directory.Exists);
            startFiles = args.Where(a => !Directory.Exists(a)).Take(2).ToList();

            Settings = Settings.Load(SettingsPath);
            Log = new LogWriter((LogWriter.OUTPUT_DEST)Settings.DebugOut, Application.StartupPath);
            Player = new VideoPlayer(panelPlayer, (LogWriter.OUTPUT_DEST)Settings.DebugOut, Application.StartupPath, string.Empty, Settings.VrenderFront, Settings.VrenderRear);
            Player.StatusChanged += (s, e) => UpdateStatus();
            Player.MediaChanged += (s, e) => UpdateStatus();
            Player.DoubleClicked += (s, e) => Player.FullScreen = true;

            secretFeature = new SecretFeature()
            {
                Parent = helpMenuItem,
                Brother = aboutMenuItem,
                Settings = Settings,
                Player = Player,
                FrontRear = buttonFrontRear,
                PinP = buttonPinP,
            };
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // 起動時に指定された動画: 1つ目は前方、2つ目は後方
            for (int i = 0; i < startFiles.Count; i++)
            {
                Player.AddPlaylist(startFiles[i], false, i);
            }
            if (startFiles.Count > 0)
            {
                Player.Play(0);
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            timerStatus.Stop();
            Player.Free();
            Settings.Save(SettingsPath);
        }

        private void OpenFrontMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                Player.AddPlaylist(openFileDialog.FileNames.ToList(), true, 0);
                Player.Play(0);
            }
        }

        private void OpenRearMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                Player.AddPlaylist(openFileDialog.FileNames.ToList(), false, 1);
                if (Player.CurrentIndex >= 0)
                {
                    Player.Play(Player.CurrentIndex, Player.PlayPosition);
                }
            }
        }

        private void ExitMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// ドライブレコーダーの設定 (フォルダ未指定ならフォルダを選ぶ)
        /// </summary>
        private void DrvSettingMenuItem_Click(object sender, EventArgs e)
        {
            if (RecorderFolder == null)
            {
                var picker = new FolderPicker();
                if (picker.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                RecorderFolder = picker.Path;
            }
            using (var setting = new SettingWindow(RecorderFolder))
            {
                setting.ShowDialog(this);
            }
        }

        private void AboutMenuItem_Click(object sender, EventArgs e)
        {
            secretFeature.OpenSecretFeature();
            MessageBox.Show(this, "Commit: " + GitInfo.CommitId(), aboutMenuItem.Text);
        }

        private void ButtonPlay_Click(object sender, EventArgs e)
        {
            if (Player.PlayState == VideoPlayer.PLAYSTATE.PLAYING) Player.Pause();
            else Player.Play();
        }

        private void ButtonStop_Click(object sender, EventArgs e) => Player.Stop();

        private void ButtonPrev_Click(object sender, EventArgs e) => Player.Prev();

        private void ButtonNext_Click(object sender, EventArgs e) => Player.Next();

        private void ButtonBwd_Click(object sender, EventArgs e) => Player.Bwd();

        private void ButtonFwd_Click(object sender, EventArgs e) => Player.Fwd();

        /// <summary>
        /// メイン画面の前方・後方切替
        /// </summary>
        private void ButtonFrontRear_Click(object sender, EventArgs e)
        {
            switch (Player.PlayerScreen)
            {
                case VideoPlayer.PLAYERSCREEN.FRONT_REAR: Player.PlayerScreen = VideoPlayer.PLAYERSCREEN.REAR_FRONT; break;
                case VideoPlayer.PLAYERSCREEN.REAR_FRONT: Player.PlayerScreen = VideoPlayer.PLAYERSCREEN.FRONT_REAR; break;
                case VideoPlayer.PLAYERSCREEN.FRONT: Player.PlayerScreen = VideoPlayer.PLAYERSCREEN.REAR; break;
                case VideoPlayer.PLAYERSCREEN.REAR: Player.PlayerScreen = VideoPlayer.PLAYERSCREEN.FRONT; break;
            }
        }

        /// <summary>
        /// 後方小画面の表示・非表示
        /// </summary>
        private void ButtonPinP_Click(object sender, EventArgs e)
        {
            switch (Player.PlayerScreen)
            {
                case VideoPlayer.PLAYERSCREEN.FRONT_REAR: Player.PlayerScreen = VideoPlayer.PLAYERSCREEN.FRONT; break;
                case VideoPlayer.PLAYERSCREEN.FRONT: Player.PlayerScreen = VideoPlayer.PLAYERSCREEN.FRONT_REAR; break;
                case VideoPlayer.PLAYERSCREEN.REAR_FRONT: Player.PlayerScreen = VideoPlayer.PLAYERSCREEN.REAR; break;
                case VideoPlayer.PLAYERSCREEN.REAR: Player.PlayerScreen = VideoPlayer.PLAYERSCREEN.REAR_FRONT; break;
            }
        }

        private void TimerStatus_Tick(object sender, EventArgs e) => UpdateStatus();

        /// <summary>
        /// 再生位置 / 長さ
        /// </summary>
        private void UpdateStatus()
        {
            var state = Player.PlayState;
            if (state == VideoPlayer.PLAYSTATE.PLAYING || state == VideoPlayer.PLAYSTATE.PAUSED)
            {
                labelStatus.Text = string.Format("{0}  {1:mm\\:ss\\.f} / {2:mm\\:ss\\.f}", state,
                    TimeSpan.FromSeconds(Player.PlayPosition), TimeSpan.FromSeconds(Player.MediaLength));
            }
            else
            {
                labelStatus.Text = state.ToString();
            }
        }
    }
}
