using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Reflection.Emit;
using System.Windows.Forms;
using System.Text;
using DirectShowLib;

namespace DsPlayer
{
    /// <summary>
    /// Borderless child form that fills the host control and owns exactly one backend; nearly every
    /// public member tests dllExist to pick dsnPlayer or qtlPlayer, and the field of the backend
    /// that was not chosen stays null, so dllExist is the only guard against dereferencing it.
    /// </summary>
    public class VideoPlayer : Form
    {
        /// <summary>
        /// Native SendMessage, used here to freeze and unfreeze painting of a parent window with
        /// WM_SETREDRAW and to pass double clicks on to the host control.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hwnd, int msg, int wParam, int lParam);

        /// <summary>
        /// Host control given to the constructor; this form is added to its Controls and docked to
        /// fill it, and SetDrawPosition takes its client width and height as the rectangle the
        /// panels are laid out in.
        /// </summary>
        private readonly Control playerPanel;
        /// <summary>
        /// Only the presence of this file beside the executable decides the backend; it is not
        /// loaded or version-checked here.
        /// </summary>
        private readonly string dllname = "DirectShowLib-2005.dll";
        /// <summary>
        /// Always two panels; index 0 is the front screen and index 1 the rear screen throughout
        /// SetDrawPosition. Both are handed to DSNP, while QTLP only ever receives panels[0], and
        /// panels[1] is then never added to any control.
        /// </summary>
        private readonly List<Panel> panels;
        /// <summary>
        /// Set only when the DirectShowLib file is absent; null otherwise and again after Free.
        /// </summary>
        private QTLP qtlPlayer;
        /// <summary>
        /// Set only when the DirectShowLib file exists; null otherwise and again after Free.
        /// </summary>
        private DSNP dsnPlayer;
        /// <summary>
        /// Size of the secondary picture relative to the main one. In overlay layouts the sub panel
        /// is this fraction of the 16:9 area, and in side by side the width is split 1 : ratio, so
        /// the default 1/3 gives a 75 % / 25 % split.
        /// </summary>
        private double rearRatio = 1d / 3d;
        /// <summary>
        /// Fixed for the lifetime of the instance; there is no way to switch backends after
        /// construction.
        /// </summary>
        private bool dllExist;
        /// <summary>
        /// Static, so every VideoPlayer and every nested class shares one writer, and each new
        /// VideoPlayer replaces the writer used by all earlier ones.
        /// </summary>
        private static LogWriter log;
        /// <summary>
        /// Backing field of Suspended; true only between a MoveBegin that found the player running
        /// and the matching MoveEnd.
        /// </summary>
        private bool suspended;
        private IContainer components;

        /// <summary>
        /// Window message numbers. The WM_APP based values are private messages posted by the
        /// backends to their own handles; their WndProc methods swallow them.
        /// </summary>
        public enum WM : uint
        {
            /// <summary>
            /// Sent with wParam 0 to stop the parent repainting and with 1 to let it repaint again,
            /// around the resume in MoveEnd.
            /// </summary>
            WM_SETREDRAW = 11,
            WM_LBUTTONDOWN = 0x0201,
            WM_LBUTTONUP = 0x0202,
            WM_LBUTTONDBLCLK = 0x0203,
            /// <summary>
            /// Start of the range Windows leaves free for application-defined messages; the four
            /// values below are offsets from it.
            /// </summary>
            WM_APP = 0x8000,
            WM_GRAPHNOTIFY = WM_APP + 1,
            WM_MEDIASTOP = WM_APP + 2,
            WM_MEDIACHANGE = WM_APP + 3,
            WM_STATUSCHANGE = WM_APP + 4,
        }


        /// <summary>
        /// 再生画面
        /// </summary>
        public enum PLAYERSCREEN : int
        {
            /// <summary> 前画面 兼 後画面 </summary>
            FRONT_REAR = 0,

            /// <summary> 後画面 兼 前画面 </summary>
            REAR_FRONT = 1,

            /// <summary> 前画面 </summary>
            FRONT = 2,

            /// <summary> 後画面 </summary>
            REAR = 3,

            /// <summary> 横並び </summary>
            SIDE_BY_SIDE = 4,
        }

        /// <summary>
        /// 反転状態
        /// </summary>
        public enum REVERSESCREEN : int
        {
            /// <summary>反転なし</summary>
            OFF = 0,

            /// <summary>前画面のみ反転</summary>
            FRONT = 1,

            /// <summary>後画面のみ反転</summary>
            REAR = 2,

            /// <summary>両画面反転</summary>
            BOTH = 3,
        }

        /// <summary>
        /// プレイヤの状態
        /// </summary>
        public enum PLAYSTATE : int
        {
            /// <summary> 停止中 </summary>
            STOPPED = 0,

            /// <summary> 一時停止中 </summary>
            PAUSED = 1,

            /// <summary> 再生中 </summary>
            PLAYING = 2,

            /// <summary> ファイル未選択 or ファイル再生不能 </summary>
            UNLOAD = 3,
        }

        /// <summary>
        /// リピートモード
        /// </summary>
        public enum REPEATMODE : int
        {
            /// <summary> 通常再生 </summary>
            ALL = 0,

            /// <summary> リスト再生 </summary>
            ALL_REPEAT = 1,

            /// <summary> 単独再生 </summary>
            ONE = 2,

            /// <summary> リピート </summary>
            ONE_REPEAT = 3,
        }

        /// <summary>
        /// プレーヤコンストラクタ
        /// </summary>
        /// <param name="control">描画先の親コントロール</param>
        public VideoPlayer(Control control, LogWriter.OUTPUT_DEST DebugOut, string FilesPath, string filterPath_ = "", int vrenderFront_ = 0, int vrenderRear_ = 0)
        {
            // Replaces the shared static log writer before anything else runs, so the
            // constructor's own messages, including those from the nested backends, go to the new
            // destination.
            log = new LogWriter(DebugOut, FilesPath);
            // Hooks SizeChanged to SetDrawPosition; the designer code assigns ClientSize before
            // attaching the handler, so no layout runs before a backend exists.
            InitializeComponent();
            this.BackColor = Color.Black;
            this.playerPanel = control;
            // Evaluated once; every later dispatch depends on this value.
            this.dllExist = File.Exists(Path.Combine(Application.StartupPath, this.dllname));
            // Both panels are created even for the Quartz backend so that panels[1] can be indexed
            // by SetDrawPosition without a null check.
            this.panels = new List<Panel>() { new Panel(), new Panel() };
            if (this.dllExist)
            {
                Log.Write("VideoPlayer :  [DirectShow.net] player 選択");
                for (int i = 0; i < this.panels.Count; i++)
                {
                    // Anchor and Dock are cleared because SetDrawPosition sets each panel's Size
                    // and Location by hand; docking would override those values.
                    this.panels[i].Anchor = AnchorStyles.None;
                    this.panels[i].Dock = DockStyle.None;
                    this.Controls.Add(this.panels[i]);
                }
                // DSNP receives both panels as its drawing targets plus the filter folder and the
                // two renderer mode codes; it probes which filters load before returning.
                this.dsnPlayer = new DSNP(this.panels, filterPath_, vrenderFront_, vrenderRear_);
                // Backend events are relayed through private handlers that re-raise them with this
                // VideoPlayer as sender, so subscribers never see the backend object.
                this.dsnPlayer.MediaChanged += PlayerMediaChanged;
                this.dsnPlayer.StatusChanged += PlayerStatusChanged;
                this.dsnPlayer.MediaErrorOccured += PlayerMediaErrorOccured;
                this.dsnPlayer.DoubleClicked += PlayerDoubleClicked;
            }
            else
            {
                // Quartz path: only one panel is used and multi-screen features report false.
                Log.Write("VideoPlayer :  [QuartzTypeLib] player 選択");
                this.panels[0].Anchor = AnchorStyles.None;
                this.panels[0].Dock = DockStyle.None;
                this.Controls.Add(this.panels[0]);
                // The QTLP form adds itself to panels[0] and sizes itself to it in its own
                // constructor.
                this.qtlPlayer = new QTLP(this.panels[0]);
                this.qtlPlayer.MediaChanged += PlayerMediaChanged;
                this.qtlPlayer.StatusChanged += PlayerStatusChanged;
                this.qtlPlayer.MediaErrorOccured += PlayerMediaErrorOccured;
                this.qtlPlayer.DoubleClicked += PlayerDoubleClicked;
            }
            // A Form must stop being top level before it can be added to another control's
            // Controls collection; setting TopLevel after the Add would throw.
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
            this.playerPanel.Controls.Add(this);
            // Size here is the new Size property declared below, so this assigns the backend
            // form's size, not the size of this VideoPlayer form; this form gets its size from
            // Dock = Fill on the next line.
            Size = this.playerPanel.Size;
            this.Dock = DockStyle.Fill;
            // base.Show is called explicitly to show the form itself inside the host control.
            base.Show();
            Log.Write("VideoPlayer :  Constructor 完了" + Environment.NewLine);
        }

        /// <summary>
        /// 再生event
        /// </summary>
        public event System.EventHandler MediaChanged;

        /// <summary>
        /// プレーヤの状態変更event
        /// </summary>
        public event System.EventHandler StatusChanged;

        /// <summary>
        /// メディアファイルが正しくない
        /// </summary>
        public event System.EventHandler MediaErrorOccured;

        /// <summary>
        /// ダブルクリックイベント
        /// </summary>
        public event System.EventHandler DoubleClicked;

        /// <summary>
        /// 消費しているリソースを開放
        /// </summary>
        public void Free()
        { 
            // Disposes whichever backend exists and nulls it; a second call finds both fields null
            // and does nothing, but any other member called afterwards dereferences a null
            // backend.
            log.Write("VideoPlayer Free() called.");
            if (this.dsnPlayer != null)
            {
                this.dsnPlayer.Dispose();
                this.dsnPlayer = null;
            }
            if (this.qtlPlayer != null)
            {
                this.qtlPlayer.Dispose();
                this.qtlPlayer = null;
            }
        }

        /// <summary>
        /// プレーヤウィンドウの移動開始時処理
        /// </summary>
        public void MoveBegin(Form parent_)
        {
            // Only a running player is suspended; a paused or stopped player is left as it is and
            // MoveEnd then finds Suspended false.
            log.Write("VideoPlayer MoveBegin : Location X:{0} Y:{1}", parent_.Location.X, parent_.Location.Y);
            if (PlayState == PLAYSTATE.PLAYING)
            {
                log.Write("Player suspended");
                // The Suspended setter pauses the backend and waits up to 1000 ms for the paused
                // state before returning.
                this.Suspended = true;
            }
        }
        /// <summary>
        /// プレーヤウィンドウの移動完了時処理
        /// </summary>
        public void MoveEnd(Form parent_)
        {
            log.Write("VideoPlayer MoveEnd : Location X:{0} Y:{1}", parent_.Location.X, parent_.Location.Y);
            // Resumes only when MoveBegin actually suspended playback.
            if (this.Suspended)
            {
                log.Write("Player restarted");
                // Parent painting is frozen while the backend restarts so the resume does not draw
                // into a half-updated window; it is re-enabled and the parent repainted before the
                // video windows are realigned.
                SendMessage(parent_.Handle, (int)WM.WM_SETREDRAW, 0, 0);
                this.Suspended = false;
                SendMessage(parent_.Handle, (int)WM.WM_SETREDRAW, 1, 0);
                parent_.Refresh();
                // The parent may have moved to another position or monitor, so the panel layout
                // and the backend's video windows are recomputed.
                SetDrawPosition();
            }
        }

        /// <summary>
        /// 描画位置を合わせる [mediaPlayer用]
        /// </summary>
        public void SetDrawPosition()
        {
            // Layout rectangle is the host control's whole client area starting at the origin;
            // panels are placed relative to it.
            Rectangle rect = new Rectangle(0, 0, this.playerPanel.Width, this.playerPanel.Height);
            this.playerPanel.BackColor = Color.Black;

            // Ratio is read through RearRatio so the value used matches what callers last set.
            double ratio = RearRatio;
            Panel panel = null, panel2 = null;
            // hasMedia2 decides whether the secondary panel is shown; overlay requires single to
            // be false and vice versa, and SIDE_BY_SIDE sets neither because it lays out its
            // panels inside the switch.
            bool hasMedia2 = false;
            bool overlay = false;
            bool single = false;
            // For the Quartz backend PlayerScreen always returns FRONT, so only the single-panel
            // branch runs there.
            switch (PlayerScreen)
            {
                case PLAYERSCREEN.FRONT_REAR:
                    panel = this.panels[0];
                    panel2 = this.panels[1];
                    // Overlay shows the second picture only when at least two paths are listed and
                    // both files exist on disk.
                    hasMedia2 = this.FilePath.Count >= 2 && File.Exists(this.FilePath[0]) && File.Exists(this.FilePath[1]);
                    overlay = true;
                    break;
                case PLAYERSCREEN.REAR_FRONT:
                    // REAR_FRONT swaps roles: the rear panel fills the area and the front panel
                    // becomes the small inset.
                    panel = this.panels[1];
                    panel2 = this.panels[0];
                    hasMedia2 = this.FilePath.Count >= 2 && File.Exists(this.FilePath[0]) && File.Exists(this.FilePath[1]);
                    overlay = true;
                    break;
                case PLAYERSCREEN.FRONT:
                    // Single modes keep panel2 so it can be collapsed and hidden below.
                    panel = this.panels[0];
                    panel2 = this.panels[1];
                    single = true;
                    break;
                case PLAYERSCREEN.REAR:
                    panel = this.panels[1];
                    panel2 = this.panels[0];
                    single = true;
                    break;
                case PLAYERSCREEN.SIDE_BY_SIDE:
                    panel = this.panels[0];
                    panel2 = this.panels[1];
                    // Side by side only needs a non-empty second path; unlike the overlay modes it
                    // does not check that either file exists.
                    hasMedia2 = this.FilePath.Count >= 2 && string.IsNullOrEmpty(this.FilePath[1]) == false;
                    if (hasMedia2)
                    {
                        // Example with ratio 1/3 and a 1200 px wide host: size1 = 0.75 and size2 =
                        // 0.25, so the main panel is 900 px wide and the sub panel gets the
                        // remaining 300 px at x = 900.
                        double size1 = (1d / (1d + ratio));   //メインパネル: 1/ (1 + 横並び倍率）
                        double size2 = ratio / (1d + ratio);   //サブパネル:   横並び倍率 / (1 + 横並び倍率）
                        panel.Size = new Size((int)(rect.Width * size1), rect.Height);
                        // The sub width is taken as the remainder rather than width * size2 so
                        // that truncation never leaves a gap between the two panels.
                        panel2.Size = new Size(rect.Width - panel.Width, panel.Height);
                        panel.Location = Point.Empty;
                        panel2.Location = new Point(panel.Width, 0);
                    }
                    else
                    {
                        // With no second file the main panel takes the whole area; panel2 is
                        // neither resized nor hidden here and keeps whatever state it had.
                        panel.Size = rect.Size;
                        panel.Location = Point.Empty;
                    }
                    break;
                default:
                    break;
            }
            if (overlay)
            {
                // Moves the inset 3 px left of and 3 px below the top-right corner of the video
                // area.
                Size modifier = new Size(-3, 3);
                panel.Location = Point.Empty;
                panel.Size = rect.Size;
                // wid and hei are the largest 16:9 rectangle inside the panel. Example for a
                // 1280x720 host with ratio 1/3: wid = min(1280, 1280) = 1280, hei = min(720, 720)
                // = 720, the inset is 426x240 at x = (1280 + 1280) / 2 - 426 - 3 = 851 and y = 0 +
                // 3 = 3.
                int wid = Math.Min(panel.Width, panel.Height * 16 / 9);
                int hei = Math.Min(panel.Height, panel.Width * 9 / 16);
                // The inset must be above the full-size panel in z-order; DSNP's double-click
                // handling relies on that order to pick which panel was clicked.
                panel2.BringToFront();
                panel2.Size = new Size((int)(wid * ratio), (int)(hei * ratio));
                panel2.Location = new Point((rect.Width + wid) / 2 - panel2.Width + modifier.Width, (rect.Height - hei) / 2 + modifier.Height);
                // The inset and its border are hidden when nothing is playing or paused, even if a
                // second file exists.
                if (PlayState == PLAYSTATE.UNLOAD || PlayState == PLAYSTATE.STOPPED)
                {
                    panel2.Visible = false;
                    panel2.BorderStyle = BorderStyle.None;
                }
                else
                {
                    // While playing or paused the inset is shown only when hasMedia2 held, and
                    // gets a single-line border to separate it from the main picture.
                    panel2.Visible = hasMedia2;
                    panel2.BorderStyle = BorderStyle.FixedSingle;
                }
                panel.BorderStyle = BorderStyle.None;
                panel.Visible = true;
            }
            else if (single)
            {
                panel.BorderStyle = BorderStyle.None;
                panel.Location = Point.Empty;
                panel.Size = rect.Size;
                // panel2 is collapsed to zero size and hidden so it cannot cover the full-size
                // panel.
                if (panel2 != null)
                {
                    panel2.Size = Size.Empty;
                    panel2.Visible = false;
                }
                panel.Visible = true;
            }

            // After the panels are placed, the backend fits and positions its video windows inside
            // them; that backend method reads the panels' new sizes.
            if (this.dllExist) this.dsnPlayer.SetDrawPosition();
            else this.qtlPlayer.SetDrawPosition();
        }

        /// <summary>
        /// 再生ファイルのサイズを取得
        /// </summary>
        /// <returns>設定したファイルサイズ</returns>
        public Size VideoSize()
        { 
            // Size.Empty is returned by either backend when nothing is loaded or playback is
            // stopped.
            if (this.dllExist) return this.dsnPlayer.VideoSize();
            else return this.qtlPlayer.VideoSize();
        }

        public Image GetPicture(string extProg = "") 
        {
            // The DirectShowLib backend treats extProg as the path of an external capture program;
            // the Quartz backend ignores the argument and uses its own fixed program name.
            if (this.dllExist) return this.dsnPlayer.GetPicture(extProg);
            else return this.qtlPlayer.GetPicture();
        }
        public Image GetPictureAsIs(string extProg = "")
        {
            // Uncropped capture; only the DirectShowLib backend provides it.
            if (this.dllExist) return this.dsnPlayer.GetPictureAsIs(extProg);
            else return null; // QTLPでは不使用
        }

        /// <summary>
        /// ファイルを再生する
        /// </summary>
        public void Play()
        {
            // In both backends this resumes from pause or starts the current (or first) file; the
            // layout is then refreshed because panel visibility depends on the play state.
            if (this.dllExist) this.dsnPlayer.Play();
            else this.qtlPlayer.Play();

            SetDrawPosition();
        }
        public void Pause()
        {
            // Pause toggles: it pauses a running player and resumes a paused one in both backends.
            if (this.dllExist) this.dsnPlayer.Pause();
            else this.qtlPlayer.Pause();

            SetDrawPosition();
        }
        public void Play(int index, double pos = 0d, bool pauseStart_ = false, bool noAudio_ = false)
        {
            // index selects the same position in every screen's playlist for DSNP; pos is in
            // seconds; pauseStart_ leaves the new file paused at pos; noAudio_ leaves the audio
            // volume interface unset.
            if (this.dllExist) this.dsnPlayer.Play(index, pos, pauseStart_, noAudio_);
            else this.qtlPlayer.Play(index, pos, pauseStart_, noAudio_);

            SetDrawPosition();
        }

        public void Stop()
        {
            // Stop releases the whole graph in DSNP but only stops the graph in QTLP; both reset
            // the position.
            if (this.dllExist) this.dsnPlayer.Stop();
            else this.qtlPlayer.Stop();

            SetDrawPosition();
        }

        public void Fwd()
        {
            // Frame steps change the position only, so no relayout follows.
            if (this.dllExist) this.dsnPlayer.Fwd();
            else this.qtlPlayer.Fwd();
        }
        public void Bwd()
        {
            if (this.dllExist) this.dsnPlayer.Bwd();
            else this.qtlPlayer.Bwd();
        }
        public void Next()
        {
            // Next and Prev load another file, which can change the video size, so the layout is
            // refreshed afterwards.
            if (this.dllExist) this.dsnPlayer.Next();
            else this.qtlPlayer.Next();

            SetDrawPosition();
        }
        public void Prev()
        {
            if (this.dllExist) this.dsnPlayer.Prev();
            else this.qtlPlayer.Prev();

            SetDrawPosition();
        }

        public void AddPlaylist(string filePath, bool clear = false, int index_ = 0)
        {
            // index_ picks the screen list (0 front, 1 rear) for DSNP; QTLP has a single list and
            // ignores it. clear empties all lists first.
            if (this.dllExist) this.dsnPlayer.AddPlaylist(filePath, clear, index_: index_);
            else this.qtlPlayer.AddPlaylist(filePath, clear);
        }
        public void AddPlaylist(List<string> filePaths, bool clear = false, int index_ = 0)
        {
            if (this.dllExist) this.dsnPlayer.AddPlaylist(filePaths, clear, index_: index_);
            else this.qtlPlayer.AddPlaylist(filePaths, clear);
        }
        public void ClearPlayList()
        {
            // Both backends stop playback and release the graph before emptying the lists.
            if (this.dllExist) this.dsnPlayer.ClearPlayList();
            else this.qtlPlayer.ClearPlayList();
        }

        /// <summary>
        /// プレイヤの状態
        /// </summary>
        public PLAYSTATE GetState()
        {
            // The backend enums use the same numeric order as PLAYSTATE, so the cast maps state
            // for state.
            if (this.dllExist) return (PLAYSTATE)this.dsnPlayer.GetState();
            else return (PLAYSTATE)this.qtlPlayer.GetState();
        }

        /// <summary>
        /// 再生イベント処理
        /// FullScreenのクリック判定を行う
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // A double click on this form is not handed to the base handler; instead the host
            // control receives a WM_LBUTTONDBLCLK with 9999 in both parameters, and Parent must be
            // non-null here.
            if (m.Msg == (int)WM.WM_LBUTTONDBLCLK)
            {
                // マウス座標から全画面の切り替えを行う
                SendMessage(this.Parent.Handle, (int)WM.WM_LBUTTONDBLCLK, 9999, 9999);
                return;
            }
            base.WndProc(ref m);

        }

        private void VideoPlayer_SizeChanged(object sender, EventArgs e)
        {
            // Any resize of this form, including one caused by the host resizing through Dock =
            // Fill, relays the panels and video windows.
            SetDrawPosition();
        }

        private void PlayerMediaChanged(object sender, EventArgs e)
        {
            // Re-raised with this as sender and the backend's original EventArgs.
            MediaChanged?.Invoke(this, e);
        }

        private void PlayerDoubleClicked(object sender, EventArgs e)
        {
            DoubleClicked?.Invoke(this, e);
        }

        private void PlayerStatusChanged(object sender, EventArgs e)
        {
            StatusChanged?.Invoke(this, e);
        }

        private void PlayerMediaErrorOccured(object sender, EventArgs e)
        {
            MediaErrorOccured?.Invoke(this, e);
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Frees the backend before disposing designer components and the base form, so the
            // backend's timers and graphs are gone before the window handles they use.
            log.Write("VideoPlayer Dispose");
            Free();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup: creates the component container, gives a default client size and
        /// subscribes SizeChanged after that size is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "VideoPlayer";
            this.SuspendLayout();
            // 
            // VideoPlayer
            // 
            this.ClientSize = new System.Drawing.Size(290, 268);
            this.Name = "VideoPlayer";
            this.SizeChanged += new System.EventHandler(this.VideoPlayer_SizeChanged);
            this.ResumeLayout(false);
        }

        #region Windowsフォーム デザイナで生成されたコード
        /// <summary>
        /// Static accessor for the shared writer; setting it affects every instance and every
        /// nested class, which all write through VideoPlayer.Log.
        /// </summary>
        [Category("表示")]
        public static LogWriter Log
        {
            get { return VideoPlayer.log; }
            set { VideoPlayer.log = value; }
        }

        /// <summary>
        /// True only with the DirectShowLib backend and only when the probe in DSNP's constructor
        /// loaded both the splitter and the video decoder.
        /// </summary>
        [Category("表示")]
        public bool SupportMultiScreen
        {
            get
            { 
                if (!this.dllExist) return false;
                else return this.dsnPlayer.SupportMultiScreen;
            }
        }
        /// <summary>
        /// True only with the DirectShowLib backend and only when the flip filter could be loaded.
        /// </summary>
        [Category("表示")]
        public bool SupportFlip
        {
            get
            {
                if (!this.dllExist) return false;
                else return this.dsnPlayer.SupportFlip;
            }
        }
        [Category("表示")]
        public double RearRatio
        {
            // Assigning triggers a full relayout at once, so the new ratio is visible without
            // waiting for a resize.
            get { return this.rearRatio; }
            set
            {
                this.rearRatio = value;
                SetDrawPosition();
            }
        }
        /// <summary>
        /// Hides Form.Size: reading and writing go to the backend form, and code that needs this
        /// form's own size must cast to Form.
        /// </summary>
        [Category("表示")]
        public new Size Size
        {
            get
            {
                if (!this.dllExist) return this.qtlPlayer.Size;
                return this.dsnPlayer.Size;
            }
            set
            {
                if (this.dllExist) this.dsnPlayer.Size = value;
                else this.qtlPlayer.Size = value;
            }
        }
        /// <summary>
        /// Hides Form.Location the same way and forwards to the backend form.
        /// </summary>
        [Category("表示")]
        public new Point Location
        {
            get
            {
                if (!this.dllExist) return this.qtlPlayer.Location;
                return this.dsnPlayer.Location;
            }
            set
            {
                if (this.dllExist) this.dsnPlayer.Location = value;
                else this.qtlPlayer.Location = value;
            }
        }
        /// <summary>
        /// 再生対象ファイルのトータルの長さ[秒]
        /// </summary>
        [Category("表示")]
        public double MediaLength
        {
            // Length in seconds; 0 when nothing is loaded.
            get
            {
                if (!this.dllExist) return this.qtlPlayer.MediaLength;
                else return this.dsnPlayer.MediaLength;
            }
        }

        [Category("表示")]
        public double PlayPosition
        {
            get
            {
                // Position in seconds; the backends clamp written values to between 0 and 0.05 s
                // before the end.
                if (!this.dllExist) return this.qtlPlayer.PlayPosition;
                else return this.dsnPlayer.PlayPosition;
            }
            set
            {
                if (this.dllExist) this.dsnPlayer.PlayPosition = value;
                else this.qtlPlayer.PlayPosition = value;
            }
        }

        [Category("表示")]
        public double Rate
        {
            get
            {
                // The requested rate, which can be higher than what the graph accepted; the
                // backend emulates the difference by seeking.
                if (!this.dllExist) return this.qtlPlayer.Rate;
                else return this.dsnPlayer.Rate;
            }
            set
            {
                if (this.dllExist) this.dsnPlayer.Rate = value;
                else this.qtlPlayer.Rate = value;
            }
        }

        [Category("表示")]
        public double Volume
        {
            get
            {
                // Percent from 0 to 100; the backends store it in decibels and ignore values
                // outside that range.
                if (!this.dllExist) return this.qtlPlayer.Volume;
                else return this.dsnPlayer.Volume;
            }
            set
            {
                if (this.dllExist) this.dsnPlayer.Volume = value;
                else this.qtlPlayer.Volume = value;
            }
        }

        [Category("表示")]
        public int CurrentIndex
        {
            get
            {
                // DSNP reports -1 before the first play and after the list is cleared; QTLP
                // reports 0 in those cases.
                if (!this.dllExist) return this.qtlPlayer.CurrentIndex;
                else return this.dsnPlayer.CurrentIndex;
            }
        }
        [Category("表示")]
        public int Count
        {
            get
            {
                if (!this.dllExist) return this.qtlPlayer.Count;
                else return this.dsnPlayer.Count;
            }
        }
        /// <summary>
        /// Horizontal zoom center as a fraction of the video width, used together with Multi to
        /// crop the source picture.
        /// </summary>
        [Category("表示")]
        public double CenterRateX
        {
            get
            {
                if (!this.dllExist) return this.qtlPlayer.CenterRateX;
                else return this.dsnPlayer.CenterRateX;
            }
            set
            {
                if (this.dllExist) this.dsnPlayer.CenterRateX = value;
                else this.qtlPlayer.CenterRateX = value;
            }
        }
        [Category("表示")]
        public double CenterRateY
        {
            get
            {
                if (!this.dllExist) return this.qtlPlayer.CenterRateY;
                else return this.dsnPlayer.CenterRateY;
            }
            set
            {
                if (this.dllExist) this.dsnPlayer.CenterRateY = value;
                else this.qtlPlayer.CenterRateY = value;
            }
        }
        [Category("表示")]
        public int Multi
        {
            get
            {
                // Zoom factor; Multi = 2 shows a crop of half the width and half the height around
                // the center rates.
                if (!this.dllExist) return this.qtlPlayer.Multi;
                else return this.dsnPlayer.Multi;
            }
            set
            {
                if (this.dllExist) this.dsnPlayer.Multi = value;
                else this.qtlPlayer.Multi = value;
            }
        }

        [Category("表示")]
        public PLAYERSCREEN PlayerScreen
        {
            get
            {
                // Without the DirectShowLib backend there is only one screen, so FRONT is reported
                // and setting a value does nothing.
                if (this.dllExist) return (PLAYERSCREEN)this.dsnPlayer.PlayerScreen;
                else return PLAYERSCREEN.FRONT;
            }
            set
            {
                if (this.dllExist)
                {
                    //描画領域あらかじめ非表示にする
                    foreach (Panel panel in this.panels)
                    {
                        if (panel != null)
                        {
                            panel.Visible = false;
                            panel.BorderStyle = BorderStyle.None;
                        }
                    }
                    //設定
                    this.dsnPlayer.PlayerScreen = (DSNP.PLAYERSCREEN)value;
                    SetDrawPosition();
                }
            }
        }

        [Category("表示")]
        public REVERSESCREEN Reversed
        {
            get
            {
                // Without the DirectShowLib backend mirroring is unavailable, so OFF is reported
                // and writes are ignored.
                if (this.dllExist) return (REVERSESCREEN)this.dsnPlayer.Reversed;
                else return REVERSESCREEN.OFF;
            }
            set
            {
                if (this.dllExist)
                {
                    //描画領域あらかじめ非表示にする
                    foreach (Panel panel in this.panels)
                    {
                        if (panel != null)
                        {
                            panel.Visible = false;
                            panel.BorderStyle = BorderStyle.None;
                        }
                    }
                    //設定
                    this.dsnPlayer.Reversed = (DSNP.REVERSESCREEN)value;
                    SetDrawPosition();
                }
            }
        }
        [Category("表示")]
        public List<string> FilePath
        {
            get
            {
                // The Quartz backend has one file, so a second empty entry is appended to keep the
                // two-element shape that SetDrawPosition indexes.
                if (!this.dllExist) return new List<string>() { this.qtlPlayer.FilePath, string.Empty };
                else return this.dsnPlayer.FilePath;
            }
        }

        [Category("表示")]
        public PLAYSTATE PlayState
        {
            get
            {
                // Both backend enums are cast by value to the shared PLAYSTATE order.
                if (!this.dllExist) return (PLAYSTATE)this.qtlPlayer.PlayState;
                else return (PLAYSTATE)this.dsnPlayer.PlayState;
            }
        }
        [Category("表示")]

        public bool IsFocused
        {
            get
            {
                //実装をしっかり見てないためFormのFocusedでも振っておく
                if (!this.dllExist) return this.qtlPlayer.Focused || this.Focused;
                else return this.dsnPlayer.Focused || this.Focused;
            }
        }
        [Category("表示")]
        public bool FullScreen
        {
            get
            {
                if (!this.dllExist) return this.qtlPlayer.FullScreen;
                else return this.dsnPlayer.FullScreen;
            }
            set
            {
                // Entering full screen is refused silently while nothing is playing or paused;
                // leaving it is always forwarded.
                if (value)
                {
                    if (PlayState == PLAYSTATE.STOPPED || PlayState == PLAYSTATE.UNLOAD)
                    {
                        return;
                    }
                }
                // With true, both backends show a modal window, so this call does not return until
                // full screen is closed again.
                if (this.dllExist) this.dsnPlayer.FullScreen = value;
                else this.qtlPlayer.FullScreen = value;

            }
        }

        [Category("表示")]
        public REPEATMODE Repeat
        {
            get
            {
                if (!this.dllExist) return (REPEATMODE)this.qtlPlayer.Repeat;
                else return (REPEATMODE)this.dsnPlayer.Repeat;
            }
            set
            {
                if (this.dllExist)
                {
                    // Repeat modes are converted by numeric value; all three REPEATMODE enums use
                    // 0 to 3 in the same order.
                    this.dsnPlayer.Repeat = (DSNP.REPEATMODE)value;
                }
                else
                {
                    this.qtlPlayer.Repeat = (QTLP.REPEATMODE)value;
                }
            }
        }

        /// <summary>
        /// 前方画面のFilter種別
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        [Category("表示")]
        public int VRenderModeFront
        {
            get
            {
                // Renderer mode codes exist only for the DirectShowLib backend; 0 is reported
                // otherwise.
                if (!this.dllExist) return 0;
                else return this.dsnPlayer.VRenderModeFront;
            }
            set
            {
                // The DSNP setter stops playback, so the new renderer is used when the next file
                // is loaded.
                if (this.dllExist) this.dsnPlayer.VRenderModeFront = value;
            }
        }

        /// <summary>
        /// 後方画面のFilter種別
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        [Category("表示")]
        public int VRenderModeRear
        {
            get
            {
                if (!this.dllExist) return 0;
                else return this.dsnPlayer.VRenderModeRear;
            }
            set
            {
                // Same as the front mode: stops playback and applies at the next load.
                if (this.dllExist) this.dsnPlayer.VRenderModeRear = value;
            }
        }

        /// <summary>
        /// 移動時のウィンドウ視聴防止対策時の停止状態を維持する。
        /// 移動時 : Set(true) : プレーヤ停止
        /// 移動後 : Set(false) : 停止前のプレーヤ状態を回復する
        /// </summary>
        public bool Suspended
        {
            // True while playback is held for a window move.
            get { return suspended; }
            set
            {
                // 移動前
                if (value)
                {
                    if(this.dllExist) 
                    {
                        // 再生中だったら一時停止
                        if (this.dsnPlayer.PlayState == DSNP.PLAYSTATE.PLAYING)
                        {
                            //一時停止中だと反応が遅かったりもするかも
                            this.dsnPlayer.Pause();
                            // The wait keeps the setter from returning while the graph is still
                            // between states.
                            this.dsnPlayer.WaitState(DSNP.PLAYSTATE.PAUSED, 1000);
                        }
                    }
                    else
                    {
                        if (this.qtlPlayer.PlayState == QTLP.PLAYSTATE.PLAYING)
                        {
                            this.qtlPlayer.Pause();
                            this.qtlPlayer.WaitState(QTLP.PLAYSTATE.PAUSED, 1000);
                        }
                    }
                }
                else 
                {
                    // 移動後 
                    if (this.dllExist)
                    {
                        // 一時停止していたら再生再開
                        if (suspended)
                        {
                            // Play on a paused backend toggles it back to running through Pause;
                            // the wait allows up to 5 s for the running state.
                            this.dsnPlayer.Play();
                            this.dsnPlayer.WaitState(DSNP.PLAYSTATE.PLAYING, 5000);
                        }
                    }
                    else
                    {
                        if (suspended  )
                        {
                            this.qtlPlayer.Play();
                            this.qtlPlayer.WaitState(QTLP.PLAYSTATE.PLAYING, 5000);
                        }
                    }
                }
                // Stored last, so the false branch above still sees the value from the previous
                // call.
                suspended = value;
            }
        }
        #endregion
        #region DSNPから派生したClass
        /// <summary>
        /// DirectShowLib backend: a hidden form that owns the playlists (one per panel), one Render
        /// per panel inside one shared filter graph, and the polling timer. Its window handle
        /// receives graph notifications and the mouse messages drained from the video windows; all
        /// work runs on the UI thread.
        /// </summary>
        public class DSNP : System.Windows.Forms.Form
        {
            /// <summary>
            /// Same numeric values as VideoPlayer.PLAYERSCREEN so the wrapper can cast between
            /// them.
            /// </summary>
            public enum PLAYERSCREEN : int
            {
                /// <summary> 前画面 兼 後画面 </summary>
                FRONT_REAR = 0,

                /// <summary> 後画面 兼 前画面 </summary>
                REAR_FRONT = 1,

                /// <summary> 前画面 </summary>
                FRONT = 2,

                /// <summary> 後画面 </summary>
                REAR = 3,

                /// <summary> 横並び </summary>
                SIDE_BY_SIDE = 4,
            }

            /// <summary>
            /// Same numeric values as VideoPlayer.REVERSESCREEN; FRONT and REAR mirror only the
            /// render whose Target matches.
            /// </summary>
            public enum REVERSESCREEN : int
            {
                /// <summary>反転なし</summary>
                OFF = 0,

                /// <summary>前画面のみ反転</summary>
                FRONT = 1,

                /// <summary>後画面のみ反転</summary>
                REAR = 2,

                /// <summary>両画面反転</summary>
                BOTH = 3,
            }

            /// <summary>
            /// Same numeric values as VideoPlayer.REPEATMODE, read by Timer_Tick when a file
            /// reaches its end.
            /// </summary>
            public enum REPEATMODE : int
            {
                /// <summary> 通常再生 </summary>
                ALL = 0,

                /// <summary> リスト再生 </summary>
                ALL_REPEAT = 1,

                /// <summary> 単独再生 </summary>
                ONE = 2,

                /// <summary> リピート </summary>
                ONE_REPEAT = 3,
            }

            /// <summary>
            /// The first three values line up with DirectShow FilterState (Stopped 0, Paused 1,
            /// Running 2), which GetState casts directly; UNLOAD is an extra value for an empty
            /// playlist.
            /// </summary>
            public enum PLAYSTATE
            {
                /// <summary> 停止中 </summary>
                STOPPED,

                /// <summary> 一時停止中 </summary>
                PAUSED,

                /// <summary> 再生中 </summary>
                PLAYING,

                /// <summary> ファイル未選択 or ファイル再生不能 </summary>
                UNLOAD,
            }

            public enum WM : uint
            {
                WM_LBUTTONDOWN = 0x0201,
                WM_LBUTTONUP = 0x0202,
                WM_LBUTTONDBLCLK = 0x0203,
                WM_APP = 0x8000,
                WM_GRAPHNOTIFY = WM_APP + 1,
                WM_MEDIASTOP = WM_APP + 2,
                WM_MEDIACHANGE = WM_APP + 3,
                WM_STATUSCHANGE = WM_APP + 4,
            }

            #region メンバ
            /// <summary>
            /// Created anew by each load; null while nothing is loaded, which PlayState reports as
            /// STOPPED when files are listed.
            /// </summary>
            IFilterGraph graph;
            IGraphBuilder build;
            /// <summary>
            /// One slot per panel; a slot is null when that screen has no file loaded, is disabled,
            /// or failed to load.
            /// </summary>
            readonly System.Collections.Generic.List<Render> renders;
            /// <summary>
            /// WinForms timer, so Timer_Tick runs on the UI thread between other messages.
            /// </summary>
            readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            /// <summary>
            /// Per-panel flag; a Render is only built for an index whose flag is true. The list
            /// handed to ChangeRendersEnable is stored by reference.
            /// </summary>
            System.Collections.Generic.List<Boolean> RendersEnable;
            /// <summary>
            /// Decides which panel is the main one, which render is muted and which render is
            /// cropped.
            /// </summary>
            PLAYERSCREEN playerScreen;
            REVERSESCREEN reversed = REVERSESCREEN.OFF;
            IMediaControl mediaControl;
            IMediaPosition mediaPosition;
            IMediaEventEx mediaEvent;
            /// <summary>
            /// Times the loop that waits for the new graph to reach Paused.
            /// </summary>
            Stopwatch waitSw = new Stopwatch();
            /// <summary>
            /// Index that MediaChanged was last raised for; -1 so the first loaded file raises it.
            /// </summary>
            int previous = -1;
            /// <summary>
            /// Full-screen window; replaced by a new one each time full screen is entered.
            /// </summary>
            FullWindow fullWnd;
            /// <summary>
            /// Drawing targets per panel; during full screen one entry temporarily holds the
            /// full-screen window's panel.
            /// </summary>
            System.Collections.Generic.List<Control> controls;
            /// <summary>
            /// Panel, zoom and center saved on entering full screen and restored on leaving it.
            /// </summary>
            Control normalScrnControl;
            double normalRateX;
            double normalRateY;
            int normalMulti;
            /// <summary>
            /// Requested rate. It can stay above the rate the graph accepted, and Timer_Tick then
            /// seeks forward to make up the difference.
            /// </summary>
            double speed;
            /// <summary>
            /// Volume in decibels; -100 stands for silence. The default -6 dB reads back as 100 *
            /// 10^(-6/20), about 50 %.
            /// </summary>
            double audioVolume;
            /// <summary>
            /// Also decides which branch SetDrawPosition takes.
            /// </summary>
            bool fullScreen; // 前回の状態で Fullscreenの状態を覚えておく
            PLAYSTATE previousState = PLAYSTATE.UNLOAD;
            /// <summary>
            /// Cached state returned by PlayState; refreshed by GetState and set directly after a
            /// load.
            /// </summary>
            PLAYSTATE nowState = PLAYSTATE.UNLOAD;
            /// <summary>
            /// Position at the last reference point for emulated fast playback; sw is restarted at
            /// the same moment so the elapsed time can be multiplied by speed.
            /// </summary>
            double dLastTime;
            TimeCounter sw = new TimeCounter();
            /// <summary>
            /// When true, Timer_Tick does not restart the timer; set while a graph is built and
            /// during Dispose.
            /// </summary>
            bool btimerStop;
            /// <summary>
            /// Panel chosen by the last double click; -1 after a double click that hit no visible
            /// panel.
            /// </summary>
            int fullScreenIndex;
            const int LPARAM_LIST_LAST = 0;
            const int LPARAM_FILE_LAST = 1;
            const int LPARAM_USER_STOP = 2;
            const int EC_COMPLETE = 0x01;
            const int EC_USERABORT = 0x02;
            /// <summary>
            /// Upper bound in ms for each wait on a new graph reaching Paused or Running.
            /// </summary>
            const int VIDEO_LOAD_TIMEOUT = 3000; // ビデオロードタイムアウト [ms]
            const int STATE_LOAD_TIMEOUT = 500;  // 状態取得のタイムアウト[ms]
            /// <summary>
            /// GetState first waits 20 ms, then keeps polling in 5 ms waits until the state is
            /// settled or 0.5 s has passed.
            /// </summary>
            const int STATE_LOAD_FIRST = 20;     // 最初の状態取得タイムアウト [ms];
            const int STATE_LOAD_PITCH = 5;      // 状態取得間隔 [ms]
            /// <summary>
            /// Timer period in ms; each tick may also adjust the position.
            /// </summary>
            const int TIMER_INTERVAL = 30;       //タイマークロック間隔
            /// <summary>
            /// Seeks stop this many seconds before the end, so the end of a file is reached by
            /// normal playback and detected by Timer_Tick as position &gt;= length.
            /// </summary>
            const double SEEK_MARGIN = 0.05;
            /// <summary>
            /// Emulated fast playback only seeks when the computed position is more than this many
            /// seconds ahead of the real one, so small gaps are left to normal playback instead of
            /// seeking every tick.
            /// </summary>
            const double SEEK_MINIMUM = 0.35;
            string filterPath;
            /// <summary>
            /// Renderer mode code per screen; the tens digit is used when the picture is mirrored
            /// and the units digit otherwise, so 21 means mode 2 mirrored and mode 1 normal.
            /// </summary>
            int vRenderFront;
            int vRenderRear;
            #endregion
            #region 再生処理
            /// <summary>
            /// Shared index into every screen's playlist; -1 before the first play and after
            /// clearing. It is recomputed from the front list on each load.
            /// </summary>
            [Category("表示")]
            public int CurrentIndex { get; private set; } = -1;

            /// <summary>
            /// Fractions of the source size at which the zoomed crop is centered; 0.5 is the
            /// middle.
            /// </summary>
            [Category("表示")]
            public double CenterRateX { get; set; } = .5;
            [Category("表示")]
            public double CenterRateY { get; set; } = .5;
            /// <summary>
            /// 再生画面位置
            ///   Multi＝2 の場合は左上1/4の映像；Multi＝3の場合は左上1/9の映像；
            /// もある程度恣意的にできる
            /// </summary>
            [Category("表示")]
            public int Multi { get; set; } = 1;

            /// <summary>
            /// プレーヤコンストラクタ
            /// </summary>
            /// <param name="controls_">描画コントロール</param>
            public DSNP(List<Panel> controls_, string filterPath_ = "", int vrenderFront_ = 0, int vrenderRear_ = 0)
            {
                // Designer setup runs first so the form's handle and size exist before anything
                // uses them.
                InitializeComponent();
                this.filterPath = filterPath_;
                this.vRenderFront = vrenderFront_;
                this.vRenderRear = vrenderRear_;
                // Graph は使わないので、Filterの情報を参照するためだけにRenderを作っている。毎回作らなくても一回だけでいい
                Render render = new Render(new FilterGraph() as IFilterGraph, Render.TARGET.FRONT, this.filterPath, vRenderFront);
                // Multi-screen support means the probe loaded both the splitter and the video
                // decoder; flip support means it loaded the mirroring filter.
                this.SupportMultiScreen = render.SupportMultiScreen;
                this.SupportFlip = render.SupportFlip;
                render.Dispose();

                FormBorderStyle = FormBorderStyle.None;
                TopLevel = false;
                BringToFront();
                BackColor = Color.Black;
                controls = new List<Control>();
                renders = new System.Collections.Generic.List<Render>();
                RendersEnable = new System.Collections.Generic.List<bool>();
                // Lists are sized to the number of panels passed in (two from VideoPlayer); every
                // screen starts enabled with no render.
                for (int i = 0; i < controls_.Count; i++)
                {
                    this.controls.Add(controls_[i]);
                    this.renders.Add(null);
                    this.RendersEnable.Add(true);
                }
                // One playlist per panel; list 0 drives Count, PlayState and CurrentIndex, and a
                // list may be shorter than list 0.
                PlayList = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();
                for (int i = 0; i < controls_.Count; i++)
                {
                    PlayList.Add(new List<string>());
                }
                // The timer starts at once and keeps polling even while nothing is loaded.
                timer.Interval = TIMER_INTERVAL;
                timer.Tick += Timer_Tick;
                btimerStop = false;
                timer.Start();


                // Initial full-screen window for panel 0; FullScreen disposes and replaces it
                // before use.
                fullWnd = new FullWindow(this, controls[0], 0);
                // センタリングフィット
                Dock = DockStyle.None;
                Anchor = AnchorStyles.None;
                Location = Point.Empty;
                // Rate 1 and -6 dB are the starting values applied to each new graph.
                speed = 1;
                audioVolume = -6;
                // A resize of this form refits every render's video window.
                SizeChanged += DshowNetPlayer_Resize;
                Visible = true;
                Log.Write("DSNP :  [DirectShow.net] player constructor 完了");
            }

            public bool SupportMultiScreen { get; internal set; }

            public bool SupportFlip { get; internal set; }


            /// <summary>
            /// デストラクタ
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                // The stop flag is set first so a tick that runs during teardown does not restart
                // the timer; resources are freed before the timer is disposed.
                log.Write("DSNP Dispose");
                // タイマー破棄
                btimerStop = true;
                FreeResource();
                timer.Stop();
                timer.Dispose();
                PlayList.Clear();
                base.Dispose(disposing);
            }
            ~DSNP()
            {
                // The finalizer runs the same teardown with disposing false, including COM release
                // and GC.Collect from FreeResource.
                Dispose(false);
            }

            /// <summary>
            /// 再生event
            /// </summary>
            public event System.EventHandler MediaChanged;

            /// <summary>
            /// プレーヤの状態変更event
            /// </summary>
            public event System.EventHandler StatusChanged;

            /// <summary>
            /// メディアファイルが正しくない
            /// </summary>
            public event System.EventHandler MediaErrorOccured;

            /// <summary>
            /// ダブルクリックイベント
            /// </summary>
            public event System.EventHandler DoubleClicked;

            /// <summary>
            /// 再生対象ファイルのトータルの長さ[秒]
            /// </summary>
            [Category("表示")]
            public double MediaLength
            {
                get
                {
                    // Reports 0 when the front playlist is empty or no graph is loaded; otherwise
                    // the duration in seconds from the graph.
                    if (this.PlayState == PLAYSTATE.UNLOAD)
                    {
                        return 0f;
                    }
                    if (this.mediaPosition == null)
                    {
                        return 0f;
                    }
                    double l;
                    this.mediaPosition.get_Duration(out l);
                    return l;
                }
            }
            /// <summary>
            /// 再生位置[秒]
            /// </summary>
            [Category("表示")]
            public double PlayPosition
            {
                get
                {
                    // Reports 0 without a graph; otherwise the graph's current position in
                    // seconds.
                    if (this.mediaPosition == null)
                    {
                        return 0f;
                    }
                    double l;
                    this.mediaPosition.get_CurrentPosition(out l);
                    return l;
                }
                set
                {
                    if (this.mediaPosition != null)
                    {
                        // Clamp example for a 60 s file: 75 becomes 59.95 and -3 becomes 0.
                        double l = Math.Max(0, Math.Min(this.MediaLength - SEEK_MARGIN, value));
                        this.mediaPosition.put_CurrentPosition(l);
                        // Every seek restarts the emulated fast-playback reference at the new
                        // position.
                        dLastTime = l;
                        sw.Start();
                    }
                }
            }

            /// <summary>
            /// 再生スピード
            /// </summary>
            [Category("表示")]
            public double Rate
            {
                get { return speed; }
                set
                {
                    // The requested value is stored before the graph is asked, so it survives even
                    // if the graph refuses it.
                    speed = value;
                    if (this.mediaPosition != null)
                    {
                        int hr;
                        // On refusal of a rate above 1 the loop retries at 1; if 1 (or a requested
                        // rate at or below 1) is refused, the setter returns early without
                        // reapplying the volume.
                        while ((hr = this.mediaPosition.put_Rate(speed)) != 0)
                        {
                            Log.Write("Rate :  put_Rateでエラー x{0} コード:{1}", speed, hr);
                            if (speed <= 1)
                                return;
                            speed = 1;
                        }
                    }
                    // Restores the requested rate after a fallback to 1 and restarts the
                    // reference, so Timer_Tick sees speed above the graph's rate and seeks.
                    // Example: value 8 refused, graph runs at 1, speed goes back to 8 and the
                    // timer moves the position 8 s per real second.
                    if (speed < value)
                    {
                        speed = value;
                        dLastTime = PlayPosition;
                        sw.Start();
                    }
                    // The volume depends on speed: above 4 every render is muted.
                    SetVolumeDecibel(audioVolume);
                }
            }

            [Category("表示")]
            public PLAYERSCREEN PlayerScreen
            {
                get { return this.playerScreen; }
                set
                {
                    // FRONT enables only render 0, REAR only render 1, all other layouts both;
                    // ChangeRendersEnable reloads a running or paused file so the change takes
                    // effect.
                    this.playerScreen = value;
                    switch (value)
                    {
                        case PLAYERSCREEN.FRONT:
                            ChangeRendersEnable(new List<bool>() { true, false });
                            break;
                        case PLAYERSCREEN.REAR:
                            ChangeRendersEnable(new List<bool>() { false, true });
                            break;
                        default:
                            ChangeRendersEnable(new List<bool>() { true, true });
                            break;
                    }
                }
            }

            [Category("表示")]
            public REVERSESCREEN Reversed
            {
                get { return this.reversed; }
                set
                {
                    // Mirroring is chosen per render when a graph is built, so a running or paused
                    // file is reloaded at its current position; a stopped player picks it up at
                    // the next load.
                    this.reversed = value;
                    switch (this.PlayState)
                    {
                        case PLAYSTATE.PAUSED:
                            Play(this.CurrentIndex, PlayPosition, true);
                            break;
                        case PLAYSTATE.PLAYING:
                            Play(this.CurrentIndex, PlayPosition);
                            break;
                        default:
                            break;
                    }
                }
            }

            /// <summary>
            /// Stores the per-screen flags, hides every existing video window, and if a file is
            /// running or paused reloads the same index at the same position in the same state;
            /// otherwise only the flags change.
            /// </summary>
            public void ChangeRendersEnable(List<Boolean> enable_)
            {
                RendersEnable = enable_;
                foreach (var r in this.renders)
                {
                    if (r != null && r.VideoWindow != null)
                    {
                        r.VideoWindow.put_Visible(OABool.False);
                    }
                }
                PLAYSTATE prev = PlayState;
                if (prev == PLAYSTATE.STOPPED || prev == PLAYSTATE.UNLOAD) return;
                // Position and index are read before Play, because Play stops and frees the graph
                // they come from.
                double sec = PlayPosition;
                int index = CurrentIndex;
                if (prev == PLAYSTATE.PAUSED)
                {
                    Play(index, sec, pauseStart_: true);
                }
                else
                {
                    Play(index, sec);
                }
                // Raised directly after the reload instead of waiting for the timer.
                StatusChanged?.Invoke(this, new System.EventArgs());
                MediaChanged?.Invoke(this, new System.EventArgs());

            }

            /// <summary>
            /// 音量
            /// </summary>
            /// <remarks>0 - 100[%] で指定する。</remarks>
            [Category("表示")]
            public double Volume
            {
                get
                {
                    double db = this.audioVolume;
                    // Decibels back to percent: -6 dB gives 100 * 10^(-0.3), about 50; -100 dB or
                    // less reads as 0.
                    return (db <= -100) ? 0 : 100 * Math.Pow(10, db / 20);
                }
                set
                {
                    // Values outside 0 to 100 are ignored without an error.
                    if (value < 0 || value > 100) return;

                    // Percent to decibels: 50 % gives 20 * log10(0.5), about -6.02 dB; 0 % maps to
                    // -100 dB, which SetVolumeDecibel sends as -10000, the DirectShow value for
                    // silence.
                    double db = (value <= 0) ? -100 : 20 * Math.Log10(value / 100);
                    this.audioVolume = db;
                    SetVolumeDecibel(db);
                }
            }

            /// <summary>
            /// 再生対象ファイルのリスト
            /// </summary>
            public System.Collections.Generic.List<System.Collections.Generic.List<string>> PlayList { get; set; }

            /// <summary>
            /// 再生対象ファイル数
            /// </summary>
            [Category("表示")]
            public int Count
            {
                get
                {
                    // File count is the length of the front list; the rear list may hold fewer
                    // entries.
                    if (this.PlayList.Count == 0) return 0;
                    return this.PlayList[0].Count;
                }
            }
            /// <summary>
            /// 再生対象のファイルパス一覧を返す
            /// </summary>
            [Category("表示")]
            public System.Collections.Generic.List<string> FilePath
            {
                get
                {

                    // One entry per screen at CurrentIndex; a screen whose list is too short, or
                    // an index of -1, gives an empty string. Example: lists of 3 and 1 files with
                    // index 2 give [front[2], ""].
                    List<string> paths = new List<string>();
                    for (int i = 0; i < this.PlayList.Count; i++)
                    {
                        if (0 <= this.CurrentIndex && this.CurrentIndex < this.PlayList[i].Count)
                        {
                            paths.Add(this.PlayList[i][this.CurrentIndex]);
                        }
                        else
                        {
                            paths.Add(string.Empty);
                        }
                    }
                    return paths;
                }
            }

            /// <summary>
            /// プレイヤの状態
            /// </summary>
            [Category("表示")]
            public PLAYSTATE PlayState
            {
                get
                {
                    // 再生ファイルが無い -> Unload
                    if (this.PlayList[0].Count == 0)
                        return PLAYSTATE.UNLOAD;
                    // 再生ファイルがあるがデバイス未生成 -> 停止状態とする。
                    if (this.graph == null || this.mediaControl == null)
                        return PLAYSTATE.STOPPED;
                    // Returns the cached state from the last GetState or load, not a fresh query.
                    return this.nowState;
                }
            }

            /// <summary>
            /// メディアイベント
            /// </summary>
            public IMediaEventEx MediaEvent
            {
                get { return this.mediaEvent; }
            }

            /// <summary>
            /// フルスクリーンの制御
            /// </summary>
            /// <remarks>フルスクリーン状態では描画領域にフォーカスされないため、クリックイベント等が使えない。一方、描画領域にフォーカスが当たるとフルスクリーン状態ではなくなり、親フォームにフォーカスが当たる。親フォームのホイールイベントは描画領域にフォーカスが当たっていない場合に実行できない。</remarks>
            [Category("表示")]
            public bool FullScreen
            {
                get
                {
                    return this.fullScreen;
                }
                set
                {
                    // The flag is set before anything else, because the full-screen window's Shown
                    // handler and SetDrawPosition read it.
                    fullScreen = value;
                    if (fullScreen)
                    {
                        // Saves the panel and zoom chosen for full screen so closing can put them
                        // back.
                        normalScrnControl = controls[fullScreenIndex];
                        normalMulti = Multi;
                        normalRateX = this.CenterRateX;
                        normalRateY = this.CenterRateY;
                        // Disposing the previous window also removes its application message
                        // filter.
                        if (fullWnd != null && !fullWnd.IsDisposed)
                            fullWnd.Dispose();
                        // The window is built for the panel picked by the last double click.
                        // fullScreenIndex is 0 until one happens.
                        fullWnd = new FullWindow(this, controls[fullScreenIndex], fullScreenIndex);
                        // ShowDialog blocks here until the window closes; its Shown handler moves
                        // the video into it and its FormClosing handler restores the panel.
                        fullWnd.Visible = false;
                        // The window covers the whole bounds of the monitor found from a point of
                        // the selected panel.
                        Rectangle scrn = Screen.FromPoint(normalScrnControl.PointToScreen(normalScrnControl.Location)).Bounds;
                        fullWnd.Location = scrn.Location;
                        fullWnd.Size = scrn.Size;
                        fullWnd.ShowDialog();
                    }
                    else
                    {
                        // Leaving only hides the window; the video is moved back by the window's
                        // closing handler.
                        fullWnd.Visible = false;
                    }
                }
            }

            [Category("表示")]
            public REPEATMODE Repeat { get; set; }
            /// <summary>
            /// 前方画面のView設定
            /// </summary>
            /// <value></value>
            /// <returns></returns>
            /// <remarks></remarks>
            [Category("表示")]
            public int VRenderModeFront
            {
                get { return this.vRenderFront; }
                set
                {
                    // Stopping frees the graph, so the new renderer mode is used when the next
                    // file is loaded.
                    this.Stop();
                    this.vRenderFront = value;
                }
            }

            /// <summary>
            /// 後方画面のViewer設定
            /// </summary>
            /// <value></value>
            /// <returns></returns>
            /// <remarks></remarks>
            [Category("表示")]
            public int VRenderModeRear
            {
                get { return this.vRenderRear; }
                set
                {
                    this.Stop();
                    this.vRenderRear = value;
                }
            }
            /// <summary>
            /// プレイヤの状態
            /// </summary>
            public PLAYSTATE GetState()
            {
                // Refreshes and returns nowState: UNLOAD with an empty front list, STOPPED without
                // a graph, otherwise the graph's filter state.
                if (this.PlayList[0].Count == 0)
                    this.nowState = PLAYSTATE.UNLOAD;
                else if (this.graph == null || this.mediaControl == null)
                    this.nowState = PLAYSTATE.STOPPED;
                else
                {
                    TimeCounter sw = new TimeCounter();
                    sw.Start();
                    var loadWait = 0.5;  //状態取得のタイムアウト[s]
                    FilterState s;
                    // A non-zero result means the graph is still changing state; polling continues
                    // in 5 ms waits until a call succeeds or 0.5 s has passed, and the last
                    // reported state is used either way.
                    if (this.mediaControl.GetState(STATE_LOAD_FIRST, out s) != 0)
                    {
                        while (sw.ElapsedSec() < loadWait)
                        {
                            if (this.mediaControl.GetState(STATE_LOAD_PITCH, out s) == 0)
                                break;
                        }
                    }
                    // Valid because PLAYSTATE lists STOPPED, PAUSED, PLAYING in FilterState's
                    // order.
                    this.nowState = (PLAYSTATE)s;
                }
                return nowState;
            }

            #region 再生関連

            /// <summary>
            /// 描画ターゲットを指定する
            /// </summary>
            public void SetDrawTarget()
            {
                // Rebinds every render's video window to the panel at the same index.
                for (int i = 0; i < this.renders.Count(); i++)
                {
                    SetDrawTarget(this.controls[i], i);
                }
            }

            /// <summary>
            /// 描画ターゲットを指定する
            /// </summary>
            /// <param name="ctrl_">描画ターゲットを行うコントロールの親要素(ビデオ再生ウィンドウとなる)</param>
            public void SetDrawTarget(Control ctrl_, int index_=0)
            {
                if (ctrl_ == null)
                {
                    return;
                }
                try
                {
                    // The control is stored even when no render exists yet, so the next load binds
                    // to it.
                    this.controls[index_] = ctrl_;
                    if (renders[index_] == null)
                    {
                        return;
                    }
                    if(renders[index_].VideoWindow != null )
                    {
                        Log.Write("SetDrawTarget: VideoWindow{0}", index_);
                        // Makes the renderer's window a child of the control so it moves and clips
                        // with it.
                        int hr = this.renders[index_].VideoWindow.put_Owner(ctrl_.Handle);//描画ターゲットを指定する
                        Log.Write("put_owner: 0x{0:X8}", hr);
                        hr = this.renders[index_].VideoWindow.put_WindowStyle(DirectShowLib.WindowStyle.Child | DirectShowLib.WindowStyle.ClipChildren);//子ウィンドウ
                        Log.Write("put_WindowStyle: 0x{0:X8}", hr);
                        // Mouse messages over the video window are forwarded to this form's
                        // handle, which is how double clicks reach WndProc.
                        hr = this.renders[index_].VideoWindow.put_MessageDrain(this.Handle);//子にマウスが行ってしまっても拾えるように
                        Log.Write("put_MessageDrain: 0x{0:X8}", hr);
                    }
                }
                catch (Exception e)
                {
                    // Failures are logged and not rethrown, so playback continues with the window
                    // unbound.
                    Log.Write("SetDrawTarget :  描画ターゲットを指定できない : {0}", e);
                }
            }
            /// <summary>
            /// 描画位置を合わせる
            /// </summary>
            public void SetDrawPosition()
            {
                // Refits every render; an index without a render or without a known video size is
                // skipped.
                for (int i = 0; i < this.renders.Count(); i++)
                {
                    SetDrawPosition(i);
                }
            }
            public void SetDrawPosition(int index_)
            {
                if (renders[index_] == null
                    || renders[index_].BasicVideo == null)
                {
                    return;
                }
                // Empty while stopped or not loaded, so nothing is positioned before a graph runs.
                Size origSize = VideoSize(index_);
                if (origSize == Size.Empty)
                {
                    return;
                }
                try
                {

                    if (renders[index_].BasicVideo == null)
                        return;
                    if (!fullScreen)
                    {

                        // The main screen is index 0 in FRONT, FRONT_REAR and SIDE_BY_SIDE and
                        // index 1 in REAR and REAR_FRONT; only the main screen gets the zoomed
                        // crop.
                        if ((index_ == 0 && (playerScreen == PLAYERSCREEN.FRONT
                                          || playerScreen == PLAYERSCREEN.FRONT_REAR
                                          || playerScreen == PLAYERSCREEN.SIDE_BY_SIDE))
                          || (index_ == 1 && (playerScreen == PLAYERSCREEN.REAR
                                          || playerScreen == PLAYERSCREEN.REAR_FRONT)))
                        {

                            // Crop example for 1920x1080 with Multi 2 and centers 0.5: width 960,
                            // height 540, center (960, 540), left 480, top 270. Left and top are
                            // clamped only at 0, not against the right or bottom edge.
                            int width = origSize.Width / Multi;
                            int height = origSize.Height / Multi;
                            int cX = (int)(origSize.Width * CenterRateX);
                            int cY = (int)(origSize.Height * CenterRateY);
                            int left = Math.Max(cX - width / 2, 0);
                            int top = Math.Max(cY - height / 2, 0);
                            // A mirrored render has its picture flipped by the filter, so the
                            // crop's left edge is mirrored too: with center 0.25 the crop starts
                            // at 0 normally and at 1920 - 0 - 960 = 960 when mirrored.
                            if ((renders[index_].Target == Render.TARGET.FRONT && (reversed == REVERSESCREEN.FRONT || reversed == REVERSESCREEN.BOTH))
                                || (renders[index_].Target == Render.TARGET.REAR && (reversed == REVERSESCREEN.REAR || reversed == REVERSESCREEN.BOTH)))
                            {
                                renders[index_].BasicVideo.SetSourcePosition(origSize.Width - left - width, top, width, height);
                            }
                            else
                            {
                                renders[index_].BasicVideo.SetSourcePosition(left, top, width, height);
                            }
                        }
                        else
                        {
                            // 小画面側は拡大せずに全体を表示する
                            renders[index_].BasicVideo.SetSourcePosition(0, 0, origSize.Width, origSize.Height);
                        }
                        // 倍率計算
                        // 画面サイズはパネルコントロールによるサイズとし、任意のサイズ可能とする
                        Size panelSize = controls[index_].Size;
                        // Fit example: a 640x480 panel and 1920x1080 video give factors 0.333 and
                        // 0.444; the smaller one yields 640x360.
                        double dx = (double)panelSize.Width / origSize.Width;
                        double dy = (double)panelSize.Height / origSize.Height;
                        int destWidth = (int)(Math.Min(dx, dy) * origSize.Width);
                        int destHeight = (int)(Math.Min(dx, dy) * origSize.Height);

                        // This form itself is collapsed to nothing at the origin; only the video
                        // windows inside the panels are visible.
                        Location = Point.Empty;
                        Size = Size.Empty;
                        renders[index_].BasicVideo.SetDestinationPosition(0, 0, destWidth, destHeight);
                        // The video window is centered in its panel: (480 - 360) / 2 = 60 px from
                        // the top in the example.
                        renders[index_].VideoWindow.SetWindowPosition((panelSize.Width - destWidth) / 2, (panelSize.Height - destHeight) / 2, destWidth, destHeight);
                    }
                    else
                    {
                        // フルスクリーン時もソース画面のファイルサイズは変更しない
                        renders[index_].BasicVideo.SetSourcePosition(0, 0, origSize.Width, origSize.Height);

                        // 倍率計算
                        Size panelSize = Screen.GetBounds(fullWnd.Location).Size;
                        double dx = (double)panelSize.Width / origSize.Width;
                        double dy = (double)panelSize.Height / origSize.Height;
                        int destWidth = (int)(Math.Min(dx, dy) * origSize.Width);
                        int destHeight = (int)(Math.Min(dx, dy) * origSize.Height);
                        renders[index_].BasicVideo.SetDestinationPosition((panelSize.Width - destWidth) / 2, (panelSize.Height - destHeight) / 2, destWidth, destHeight);
                        // In full screen the window fills the monitor and the letterboxing is done
                        // by the destination rectangle instead.
                        renders[index_].VideoWindow.SetWindowPosition(0, 0, panelSize.Width, panelSize.Height);
                    }
                }
                catch (Exception e)
                {
                    Log.Write("SetDrawPosition :  Error catch exception : {0}", e);
                }
            }


            /// <summary>
            /// 再生ファイルのサイズを取得
            /// </summary>
            /// <returns>設定したファイルサイズ</returns>
            public Size VideoSize(int index_ = 0)
            {
                // Native video size from the renderer; Size.Empty when the render is missing or
                // the player is stopped or unloaded.
                if (renders[index_] == null
                    || renders[index_].BasicVideo == null)
                {
                    return Size.Empty;
                }
                PLAYSTATE state = PlayState;
                if (state == PLAYSTATE.STOPPED || state == PLAYSTATE.UNLOAD)
                {
                    return Size.Empty;
                }
                int w, h;
                renders[index_].BasicVideo.GetVideoSize(out w, out h);
                return new Size(w, h);
            }

            public Image GetPictureAsIs(string extProg = "")
            {
                // Picks the render to capture: with one active render that one, with two the main
                // screen's render (index 0 for front layouts, 1 otherwise), and null when none is
                // active.
                var activeRenders = renders.Where(d => { return d != null && d.BasicVideo != null; }).ToList();
                Render render = null;
                switch (activeRenders.Count)
                {
                    case 1:
                        render = activeRenders[0];
                        break;
                    case 2:
                        // リアルタイム再生では実行しないので、ここのif判定でちらつくことはない
                        render = (playerScreen == PLAYERSCREEN.FRONT
                               || playerScreen == PLAYERSCREEN.FRONT_REAR
                               || PlayerScreen == PLAYERSCREEN.SIDE_BY_SIDE)
                                ? renders[0] : renders[1];
                        break;
                    default:
                        return null;
                }

                Image img = null;
                try
                {
                    // An empty extProg captures straight from the renderer; any non-empty value
                    // instead runs ThumCreate.exe from the startup folder if it exists, with the
                    // value itself not used as a path.
                    if (string.IsNullOrEmpty(extProg))
                    {
                        img = this.GetPictureDshowNet(render);
                    }
                    else
                    {
                        string exePath = Path.Combine(Application.StartupPath, "ThumCreate.exe");
                        if (File.Exists(exePath))
                            img = ImgDump.GetPicture(exePath, false, render.FilePath, this.PlayPosition, 0, 0);
                        else
                            img = this.GetPictureDshowNet(render);
                    }

                    if (img == null)
                        return null;

                    return img;
                }
                catch (Exception e)
                {
                    Console.WriteLine("キャプチャ失敗 : {0}", e);
                    return null;
                }
            }


            /// <summary>
            /// 現在の再生位置のスナップショット
            /// </summary>
            /// <returns></returns>
            public Image GetPicture(string extProg = "")
            {
                // Same render choice as GetPictureAsIs; here extProg is the capture program's path
                // and is used only when that file exists.
                var activeRenders = renders.Where(d => { return d != null && d.BasicVideo != null; }).ToList();
                Render render = null;
                switch (activeRenders.Count)
                {
                    case 1:
                        render = activeRenders[0];
                        break;
                    case 2:
                        // リアルタイム再生では実行しないので、ここのif判定でちらつくことはない
                        render = (playerScreen == PLAYERSCREEN.FRONT
                               || playerScreen == PLAYERSCREEN.FRONT_REAR
                               || PlayerScreen == PLAYERSCREEN.SIDE_BY_SIDE)
                                ? renders[0] : renders[1];
                        break;
                    default:
                        return null;
                }

                Image img = null;
                try
                {
                    if (string.IsNullOrEmpty(extProg)|| File.Exists(extProg) == false)
                    {
                        img = this.GetPictureDshowNet(render);
                    }
                    else
                    {
                        img = ImgDump.GetPicture(extProg, false, render.FilePath, this.PlayPosition, 0, 0);
                    }
                    if (img == null)
                        return null;

                    // Crop matches what the main screen shows: a 1280x720 frame with Multi 2 and
                    // centers 0.5 gives a 640x360 region from (320, 180).
                    int width = img.Width / Multi;
                    int height = img.Height / Multi;
                    int cX = (int)(img.Width * CenterRateX);
                    int cY = (int)(img.Height * CenterRateY);
                    int left = Math.Max(cX - width / 2, 0);
                    int top = Math.Max(cY - height / 2, 0);
                    // For a mirrored render the crop is taken from the mirrored left edge, as in
                    // SetDrawPosition.
                    Rectangle rect = (render.Reversed) ?
                        new Rectangle(img.Width - left - width, top, width, height)
                                 : new Rectangle(left, top, width, height);

                    // The cropped region is scaled one to one into a new bitmap that the caller
                    // owns.
                    Bitmap cropImg = new Bitmap(width, height);
                    using (Graphics g = Graphics.FromImage(cropImg))
                    {
                        g.DrawImage(img, new Rectangle(0, 0, cropImg.Width, cropImg.Height), rect, GraphicsUnit.Pixel);
                    }
                    img.Dispose();
                    return cropImg;
                }
                catch (Exception e)
                {
                    Console.WriteLine("キャプチャ失敗 : {0}", e);
                    return null;
                }
                finally
                {
                    if (img != null)
                        img.Dispose();
                }
            }

            /// <summary>
            /// ファイルを再生する
            /// </summary>
            public bool Play()
            {
                // Before the first load the first file is played; false when the front list is
                // empty.
                if (this.CurrentIndex < 0)
                {
                    if (this.PlayList[0].Count > 0)
                    {
                        this.CurrentIndex = 0;
                        Play(this.CurrentIndex);
                        return true;
                    }
                    else
                        return false;
                }
                // Stopped reloads the current index from the start, paused resumes through Pause,
                // running returns true unchanged.
                switch (this.PlayState)
                {
                    case PLAYSTATE.STOPPED:
                        return Play(this.CurrentIndex);
                    case PLAYSTATE.PAUSED:
                        return Pause();
                    default:
                        return true;
                }
            }

            /// <summary>
            /// 一時停止を実行
            /// </summary>
            public bool Pause()
            {
                // Pause is a toggle and depends on the cached state, so it acts on the state seen
                // by the last GetState or load.
                if (this.mediaControl == null) return false;
                switch (this.PlayState)
                {
                    case PLAYSTATE.PAUSED:
                        Volume = Volume;// ボリューム再設定 これをしないとLAV Videoの初期化失敗で音が出ない
                        // Resuming runs the graph again; the volume reassignment above it also
                        // lifts any mute left by a frame step.
                        this.mediaControl.Run();
                        break;
                    case PLAYSTATE.PLAYING:
                        // After pausing, the reported position is written back, which clamps it
                        // and restarts the fast-playback reference.
                        this.mediaControl.Pause();//
                        PlayPosition = PlayPosition;//一時停止中は高速シークできない可能性があり正確な位置を返せない
                        break;
                    default:
                        break;
                }
                // Both branches, and the no-op case, reset the fast-playback reference to the
                // current position.
                dLastTime = PlayPosition;
                sw.Start();
                return true;
            }

            /// <summary>
            /// ファイルを再生する
            /// </summary>
            /// <param name="index">再生対象のファイルインデックス</param>
            /// <param name="sec_">再生対象ファイルの再生開始位置</param>
            public bool Play(int index, double sec_ = 0, bool pauseStart_ = false, bool noAudio_ = false)
            {
                // A negative index is refused; indices past the end of the front list are not
                // checked here and give an empty front path.
                if (index < 0) return false;

                // The old graph is released before the new paths are read.
                Stop();
                List<string> paths = new List<string>();
                for (int i = 0; i < this.PlayList.Count; i++)
                {
                    if (index <= this.PlayList[i].Count - 1)
                    {
                        // The same index is used in each screen's list; a shorter list contributes
                        // an empty path.
                        paths.Add(this.PlayList[i][index]);
                    }
                    else
                    {
                        paths.Add(string.Empty);
                    }
                }
                Play(paths, sec_, pauseStart_, noAudio_);
                // Returns true whatever the load result; a failed load shows as MediaErrorOccured
                // or as a STOPPED state.
                return true;
            }
            /// <summary>
            /// ファイルを停止する
            /// </summary>
            public bool Stop()
            {
                if (this.mediaControl == null)
                    return false;

                // Releases the graph and every render, so after Stop the next play builds a new
                // graph; the position write below then finds no graph and changes nothing.
                FreeResource();
                this.PlayPosition = 0;
                // Posts the private stop message to this form's own handle, where WndProc takes it
                // without further action.
                NativeMethods.SendMessage((int)this.Handle, (int)WM.WM_MEDIASTOP, 9999, LPARAM_USER_STOP);
                return true;
            }

            /// <summary>
            /// FrameStep早送り
            /// </summary>
            public bool Fwd()
            {
                // Steps one frame forward on the main screen's render, pausing a running player
                // first; false when stopped, unloaded, or without a render.
                if (PlayState == PLAYSTATE.STOPPED
                    || PlayState == PLAYSTATE.UNLOAD)
                    return false;

                if (this.mediaPosition == null) return false;
                if (this.mediaControl == null) return false;
                Render target;
                switch (playerScreen)
                {
                    case PLAYERSCREEN.REAR_FRONT:
                    case PLAYERSCREEN.REAR:
                        target = renders[1];
                        break;
                    default:
                        target = renders[0];
                        break;
                }
                if (target == null)
                {
                    return false;
                }
                if (this.PlayState == PLAYSTATE.PLAYING)
                    Pause();
                // With the LAV decoder the step is a seek by one frame time; otherwise the graph's
                // own frame stepping is used.
                if (target.LavVideoEnabled)
                {
                    if (target.FrameTime > 0)
                    {
                        var frametime = target.FrameTime;
                        var newpos = PlayPosition + frametime;
                        // 改良としてピッタリよりも小さな値の時にする。
                        var roundedPos = (Math.Abs(Math.Ceiling(newpos) - newpos) <= 0.0001) ? Math.Ceiling(newpos) : newpos;
                        PlayPosition = roundedPos;
                    }
                    else
                    {
                        Log.Write("Fwd : フレームレート取得失敗");
                        return false;
                    }
                }
                else
                {
                    // Frame stepping plays a frame, so audio is muted first; it stays muted until
                    // something reapplies the volume, such as resuming, changing Rate or loading a
                    // file.
                    SetVolumeDecibel(-100);
                    ((IVideoFrameStep)this.graph).Step(1, target.VideoWindow);
                }
                return true;
            }
            /// <summary>
            /// FrameStep巻き戻し
            /// </summary>
            public bool Bwd()
            {
                // Steps back on the main screen's render with the same preconditions as Fwd.
                if (PlayState == PLAYSTATE.STOPPED
                    || PlayState == PLAYSTATE.UNLOAD)
                    return false;
                if (this.mediaPosition == null) return false;
                if (mediaControl == null) return false;
                Render target;
                switch (playerScreen)
                {
                    case PLAYERSCREEN.REAR_FRONT:
                    case PLAYERSCREEN.REAR:
                        target = renders[1];
                        break;
                    default:
                        target = renders[0];
                        break;
                }
                if (target == null)
                {
                    return false;
                }

                if (PlayState == PLAYSTATE.PLAYING)
                    Pause();

                if (target.LavVideoEnabled)
                {
                    if (target.FrameTime > 0)
                    {
                        var frametime = target.FrameTime;
                        var newpos = PlayPosition - frametime;
                        // フレームタイムが小さくてフレーム戻しが戻らないのでピッタリだったら戻すようにしとく
                        var roundedPos = (Math.Abs(Math.Truncate(newpos) - newpos) <= 0.0001) ? Math.Truncate(newpos) : newpos;
                        PlayPosition = roundedPos;
                        Console.WriteLine("Seek to {0}", PlayPosition);
                    }
                    else
                    {
                        Log.Write("Bwd :  フレームレート取得失敗");
                        return false;
                    }
                }
                else
                {
                    // Without frame seeking the step is to the previous whole second: 12.4 goes to
                    // 12 and 12.0 goes to 11; 0.0 gives -1, which the PlayPosition setter clamps
                    // to 0.
                    double pos = PlayPosition;
                    if ((pos - (int)pos) > 0)
                        PlayPosition = (int)pos;
                    else
                        PlayPosition = (int)pos - 1;
                }
                return true;
            }

            /// <summary>
            /// 次ファイル
            /// </summary>
            /// <returns></returns>
            public bool Next()
            {
                // No wrap-around here; at the last file false is returned and repeat handling is
                // left to Timer_Tick.
                if (this.CurrentIndex >= this.Count - 1)
                    return false;

                this.CurrentIndex++;
                // Play recomputes CurrentIndex as the first occurrence of the new front path in
                // the front list, so duplicate entries send the index back to the earlier copy.
                this.Play(this.CurrentIndex);
                Log.Write("Next :  次ファイル : Index {0} に移動", this.CurrentIndex);
                return true;
            }

            /// <summary>
            /// 一つ前のファイルを開く
            /// </summary>
            /// <returns></returns>
            public bool Prev()
            {
                // Without a graph the index simply moves back one step (not below 0) and that file
                // is loaded.
                if (this.mediaPosition == null)
                {
                    if (this.CurrentIndex > 0)
                    {
                        this.CurrentIndex--;
                    }
                    Play(this.CurrentIndex);
                }
                else
                {
                    if (this.CurrentIndex < 0)
                        return false;
                    if (this.mediaPosition == null)
                        return false;
                    // Within the first second of a file the previous file is loaded; later the
                    // current file restarts. Example at index 3: position 0.4 loads index 2,
                    // position 5.0 reloads index 3.
                    if (this.CurrentIndex > 0 && this.PlayPosition < 1)
                    {
                        this.CurrentIndex--;
                    }
                    Play(this.CurrentIndex);
                }

                return true;
            }
            /// <summary>
            /// 再生リストの生成
            /// </summary>
            /// <param name="filePath">再生対象ファイル</param>
            public void AddPlaylist(string filePath, bool clear = false, int index_ = 0)
            {
                // Track 0 は必須とする
                if (clear)
                    this.ClearPlayList();
                // index_ must be an existing screen list (0 or 1 with two panels); the list
                // indexer throws otherwise.
                this.PlayList[index_].Add(filePath);
            }
            public void AddPlaylist(List<string> filePath, bool clear = false, int index_ = 0)
            {
                // Track 0 は必須とする
                if (clear)
                    this.ClearPlayList();
                // Appends the whole range to one screen; the other screen's list is not lengthened
                // to match.
                this.PlayList[index_].AddRange(filePath);
            }
            /// <summary>
            /// 再生リストの削除
            /// </summary>
            public void ClearPlayList()
            {
                //いったん停止してFilter Graphのインスタンスを削除する
                Stop();
                // Stop has released the graph if one existed; the lists are emptied in place so
                // references held elsewhere see them empty.
                foreach (List<String> list in PlayList)
                {
                    list.Clear();
                }
                // -1 marks the empty state, so the next Play() starts at index 0.
                CurrentIndex = -1;
                //再生に使用したインスタンスはすべて削除
                FreeResource();
                // Raised directly, because the timer does not raise MediaChanged while the state
                // is UNLOAD.
                MediaChanged?.Invoke(this, new System.EventArgs());
                StatusChanged?.Invoke(this, new System.EventArgs());
            }
            #endregion
            #endregion
            /// <summary>
            /// 再生イベント処理
            /// FullScreenのクリック判定を行う
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                switch (m.Msg)
                {
                    case (int)WM.WM_LBUTTONDBLCLK:
                        // Double clicks come here through the video windows' message drain; every
                        // visible panel under the cursor is collected.
                        var controlsClicked = new List<int>();
                        for (int i = 0; i < controls.Count; i++)
                        {
                            var c = controls[i];
                            if (c.Visible)
                            {
                                if (c.ClientRectangle.Contains(c.PointToClient(Cursor.Position)))
                                    controlsClicked.Add(i);
                            }
                        }
                        switch (controlsClicked.Count)
                        {
                            // -1 means no visible panel is under the cursor; such a double click
                            // is not passed on, as there is no picture to show full screen.
                            case 0:
                                // -1 marks a double click that hit no visible panel, and
                                // DoubleClicked is not raised for it.
                                fullScreenIndex = -1;
                                return;
                            case 1:
                                fullScreenIndex = controlsClicked[0];
                                break;
                            default:
                                // Start value above any child index; with overlapping panels the
                                // one with the lowest child index is the one drawn on top.
                                int topIndex = 65535;
                                Control parent = controls[0].Parent; // 親要素は全て共通
                                for (int i = 0; i < controls.Count; i++)
                                {
                                    var zindex = parent.Controls.GetChildIndex(controls[i]);
                                    Log.Write("control[{0}]  z-index : {1}", i, zindex);
                                    if (zindex < topIndex)
                                    {
                                        topIndex = zindex;
                                        fullScreenIndex = i;
                                        Log.Write("fullScreenIndex = {0}", i);
                                    }
                                }
                                break;
                        }
                        // Raised for every double click that hit at least one visible panel, after
                        // fullScreenIndex is set.
                        DoubleClicked?.Invoke(this, new System.EventArgs());
                        return;
                    case (int)WM.WM_GRAPHNOTIFY:
                        EventCode code;
                        IntPtr param1, param2;
                        // Takes one queued event without waiting; the switch only runs when
                        // GetEvent returns a value greater than zero, and every case only logs.
                        if (this.mediaEvent != null && this.mediaEvent.GetEvent(out code, out param1, out param2, 0) > 0)
                        {
                            switch (code)
                            {
                                case EventCode.DisplayChanged:
                                    Log.Write("DisplayChanged {0}, {1}", param1, param2);
                                    break;
                                case EventCode.VMRRenderDeviceSet:
                                    Log.Write("VMRRenderDeviceSet {0}", (int)param1);
                                    break;
                                case EventCode.VideoSizeChanged:
                                    // Width is in the low 16 bits and height in the high 16 bits:
                                    // 0x02D00500 gives 1280x720.
                                    var videoSize = (int)param1;
                                    var width = videoSize & 0xffff;
                                    var height = (videoSize >> 16) & 0xffff;
                                    Log.Write("VideoSizeChanged {0}x{1}", width, height);
                                    break;
                                default:
                                    try
                                    {
                                        // Unnamed event codes fall back to logging the numeric
                                        // value.
                                        var str = Enum.GetName(typeof(EventCode), code);
                                        Log.Write("GraphNotify : {0}", str);
                                    }
                                    catch
                                    {
                                        Log.Write("GraphNotify : {0}", code);
                                    }
                                    break;
                            }
                        }
                        break;
                    // The private messages are taken here and not passed to the base handler.
                    case (int)WM.WM_MEDIASTOP:
                        break;
                    case (int)WM.WM_MEDIACHANGE:
                        break;
                    case (int)WM.WM_STATUSCHANGE:
                        break;
                    default:
                        // All other messages go to the normal form handling.
                        base.WndProc(ref m);
                        break;
                }
            }

            /// <summary>
            /// 再生に使用したインスタンスを削除
            /// </summary>
            private void FreeResource()
            {
                // Detaches the notify window before dropping the event interface so the graph
                // posts no more messages to this handle.
                this.mediaControl = null;
                if (this.mediaEvent != null)
                {
                    this.mediaEvent.SetNotifyWindow(IntPtr.Zero, 0, IntPtr.Zero);
                    this.mediaEvent = null;
                }
                this.mediaPosition = null;
                // Disposing each render removes its filters from the graph and unloads locally
                // loaded filter modules.
                for (int i = 0; i < this.renders.Count; i++)
                {
                    if (this.renders[i] != null)
                    {
                        this.renders[i].Dispose();
                        this.renders[i] = null;
                    }
                }
                if (this.build != null)
                {
                    this.build.Abort();
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.build);
                    this.build = null;
                }
                this.graph = null;
                // Forces a collection so the released runtime-callable wrappers of the filters and
                // graph are finalized now rather than later.
                System.GC.Collect();
            }

            /// <summary>
            /// 指定した状態になるまで数秒間待機する。指定時間が経過した場合は待機を継続しない。stateにUNLOADを指定した場合は常にタイムアウトするので、timeElapsedプロパティがタイムアウト時間になる。
            /// </summary>
            /// <param name="state">待機する状態</param>
            /// <param name="timeOut">タイムアウト[ms]</param>
            public void WaitState(PLAYSTATE state, int timeOut=STATE_LOAD_TIMEOUT)
            {
                // Busy-polls GetState until it reports the wanted state or the timeout passes;
                // each poll can block for its own short waits, and a timeout is only logged.
                try
                {
                    TimeCounter sw = new TimeCounter();
                    sw.Start();
                    double loadWait = timeOut * 0.001;  //状態取得のタイムアウト[s]
                    while (sw.ElapsedSec() < loadWait)
                    {
                        if (this.GetState() == state)
                            return;
                    }
                    Log.Write("WaitState :  Error overtime : {0} [sec]", sw.ElapsedSec());
                }
                catch (Exception e)
                {
                    Log.Write("WaitState :  Error catch exception : {0}", e);
                }
            }

            /// <summary>
            /// プレーヤを全画面表示する。
            /// </summary>
            /// <param name="full">true : 全画面表示　false : 通常状態に戻す</param>
            private void SetFullScreen(bool full, int index_)
            {
                // full moves render index_ into the full-screen panel with no zoom; leaving moves
                // it back to the saved panel and restores zoom and center.
                if (full)
                {
                    // SetDrawTarget also stores the full-screen panel in controls[index_], so the
                    // visibility line below acts on that panel while full screen is on.
                    SetDrawTarget(fullWnd.PanelPlayer, index_);
                    Multi = 1;
                    CenterRateX = CenterRateY = .5;
                    SetDrawPosition(index_);
                }
                else
                {
                    SetDrawTarget(normalScrnControl, index_);
                    Multi = normalMulti;
                    CenterRateX = normalRateX;
                    CenterRateY = normalRateY;
                    SetDrawPosition(index_);
                }
                var state = PlayState;
                // The panel is shown only while something is playing or paused.
                controls[index_].Visible = (state == PLAYSTATE.PAUSED || state == PLAYSTATE.PLAYING);
            }

            private void SetVolumeDecibel(double db)
            {
                // Above 4x every render with audio is silenced, including during emulated fast
                // playback.
                if (speed > 4)
                {
                    foreach (var r in this.renders)
                    {
                        if (r != null && r.BasicAudio != null)
                        {
                            r.BasicAudio.put_Volume(-10000);
                        }
                    }
                    return;
                }
                // Renders with audio are collected in index order, so with two the first is render
                // 0 and the second render 1.
                var rendersWithAudio = renders.Where(d => { return d != null && d.HasAudio; }).ToList();
                switch (rendersWithAudio.Count)
                {
                    case 1:
                        // Decibels are sent in hundredths: -6 dB becomes -600.
                        rendersWithAudio[0].BasicAudio.put_Volume((int)(db * 100d));
                        break;
                    case 2:
                        // With two audio renders only the main screen plays sound: render 0 in
                        // FRONT_REAR and SIDE_BY_SIDE, render 1 otherwise, and the other gets
                        // -10000.
                        if (playerScreen == PLAYERSCREEN.FRONT_REAR || playerScreen == PLAYERSCREEN.SIDE_BY_SIDE)
                        {
                            rendersWithAudio[1].BasicAudio.put_Volume(-10000);
                            rendersWithAudio[0].BasicAudio.put_Volume((int)(db * 100d));
                        }
                        else
                        {
                            rendersWithAudio[0].BasicAudio.put_Volume(-10000);
                            rendersWithAudio[1].BasicAudio.put_Volume((int)(db * 100d));
                        }
                        break;
                    default:
                        break;
                }
            }

            /// <summary>
            /// 再生状態Callback用ハンドラ
            /// </summary>
            private void Timer_Tick(object sender, System.EventArgs e)
            {
                // The timer is stopped during the tick so a slow tick, such as one that loads the
                // next file, cannot overlap the next; finally restarts it unless a load or Dispose
                // set the stop flag.
                this.timer.Stop();
                try
                {
                    // Refreshes nowState, so PlayState below reflects this tick's state.
                    PLAYSTATE state = this.GetState();
                    //MediaChanged;
                    if (this.previous != this.CurrentIndex && state != PLAYSTATE.UNLOAD)
                    {
                        Log.Write("Timer_Tick :  DSNP send MediaChanged message");
                        this.previous = this.CurrentIndex;
                        this.MediaChanged?.Invoke(this, new System.EventArgs());
                    }
                    //StatusChanged;
                    if (state != this.previousState)
                    {
                        this.previousState = state;
                        Log.Write("Timer_Tick :  DSNP send StatusChanged message");
                        this.StatusChanged?.Invoke(this, new System.EventArgs());
                    }
                    // With no graph or no render there is nothing to advance, and the
                    // fast-playback reference is reset to 0.
                    if (this.graph == null || this.mediaPosition == null || this.renders.Count(d => d != null) == 0)
                    {
                        dLastTime = 0;
                        return;
                    }
                    //次ファイル
                    double l = this.MediaLength;
                    if (l > 0)
                    {
                        double p = this.PlayPosition;
                        double rate;
                        this.mediaPosition.get_Rate(out rate);
                        // End of file means running with position at or past the length; a paused
                        // file at its end is left alone.
                        if (this.PlayState == PLAYSTATE.PLAYING && l <= p)
                        {
                            // At the last file: ALL_REPEAT goes back to the first, ONE_REPEAT
                            // replays this one, ALL and ONE hide the video and stop.
                            if (this.CurrentIndex == this.PlayList[0].Count - 1)
                            {
                                Log.Write("Timer_Tick :  DSNP send MediaStop message (last file)");
                                switch (this.Repeat)
                                {
                                    case REPEATMODE.ALL_REPEAT:
                                        this.Play(0);
                                        break;
                                    case REPEATMODE.ONE_REPEAT:
                                        this.Play(this.CurrentIndex);
                                        break;
                                    case REPEATMODE.ALL:
                                    case REPEATMODE.ONE:
                                        foreach (var r in this.renders)
                                        {
                                            if (r != null && r.VideoWindow != null)
                                            {
                                                r.VideoWindow.put_Visible(OABool.False);
                                            }
                                        }
                                        this.Stop();
                                        break;
                                }
                            }
                            else
                            {
                                Log.Write("Timer_Tick :  DSNP send MediaStop message (next file)");
                                // Before the last file: ALL and ALL_REPEAT move to the next,
                                // ONE_REPEAT replays, ONE pauses at the end.
                                switch (this.Repeat)
                                {
                                    case REPEATMODE.ALL:
                                    case REPEATMODE.ALL_REPEAT:
                                        Next();
                                        break;
                                    case REPEATMODE.ONE_REPEAT:
                                        this.Play(this.CurrentIndex);
                                        break;
                                    case REPEATMODE.ONE:
                                        if (this.PlayState == PLAYSTATE.PLAYING)
                                            this.Pause();
                                        break;
                                }
                            }
                        }
                        else if (speed > rate && state == PLAYSTATE.PLAYING)
                        {
                            // Emulated fast playback. Example: rate accepted 1, speed 8, reference
                            // 10 s, 0.5 s elapsed gives 14 s; with the real position 10.5 s, 10.5
                            // + 0.35 < 14, so it seeks to 14 and the setter makes 14 the new
                            // reference.
                            double dTime = dLastTime + sw.ElapsedSec() * speed;
                            // Near the end the seek goes to 0.05 s before it; that value then
                            // equals the reference and no further seeks happen, so normal playback
                            // reaches the end and the branch above handles it.
                            if (dLastTime < l - SEEK_MARGIN)
                            {
                                if (dTime <= l - SEEK_MARGIN)
                                {
                                    if (p + SEEK_MINIMUM < dTime)
                                        this.PlayPosition = dTime;
                                }
                                else
                                    this.PlayPosition = l - SEEK_MARGIN;
                            }
                        }
                    }
                }
                finally
                {
                    if (!btimerStop)
                        this.timer.Start();
                }
            }

            private void DshowNetPlayer_Resize(object sender, System.EventArgs e)
            {
                // Refits every render when this form's size changes.
                SetDrawPosition();
            }

            /// <summary>
            /// ファイルを再生する
            /// </summary>
            /// <param name="paths_">画面ごとの再生対象ファイル</param>
            /// <param name="sec_">再生対象ファイルの再生開始位置</param>
            private bool Play(List<string> paths_, double sec_ = 0, bool pauseStart_ = false, bool noAudio_ = false)
            {
                // paths_ holds one entry per screen in list order; empty strings mark screens
                // without a file.
                if (paths_ == null || paths_.Count == 0)
                    return false;
                // CurrentIndex comes from the first occurrence of the front path in the front
                // list, or -1 when the front path is empty.
                this.CurrentIndex = string.IsNullOrEmpty(paths_[0]) ? -1 : this.PlayList[0].IndexOf(paths_[0]);

                Render.TARGET mainTarget, subTarget;
                switch (playerScreen)
                {
                    case PLAYERSCREEN.REAR_FRONT:
                    case PLAYERSCREEN.REAR:
                        // REAR layouts without a rear file move the front file into slot 1 so it
                        // still plays in the main (rear) panel, and mark it FRONT so front
                        // mirroring applies. The list passed in is changed.
                        if (string.IsNullOrEmpty(paths_[1]) || !File.Exists(paths_[1]))
                        {
                            paths_[1] = paths_[0];
                            paths_[0] = string.Empty;
                            mainTarget = Render.TARGET.FRONT;
                            subTarget = Render.TARGET.REAR;
                        }
                        else
                        {
                            mainTarget = Render.TARGET.REAR;
                            subTarget = Render.TARGET.FRONT;
                        }
                        break;
                    case PLAYERSCREEN.FRONT_REAR:
                    case PLAYERSCREEN.FRONT:
                        // Front layouts without a front file move the rear file into slot 0 and
                        // mark it REAR, the mirror image of the case above.
                        if (string.IsNullOrEmpty(paths_[0]) || !File.Exists(paths_[0]))
                        {
                            Console.WriteLine("FRONT FILE not found. Swap playlist.");
                            paths_[0] = paths_[1];
                            paths_[1] = string.Empty;
                            mainTarget = Render.TARGET.REAR;
                            subTarget = Render.TARGET.FRONT;
                        }
                        else
                        {
                            mainTarget = Render.TARGET.FRONT;
                            subTarget = Render.TARGET.REAR;
                        }
                        break;
                    default:
                        // SIDE_BY_SIDE never swaps; each file stays in its own panel.
                        mainTarget = Render.TARGET.FRONT;
                        subTarget = Render.TARGET.REAR;
                        break;
                }

                // 反転設定から各画面の反転有無を求める
                bool IsReversedTarget(Render.TARGET target_)
                {
                    switch (reversed)
                    {
                        case REVERSESCREEN.FRONT:
                            return target_ == Render.TARGET.FRONT;
                        case REVERSESCREEN.REAR:
                            return target_ == Render.TARGET.REAR;
                        case REVERSESCREEN.BOTH:
                            return true;
                        default:
                            return false;
                    }
                }

                try
                {
                    //再生に使用したインスタンスはすべて削除
                    FreeResource();
                    // The control, position and event interfaces are all the same graph object
                    // viewed through different interfaces.
                    this.graph = new FilterGraph() as IFilterGraph;
                    this.mediaPosition = this.graph as IMediaPosition;
                    this.mediaControl = this.graph as IMediaControl;
                    this.mediaEvent = this.mediaControl as IMediaEventEx;

                    int hr = 0;
                    int mainIndex, subIndex, mainVRender, subVRender;
                    if (playerScreen == PLAYERSCREEN.REAR_FRONT || playerScreen == PLAYERSCREEN.REAR)
                    {
                        mainIndex = 1;
                        subIndex = 0;
                        mainVRender = vRenderRear;
                        subVRender = vRenderFront;
                    }
                    else
                    {
                        mainIndex = 0;
                        subIndex = 1;
                        mainVRender = vRenderFront;
                        subVRender = vRenderRear;
                    }

                    // メイン画面
                    if (RendersEnable[mainIndex] && !string.IsNullOrEmpty(paths_[mainIndex]) && File.Exists(paths_[mainIndex]) && new FileInfo(paths_[mainIndex]).Length > 0)
                    {
                        renders[mainIndex] = new Render(this.graph, mainTarget, this.filterPath, mainVRender);
                        renders[mainIndex].Reversed = IsReversedTarget(renders[mainIndex].Target);
                        hr = renders[mainIndex].Load(paths_[mainIndex], noAudio_);
                        if (hr != 0)
                        {
                            renders[mainIndex].Free();
                            renders[mainIndex] = null;
                        }
                    }
                    // Without a main render the load fails with false and no MediaErrorOccured;
                    // the finally block below still runs but has no render to show.
                    if (renders[mainIndex] == null)
                    {
                        FreeResource();
                        return false;
                    }

                    // サブ画面
                    if (RendersEnable[subIndex] && File.Exists(paths_[subIndex]) && new FileInfo(paths_[subIndex]).Length > 0)
                    {
                        renders[subIndex] = new Render(this.graph, subTarget, this.filterPath, subVRender);
                        renders[subIndex].Reversed = IsReversedTarget(renders[subIndex].Target);
                        hr = renders[subIndex].Load(paths_[subIndex], noAudio_);
                        if (hr != 0)
                        {
                            renders[subIndex].Free();
                            renders[subIndex] = null;
                        }
                    }
                    else
                    {
                        renders[subIndex]?.Free();
                        renders[subIndex] = null;
                    }

                    // Panels stay hidden while the graph is built; finally shows the panels that
                    // got a render.
                    foreach (Control c in controls)
                    {
                        c.Visible = false;
                    }

                    // 一旦タイマーを止める
                    btimerStop = true;
                    this.timer.Stop();
                    // Graph events are posted to this form as WM_GRAPHNOTIFY.
                    this.mediaEvent.SetNotifyWindow(this.Handle, (int)WM.WM_GRAPHNOTIFY, IntPtr.Zero);
                    Log.Write("Play : 再生速度設定");
                    // Audio is silenced while the graph cues; finally restores the stored volume.
                    SetVolumeDecibel(-100);
                    for (int i = 0; i < renders.Count; i++)
                    {
                        Render r = renders[i];
                        if (r != null && r.VideoWindow != null)
                        {
                            // Video windows are hidden and minimized without activation so they do
                            // not flash before SetDrawTarget and SetDrawPosition place them.
                            r.VideoWindow.put_Visible(OABool.False);
                            r.VideoWindow.put_WindowState(DirectShowLib.WindowState.ForceMinimize);
                            r.VideoWindow.put_WindowState(DirectShowLib.WindowState.ShowMinNoActive);
                        }
                    }

                    // Pausing cues the graph; the loop polls in 100 ms waits with 50 ms sleeps
                    // until the state is Paused or 3 s have passed, and then goes on regardless.
                    this.mediaControl.Pause();
                    FilterState fs = FilterState.Stopped;
                    waitSw.Restart();
                    while (true)
                    {
                        hr = this.mediaControl.GetState(100, out fs);
                        Log.Write("GetState: 0x{0:X8}", hr);
                        if (hr == 0)
                        {
                            Log.Write("FilterState: {0}", fs);
                            if (fs == FilterState.Paused)
                            {
                                Log.Write("Rendering Completed.");
                                break;
                            }
                        }
                        if (waitSw.ElapsedMilliseconds > VIDEO_LOAD_TIMEOUT)
                        {
                            Log.Write("GetState Timeout! Break and go next");
                            break;
                        }
                        Log.Write("GetState incompleted. Wait next cycle");
                        System.Threading.Thread.Sleep(50);
                    }
                    waitSw.Stop();
                    // Refreshes nowState from the cued graph before listeners hear MediaChanged.
                    GetState();
                    MediaChanged?.Invoke(this, new System.EventArgs());

                    // Windows are bound to their panels and fitted only now, after the renderers
                    // know the video size.
                    SetDrawTarget();
                    Log.Write("Play : SetDrawTarget 完了");
                    SetDrawPosition();
                    Log.Write("Play : SetDrawPosition 完了");
                    if (pauseStart_)
                    {
                        Log.Write("Play : Pause状態で開始");
                        // A paused start still runs the graph first and waits for it, then pauses
                        // and seeks, so the first frame at the target position is displayed.
                        this.mediaControl.Run();
                        WaitState(PLAYSTATE.PLAYING, VIDEO_LOAD_TIMEOUT);
                        this.mediaControl.Pause();
                        WaitState(PLAYSTATE.PAUSED, VIDEO_LOAD_TIMEOUT);
                        Log.Write("Play : 指定位置にシーク");
                        // A start position of 0 or less skips the seek; positions are not clamped
                        // here.
                        if (sec_ > 0)
                            this.mediaPosition.put_CurrentPosition(sec_);
                        this.nowState = PLAYSTATE.PAUSED;
                    }
                    else
                    {
                        Log.Write("Play : Play状態で開始");
                        this.mediaControl.Run();
                        WaitState(PLAYSTATE.PLAYING, VIDEO_LOAD_TIMEOUT);
                        Log.Write("Play : 指定位置にシーク");
                        if (sec_ > 0)
                            this.mediaPosition.put_CurrentPosition(sec_);
                        this.nowState = PLAYSTATE.PLAYING;
                    }
                    // Restarts the fast-playback reference at the position actually reached.
                    sw.Start();
                    dLastTime = PlayPosition;
                    return true;
                }
                catch
                {
                    //再生ファイルの状態がおかしいイベントの追加
                    MediaErrorOccured?.Invoke(this, new System.EventArgs());
                    FreeResource();
                    return false;
                }
                finally
                {
                    Log.Write("Play : 音量設定");
                    SetVolumeDecibel(audioVolume);
                    Log.Write("Play : 再生速度設定");
                    // Reapplies the requested rate to the new graph, which may fall back to 1 and
                    // leave the difference to Timer_Tick.
                    Rate = speed;
                    btimerStop = false;
                    timer.Start();
                    // Panels with a render become visible; the others stay hidden from the step
                    // above.
                    for (int i = 0; i < controls.Count(); i++)
                    {
                        if (renders[i] != null)
                            controls[i].Visible = true;
                    }
                }
            }

            #region クラス内で使用する独自Class
            /// <summary>
            /// Stopwatch on the performance counter: elapsed seconds are ticks divided by
            /// frequency, e.g. 5,000,000 ticks at 10,000,000 per second give 0.5 s.
            /// </summary>
            class TimeCounter
            {
                private long startCounter;
                public void Start()
                {
                    NativeMethods.QueryPerformanceCounter(ref this.startCounter);
                }

                public double ElapsedSec()
                {
                    try
                    {
                        long time = 0;
                        NativeMethods.QueryPerformanceCounter(ref time);
                        long freq = 0;
                        NativeMethods.QueryPerformanceFrequency(ref freq);
                        return (double)(time - this.startCounter) / freq;
                    }
                    catch { return 0.030; }
                }
            }

            /// <summary>
            /// フルスクリーン用独自Window
            /// </summary>
            class FullWindow : System.Windows.Forms.Form, IMessageFilter
            {
                /// <summary>
                /// Backend whose SetFullScreen and SetDrawPosition are called for this window's
                /// render.
                /// </summary>
                private readonly DSNP parent;
                /// <summary>
                /// Index of the render shown full screen; every callback passes it on.
                /// </summary>
                private readonly int playerIndex;
                /// <summary>
                /// Fills the window and becomes the video window's owner while full screen is on.
                /// </summary>
                private Panel pnlFull = new Panel();

                enum WM : int
                {
                    WM_KEYDOWN = 0x0100,
                    WM_KEYUP = 0x0101,
                    WM_LBUTTONDOWN = 0x0201,
                    WM_LBUTTONUP = 0x0202,
                    WM_LBUTTONDBLCLK = 0x0203,
                    WM_RBUTTONDOWN = 0x0204,
                    WM_RBUTTONUP = 0x0205,
                    WM_RBUTTONDBLCLK = 0x0206,
                    WM_MBUTTONDOWN = 0x0207,
                    WM_MBUTTONUP = 0x0208,
                    WM_MBUTTONDBLCLK = 0x0209,
                    WM_MOUSEWHEEL = 0x020A,
                    WM_MOUSEHWHEEL = 0x020E,
                    WM_PARENTNOTIFY = 0x0210,
                }

                public FullWindow(DSNP parent, Control c_, int index_ = 0)
                {
                    BackColor = Color.Black;
                    FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                    StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                    ShowInTaskbar = false;
                    ShowIcon = false;
                    this.parent = parent;
                    this.playerIndex = index_;
                    Controls.Add(this.pnlFull);
                    this.pnlFull.Dock = DockStyle.Fill;
                    this.FormClosing += FullWindow_FormClosing;
                    SizeChanged += FullWindow_Resized;
                    Click += FullWindow_Click;
                    Shown += FullWindow_Shown;
                    // The filter sees messages of every window on this thread, so clicks and keys
                    // are caught even when the video window has focus.
                    Application.AddMessageFilter(this);
                    // A disposed window, replaced by the next full screen, takes its filter with it.
                    Disposed += (s, e) => Application.RemoveMessageFilter(this);
                }


                public Panel PanelPlayer
                {
                    get { return pnlFull; }
                    set { pnlFull = value; }
                }

                /// <summary>
                /// メッセージの喪失を防ぐためFilter Message Loopを使ってキー入力とクリックを検出
                /// </summary>
                public bool PreFilterMessage(ref Message m)
                {
                    // A hidden window lets all messages pass.
                    if (!Visible) { return false; }
                    switch (m.Msg)
                    {
                        case (int)WM.WM_KEYDOWN:
                        case (int)WM.WM_LBUTTONDOWN:
                            // Any key down or left button down anywhere in the application closes
                            // full screen and is not delivered further.
                            Close();
                            return true;
                        default:
                            return false;
                    }
                }
                protected override void OnVisibleChanged(EventArgs e)
                {
                    base.OnVisibleChanged(e);
                }

                private void FullWindow_Shown(object sender, EventArgs e)
                {
                    // Runs once the modal window is shown, so the panel's handle exists when the
                    // video window is reparented to it.
                    this.parent.SetFullScreen(true, this.playerIndex);
                }

                private void FullWindow_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
                {
                    // The full-screen flag is cleared before SetFullScreen(false) so
                    // SetDrawPosition takes the panel layout branch rather than the screen branch.
                    Visible = false;
                    parent.FullScreen = false;
                    parent.SetFullScreen(false, this.playerIndex);
                }

                private void FullWindow_Resized(object sender, EventArgs e)
                {
                    // Refits this window's render when the window is resized.
                    parent.SetDrawPosition(this.playerIndex);
                }

                private void FullWindow_Click(object sender, EventArgs e)
                {
                    Close();
                }
            }

            #endregion
            #region Windowsフォーム デザイナで生成されたコード

            /// <summary>
            /// Designer setup for an empty borderless form.
            /// </summary>
            private void InitializeComponent()
            {
                this.SuspendLayout();
                // 
                // DshowNetPlayer
                // 
                this.ClientSize = new System.Drawing.Size(284, 236);
                this.FormBorderStyle = FormBorderStyle.None;
                this.Name = "DshowNetPlayer";
                this.ResumeLayout(false);
            }




            #endregion

            /// <summary>
            /// 画面のキャプチャ画像を用意
            /// </summary>
            /// <param name="target_">キャプチャ対象</param>
            /// <returns></returns>
            private Image GetPictureDshowNet(Render target_)
            {
                try
                {
                    int size = 0;
                    IntPtr pbuff = IntPtr.Zero;
                    // Two-call pattern: the first call with no buffer returns the byte count, the
                    // second fills a buffer of that size with a packed bitmap (info header plus
                    // pixels).
                    target_.BasicVideo.GetCurrentImage(ref size, IntPtr.Zero); // raw size ... 必要な画像のバイト数．たまに0を返してくるときがあるがわからない。
                    Console.WriteLine("{0}", size);

                    pbuff = Marshal.AllocCoTaskMem(size); // 画像貯めるエリアを確保．そのポインタ．
                    target_.BasicVideo.GetCurrentImage(ref size, pbuff); // 画像貯める

                    byte[] data = new byte[size]; // 画像バイナリ用
                    Marshal.Copy(pbuff, data, 0, size); // バイナリ用に配列にコピー
                    Marshal.FreeCoTaskMem(pbuff); // 画像貯めてるエリア解放

                    // 取得データの先頭に 0x42('B') 0x4D('M') で始まるファイルヘッダーを付けてからストリームに放り投げる
                    // fileHeader
                    byte[] rawdata = new byte[14];
                    // A 14-byte bitmap file header is built in front of the data: 'B' 'M', the
                    // total file size at offset 2 and the pixel offset at offset 10.
                    rawdata[0] = 0x42;
                    rawdata[1] = 0x4D;
                    // Example for 1280x720 at 32 bits: data is 40 + 3,686,400 = 3,686,440 bytes
                    // and the file size written is 3,686,454.
                    Array.Copy(BitConverter.GetBytes(rawdata.Length + data.Length), 0, rawdata, 2, sizeof(Int32)); // ファイル容量
                    // 54 is the 14-byte file header plus a 40-byte info header, which places the
                    // pixels right after them when there is no color table.
                    Array.Copy(BitConverter.GetBytes(54), 0, rawdata, 10, sizeof(Int32)); // 格納画像の先頭アドレス

                    using (MemoryStream ms = new MemoryStream()) // メモリーストリーム            
                    {
                        ms.Write(rawdata, 0, rawdata.Length); // 作ったビットマップファイルヘッダー部を流し込む                        
                        ms.Write(data, 0, data.Length); // 画像データを流し込む
                        ms.Seek(0, SeekOrigin.Begin);
                        // The image is copied, as one read from a stream needs that stream for
                        // its whole life.
                        using (Image streamImg = Image.FromStream(ms)) // ストリームからBitMap画像形式で画像を作る
                            return new Bitmap(streamImg);
                    }
                }
                catch (Exception e)
                {
                    // Capture errors are logged to the console and give null.
                    Console.WriteLine("GetPictureDshowNet : {0}", e);
                    return null;
                }
            }
        }
        #endregion
        #region QTLPから派生したClass
        /// <summary>
        /// Quartz backend: a form added to one panel that lets a filter graph manager build the
        /// whole graph for one file at a time. It keeps one playlist, resizes itself to the fitted
        /// video rectangle, and polls on the same 30 ms timer pattern as DSNP.
        /// </summary>
        public class QTLP : Form
        {
            /// <summary>
            /// Same order as VideoPlayer.PLAYSTATE; the first three values also match the integer
            /// state the graph manager reports.
            /// </summary>
            public enum PLAYSTATE
            {
                /// <summary> 停止中 </summary>
                STOPPED,

                /// <summary> 一時停止中 </summary>
                PAUSED,

                /// <summary> 再生中 </summary>
                PLAYING,

                /// <summary> ファイル未選択 or ファイル再生不能 </summary>
                UNLOAD,
            }

            /// <summary>
            /// 各種ウィンドウイベント､コントロールイベント
            /// </summary>
            public enum WM : uint
            {
                WM_LBUTTONDOWN = 0x0201,
                WM_LBUTTONUP = 0x0202,
                WM_LBUTTONDBLCLK = 0x0203,
                WM_APP = 0x8000,
                WM_GRAPHNOTIFY = WM_APP + 1,
                WM_MEDIASTOP = WM_APP + 2,
                WM_MEDIACHANGE = WM_APP + 3,
                WM_STATUSCHANGE = WM_APP + 4,
            }

            /// <summary>
            /// リピートモード
            /// </summary>
            public enum REPEATMODE : int
            {
                /// <summary> 通常再生 </summary>
                ALL = 0,

                /// <summary> リスト再生 </summary>
                ALL_REPEAT = 1,

                /// <summary> 単独再生 </summary>
                ONE = 2,

                /// <summary> リピート </summary>
                ONE_REPEAT = 3,
            }

            /// <summary>
            /// ウィンドウスタイル設定用
            /// </summary>
            public enum WindowStyle : int
            {
                WS_HSCROLL = 0x00100000,	// 水平スクロールバーを持っている
                WS_VSCROLL = 0x00200000,	// 垂直スクロールバーを持つ
                WS_DLGFRAME = 0x00400000,	// ダイアログボックスの境界線
                WS_BORDER = 0x00800000,	// 単線の境界線を持たせます。
                WS_CAPTION = WS_DLGFRAME | WS_BORDER,	// タイトルバーを持っている
                WS_CHILD = 0x40000000, // 親ウィンドウの内部
            }

            private const int LPARAM_LIST_LAST = 0;
            private const int LPARAM_FILE_LAST = 1;
            private const int LPARAM_USER_STOP = 2;
            private const int EC_COMPLETE = 0x01;
            private const int EC_USERABORT = 0x02;
            /// <summary>
            /// Window style values used when the video window is made a child of the panel.
            /// </summary>
            private const int WS_CHILD = 0x40000000; //child window
            private const int WS_CLIP_CHILDREN = 0x02000000;
            /// <summary>
            /// Allows up to 5 s for a newly rendered file to reach the paused state.
            /// </summary>
            private const int VIDEO_LOAD_TIMEOUT = 5000; // ビデオロードタイムアウト
            private const int STATE_LOAD_TIMEOUT = 500;  //状態取得のタイムアウト[ms]
            private const int TIMER_INTERVAL = 30;  //タイマークロック間隔
            private const double SEEK_MARGIN = 0.05;
            private const double SEEK_MINIMUM = 0.35;

            #region メンバ
            /// <summary>
            /// ANSI SendMessage taking a handle as int, used to post the private messages to this
            /// form.
            /// </summary>
            [DllImport("user32.dll", EntryPoint = "SendMessageA")]
            private static extern int SendMessage(int hwnd, int msg, int wParam, int lParam);
            /// <summary>
            /// Single graph manager object; every interface field below is this same object cast to
            /// another interface, and all are null while nothing is loaded.
            /// </summary>
            QuartzTypeLib.FilgraphManager filterGraphManager;
            QuartzTypeLib.IBasicVideo basicVideo;
            QuartzTypeLib.IBasicAudio basicAudio;
            QuartzTypeLib.IMediaPosition mediaPosition;
            QuartzTypeLib.IMediaEventEx mediaEvent;
            QuartzTypeLib.IMediaControl mediaControl;
            QuartzTypeLib.IVideoWindow videoWindow;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            int previous = -1;
            PLAYSTATE previousState = PLAYSTATE.UNLOAD;
            PLAYSTATE nowState = PLAYSTATE.UNLOAD;
            FullWindow fullWnd;
            List<string> playList;
            /// <summary>
            /// Starts at 0, unlike DSNP's -1; it indexes playList directly.
            /// </summary>
            int currentIndex;
            /// <summary>
            /// Panel this form lives in; used for fitting and as the video window's owner outside
            /// full screen.
            /// </summary>
            Control control;
            Control normalScrnControl;
            double normalRateX;
            double normalRateY;
            int normalMulti;
            double speed;
            double audioVolume;
            bool fullScreen; // 前回の状態で Fullscreenの状態を覚えておく
            REPEATMODE repeat;
            double dLastTime;
            double centerX = 0.5;
            double centerY = 0.5;
            int multi = 1;
            /// <summary>
            /// Reference time for emulated fast playback, restarted together with dLastTime.
            /// </summary>
            TimeCounter sw = new TimeCounter();
            bool btimerStop;
            #endregion

            #region 再生処理
            public QTLP(Control cnt_)
            {
                InitializeComponent();
                this.FormBorderStyle = FormBorderStyle.None;
                this.TopLevel = false;
                this.BringToFront();
                this.BackColor = Color.Black;
                // The form adds itself to the panel, so it appears inside it without the caller
                // doing so.
                cnt_.Controls.Add(this);
                
                playList = new List<string>();
                timer.Interval = TIMER_INTERVAL;
                timer.Tick += Timer_Tick;
                btimerStop = false;
                // Polling starts in the constructor, before any file is loaded.
                timer.Start();
                fullWnd = new FullWindow(this);
                control = cnt_;
                // センタリングフィット
                this.Dock = DockStyle.None;
                this.Anchor = AnchorStyles.None;
                Location = Point.Empty;
                // Fills the panel until SetDrawPosition shrinks it to the fitted video rectangle.
                Size = control.Size;
                speed = 1;
                audioVolume = -6;
                this.SizeChanged += this.DSPlayer_Resize;
                this.Visible = true;
                Log.Write("QTLP :  [QuartzTypeLib] player constructor 完了");
            }

            /// <summary>
            /// デストラクタ
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                // The stop flag and timer shutdown come before FreeResource so no tick runs
                // against a releasing graph.
                btimerStop = true;
                this.timer.Stop();
                this.timer.Dispose();
                FreeResource();
                playList.Clear();
                base.Dispose(disposing);
            }

            /// <summary>
            /// 再生event
            /// </summary>
            public event System.EventHandler MediaChanged;

            /// <summary>
            /// プレーヤの状態変更event
            /// </summary>
            public event System.EventHandler StatusChanged;

            /// <summary>
            /// メディアファイルが正しくない
            /// </summary>
            public event System.EventHandler MediaErrorOccured;

            /// <summary>
            /// ダブルクリックイベント
            /// </summary>
            public event System.EventHandler DoubleClicked;

            /// <summary>
            /// 再生対象ファイルのトータルの長さ[秒]
            /// </summary>
            [Category("表示")]
            public double MediaLength
            {
                get
                {
                    if (this.mediaPosition != null)
                    {
                        // Duration in seconds; unlike DSNP there is no check of the playlist.
                        return mediaPosition.Duration;
                    }
                    else
                        return 0d;
                }
            }
            /// <summary>
            /// 再生位置[秒]
            /// </summary>
            [Category("表示")]
            public double PlayPosition
            {
                get
                {
                    if (this.mediaPosition != null)
                    {
                        return this.mediaPosition.CurrentPosition;
                    }
                    else
                        return 0d;
                }
                set
                {
                    if (this.mediaPosition != null)
                    {
                        // Same clamp as DSNP: a 60 s file clamps 75 to 59.95 and negative values
                        // to 0.
                        double d = Math.Max(0, Math.Min(this.MediaLength - SEEK_MARGIN, value));
                        this.mediaPosition.CurrentPosition = d;
                        dLastTime = d;
                        sw.Start();
                    }
                }
            }

            /// <summary>
            /// 再生スピード
            /// </summary>
            [Category("表示")]
            public double Rate
            {
                get { return speed; }
                set
                {
                    speed = value;
                    if (this.mediaPosition != null)
                    {
                        // The graph reports a refused rate as an exception here; rates above 1
                        // fall back to 1, and a refusal at or below 1 returns with the rejected
                        // value still stored.
                        while (true)
                        {
                            try
                            {
                                this.mediaPosition.Rate = speed;
                            }
                            catch(Exception e)
                            {//曲によって投げ返してくる奴がおる
                                Console.WriteLine(e);
                                if (speed <= 1)
                                    return;
                                speed = 1;
                                continue;
                            }
                            break;
                        }
                    }
                    // After a fallback the requested rate is restored and the reference restarted,
                    // so Timer_Tick can emulate it when it is above 4.
                    if (speed < value)
                    {
                        speed = value;
                        dLastTime = PlayPosition;
                        sw.Start();
                    }
                }
            }

            /// <summary>
            /// 音量
            /// </summary>
            [Category("表示")]
            public double Volume
            {
                get { return GetVolumePercentage(); }
                set { SetVolumePercentage(value); }
            }

            /// <summary>
            /// 再生対象ファイルのリスト
            /// </summary>
            [Category("表示")]
            public System.Collections.Generic.List<string> PlayList
            {
                // The list is exposed directly; replacing or editing it does not touch
                // currentIndex.
                get { return playList; }
                set { playList = value; }
            }

            /// <summary>
            /// 現在選択しているファイルのインデックス
            /// </summary>
            [Category("表示")]
            public int CurrentIndex
            {
                get { return currentIndex; }
                // No bounds check; FilePath and Play read the list at this index.
                set { currentIndex = value; }
            }
            /// <summary>
            /// 再生対象ファイル数
            /// </summary>
            [Category("表示")]
            public int Count { get { return playList.Count; } }
            /// <summary>
            /// 画面サイズ設定で設定する中央位置(Width基準,X座標)
            /// </summary>
            /// <remarks>0〜1の間で指定する。初期値として0.5を指定して真ん中から再生表示する。</remarks>
            [Category("表示")]
            public double CenterRateX { get{ return this.centerX; } set{ this.centerX = value; } }
            /// <summary>
            /// 画面サイズ設定で設定する中央位置(Height基準,Y座標)
            /// </summary>
            /// <remarks>0〜1の間で指定する。初期値として0.5を指定して真ん中から再生表示する。</remarks>
            [Category("表示")]
            public double CenterRateY { get { return this.centerY; } set { this.centerY = value; } }
            /// <summary>
            /// 再生画面位置
            /// </summary>
            /// <remarks>Multi＝2 の場合は左上1/4の映像；Multi＝3の場合は左上1/9の映像；もある程度恣意的にできる</remarks>
            [Category("表示")]
            public int Multi { get { return this.multi; } set { this.multi = value; } }
            /// <summary>
            /// 現在再生中のファイルパス
            /// </summary>
            public string FilePath
            {
                get
                {
                    // Empty list gives an empty path; otherwise currentIndex must be inside the
                    // list.
                    if (playList.Count == 0)
                        return string.Empty;
                    return this.playList[currentIndex];
                }
            }
            /// <summary>
            /// プレイヤの状態
            /// </summary>
            [Category("表示")]
            public PLAYSTATE PlayState
            {
                get
                {
                    // Without a graph the state is UNLOAD, whereas DSNP reports STOPPED when files
                    // are listed.
                    if (this.filterGraphManager == null || this.mediaControl == null)
                        return PLAYSTATE.UNLOAD;
                    else
                        return this.nowState;
                }
            }
            /// <summary>
            /// メディアイベント
            /// </summary>
            public QuartzTypeLib.IMediaEventEx MediaEvent
            {
                get { return this.mediaEvent; }
            }
            /// <summary>
            /// フルスクリーンの制御
            /// </summary>
            /// <remarks>フルスクリーン状態では描画領域にフォーカスされないため、クリックイベント等が使えない。一方、描画領域にフォーカスが当たるとフルスクリーン状態ではなくなり、親フォームにフォーカスが当たる。親フォームのホイールイベントは描画領域にフォーカスが当たっていない場合に実行できない。</remarks>
            [Category("表示")]
            public bool FullScreen
            {
                get
                {
                    return this.fullScreen;
                }
                set
                {
                    fullScreen = value;
                    if (fullScreen)
                    {
                        normalScrnControl = control;
                        normalMulti = multi;
                        normalRateX = this.CenterRateX;
                        normalRateY = this.CenterRateY;
                        // The same window is reused until it has been disposed.
                        if (fullWnd == null || fullWnd.IsDisposed)
                            fullWnd = new FullWindow(this);
                        fullWnd.Visible = false;
                        // Blocks until full screen is closed; the window sizes itself to the
                        // screen when it becomes visible.
                        fullWnd.ShowDialog();
                    }
                    else
                    {
                        // Leaving only hides the window; its closing handler moves the video back.
                        fullWnd.Visible = false;
                    }
                }
            }


            [Category("表示")]
            public REPEATMODE Repeat
            {
                get { return this.repeat; }
                set
                {
                    this.repeat = value;
                }
            }

            /// <summary>
            /// プレイヤの状態
            /// </summary>
            public PLAYSTATE GetState()
            {
                if (filterGraphManager == null || mediaControl == null)
                    this.nowState = PLAYSTATE.UNLOAD;
                else
                {
                    try
                    {
                        // Waits up to 500 ms; the integer state is cast by value, and any
                        // exception, including one for a state still changing, is reported as
                        // UNLOAD.
                        filterGraphManager.GetState(STATE_LOAD_TIMEOUT, out int st);
                        this.nowState = (PLAYSTATE)st;
                    }
                    catch
                    {
                        this.nowState = PLAYSTATE.UNLOAD;
                    }
                }
                return nowState;
            }
            #region 再生関連

            /// <summary>
            /// 描画ターゲットを指定する
            /// </summary>
            /// <param name="ctrl">描画ターゲットを行うコントロールの親要素(ビデオ再生ウィンドウとなる)</param>
            public void SetDrawTarget(Control ctrl)
            {
                try
                {
                    control = ctrl;
                    // Makes the video window a child of the control, drains its mouse messages to
                    // this form and sets its foreground flag to 0.
                    this.videoWindow.Owner =  (int)ctrl.Handle;//描画ターゲットを指定する
                    this.videoWindow.WindowStyle = WS_CHILD;//子ウィンドウ
                    this.videoWindow.MessageDrain = (int)this.Handle;//子にマウスが行ってしまっても拾えるように
                    this.videoWindow.SetWindowForeground(0);
                }
                catch (Exception e)
                {
                    Log.Write("SetDrawTarget :  描画ターゲットを指定できない : {0}", e);
                }
            }

            /// <summary>
            /// 描画位置を合わせる
            /// </summary>
            public void SetDrawPosition()
            {
                if (this.basicVideo == null)
                {
                    return;
                }
                // Empty while stopped or unloaded, so nothing is repositioned then.
                Size origSize = VideoSize();
                if (origSize == Size.Empty)
                {
                    return;
                }
                // Same crop as DSNP's main screen, applied here both in the panel and in full
                // screen; there is no mirroring.
                int width = origSize.Width / multi;
                int height = origSize.Height / multi;
                int cX = (int)(origSize.Width * centerX);
                int cY = (int)(origSize.Height * centerY);
                int left = Math.Max(cX - width / 2, 0);
                int top = Math.Max(cY - height / 2, 0);
                try
                {
                    if (this.basicVideo == null)
                        return;

                    this.basicVideo.SetSourcePosition(left, top, width, height);
                    if (!fullScreen)
                    {
                        // Fit example: an 800x600 panel and 1280x720 video give factor 0.625, an
                        // 800x450 picture placed at (0, 75).
                        double dx = (double)control.Width / origSize.Width;
                        double dy = (double)control.Height / origSize.Height;
                        var destWidth = (int)(Math.Min(dx, dy) * origSize.Width);
                        var destHeight = (int)(Math.Min(dx, dy) * origSize.Height);

                        // This form is moved and resized to the fitted rectangle inside the panel,
                        // and the video window gets the same rectangle relative to the panel.
                        this.Location = new Point((control.Width - destWidth) / 2, (control.Height - destHeight) / 2);
                        this.Size = new Size(destWidth, destHeight);
                        this.basicVideo.SetDestinationPosition(0, 0, Size.Width, Size.Height);
                        this.videoWindow.SetWindowPosition(Location.X, Location.Y, Size.Width, Size.Height);
                    }
                    else
                    {
                        // 倍率計算
                        Size fullSize = Screen.GetBounds(fullWnd.Location).Size;
                        double dx = (double)fullSize.Width / origSize.Width;
                        double dy = (double)fullSize.Height / origSize.Height;
                        var destWidth = (int)(Math.Min(dx, dy) * origSize.Width);
                        var destHeight = (int)(Math.Min(dx, dy) * origSize.Height);
                        this.basicVideo.SetDestinationPosition((fullSize.Width - destWidth) / 2, (fullSize.Height - destHeight) / 2, destWidth, destHeight);
                        this.videoWindow.SetWindowPosition(0, 0, fullSize.Width, fullSize.Height);
                    }
                }
                catch (Exception e)
                {
                    Log.Write("SetDrawPosition :  Error catch exception : {0}", e);
                }
            }

            /// <summary>
            /// 再生ファイルのサイズを取得
            /// </summary>
            /// <returns>設定したファイルサイズ</returns>
            public Size VideoSize()
            {
                if (this.basicVideo == null)
                {
                    return Size.Empty;
                }
                PLAYSTATE state = this.PlayState;
                if (state == PLAYSTATE.STOPPED || state == PLAYSTATE.UNLOAD)
                {
                    return Size.Empty;
                }
                try
                {
                    ((QuartzTypeLib.IBasicVideo)this.filterGraphManager).GetVideoSize(out int w, out int h);
                    return new Size(w, h);
                }
                catch
                {
                    return Size.Empty;
                }
            }
            /// <summary>
            /// 現在の再生位置のスナップショット
            /// </summary>
            public Image GetPicture()
            {
                // Captures only through ThumCreate.exe in the startup folder; without it the
                // result is null.
                if (this.basicVideo == null)
                    return null;
                Image img = null;
                try
                {
                    // 上下反転処理を入れることにしたので、画像取得はこの方法だけとする。
                    string exePath = Path.Combine(Application.StartupPath, "ThumCreate.exe");
                    if (File.Exists(exePath))
                        img = ImgDump.GetPicture(exePath, false, FilePath, this.PlayPosition, 0, 0);
                    else
                        return null;
                    if (img == null)
                        return null;

                    int width = img.Width / multi;
                    int height = img.Height / multi;
                    int cX = (int)(img.Width * centerX);
                    int cY = (int)(img.Height * centerY);
                    int left = Math.Max(cX - width / 2, 0);
                    int top = Math.Max(cY - height / 2, 0);
                    // The crop is never mirrored here, since this backend has no flip support.
                    Rectangle rect = new Rectangle(left, top, width, height);

                    Bitmap cropImg = new Bitmap(width, height);
                    using (Graphics g = Graphics.FromImage(cropImg))
                    {
                        g.DrawImage(img, new Rectangle(0, 0, cropImg.Width, cropImg.Height), rect, GraphicsUnit.Pixel);
                    }
                    img.Dispose();
                    return cropImg;
                }
                catch (Exception e)
                {
                    Console.WriteLine("キャプチャ失敗 : {0}", e);
                    return null;
                }
                finally
                {
                    if (img != null)
                        img.Dispose();
                }
            }

            /// <summary>
            /// ファイルを再生する
            /// </summary>
            public bool Play()
            {
                // Without a graph the first file is loaded from position 0; with one, a stopped
                // graph restarts the current file and a paused one resumes.
                if (this.filterGraphManager == null)
                {
                    if (playList.Count > 0)
                    {
                        currentIndex = 0;
                        return Play(playList[currentIndex], 0);
                    }
                    else
                        return false;
                }
                switch (this.PlayState)
                {
                    case PLAYSTATE.STOPPED:
                        return Play(this.currentIndex, 0);
                    case PLAYSTATE.PAUSED:
                        return Pause();
                    default:
                        return true;
                }
            }

            /// <summary>
            /// 一時停止を実行
            /// </summary>
            public bool Pause()
            {
                // Toggles between running and paused based on the cached state and restarts the
                // fast-playback reference in every case.
                if (this.filterGraphManager == null) return false;
                switch (this.PlayState)
                {
                    case PLAYSTATE.PAUSED:
                        this.filterGraphManager.Run();
                        break;
                    case PLAYSTATE.PLAYING:
                        this.filterGraphManager.Pause();
                        break;
                    default:
                        break;
                }
                dLastTime = PlayPosition;
                sw.Start();
                return true;
            }

            /// <summary>
            /// ファイルを再生する
            /// </summary>
            /// <param name="index">再生対象のファイルインデックス</param>
            /// <param name="pos">再生対象ファイルの再生開始位置</param>
            public bool Play(int index, double pos = 0, bool pauseStart_ = false, bool noAudio_ = false)
            {
                // Indices at or past the end return false; only the path is passed on, and that
                // Play looks the index up again.
                return (playList.Count > index) ? Play(playList[index], pos, pauseStart_, noAudio_) : false;
            }
            /// <summary>
            /// ファイルを停止する
            /// </summary>
            public bool Stop()
            {
                if (this.filterGraphManager == null
                    || this.mediaPosition == null
                    )
                    return false;
                // The graph is stopped but kept, so the state afterwards reads STOPPED rather than
                // UNLOAD.
                this.filterGraphManager.Stop();
                this.PlayPosition = 0;
                if (videoWindow != null) videoWindow.Visible = 0 ;
                // Dropping the video and audio interfaces makes SetDrawPosition, VideoSize and
                // frame steps do nothing and makes Timer_Tick return early until a file is loaded
                // again.
                basicAudio = null;
                basicVideo = null;
                // The private stop message is swallowed by WndProc.
                SendMessage((int)this.Handle, (int)WM.WM_MEDIASTOP, 9999, LPARAM_USER_STOP);
                return true;
            }

            /// <summary>
            /// FrameStep早送り
            /// </summary>
            public bool Fwd()
            {

                if (this.mediaPosition == null)
                    return false;
                if (this.mediaControl == null || this.basicVideo == null)
                    return false;
                if (PlayState == PLAYSTATE.STOPPED
                    || PlayState == PLAYSTATE.UNLOAD)
                    return false;

                if (this.PlayState == PLAYSTATE.PLAYING)
                    Pause();
                
                // AvgTimePerFrame is seconds per frame, about 0.0334 at 29.97 fps; the setter
                // clamps the result.
                this.PlayPosition += this.basicVideo.AvgTimePerFrame;
                
                return true;
            }
            /// <summary>
            /// FrameStep巻き戻し
            /// </summary>
            public bool Bwd()
            {
                if (this.mediaPosition == null)
                    return false;
                if (this.mediaControl == null || this.basicVideo == null)
                    return false;
                if (PlayState == PLAYSTATE.STOPPED
                    || PlayState == PLAYSTATE.UNLOAD)
                    return false;
                if (this.PlayState == PLAYSTATE.PLAYING)
                    Pause();

                this.PlayPosition -= this.basicVideo.AvgTimePerFrame;
                return true;
            }

            /// <summary>
            /// 次ファイル
            /// </summary>
            /// <returns></returns>
            public bool Next()
            {
                // Skips empty entries; at the last index the loop does not run and the current
                // file is reloaded from 0. Example: ["a", "", "c"] at index 0 moves to 2.
                if (this.mediaPosition == null)
                    return false;
                while (currentIndex < this.playList.Count - 1)
                {
                    currentIndex++;
                    if (!string.IsNullOrEmpty(playList[currentIndex]))
                        break;
                }
                this.Play(this.currentIndex, 0);
                Log.Write("Next :  次ファイル : Index {0} に移動", currentIndex);
                return true;
            }

            /// <summary>
            /// 一つ前のファイルを開く
            /// </summary>
            /// <returns></returns>
            public bool Prev()
            {
                if (this.mediaPosition == null)
                {
                    if (currentIndex > 0)
                    {
                        currentIndex--;
                    }
                    this.Play(this.currentIndex, 0);
                }
                else
                {
                    if (this.currentIndex < 0 || this.mediaPosition == null)
                        return false;
                    // Same rule as DSNP: within the first second the previous file loads,
                    // otherwise the current one restarts.
                    if (this.currentIndex > 0 && this.PlayPosition < 1)
                    {
                        currentIndex--;
                    }
                    this.Play(this.currentIndex, 0);
                }
                return true;
            }
            /// <summary>
            /// 再生リストの生成
            /// </summary>
            /// <param name="filePath">再生対象ファイル</param>
            public void AddPlaylist(string filePath, bool clear = false)
            {
                // Appends one path; clear stops playback and empties the list first.
                if (clear)
                    this.ClearPlayList();
                this.playList.Add(filePath);
            }
            public void AddPlaylist(System.Collections.Generic.List<string> filePath, bool clear = false)
            {
                if (clear)
                    this.ClearPlayList();
                this.playList.AddRange(filePath);
            }
            /// <summary>
            /// 再生リストの削除
            /// </summary>
            public void ClearPlayList()
            {
                //いったん停止してFilter Graphのインスタンスを削除する
                Stop();
                this.playList.Clear();
                this.previous = -1;
                this.previousState = PLAYSTATE.UNLOAD;
                // Reset to 0 rather than -1; previous and previousState are reset so the timer
                // compares against a clean slate.
                this.currentIndex = 0;
                //再生に使用したインスタンスはすべて削除
                FreeResource();
                // Both messages go to this form's own handle, where WndProc swallows them.
                SendMessage((int)this.Handle, (int)WM.WM_MEDIACHANGE, 9999, 0);
                SendMessage((int)this.Handle, (int)WM.WM_STATUSCHANGE, 9999, 0);
            }
            #endregion
            #endregion
            /// <summary>
            /// 再生イベント処理
            /// FullScreenのクリック判定を行う
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                switch (m.Msg)
                {
                    case (int)WM.WM_LBUTTONDBLCLK:
                        // Raised for every double click that reaches this form; there is no panel
                        // selection as in DSNP.
                        DoubleClicked?.Invoke(this, new System.EventArgs());
                        return;
                    case (int)WM.WM_GRAPHNOTIFY:
                    case (int)WM.WM_MEDIASTOP:
                    case (int)WM.WM_MEDIACHANGE:
                    case (int)WM.WM_STATUSCHANGE:
                        break;
                    default:
                        base.WndProc(ref m);
                        break;
                }
            }

            /// <summary>
            /// 再生に使用したインスタンスを削除
            /// </summary>
            private void FreeResource()
            {
                if (this.filterGraphManager != null)
                {
                    // Stops the graph while its interfaces are still held, then drops every
                    // reference and the notify window.
                    this.Stop();
                    this.filterGraphManager = null;
                }
                this.basicVideo = null;
                this.basicAudio = null;
                this.videoWindow = null;
                if (this.mediaEvent != null)
                {
                    this.mediaEvent.SetNotifyWindow(0, 0, 0);//WindowMessageの受信先を指定する
                }
                this.mediaEvent = null;
                this.mediaPosition = null;
                // Forces finalization of the released COM wrappers.
                System.GC.Collect();
            }

            /// <summary>
            /// 指定した状態になるまで数秒間待機する。指定時間が経過した場合は待機を継続しない。stateにUNLOADを指定した場合は常にタイムアウトするので、timeElapsedプロパティがタイムアウト時間になる。
            /// </summary>
            /// <param name="state">待機する状態</param>
            /// <param name="timeOut">タイムアウト[ms]</param>
            public void WaitState(PLAYSTATE state, int timeOut = STATE_LOAD_TIMEOUT)
            {
                TimeCounter sw = new TimeCounter();
                sw.Start();
                double loadWait = timeOut * 0.001;  //状態取得のタイムアウト[s]
                // Busy-polls until the state matches or the timeout passes; each GetState call may
                // itself wait up to 500 ms, and a timeout is not reported.
                while (sw.ElapsedSec() < loadWait)
                {
                    if (this.GetState() == state)
                        break;
                }
            }

            /// <summary>
            /// プレーヤを全画面表示する。
            /// </summary>
            /// <param name="full">true : 全画面表示　false : 通常状態に戻す</param>
            private void SetFullScreen(bool full)
            {
                // Moves the video into the full-screen panel with no zoom, or back to the saved
                // panel with the saved zoom, then shows the panel only while playing or paused.
                if (full)
                {
                    SetDrawTarget(fullWnd.PanelPlayer);
                    this.multi = 1;
                    this.centerX = this.centerY = 0.5;
                    SetDrawPosition();
                }
                else
                {
                    SetDrawTarget(normalScrnControl);
                    this.multi = normalMulti;
                    this.centerX = normalRateX;
                    this.centerY = normalRateY;
                    SetDrawPosition();
                }
                PLAYSTATE state = PlayState;
                control.Visible = (state == PLAYSTATE.PAUSED || state == PLAYSTATE.PLAYING);

            }
            /// <summary>
            /// 音量設定
            /// </summary>
            /// <param name="percent">0 - 100[%]</param>
            private void SetVolumePercentage(double percent)
            {
                if (percent < 0 || percent > 100) return;

                // 50 % gives about -6.02 dB; 0 % gives -100 dB.
                double db = (percent <= 0) ? -100 : 20 * Math.Log10(percent / 100);
                audioVolume = db;
                SetVolumeDecibel(audioVolume);
            }

            /// <summary>
            /// 音量設定
            /// </summary>
            /// <param name="db">-100 - +∞db</param>
            /// <remarks>0以上を設定すると音量が大きく、-100 &lt; value &lt; 0 で音量が小さくなる。</remarks>
            private void SetVolumeDecibel(double db)
            {
                // The value is stored even without an audio interface, so it applies at the next
                // load; the interface takes hundredths of a decibel.
                audioVolume = db;
                if (basicAudio != null)
                {
                    try
                    {
                        basicAudio.Volume = (int)(audioVolume * 100);
                    }
                    catch (NotImplementedException e)
                    {//音声を扱えないファイルの場合
                        Log.Write(e.Message);
                    }
                }
            }
            private double GetVolumePercentage()
            {
                double db = this.audioVolume;
                // -6 dB reads back as about 50 %; -100 dB or less as 0.
                return (db <= -100) ? 0 : 100 * Math.Pow(10, db / 20);
            }

            /// <summary>
            /// 再生状態Callback用ハンドラ
            /// </summary>
            private void Timer_Tick(object sender, System.EventArgs e)
            {
                // Same tick structure as DSNP: the timer is stopped during the tick and restarted
                // in finally unless a load set the stop flag.
                this.timer.Stop();
                try
                {
                    PLAYSTATE state = this.GetState();
                    //MediaChanged;
                    if (this.previous != this.currentIndex && state != PLAYSTATE.UNLOAD)
                    {
                        Log.Write("Timer_Tick :  QTLP send MediaChanged message");
                        this.previous = this.currentIndex;
                        this.MediaChanged?.Invoke(this, new System.EventArgs());
                    }
                    //StatusChanged; 
                    if (state != this.previousState)
                    {
                        this.previousState = state;
                        Log.Write("Timer_Tick :  QTLP send StatusChanged message");
                        // The layout is refitted on every state change before listeners are told,
                        // since the video size is only known while playing or paused.
                        this.SetDrawPosition();
                        this.StatusChanged?.Invoke(this, new System.EventArgs());
                    }
                    // Returns early without a video interface, which covers audio-only files and
                    // the time after Stop.
                    if (this.filterGraphManager == null || this.mediaPosition == null || this.basicVideo == null)
                    {
                        dLastTime = 0;
                        return;
                    }
                    //次ファイル
                    double l = this.mediaPosition.Duration;
                    if (l > 0)
                    {
                        double p = this.PlayPosition;
                        // End is position at or past the length, checked regardless of whether the
                        // graph is running.
                        if (l <= p)
                        {
                            if (this.currentIndex == this.playList.Count - 1)
                            {
                                SendMessage((int)this.Handle, (int)WM.WM_MEDIASTOP, 9999, 0);
                                Log.Write("Timer_Tick :  QTLP send MediaStop message (last file)");
                                switch (this.repeat)
                                {
                                    case REPEATMODE.ALL_REPEAT:
                                        this.Play(0, 0);
                                        break;
                                    case REPEATMODE.ONE_REPEAT:
                                        this.Play(this.currentIndex, 0);
                                        break;
                                    case REPEATMODE.ALL:
                                    case REPEATMODE.ONE:
                                        this.Stop();
                                        break;
                                }
                            }
                            else
                            {
                                SendMessage((int)this.Handle, (int)WM.WM_MEDIASTOP, 9999, LPARAM_FILE_LAST);
                                Log.Write("Timer_Tick :  QTLP send MediaStop message (next file)");
                                switch (this.repeat)
                                {
                                    case REPEATMODE.ALL:
                                    case REPEATMODE.ALL_REPEAT:
                                        Next();
                                        break;
                                    case REPEATMODE.ONE_REPEAT:
                                        this.Play(this.currentIndex, 0);
                                        break;
                                    case REPEATMODE.ONE:
                                        if (this.PlayState == PLAYSTATE.PLAYING)
                                            this.Pause();
                                        break;
                                }
                            }
                        }
                        else if (speed > 4 && state == PLAYSTATE.PLAYING)
                        {
                            double dTime = dLastTime + sw.ElapsedSec() * speed;
                            if (dLastTime < l - SEEK_MARGIN)
                            {
                                // The end boundary uses a strict comparison here, so a computed
                                // position exactly 0.05 s before the end is clamped to that same
                                // value.
                                if (dTime < l - SEEK_MARGIN)
                                {
                                    if (p + SEEK_MINIMUM < dTime)
                                        this.PlayPosition = dTime;
                                }
                                else
                                    this.PlayPosition = l - SEEK_MARGIN;
                            }
                        }
                    }
                }
                finally
                {
                    if(!btimerStop)
                        this.timer.Start();
                }
            }
            private void DSPlayer_Resize(object sender, System.EventArgs e)
            {
                SetDrawPosition();
            }

            /// <summary>
            /// 時間取得
            /// </summary>
            private double GetVideoLength(string path_)
            {
                // Builds a separate graph for the file only to read its duration; any failure
                // gives 0.
                try
                {
                    QuartzTypeLib.FilgraphManager iFilterGraphManager = (QuartzTypeLib.FilgraphManager)Activator.CreateInstance(
                                                                            Marshal.GetTypeFromCLSID(
                                                                                new Guid("E436EBB3-524F-11CE-9F53-0020AF0BA770")
                                                                            )
                                                                        );
                    iFilterGraphManager.RenderFile(path_);
                    double len = ((QuartzTypeLib.IMediaPosition)iFilterGraphManager).Duration;
                    System.GC.Collect();
                    return len;
                }
                catch { return 0; }
            }

            /// <summary>
            /// ファイルを再生する
            /// </summary>
            /// <param name="path_">再生対象ファイル</param>
            /// <param name="pos">再生対象ファイルの再生開始位置</param>
            private bool Play(string path_, double pos, bool pauseStart_ = false, bool noAudio_ = false)
            {
                // The path must be in the playlist; the first matching entry becomes the current
                // index.
                if (playList.IndexOf(path_) >= 0)
                {
                    currentIndex = playList.IndexOf(path_);
                    try
                    {
                        // The panel is hidden while the graph is rebuilt; finally shows it again
                        // whatever the outcome.
                        control.Visible = false;
                        //再生に使用したインスタンスはすべて削除;
                        FreeResource();
                        this.filterGraphManager = (QuartzTypeLib.FilgraphManager)Activator.CreateInstance(
                                                                                    Marshal.GetTypeFromCLSID(
                                                                                        new Guid("E436EBB3-524F-11CE-9F53-0020AF0BA770")
                                                                                    )
                                                                                );

                        // The graph manager builds the full decoding and rendering graph for the
                        // file on its own.
                        this.filterGraphManager.RenderFile(path_);
                        if ((this.mediaControl = this.filterGraphManager) == null)
                            Log.Write("Play :  mediaControlの生成に失敗");
                        if ((this.mediaEvent = this.filterGraphManager as QuartzTypeLib.IMediaEventEx) == null)
                            Log.Write("Play :  mediaEventの生成に失敗");
                        if ((this.mediaPosition = this.filterGraphManager as QuartzTypeLib.IMediaPosition) == null)
                            Log.Write("Play :  mediaPositionの生成に失敗");

                        this.videoWindow = this.filterGraphManager as QuartzTypeLib.IVideoWindow;
                        this.basicVideo = this.filterGraphManager as QuartzTypeLib.IBasicVideo;
                        // noAudio_ only leaves the audio interface unset, so volume changes are
                        // not sent to this graph.
                        if (!noAudio_)
                        {
                            this.basicAudio = this.filterGraphManager as QuartzTypeLib.IBasicAudio;
                        }
                        else
                        {
                            this.basicAudio = null;
                        }

                        // 一旦タイマーを止める
                        btimerStop = true;
                        this.timer.Stop();
                        // The video window is bound to the panel before the graph runs.
                        this.SetDrawTarget(control);//描画ターゲットを生成したコントロールに変更する
                        mediaEvent.SetNotifyWindow((int)(Handle), (int)WM.WM_GRAPHNOTIFY, 0);

                        SetVolumeDecibel(audioVolume); // 音量設定
                        Rate = speed;
                        // Run followed at once by Pause cues the graph, and the wait below lets
                        // the video load before the real start.
                        this.filterGraphManager.Run();
                        this.mediaControl.Pause();
                        this.MediaChanged?.Invoke(this, new System.EventArgs());

                        this.WaitState(PLAYSTATE.PAUSED, VIDEO_LOAD_TIMEOUT);              // ビデオをロードするのに、時間かかると、音声だけ再生されることがあるので起動待ちを入れる

                        this.SetDrawPosition();
                        // A paused start leaves nowState for the timer's next GetState to update;
                        // a normal start sets it to PLAYING directly.
                        if (!pauseStart_)
                        {
                            this.mediaControl.Run();
                            this.nowState = PLAYSTATE.PLAYING;
                        }
                        sw.Start();
                        // The seek comes after the start and restarts the fast-playback reference
                        // there.
                        this.PlayPosition = pos;
                        dLastTime = this.PlayPosition;
                        return true;
                    }
                    catch
                    {
                        // Any failure releases the graph and raises MediaErrorOccured.
                        FreeResource();
                        //再生ファイルの状態がおかしいイベントの追加;
                        this.MediaErrorOccured?.Invoke(this, new System.EventArgs());
                        return false;
                    }
                    finally
                    {
                        btimerStop = false;
                        timer.Start();
                        control.Visible = true;
                    }
                }
                else
                {
                    // A path that is not in the list releases the current graph and returns false.
                    FreeResource();
                    return false;
                }
            }

            #region Windowsフォーム デザイナで生成されたコード

            /// <summary>
            /// Designer setup for an empty borderless form.
            /// </summary>
            private void InitializeComponent()
            {
                this.SuspendLayout();
                // 
                // DshowNetPlayer
                // 
                this.ClientSize = new System.Drawing.Size(284, 236);
                this.FormBorderStyle = FormBorderStyle.None;
                this.Name = "DshowNetPlayer";
                this.ResumeLayout(false);
            }
            #endregion

            #region クラス内で使用する独自Class
            /// <summary>
            /// Performance-counter stopwatch identical to DSNP's, with its own native declarations.
            /// </summary>
            class TimeCounter
            {
                [DllImport("kernel32.dll")]
                public static extern bool QueryPerformanceCounter(ref long lpPerformanceCount);

                [DllImport("kernel32.dll")]
                public static extern bool QueryPerformanceFrequency(ref long lpFrequency);

                private long startCounter;
                public void Start()
                {
                    TimeCounter.QueryPerformanceCounter(ref this.startCounter);
                }

                public double ElapsedSec()
                {
                    try
                    {
                        long time = 0;
                        TimeCounter.QueryPerformanceCounter(ref time);
                        long freq = 0;
                        TimeCounter.QueryPerformanceFrequency(ref freq);
                        return (double)(time - this.startCounter) / freq;
                    }
                    catch { return 0.030; }
                }
            }

            /// <summary>
            /// フルスクリーン用独自Window
            /// </summary>
            class FullWindow : System.Windows.Forms.Form, IMessageFilter
            {
                /// <summary>
                /// Player whose SetFullScreen and SetDrawPosition are called back.
                /// </summary>
                private readonly QTLP parent;
                private Panel pnlFull = new Panel();

                enum WM : int
                {
                    WM_KEYDOWN = 0x0100,
                    WM_KEYUP = 0x0101,
                    WM_LBUTTONDOWN = 0x0201,
                    WM_LBUTTONUP = 0x0202,
                    WM_LBUTTONDBLCLK = 0x0203,
                    WM_RBUTTONDOWN = 0x0204,
                    WM_RBUTTONUP = 0x0205,
                    WM_RBUTTONDBLCLK = 0x0206,
                    WM_MBUTTONDOWN = 0x0207,
                    WM_MBUTTONUP = 0x0208,
                    WM_MBUTTONDBLCLK = 0x0209,
                    WM_MOUSEWHEEL = 0x020A,
                    WM_MOUSEHWHEEL = 0x020E,
                    WM_PARENTNOTIFY = 0x0210,
                }

                public FullWindow(QTLP parent)
                {
                    this.BackColor = Color.Black;
                    this.FormBorderStyle = FormBorderStyle.None;
                    this.StartPosition = FormStartPosition.Manual;
                    this.ShowInTaskbar = false;
                    this.ShowIcon = false;
                    this.parent = parent;
                    this.Controls.Add(this.pnlFull);
                    this.pnlFull.Dock = DockStyle.Fill;
                    this.FormClosing += FullWindow_FormClosing;
                    this.SizeChanged += FullWindow_Resized;
                    this.Click += FullWindow_Click;
                    this.Shown += FullWindow_Shown;
                    // The filter is added once per window and sees every message on this thread.
                    Application.AddMessageFilter(this);
                }

                public Panel PanelPlayer
                {
                    get { return pnlFull; }
                    set { pnlFull = value; }
                }

                /// <summary>
                /// メッセージの喪失を防ぐためFilter Message Loopを使ってキー入力とクリックを検出
                /// </summary>
                public bool PreFilterMessage(ref Message m)
                {
                    // A hidden window lets all messages pass.
                    if (!this.Visible) { return false; }
                    switch (m.Msg)
                    {
                        case (int)WM.WM_KEYDOWN:
                        case (int)WM.WM_LBUTTONDOWN:
                            // Any key down or left button down in the application closes full
                            // screen and is consumed.
                            Close();
                            return true;
                        default:
                            return false;
                    }
                }
                protected override void OnVisibleChanged(EventArgs e)
                {
                    base.OnVisibleChanged(e);
                    // Every visibility change resizes the window to the monitor holding the player
                    // form, so showing it covers the whole screen.
                    Rectangle rect = Screen.FromControl(parent).Bounds;
                    this.Location = rect.Location;
                    this.Size = rect.Size;
                }

                private void FullWindow_Shown(object sender, EventArgs e)
                {
                    // Runs once the window is shown, so the panel's handle exists when the video
                    // is moved into it.
                    parent.SetFullScreen(true);
                }

                private void FullWindow_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
                {
                    // The flag is cleared before SetFullScreen(false) so SetDrawPosition uses the
                    // panel branch.
                    Visible = false;
                    parent.FullScreen = false;
                    parent.SetFullScreen(false);
                }

                private void FullWindow_Resized(object sender, EventArgs e)
                {
                    parent.SetDrawPosition();
                }

                private void FullWindow_Click(object sender, EventArgs e)
                {
                    Close();
                }
            }
            #endregion
        }
        #endregion
        #region ImgDump
        /// <summary>
        /// Gets a frame by running an external program that writes a bitmap to a temporary file,
        /// then loads and deletes that file.
        /// </summary>
        public static class ImgDump
        {
            private static readonly DateTime unixEpoch = new DateTime(1970, 1, 1, 0, 0, 0);
            public static Image GetPicture(string exePath_, bool reversed_, string filePath_, double position_, int width_, int height_)
            {
                // バイナリファイルの有無を確認
                if (!File.Exists(exePath_)) return null;
                // Null without the program or without an input path.
                if (string.IsNullOrEmpty(filePath_)) return null;

                string filePath = Path.GetFullPath(filePath_); // FullPathにしとかないとデフォルトパスが起動フォルダになる。
                // The temp name uses hours, minutes, seconds and hundredths, so two calls within
                // the same hundredth of a second share a file name.
                string tempImgPath = Path.Combine(Path.GetTempPath(), "temp_" + DateTime.Now.ToString("HHmmssff") + ".BMP");
                Image img;

                using (var p = new Process())
                {
                    // 指定したパスにあるThumCreate.exeを起動
                    p.StartInfo.FileName = exePath_;
                    p.StartInfo.CreateNoWindow = true;
                    p.StartInfo.UseShellExecute = false;
                    // Create the process.
                    p.StartInfo.Arguments = string.Format("\"{0}\" \"{1}\" {2} {3} {4}", filePath, tempImgPath, position_, width_, height_);
                    Log.Write("argument: {0}", p.StartInfo.Arguments);
                    // The call waits for the program to exit with no time limit.
                    p.Start();
                    // Wait until the process is exit
                    p.WaitForExit();
                }
                try
                {
                    using (FileStream fileStream = File.OpenRead(tempImgPath))
                    {
                        // The image reads from a copy in memory that lives as long as it does, as
                        // the file is closed and deleted below.
                        MemoryStream imgStream = new MemoryStream();
                        fileStream.CopyTo(imgStream);
                        img = Image.FromStream(imgStream);
                        // reversed_ flips the picture horizontally after loading.
                        if (reversed_)
                        {
                            img.RotateFlip(RotateFlipType.RotateNoneFlipX);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A missing or unreadable output file gives null.
                    Log.Write("GetPictureImgDump: {0}", ex);
                    img = null;
                }
                finally
                {
                    try
                    {
                        // The temp file is deleted whether loading worked or not; deletion errors
                        // are only logged.
                        File.Delete(tempImgPath);
                    }
                    catch (Exception e)
                    {
                        Log.Write("GetPictureImgDump: {0}", e);
                    }

                }
                if (img == null)
                {
                    return null;
                }

                return img;
            }
        }
        #endregion
        /// <summary>
        /// One decoding chain for one file inside a graph shared with the other screen. The
        /// constructor loads the splitter, video decoder and flip filter; Load adds them to the
        /// graph and connects them to a new source and renderer, and Free removes them again.
        /// </summary>
        public class Render : IDisposable
        {
            public enum TARGET : int
            {
                FRONT = 0,
                REAR = 1,
            }

            /// <summary>
            /// Friendly names looked up among registered DirectShow filters; matching is exact.
            /// </summary>
            private const string SOURCE = "File Source (Async.)";
            private const string LAV_VIDEO = "LAV Video Decoder";
            private const string GDCL_SPLITTER = "GDCL Mpeg-4 Demultiplexor";
            private const string MDTV_VIDEO = "Microsoft DTV-DVD Video Decoder";
            private const string V_RENDERER = "Video Renderer";

            private const string A_RENDERER = "DirectSound Device";
            private const string ROTATE_JVC = "Image Effects (DsFilterJKC)";
            private const string FLIP_JVC = "Flip Image (DsFilterJKC)";
            private const string COLORCONV = "Color Space Converter";
            /// <summary>
            /// Local fallback files; the first two are relative to the current directory, and the
            /// flip filter is looked up in filterPath.
            /// </summary>
            private const string lav_video_path = @".\lavvideo\LAVVideo.ax";
            private const string gdcl_splitter_path = @".\mp4demux.dll";
            private const string jkc_flip_path = "DsFilterJKC.AX";

            /// <summary>
            /// Category whose registered filters CreateFilter enumerates; the other GUIDs are class
            /// ids used only when a filter is loaded from a local file.
            /// </summary>
            private static readonly Guid dshow_filter_guid = new Guid("{083863F1-70DE-11D0-BD40-00A0C911CE86}");//directX Filter
            private static readonly Guid gdcl_splitter_guid = new Guid("{025BE2E4-1787-4DA4-A585-C5B2B9EEB57C}");
            private static readonly Guid lav_video_guid = new Guid("{EE30215D-164F-4A92-A4EB-9D4C13390F9F}");
            private static readonly Guid mdtv_video_guid = new Guid("{212690FB-83E5-4526-8FD7-74478B7939CD}");
            private static readonly Guid jkc_flip_guid = new Guid("{e0e78b9f-8264-43a7-8b7b-0818ca050f0f}");

            private readonly DirectShowLib.IFilterGraph graph;
            /// <summary>
            /// The same graph object viewed as a builder, used for connecting pins and for
            /// RenderFile.
            /// </summary>
            private readonly DirectShowLib.IGraphBuilder build;
            private DirectShowLib.IBaseFilter source;
            private DirectShowLib.IBaseFilter splitter;
            private DirectShowLib.IBaseFilter vCodec;
            private DirectShowLib.IBaseFilter aCodec;
            private DirectShowLib.IBaseFilter vRender;
            private DirectShowLib.IBaseFilter aRender;
            private DirectShowLib.IBaseFilter rotate;
            private DirectShowLib.IBasicVideo basicVideo;
            private DirectShowLib.IBasicAudio basicAudio;
            private DirectShowLib.IVideoWindow videoWindow;

            /// <summary>
            /// Splitter's audio output, found during Load; null when the file has no audio or audio
            /// is skipped.
            /// </summary>
            private DirectShowLib.IPin splitterAudioOutPin;

            /// <summary>
            /// Native modules loaded for local filters, kept until ReleaseComLoader so the filter
            /// code stays in memory while the filters are in use.
            /// </summary>
            private readonly System.Collections.Generic.List<LibraryModule> modules = new System.Collections.Generic.List<LibraryModule>();
            private readonly TARGET target;
            /// <summary>
            /// Set by DSNP before Load; chooses the flip chain and the tens digit of the renderer
            /// code.
            /// </summary>
            private bool reversed;
            /// <summary>
            /// Two-digit renderer code: tens digit for mirrored playback, units digit otherwise.
            /// </summary>
            private readonly int vRenderer;

            /// <summary>
            /// -1 until Load runs, 0 when the rate is unknown, otherwise frames per second from
            /// MediaInfo.
            /// </summary>
            private double frameRate = -1;
            readonly string filterPath = @".\";

            public Render(DirectShowLib.IFilterGraph graph_, TARGET index_, string filterPath_ = "", int vRender_ = 0)
            {
                this.graph = graph_;
                this.target = index_;
                this.build = graph as DirectShowLib.IGraphBuilder;
                this.vRenderer = vRender_;
                // An empty filter path keeps the default of the current directory.
                if (!string.IsNullOrEmpty(filterPath_))
                {
                    this.filterPath = filterPath_;
                }

                this.source = this.vCodec = this.aCodec = this.splitter = this.rotate = null;

                // Splitter and decoder are loaded in the constructor, so each Render holds its own
                // instances even before Load.
                this.LoadFilter(out this.splitter, GDCL_SPLITTER, gdcl_splitter_path, gdcl_splitter_guid);
                this.LoadFilter(out this.vCodec, LAV_VIDEO, lav_video_path, lav_video_guid);

                // Without the LAV decoder the system decoder is tried, and frame steps then use
                // the graph's stepping instead of seeks.
                if (this.vCodec == null)
                {
                    this.LavVideoEnabled = false;
                    Log.Write("Cannot load {0}. Use {1} alternatively.", LAV_VIDEO, MDTV_VIDEO);
                    this.LoadFilter(out this.vCodec, MDTV_VIDEO, string.Empty, mdtv_video_guid);
                }
                else
                {
                    this.LavVideoEnabled = true;
                }
                // The flip filter is optional; SupportFlip reports whether it loaded.
                LoadFilter(out this.rotate, ROTATE_JVC, System.IO.Path.Combine(filterPath, jkc_flip_path), jkc_flip_guid);
            }

            ~Render()
            {
                // Dispose suppresses finalization, so this runs only for renders that were never
                // disposed.
                this.Dispose();
            }

            public void Dispose()
            {
                Log.Write("Render ({0}) Dispose", this.target);
                // Filters are removed and released before the modules that contain their code are
                // unloaded.
                this.Free();
                this.ReleaseComLoader();
                System.GC.SuppressFinalize(this);
            }

            /// <summary>
            /// フィルタをロード DirectShow.NETのライブラリを使う
            /// </summary>
            /// <param name="filter_">ロードしたフィルタ</param>
            public void LoadFilter(out DirectShowLib.IBaseFilter filter_, string filterName_, string filterPath_, System.Guid filterGuid_)
            {
                // Registered filters are tried first; only if that fails is the local file loaded
                // and the filter created from it by class id.
                LibraryModule module = null;

                if ((filter_ = DshowUtil.CreateFilter(dshow_filter_guid, filterName_)) != null)
                {
                    Log.Write("{0}をregsvr32経由でロード : 成功", filterName_);
                    return;
                }
                Log.Write("{0}をregsvr32経由でロード : 失敗", filterName_);
                try
                {
                    if (System.IO.File.Exists(filterPath_))
                    {
                        module = LibraryModule.LoadModule(filterPath_);
                        // The module is kept only when a filter was created from it; otherwise it
                        // is unloaded at once.
                        filter_ = ComHelper.CreateInstance(module, filterGuid_) as DirectShowLib.IBaseFilter;
                        if (filter_ != null)
                        {
                            this.modules.Add(module);
                            Log.Write("{0}をローカルファイルからロード : 成功", filterName_);
                        }
                        else
                        {
                            Log.Write("{0}をローカルファイルからロード : 失敗", filterName_);
                            if (module != null)
                            {
                                LibraryModule.UnloadModule(module);
                                module.Dispose();
                                module = null;
                            }
                        }
                    }
                    else
                    {
                        filter_ = null;
                        Log.Write("{0}をローカルファイルからロード : 失敗", filterName_);
                    }
                }
                catch (Exception ex)
                {
                    // On an exception any partly created filter is stopped and released and the
                    // module unloaded; filter_ is null afterwards.
                    Log.Write("Filterのロードに失敗: {0}", ex);
                    if (filter_ != null)
                    {
                        filter_.Stop();
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(filter_);
                        filter_ = null;
                    }
                    if (module != null)
                    {
                        LibraryModule.UnloadModule(module);
                        module.Dispose();
                        module = null;
                    }
                }
            }

            /// <summary>
            /// LAV Videoの有無
            /// </summary>
            public bool LavVideoEnabled { get; internal set; }

            /// <summary>
            /// ターゲット
            /// </summary>
            public TARGET Target { get { return this.target; } }

            /// <summary>
            /// 再生ファイルパス
            /// </summary>
            public string FilePath { get; set; }

            /// <summary>
            /// IBasicVideoインターフェイス
            /// </summary>
            public DirectShowLib.IBasicVideo BasicVideo { get { return this.basicVideo; } set { this.basicVideo = value; } }

            /// <summary>
            /// IBasicAudioインターフェイス
            /// </summary>
            public DirectShowLib.IBasicAudio BasicAudio { get { return this.basicAudio; } set { this.basicAudio = value; } }

            /// <summary>
            /// IVideoWindowインターフェイス
            /// </summary>
            public DirectShowLib.IVideoWindow VideoWindow { get { return this.videoWindow; } set { this.videoWindow = value; } }

            /// <summary>
            /// 音声トラックの有無
            /// </summary>
            public bool HasAudio { get { return this.basicAudio != null; } }

            /// <summary>
            /// 反転状態
            /// </summary>
            public bool Reversed { get { return this.reversed; } set { this.reversed = value; } }

            /// <summary>
            /// Splitter / Video Codec 生成成功有無
            /// </summary>
            public bool SupportMultiScreen { get { return this.splitter != null && this.vCodec != null; } }
            public bool SupportFlip { get { return this.rotate != null; } }

            /// <summary>
            /// フレームタイム
            /// </summary>
            public double FrameTime
            {
                // Seconds per frame: 1 / frameRate when MediaInfo gave a rate (29.97 fps gives
                // about 0.03337), otherwise the renderer's average, otherwise 0, which makes Fwd
                // and Bwd return false.
                get
                {
                    if (frameRate > 0)
                    {
                        return 1 / frameRate;
                    }
                    double frameTime;
                    if (this.basicVideo != null && this.basicVideo.get_AvgTimePerFrame(out frameTime) == 0)
                    {
                        return frameTime;
                    }
                    else
                    {
                        return 0;
                    }

                }
            }

            /// <summary>
            /// ロード
            /// </summary>
            public int Load(string path_, bool noAudio_ = false)
            {
                // Returns 0 on success and -1 when the chain could not be connected or RenderFile
                // failed; failing to add the splitter, decoder, source or flip filter throws
                // instead.
                int hr;
                bool error = false;

                //フレームレート取得。ogmの場合は未対応
                if (LavVideoEnabled)
                {
                    // The frame rate is read with the invariant culture, so "29.970" parses as
                    // 29.97; an empty or unparseable value gives 0.
                    using (MediaInfo.MediaInfo mi = new MediaInfo.MediaInfo())
                    {
                        mi.Open(path_);
                        if (double.TryParse(mi.Get(MediaInfo.StreamKind.Video, 0, "FrameRate"),
                            System.Globalization.NumberStyles.Number,
                            System.Globalization.CultureInfo.InvariantCulture,
                            out var fr))
                        {
                            frameRate = fr;
                        }
                        else
                        {
                            frameRate = 0;
                        }

                        mi.Close();
                    }
                }
                else
                {
                    frameRate = 0;
                }

                // The hand-built chain is used only when both the splitter and the decoder loaded;
                // otherwise the graph builds itself with RenderFile.
                if (this.splitter != null && this.vCodec != null)
                {
                    //splitter登録	
                    if ((hr = this.graph.AddFilter(this.splitter, null)) != 0)
                    {
                        throw new Exception("Play : Splitterの登録に失敗");
                    }
                    //vCodec登録
                    if ((hr = this.graph.AddFilter(this.vCodec, null)) != 0)
                    {
                        throw new Exception("Play : Video Codecの登録に失敗");
                    }
                    Log.Write("Play :  [Splitter/Video Codec] の登録を確認");

                    //ファイルソース
                    hr = DshowUtil.CreateAndAddFilter(this.graph, dshow_filter_guid, SOURCE, out this.source);
                    if (hr != 0) throw new Exception("Play : ファイルソースの生成に失敗");

                    if (this.source != null)
                        ((DirectShowLib.IFileSourceFilter)this.source).Load(path_, null);//input_file_path

                    //反転時はRotate Filter用のレンダラ設定(十の位)、それ以外は一の位を使う
                    int realVRender = (Reversed && this.rotate != null) ? vRenderer / 10 : vRenderer % 10;
                    vRender = GetVideoRenderer(realVRender);
                    graph.AddFilter(vRender, null);

                    Log.Write("Play :  ビデオレンダラ 生成完了");

                    Log.Write("Play :  source -> splitter 接続");
                    // Connection errors are collected rather than thrown, so every link is
                    // attempted before the result is checked.
                    if ((hr = DshowUtil.ConnectFilter(this.build, this.source, this.splitter)) != 0) error = true;
                    Log.Write("Play :  splitter -> vCodec 接続");
                    if ((hr = DshowUtil.ConnectFilter(this.build, this.splitter, this.vCodec)) != 0) error = true;

                    // Mirrored chain: decoder to flip filter to renderer; otherwise the decoder
                    // feeds the renderer directly.
                    if (Reversed && this.rotate != null)
                    {

                        //rotate登録
                        if ((hr = this.graph.AddFilter(this.rotate, null)) != 0)
                        {
                            throw new Exception("Play : DsFilterJKCの登録に失敗");
                        }
                        Log.Write("Play : vCodec -> rotate 接続");
                        if ((hr = DshowUtil.ConnectFilter(this.build, this.vCodec, this.rotate)) != 0) error = true;
                        Log.Write("Play : rotate -> vRender 接続");
                        if ((hr = DshowUtil.ConnectFilter(this.build, this.rotate, this.vRender)) != 0) error = true;
                    }
                    else
                    {
                        Log.Write("Play :  vCodec -> vRender 接続");
                        if ((hr = DshowUtil.ConnectFilter(this.build, this.vCodec, this.vRender)) != 0) error = true;
                    }
                    if (!error)
                    {
                        // The window and video interfaces are the renderer filter seen through
                        // other interfaces.
                        this.videoWindow = this.vRender as IVideoWindow;
                        this.basicVideo = this.vRender as IBasicVideo;

                        if (noAudio_)
                        {
                            this.aRender = null;
                            this.basicAudio = null;
                        }
                        else
                        {
                            // Looks for an unconnected audio output on the splitter; files without
                            // one get no audio renderer.
                            this.splitterAudioOutPin = DshowUtil.GetVideoAudioPin(this.splitter, MediaType.Audio, PinDirection.Output, false);
                            // 音声トラック有りの場合のみ
                            if (this.splitterAudioOutPin != null)
                            {
                                try
                                {
                                    this.aRender = new DirectShowLib.DSoundRender() as DirectShowLib.IBaseFilter;
                                    hr = this.graph.AddFilter(this.aRender, A_RENDERER);
                                    Log.Write("Play :  [{0}] グラフ登録 : {0:X8}", A_RENDERER, hr);
                                    Log.Write("Play :  オーディオレンダラー 生成完了");
                                }
                                catch (Exception e)
                                {
                                    this.aRender = null;
                                    Log.Write("オーディオレンダラーの生成に失敗 {0}", e);
                                }
                                if (this.aRender != null)
                                {
                                    // Connects the splitter's first still-unconnected output pin
                                    // to the audio renderer; Connect may insert a decoder between
                                    // them.
                                    hr = DshowUtil.ConnectFilter(this.build, this.splitter, this.aRender);
                                }

                                // The audio interface is taken from the renderer whatever the
                                // connect result, and HasAudio follows it.
                                this.basicAudio = this.aRender as IBasicAudio;
                            }
                        }
                        this.FilePath = path_;
                        Log.Write("Play :  接続完了");
                        return 0;
                    }
                    else
                    {
                        // On a failed connection every filter is removed and -1 returned.
                        this.Free();
                        return -1; // Series Error
                    }
                }
                else
                {
                    // RenderFileで組み立て
                    if (this.build.RenderFile(path_, null) == 0)
                    {
                        this.basicVideo = this.build as IBasicVideo;
                        this.basicAudio = this.build as IBasicAudio;
                        this.videoWindow = this.basicVideo as IVideoWindow;
                        Log.Write("Play :  RenderFileで再生を試行");
                        return 0;
                    }
                    Log.Write("Play :  RenderFile構築失敗: {0}", path_ + Environment.NewLine);
                    return -1; // RenderFile Error
                }
            }
            /// <summary>
            /// Renderer mode codes 0 to 4; any other value falls back to the mode 0 renderer.
            /// </summary>
            public IBaseFilter GetVideoRenderer(int vRenderMode_)
            {
                switch (vRenderMode_)
                {
                    case 0:
                        Log.Write("Vrender VMR9");
                        return new VideoMixingRenderer9() as IBaseFilter;
                    case 1:
                        Log.Write("Vrender (直接指定)");
                        // Mode 1 picks the registered filter by its friendly name and can return
                        // null if it is not registered.
                        return DshowUtil.CreateFilter(dshow_filter_guid, V_RENDERER);
                    case 2:
                        Log.Write("Vrender default");
                        return new VideoRendererDefault() as IBaseFilter;
                    case 3:
                        Log.Write("Vrender Legacy");
                        return new VideoRenderer() as IBaseFilter;
                    case 4:
                        Log.Write("Vrender VMR7");
                        return new VideoMixingRenderer() as IBaseFilter;
                    default:
                        Log.Write("Vrender VMR9");
                        return new VideoMixingRenderer9() as IBaseFilter;
                }
            }
            /// <summary>
            /// 消費しているリソースを開放
            /// </summary>
            public void Free()
            {
                Log.Write("Render Free({0}) Called.", this.target);
                // Resets to -1 so the next Load reads the frame rate again.
                this.frameRate = -1;
                try
                {
                    if (this.videoWindow != null)
                    {
                        // The window is hidden and the sound silenced before the interfaces are
                        // dropped, so nothing is seen or heard while the filters are removed.
                        this.videoWindow.put_Visible(OABool.False);
                        this.videoWindow = null;
                    }
                    if (this.basicAudio != null)
                    {
                        this.basicAudio.put_Volume(-10000);
                        this.basicAudio = null;
                    }
                }
                catch (System.Runtime.InteropServices.InvalidComObjectException)
                {
                    System.Console.WriteLine("リリーズ済みのCOMオブジェクトを再度解放しようとした");
                }
                catch (Exception e)
                {
                    Log.Write("Render Freeでエラー : {0}", e);
                }
                if (this.basicVideo != null)
                {
                    this.basicVideo = null;
                }
                //unmanagedなfilterを削除していく
                if (this.graph != null)
                {
                    // Filters are removed from the renderer back towards the source; each removal
                    // also disconnects the filter's input.
                    RemoveFilter(vRender, V_RENDERER);
                    RemoveFilter(this.vCodec, "Video Codec");
                    RemoveFilter(this.rotate, "Rotate Filter");
                    RemoveFilter(this.aRender, "Audio Renderer");
                    RemoveFilter(this.splitter, "Splitter");
                    RemoveFilter(this.source, "Source Filter");

                    this.vRender = null;
                    this.vCodec = null;
                    this.rotate = null;
                    this.aRender = null;
                    this.aCodec = null;
                    this.splitter = null;
                    this.source = null;
                }
                if (this.splitterAudioOutPin != null)
                {
                    this.splitterAudioOutPin = null;
                }
                // The path is cleared so captures cannot use a stale file.
                this.FilePath = string.Empty;
                System.GC.Collect();

                // Stops the filter if it is not stopped, disconnects its first input pin, removes
                // it from the graph and releases its COM wrapper; errors are logged and the next
                // filter is still removed.
                void RemoveFilter(DirectShowLib.IBaseFilter filt_, string name_)
                {
                    try
                    {
                        if (filt_ != null)
                        {
                            int hr;
                            FilterState fs;
                            filt_.GetState(1000, out fs);
                            if (fs != FilterState.Stopped)
                            {
                                hr = filt_.Stop();
                                Log.Write("Stop {0} : 0x{1:X8}", name_, hr);
                            }
                            DirectShowLib.IPin p = DshowUtil.GetPin(filt_, PinDirection.Input, true);
                            if (p != null)
                            {
                                hr = graph.Disconnect(p);
                                Log.Write("Disconnect {0} : 0x{1:X8}", name_, hr);
                                p = null;
                            }
                            hr = graph.RemoveFilter(filt_);
                            Log.Write("RemoveFilter {0} : 0x{1:X8}", name_, hr);
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(filt_);
                        }
                    }
                    catch (System.Runtime.InteropServices.InvalidComObjectException)
                    {
                        Console.WriteLine("リリーズ済みのCOMオブジェクトを再度解放しようとした");
                    }
                    catch (Exception e)
                    {
                        Log.Write("removeFilterでエラー : {0}", e);
                    }
                }
            }

            /// <summary>
            /// Disposes every module loaded for local filters and empties the list; called after
            /// Free so no filter from those modules remains in the graph.
            /// </summary>
            public void ReleaseComLoader()
            {
                Log.Write("Render ReleaseComLoader({0}) Called.", this.target);
                for (int i = 0; i < this.modules.Count; i++)
                {
                    if (this.modules[i] != null)
                    {
                        this.modules[i].Dispose();
                        this.modules[i] = null;
                    }
                }
                this.modules.Clear();
            }
        }
        public class DshowUtil
        {
            /// <summary>
            /// フィルタを生成して、グラフBuilderに登録する
            /// </summary>
            /// <param name="filter_guid_">フィルタのカテゴリ</param>
            /// <param name="filter_name_">フィルタの名前</param>
            /// <param name="filter_">フィルタを格納する変数</param>
            /// <returns></returns>
            public static int CreateAndAddFilter(DirectShowLib.IFilterGraph graph_, System.Guid filter_guid_, string filter_name_, out DirectShowLib.IBaseFilter filter_)
            {
                // Returns the graph's result for adding the filter, or -1 when no registered
                // filter has that name.
                if ((filter_ = DshowUtil.CreateFilter(filter_guid_, filter_name_)) != null)
                {
                    int hr = graph_.AddFilter(filter_, null);
                    Log.Write("CreateAndAddFilter :  [{0}] の生成と登録 : {1:X8}", filter_name_, hr);
                    return hr;
                }
                else
                {
                    Log.Write("CreateAndAddFilter :  フィルタ[{0}] が見つからない", filter_name_);
                    return -1;
                }
            }

            /// <summary>
            /// フィルタ生成
            /// https://web.archive.org/web/20160328233658/http://sourceforge.net/p/directshownet/discussion/76176/thread/7b4bbac7/ 参照
            /// </summary>
            /// <param name="category_">カテゴリ番号</param>
            /// <param name="friendlyname_">フレンドリ名</param>
            /// <returns>フィルタ</returns>
            public static DirectShowLib.IBaseFilter CreateFilter(System.Guid category_, string friendlyname_)
            {
                // Enumerates the category's registered filters and binds the first entry whose
                // name matches exactly; a matching entry that fails to bind is skipped and the
                // search goes on.
                object source = null;
                Guid iid = typeof(DirectShowLib.IBaseFilter).GUID;
                foreach (DsDevice device in DirectShowLib.DsDevice.GetDevicesOfCat(category_))
                {
                    if (device.Name != null && device.Name.CompareTo(friendlyname_) == 0)
                    {
                        try
                        {
                            //戻り値は常に0のため見る必要なし
                            device.Mon.BindToObject(null, null, ref iid, out source);
                            Log.Write("CreateFilter :  [{0}] Found.", device.Name);
                        }
                        catch (Exception)
                        {
                            Log.Write("CreateFilter :  [{0}] Found. But File Not Found.", device.Name);
                            continue;
                        }
                        break;
                    }
                }
                // Null when no matching entry could be bound.
                if (source == null)
                {
                    Log.Write(string.Format("CreateFilter :  [{0}] Not Found.", friendlyname_));
                    return null;
                }
                return (DirectShowLib.IBaseFilter)source;
            }

            /// <summary>
            /// DirectShowLibではhResultが0以外だと例外を返す。
            /// </summary>
            /// <param name="hresult_">成否コード</param>
            public static void ThrowException(int hresult_)
            {
                //COMのAPIコール時の成否コード

                if (hresult_ != 0)
                {
                    // Turns a non-zero result code into an exception with the code in hexadecimal.
                    throw new Exception(string.Format("ThrowException :  hResultが0以外の値 0x{0:X} を返しました: ", hresult_));
                }
            }

            /// <summary>
            ///  読み込んでいるFilterの一覧を取得します。
            /// </summary>
            public static string GetLoadedFilters(DirectShowLib.IFilterGraph graph_)
            {
                // One line per filter in the graph: class id, then the filter name.
                var p = new System.Text.StringBuilder();
                IEnumFilters enumObj;
                graph_.EnumFilters(out enumObj);
                DirectShowLib.IBaseFilter[] filters = new DirectShowLib.IBaseFilter[1];

                FilterInfo filterInfo;
                Guid filterGuid;
                while (enumObj.Next(filters.Length, filters, IntPtr.Zero) == 0)
                {
                    filters[0].QueryFilterInfo(out filterInfo);
                    filters[0].GetClassID(out filterGuid);
                    p.AppendLine(string.Format("{0} : {1}", filterGuid, filterInfo.achName));
                    filters[0] = null;
                }
                filters = null;
                return p.ToString();
            }

            public static DirectShowLib.IPin GetVideoAudioPin(DirectShowLib.IBaseFilter filter_, Guid mType_, DirectShowLib.PinDirection pinDirection_, bool connected_ = false)
            {
                // Returns the last pin of the given direction (unconnected only, unless connected_
                // is true) whose media type has the requested major type, or null.
                DirectShowLib.IPin mtPin = null;
                DirectShowLib.IPin[] pins = GetPins(filter_, pinDirection_, connected_);
                for (int i = 0; i < pins.Length; i++)
                {
                    DirectShowLib.AMMediaType mType = GetPinMediaType(pins[i]);
                    if (mType != null)
                    {
                        if (mType.majorType == mType_)
                        {
                            mtPin = pins[i];
                        }
                    }
                    // Each pin's media type is released after its major type is compared.
                    DirectShowLib.DsUtils.FreeAMMediaType(mType);
                    pins[i] = null;
                }
                return mtPin;
            }

            public static DirectShowLib.IPin GetPin(DirectShowLib.IBaseFilter filter_, DirectShowLib.PinDirection pinDirection_, bool connected_ = false)
            {
                // With connected_ true returns the first pin of the direction; with false the
                // first one not yet connected; null when none qualifies.
                DirectShowLib.IPin[] result = new DirectShowLib.IPin[1];
                DirectShowLib.IEnumPins pins;
                filter_.EnumPins(out pins);
                while (pins.Next(result.Length, result, IntPtr.Zero) == 0)
                {
                    DirectShowLib.PinDirection pd;
                    result[0].QueryDirection(out pd);
                    if (pd == pinDirection_)
                    {
                        if (connected_) break;
                        else
                        {
                            DirectShowLib.IPin connected;
                            result[0].ConnectedTo(out connected);
                            if (connected == null) break;
                            else connected = null;
                        }
                    }
                    // Clearing the slot makes the result null when the loop ends without a match.
                    result[0] = null;
                }
                pins = null;
                return result[0];
            }

            /// <summary>
            /// Pinが受け入れられるメディアタイプ
            /// </summary>
            public static DirectShowLib.AMMediaType GetPinMediaType(DirectShowLib.IPin pin_)
            {
                // Walks every media type the pin offers and returns the last one; its format block
                // is already freed, which still leaves the major type readable for
                // GetVideoAudioPin.
                DirectShowLib.AMMediaType mType = null;
                DirectShowLib.IEnumMediaTypes mediaTypes;
                pin_.EnumMediaTypes(out mediaTypes);
                DirectShowLib.AMMediaType[] mediaTypeInterfaces = new DirectShowLib.AMMediaType[1];
                while (mediaTypes.Next(1, mediaTypeInterfaces, IntPtr.Zero) == 0)
                {
                    mType = mediaTypeInterfaces[0];
                    DirectShowLib.DsUtils.FreeAMMediaType(mediaTypeInterfaces[0]);
                    mediaTypeInterfaces[0] = null;
                }
                return mType;
            }

            public static DirectShowLib.IPin[] GetPins(DirectShowLib.IBaseFilter filter_, DirectShowLib.PinDirection pinDirection_, bool connected_)
            {
                // With connected_ true returns all pins of the direction; with false only those
                // not yet connected.
                DirectShowLib.IEnumPins pins;
                filter_.EnumPins(out pins);
                DirectShowLib.IPin[] result = new DirectShowLib.IPin[1];
                List<DirectShowLib.IPin> list = new List<DirectShowLib.IPin>();
                while (pins.Next(result.Length, result, IntPtr.Zero) == 0)
                {
                    DirectShowLib.PinDirection pd;
                    result[0].QueryDirection(out pd);
                    if (pd == pinDirection_)
                    {
                        DirectShowLib.IPin connected;
                        result[0].ConnectedTo(out connected);
                        if (connected_ || connected == null)
                        {
                            list.Add(result[0]);
                        }
                        connected = null;
                    }
                    result[0] = null;
                }
                //引数の間違いなどで正しくない引数が返ってくると開放に失敗したり、AccessViolationが発生することがあり。
                pins = null;
                result = null;

                result = list.ToArray();
                list.Clear();
                list = null;
                return result;
            }

            public static int ConnectFilter(DirectShowLib.IGraphBuilder builder_, DirectShowLib.IBaseFilter output_, DirectShowLib.IBaseFilter input_)
            {
                // Connects the upstream filter's first free output pin to the downstream filter's
                // first free input pin; -1 when either has no free pin.
                int hr = -1;
                DirectShowLib.IPin o = GetPin(output_, DirectShowLib.PinDirection.Output);
                DirectShowLib.IPin i = GetPin(input_, DirectShowLib.PinDirection.Input);
                if (i != null && o != null) hr = ConnectPins(builder_, o, i);
                i = null;
                o = null;
                return hr;
            }

            public static int ConnectPins(DirectShowLib.IGraphBuilder builder_, DirectShowLib.IPin outPin_, DirectShowLib.IPin inPin_)
            {
                // A direct connection is tried first; on failure the input is disconnected and the
                // builder's intelligent connect is used, which can add intermediate filters.
                int hr = builder_.ConnectDirect(outPin_, inPin_, null);
                //http://learn.microsoft.com/en-us/windows/win32/directshow/automatic-intelligent-connect
                if (hr != 0)
                {
                    Log.Write("ConnectPins :  ConnectDirect失敗(0x{0:X8})、Connectで試行", hr);
                    builder_.Disconnect(inPin_);
                    hr = builder_.Connect(outPin_, inPin_);
                }
                Log.Write("ConnectPins : 0x{0:X8}", hr);
                return hr;
            }
        }
    }
}
