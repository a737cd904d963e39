using System;
using System.Windows.Forms;
using DsPlayer;

namespace MPlayer_FormVer
{
    public partial class MainForm : Form
    {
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

        public MainForm(string[] args)
        {
            Instance = this;
            InitializeComponent();
            menuStrip.Font = Design.GetFont(menuStrip, Design.MainForm.MENU_FONT_SIZE);
        }

        private void AboutMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, "Commit: " + GitInfo.CommitId(), aboutMenuItem.Text);
        }
    }
}
