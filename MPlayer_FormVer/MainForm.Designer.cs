using System.Windows.Forms;

namespace MPlayer_FormVer
{
    public partial class MainForm : Form
    {
        //
        // System.ComponentModel.IContainer
        //
        private System.ComponentModel.IContainer components = null;

        private MenuStrip menuStrip;
        private ToolStripMenuItem fileMenuItem;
        private ToolStripMenuItem openFrontMenuItem;
        private ToolStripMenuItem openRearMenuItem;
        private ToolStripMenuItem exitMenuItem;
        private ToolStripMenuItem settingMenuItem;
        private ToolStripMenuItem drvSettingMenuItem;
        private ToolStripMenuItem helpMenuItem;
        private ToolStripMenuItem aboutMenuItem;
        private Panel panelPlayer;
        private FlowLayoutPanel panelControls;
        private OriginalButton buttonPlay;
        private OriginalButton buttonStop;
        private OriginalButton buttonPrev;
        private OriginalButton buttonNext;
        private OriginalButton buttonBwd;
        private OriginalButton buttonFwd;
        private OriginalButton buttonFrontRear;
        private OriginalButton buttonPinP;
        private Label labelStatus;
        private Timer timerStatus;
        private OpenFileDialog openFileDialog;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFrontMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openRearMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.drvSettingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelPlayer = new System.Windows.Forms.Panel();
            this.panelControls = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonPlay = new MPlayer_FormVer.OriginalButton();
            this.buttonStop = new MPlayer_FormVer.OriginalButton();
            this.buttonPrev = new MPlayer_FormVer.OriginalButton();
            this.buttonNext = new MPlayer_FormVer.OriginalButton();
            this.buttonBwd = new MPlayer_FormVer.OriginalButton();
            this.buttonFwd = new MPlayer_FormVer.OriginalButton();
            this.buttonFrontRear = new MPlayer_FormVer.OriginalButton();
            this.buttonPinP = new MPlayer_FormVer.OriginalButton();
            this.labelStatus = new System.Windows.Forms.Label();
            this.timerStatus = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip.SuspendLayout();
            this.panelControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.settingMenuItem,
            this.helpMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(800, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openFrontMenuItem,
            this.openRearMenuItem,
            this.exitMenuItem});
            this.fileMenuItem.Name = "fileMenuItem";
            this.fileMenuItem.Text = "ファイル";
            // 
            // openFrontMenuItem
            // 
            this.openFrontMenuItem.Name = "openFrontMenuItem";
            this.openFrontMenuItem.Text = "前方動画を開く...";
            this.openFrontMenuItem.Click += new System.EventHandler(this.OpenFrontMenuItem_Click);
            // 
            // openRearMenuItem
            // 
            this.openRearMenuItem.Name = "openRearMenuItem";
            this.openRearMenuItem.Text = "後方動画を開く...";
            this.openRearMenuItem.Click += new System.EventHandler(this.OpenRearMenuItem_Click);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Text = "終了";
            this.exitMenuItem.Click += new System.EventHandler(this.ExitMenuItem_Click);
            // 
            // settingMenuItem
            // 
            this.settingMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drvSettingMenuItem});
            this.settingMenuItem.Name = "settingMenuItem";
            this.settingMenuItem.Text = "設定";
            // 
            // drvSettingMenuItem
            // 
            this.drvSettingMenuItem.Name = "drvSettingMenuItem";
            this.drvSettingMenuItem.Text = "ドライブレコーダー設定";
            this.drvSettingMenuItem.Click += new System.EventHandler(this.DrvSettingMenuItem_Click);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutMenuItem});
            this.helpMenuItem.Name = "helpMenuItem";
            this.helpMenuItem.Text = "ヘルプ";
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Text = "バージョン情報";
            this.aboutMenuItem.Click += new System.EventHandler(this.AboutMenuItem_Click);
            // 
            // panelPlayer
            // 
            this.panelPlayer.BackColor = System.Drawing.Color.Black;
            this.panelPlayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPlayer.Location = new System.Drawing.Point(0, 24);
            this.panelPlayer.Name = "panelPlayer";
            this.panelPlayer.Size = new System.Drawing.Size(800, 450);
            this.panelPlayer.TabIndex = 1;
            // 
            // panelControls
            // 
            this.panelControls.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.panelControls.Controls.Add(this.labelStatus);
            this.panelControls.Controls.Add(this.buttonPlay);
            this.panelControls.Controls.Add(this.buttonStop);
            this.panelControls.Controls.Add(this.buttonPrev);
            this.panelControls.Controls.Add(this.buttonNext);
            this.panelControls.Controls.Add(this.buttonBwd);
            this.panelControls.Controls.Add(this.buttonFwd);
            this.panelControls.Controls.Add(this.buttonFrontRear);
            this.panelControls.Controls.Add(this.buttonPinP);
            this.panelControls.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControls.Location = new System.Drawing.Point(0, 474);
            this.panelControls.Name = "panelControls";
            this.panelControls.Padding = new System.Windows.Forms.Padding(4);
            this.panelControls.Size = new System.Drawing.Size(800, 70);
            this.panelControls.TabIndex = 2;
            // 
            // labelStatus
            // 
            this.labelStatus.ForeColor = System.Drawing.Color.White;
            this.labelStatus.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(770, 20);
            this.labelStatus.TabIndex = 0;
            // 
            // buttonPlay
            // 
            this.buttonPlay.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonPlay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPlay.ForeColor = System.Drawing.Color.White;
            this.buttonPlay.Name = "buttonPlay";
            this.buttonPlay.Size = new System.Drawing.Size(90, 26);
            this.buttonPlay.TabIndex = 1;
            this.buttonPlay.Text = "再生/一時停止";
            this.buttonPlay.UseVisualStyleBackColor = false;
            this.buttonPlay.Click += new System.EventHandler(this.ButtonPlay_Click);
            // 
            // buttonStop
            // 
            this.buttonStop.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonStop.ForeColor = System.Drawing.Color.White;
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(90, 26);
            this.buttonStop.TabIndex = 2;
            this.buttonStop.Text = "停止";
            this.buttonStop.UseVisualStyleBackColor = false;
            this.buttonStop.Click += new System.EventHandler(this.ButtonStop_Click);
            // 
            // buttonPrev
            // 
            this.buttonPrev.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonPrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPrev.ForeColor = System.Drawing.Color.White;
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.Size = new System.Drawing.Size(90, 26);
            this.buttonPrev.TabIndex = 3;
            this.buttonPrev.Text = "前へ";
            this.buttonPrev.UseVisualStyleBackColor = false;
            this.buttonPrev.Click += new System.EventHandler(this.ButtonPrev_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNext.ForeColor = System.Drawing.Color.White;
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(90, 26);
            this.buttonNext.TabIndex = 4;
            this.buttonNext.Text = "次へ";
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Click += new System.EventHandler(this.ButtonNext_Click);
            // 
            // buttonBwd
            // 
            this.buttonBwd.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonBwd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonBwd.ForeColor = System.Drawing.Color.White;
            this.buttonBwd.Name = "buttonBwd";
            this.buttonBwd.Size = new System.Drawing.Size(90, 26);
            this.buttonBwd.TabIndex = 5;
            this.buttonBwd.Text = "コマ戻し";
            this.buttonBwd.UseVisualStyleBackColor = false;
            this.buttonBwd.Click += new System.EventHandler(this.ButtonBwd_Click);
            // 
            // buttonFwd
            // 
            this.buttonFwd.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonFwd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonFwd.ForeColor = System.Drawing.Color.White;
            this.buttonFwd.Name = "buttonFwd";
            this.buttonFwd.Size = new System.Drawing.Size(90, 26);
            this.buttonFwd.TabIndex = 6;
            this.buttonFwd.Text = "コマ送り";
            this.buttonFwd.UseVisualStyleBackColor = false;
            this.buttonFwd.Click += new System.EventHandler(this.ButtonFwd_Click);
            // 
            // buttonFrontRear
            // 
            this.buttonFrontRear.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonFrontRear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonFrontRear.ForeColor = System.Drawing.Color.White;
            this.buttonFrontRear.Name = "buttonFrontRear";
            this.buttonFrontRear.Size = new System.Drawing.Size(90, 26);
            this.buttonFrontRear.TabIndex = 7;
            this.buttonFrontRear.Text = "前方/後方";
            this.buttonFrontRear.UseVisualStyleBackColor = false;
            this.buttonFrontRear.Click += new System.EventHandler(this.ButtonFrontRear_Click);
            // 
            // buttonPinP
            // 
            this.buttonPinP.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonPinP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPinP.ForeColor = System.Drawing.Color.White;
            this.buttonPinP.Name = "buttonPinP";
            this.buttonPinP.Size = new System.Drawing.Size(90, 26);
            this.buttonPinP.TabIndex = 8;
            this.buttonPinP.Text = "PinP";
            this.buttonPinP.UseVisualStyleBackColor = false;
            this.buttonPinP.Click += new System.EventHandler(this.ButtonPinP_Click);
            // 
            // timerStatus
            // 
            this.timerStatus.Enabled = true;
            this.timerStatus.Interval = 200;
            this.timerStatus.Tick += new System.EventHandler(this.TimerStatus_Tick);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "動画ファイル (*.mp4;*.mov;*.avi)|*.mp4;*.mov;*.avi|すべてのファイル (*.*)|*.*";
            this.openFileDialog.Multiselect = true;
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 544);
            this.Controls.Add(this.panelPlayer);
            this.Controls.Add(this.panelControls);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.Text = "MPlayer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.panelControls.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
