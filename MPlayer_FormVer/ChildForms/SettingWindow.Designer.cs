using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MPlayer_FormVer.ChildForms
{
    public partial class SettingWindow : Form
    {
        private readonly int parkRecTime = 2;
        private readonly int parkRecOverWrite = 1;
        private readonly int parkRecSense = 3;
        private readonly int parkRecStartTime = 0;
        private readonly int parkRecEndTime = 0;
        private readonly int recordAudio = 1;
        private readonly int eventRecSense = 3;
        private readonly int manualRecOverWrite = 1;
        private readonly int eventRecOverWrite = 1;
        private readonly int videoQuality = 2;
        private readonly int guidanceVolume = 0;
        private readonly int playVolume = 4;
        private readonly int childLock = 0;
        private readonly int batteryPlus = 0;

        private readonly Color tabBgColor = System.Drawing.Color.FromArgb(6, 6, 6);
        private readonly Color tabNormalColor = System.Drawing.Color.FromArgb(6, 6, 6);
        private readonly Color tabNormalText = System.Drawing.Color.FromArgb(160, 160, 160);
        private readonly Color tabSelectColor = System.Drawing.Color.FromArgb(48, 48, 48);
        private readonly Color tabSelectText = System.Drawing.Color.White;
        private Color borderActiveColor = System.Drawing.Color.FromArgb(96, 96, 96);
        private float borderActiveWidth = 1;

        private List<RadioButton> radiosParkRecTime;
        private List<RadioButton> radiosParkRecOverWrite;
        private List<RadioButton> radiosParkRecStart;
        private List<RadioButton> radiosParkRecEnd;
        private List<RadioButton> radiosRecordAudio;
        private List<RadioButton> radiosManualOverWrite;
        private List<RadioButton> radiosEventOverWrite;
        private List<RadioButton> radiosVideoQuality;
        private List<RadioButton> radiosChildLock;
        private List<RadioButton> radiosBatteryPlus;

        private string fileLocation;
        private string filePath;
        private string filePath_old;

        private string drvVersion;
        private byte[] diagnostic;

        //
        // System.ComponentModel.IContainer
        //
        private System.ComponentModel.IContainer components = null;

        private Label labelEventSense;
        private Panel panelEventSense;
        private Button buttonCancel;
        private Button buttonOK;
        private OriginalTabControl tabControl;
        private System.Windows.Forms.TabPage tabPageVideo;
        private System.Windows.Forms.TabPage tabPageParking;
        private System.Windows.Forms.TabPage tabPageSystem;

        private Label labelGuideVolume;
        private PictureBox picBox_EventRecSens;
        private PictureBox picBox_GuideVolume;
        private Label label_PlaybackVolume;

        private TrackBarCustom.FakeTrackBar trackBar_PlayVolume;
        private Label labelPlayVolume;

        private Panel panelPlayVolume;
        private Panel panel2;

        private Label labelOverWriteEvent;
        private PictureBox picBox_EventRecOverWrite;
        private Panel panelOverWriteEvent;
        private RadioButton radio_EventRecOverWrite_On;
        private RadioButton radio_EventRecOverWrite_Off;
        private Label labelOverWriteManual;
        private PictureBox picBox_ManualRecOverWrite;
        private Panel panelOverWriteManual;
        private RadioButton radio_ManualRecOverWrite_On;
        private RadioButton radio_ManualRecOverWrite_Off;
        private Label labelAudioRec;
        private PictureBox picBox_RecordAudio;
        private Panel panelAudioRec;
        private RadioButton radioAudioRec_Off;

        private Label labelVideoQuality;
        private PictureBox picBox_VideoQuality;
        private Panel panelVideoQuality;
        private RadioButton radio_VideoQuality_VeryHigh;
        private RadioButton radio_VideoQuality_Long;
        private RadioButton radio_VideoQuality_Standard;
        private RadioButton radio_VideoQuality_High;

        private Label label_EventRecSenseValue;
        private TrackBarCustom.FakeTrackBar trackBar_EventRecSense;
        private Label label_EventRecSens_Low;
        private Label label_EventRecSens_High;

        private PictureBox picBox_PlayVolume;

        private Panel panelGuideVolume;
        private Panel panel4;

        private Label labelGuidanceVol;
        private TrackBarCustom.FakeTrackBar trackBar_Guidance;

        private PictureBox picBox_ParkRecEnd;
        private Label labelParkEnd;
        private Panel panelParkEnd;
        private Panel panel13;
        private RadioButton radio_ParkRecEnd_Off;
        private RadioButton radio_ParkRecEnd_b1m;
        private RadioButton radio_ParkRecEnd_b30s;
        private RadioButton radio_ParkRecEnd_b3m;
        private Label labelParkOverWrite;
        private PictureBox picBox_ParkOverWrite;
        private Panel panelParkOverWrite;
        private RadioButton radio_ParkOverWrite_On;
        private RadioButton radio_ParkOverWrite_Off;
        private PictureBox picBox_ParkRecStart;
        private PictureBox picBox_ParkRecSense;
        private Label labelParkStart;
        private PictureBox picBox_ParkRecTime;
        private Panel panelParkStart;
        private Panel panel18;
        private RadioButton radio_ParkRecStart_Off;
        private RadioButton radio_ParkRecStart_a1m;
        private RadioButton radio_ParkRecStart_a30s;
        private RadioButton radio_ParkRecStart_a3m;
        private Label labelParkRecTime;
        private Panel panelParkRecTime;
        private Panel panel10;
        private RadioButton radio_ParkRecTime_Off;
        private RadioButton radio_ParkRecTime_15s;
        private RadioButton radio_ParkRecTime_30s;
        private RadioButton radio_ParkRecTime_1m;
        private Label labelParkSense;
        private Panel panelParkSense;
        private Label label_ParkRecSenseValue;
        private TrackBarCustom.FakeTrackBar trackBar_ParkRecSense;
        private Label label_ParkEventSens_High;
        private Label label_ParkEventSens_Low;
        private Label labelDrvVersion;
        private RadioButton radioAudioRec_On;
        private Label labelChildLock;
        private PictureBox picBox_ChildLock;
        private Panel panelChildLock;
        private RadioButton radio_ChildLock_On;

        private RadioButton radio_ChildLock_Off;
        private Label labelBatteryPlus;
        private Panel panelBatteryPlus;
        private RadioButton radio_BatteryPlus_On;
        private RadioButton radio_BatteryPlus_Off;
        private Button buttonDefault;
        private Label labelParkRecHelp;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //
        // InitializeComponent
        //
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingWindow));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelDrvVersion = new System.Windows.Forms.Label();
            this.buttonDefault = new System.Windows.Forms.Button();
            this.tabControl = new OriginalTabControl();
            this.tabPageParking = new TabPage();
            this.labelParkRecHelp = new Label();
            this.picBox_ParkRecEnd = new PictureBox();
            this.labelParkEnd = new Label();
            this.panelParkEnd = new Panel();
            this.panel13 = new Panel();
            this.radio_ParkRecEnd_Off = new RadioButton();
            this.radio_ParkRecEnd_b1m = new RadioButton();
            this.radio_ParkRecEnd_b30s = new RadioButton();
            this.radio_ParkRecEnd_b3m = new RadioButton();
            this.labelParkOverWrite = new Label();
            this.picBox_ParkOverWrite = new PictureBox();
            this.panelParkOverWrite = new Panel();
            this.radio_ParkOverWrite_On = new RadioButton();
            this.radio_ParkOverWrite_Off = new RadioButton();
            this.picBox_ParkRecStart = new PictureBox();
            this.picBox_ParkRecSense = new PictureBox();
            this.labelParkStart = new Label();
            this.picBox_ParkRecTime = new PictureBox();
            this.panelParkStart = new Panel();
            this.panel18 = new Panel();
            this.radio_ParkRecStart_Off = new RadioButton();
            this.radio_ParkRecStart_a1m = new RadioButton();
            this.radio_ParkRecStart_a30s = new RadioButton();
            this.radio_ParkRecStart_a3m = new RadioButton();
            this.labelParkRecTime = new Label();
            this.panelParkRecTime = new Panel();
            this.panel10 = new Panel();
            this.radio_ParkRecTime_Off = new RadioButton();
            this.radio_ParkRecTime_15s = new RadioButton();
            this.radio_ParkRecTime_30s = new RadioButton();
            this.radio_ParkRecTime_1m = new RadioButton();
            this.labelParkSense = new Label();
            this.panelParkSense = new Panel();
            this.label_ParkRecSenseValue = new Label();
            this.trackBar_ParkRecSense = new TrackBarCustom.FakeTrackBar();
            this.label_ParkEventSens_High = new Label();
            this.label_ParkEventSens_Low = new Label();
            this.tabPageVideo = new TabPage();
            this.labelOverWriteEvent = new Label();
            this.picBox_EventRecOverWrite = new PictureBox();
            this.panelOverWriteEvent = new Panel();
            this.radio_EventRecOverWrite_On = new RadioButton();
            this.radio_EventRecOverWrite_Off = new RadioButton();
            this.labelOverWriteManual = new Label();
            this.picBox_ManualRecOverWrite = new PictureBox();
            this.panelOverWriteManual = new Panel();
            this.radio_ManualRecOverWrite_On = new RadioButton();
            this.radio_ManualRecOverWrite_Off = new RadioButton();
            this.labelAudioRec = new Label();
            this.picBox_RecordAudio = new PictureBox();
            this.panelAudioRec = new Panel();
            this.radioAudioRec_On = new RadioButton();
            this.radioAudioRec_Off = new RadioButton();
            this.labelVideoQuality = new Label();
            this.picBox_VideoQuality = new PictureBox();
            this.panelVideoQuality = new Panel();
            this.radio_VideoQuality_VeryHigh = new RadioButton();
            this.radio_VideoQuality_Long = new RadioButton();
            this.radio_VideoQuality_Standard = new RadioButton();
            this.radio_VideoQuality_High = new RadioButton();
            this.labelEventSense = new Label();
            this.picBox_EventRecSens = new PictureBox();
            this.panelEventSense = new Panel();
            this.label_EventRecSenseValue = new Label();
            this.trackBar_EventRecSense = new TrackBarCustom.FakeTrackBar();
            this.label_EventRecSens_Low = new Label();
            this.label_EventRecSens_High = new Label();
            this.tabPageSystem = new TabPage();
            this.labelBatteryPlus = new Label();
            this.panelBatteryPlus = new Panel();
            this.radio_BatteryPlus_On = new RadioButton();
            this.radio_BatteryPlus_Off = new RadioButton();
            this.labelChildLock = new Label();
            this.picBox_ChildLock = new PictureBox();
            this.panelChildLock = new Panel();
            this.radio_ChildLock_On = new RadioButton();
            this.radio_ChildLock_Off = new RadioButton();
            this.picBox_PlayVolume = new PictureBox();
            this.labelPlayVolume = new Label();
            this.panelPlayVolume = new Panel();
            this.trackBar_PlayVolume = new TrackBarCustom.FakeTrackBar();
            this.panel2 = new Panel();
            this.label_PlaybackVolume = new Label();
            this.picBox_GuideVolume = new PictureBox();
            this.labelGuideVolume = new Label();
            this.panelGuideVolume = new Panel();
            this.panel4 = new Panel();
            this.trackBar_Guidance = new TrackBarCustom.FakeTrackBar();
            this.labelGuidanceVol = new Label();
            this.tabControl.SuspendLayout();
            this.tabPageParking.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_ParkRecEnd)).BeginInit();
            this.panelParkEnd.SuspendLayout();
            this.panel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_ParkOverWrite)).BeginInit();
            this.panelParkOverWrite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_ParkRecStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_ParkRecSense)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_ParkRecTime)).BeginInit();
            this.panelParkStart.SuspendLayout();
            this.panel18.SuspendLayout();
            this.panelParkRecTime.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panelParkSense.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_ParkRecSense)).BeginInit();
            this.tabPageVideo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_EventRecOverWrite)).BeginInit();
            this.panelOverWriteEvent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_ManualRecOverWrite)).BeginInit();
            this.panelOverWriteManual.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_RecordAudio)).BeginInit();
            this.panelAudioRec.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_VideoQuality)).BeginInit();
            this.panelVideoQuality.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_EventRecSens)).BeginInit();
            this.panelEventSense.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_EventRecSense)).BeginInit();
            this.tabPageSystem.SuspendLayout();
            this.panelBatteryPlus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_ChildLock)).BeginInit();
            this.panelChildLock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_PlayVolume)).BeginInit();
            this.panelPlayVolume.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_PlayVolume)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_GuideVolume)).BeginInit();
            this.panelGuideVolume.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_Guidance)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCancel.Font = new System.Drawing.Font("メイリオ", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonCancel.Location = new System.Drawing.Point(431, 525);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 30);
            this.buttonCancel.TabIndex = 18;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOK.Font = new System.Drawing.Font("メイリオ", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonOK.Location = new System.Drawing.Point(327, 525);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(100, 30);
            this.buttonOK.TabIndex = 17;
            this.buttonOK.Text = "ＯＫ";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // labelDrvVersion
            // 
            this.labelDrvVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.labelDrvVersion.AutoSize = true;
            this.labelDrvVersion.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelDrvVersion.Location = new System.Drawing.Point(4, 533);
            this.labelDrvVersion.Name = "labelDrvVersion";
            this.labelDrvVersion.Size = new System.Drawing.Size(162, 17);
            this.labelDrvVersion.TabIndex = 100;
            this.labelDrvVersion.Text = "ドライブレコーダーのバージョン:";
            // 
            // buttonDefault
            // 
            this.buttonDefault.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.buttonDefault.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDefault.Font = new System.Drawing.Font("メイリオ", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonDefault.Location = new System.Drawing.Point(240, 525);
            this.buttonDefault.Name = "buttonDefault";
            this.buttonDefault.Size = new System.Drawing.Size(80, 30);
            this.buttonDefault.TabIndex = 101;
            this.buttonDefault.Text = "Default Setting";
            this.buttonDefault.UseVisualStyleBackColor = true;
            this.buttonDefault.Click += new System.EventHandler(this.ButtonDefault_Click);
            // 
            // tabControl
            // 
            this.tabControl.ActiveTabs = new OriginalTabControl.TabProperties()
            {
                          BackColor = System.Drawing.Color.FromArgb(48, 48, 48),
                            Border =                 new OriginalTabControl.Borders()
                {
                    Color = System.Drawing.Color.FromArgb(48, 48, 48),
                    Width = 0
                },
                            TextColor = System.Drawing.Color.White
            };
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.BgColor = System.Drawing.Color.FromArgb(6, 6, 6);
            this.tabControl.Controls.Add(this.tabPageParking);
            this.tabControl.Controls.Add(this.tabPageVideo);
            this.tabControl.Controls.Add(this.tabPageSystem);
            this.tabControl.Font = new System.Drawing.Font("メイリオ", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabControl.ItemSize = new System.Drawing.Size(170, 30);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.NormalTabs = new OriginalTabControl.TabProperties()
            {
                          BackColor = System.Drawing.Color.FromArgb(6, 6, 6),
                            Border =                 new OriginalTabControl.Borders()
                {
                    Color = Color.Empty,
                    Width = 1
                },
                            TextColor = System.Drawing.Color.FromArgb(160, 160, 160)
            };
            this.tabControl.Padding = new System.Drawing.Point(0, 0);
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(535, 521);
            this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl.TabIndex = 99;
            this.tabControl.TabSize = new System.Drawing.Size(170, 30);
            // 
            // tabPageParking
            // 
            this.tabPageParking.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.tabPageParking.Controls.Add(this.labelParkRecHelp);
            this.tabPageParking.Controls.Add(this.picBox_ParkRecEnd);
            this.tabPageParking.Controls.Add(this.labelParkEnd);
            this.tabPageParking.Controls.Add(this.panelParkEnd);
            this.tabPageParking.Controls.Add(this.labelParkOverWrite);
            this.tabPageParking.Controls.Add(this.picBox_ParkOverWrite);
            this.tabPageParking.Controls.Add(this.panelParkOverWrite);
            this.tabPageParking.Controls.Add(this.picBox_ParkRecStart);
            this.tabPageParking.Controls.Add(this.picBox_ParkRecSense);
            this.tabPageParking.Controls.Add(this.labelParkStart);
            this.tabPageParking.Controls.Add(this.picBox_ParkRecTime);
            this.tabPageParking.Controls.Add(this.panelParkStart);
            this.tabPageParking.Controls.Add(this.labelParkRecTime);
            this.tabPageParking.Controls.Add(this.panelParkRecTime);
            this.tabPageParking.Controls.Add(this.labelParkSense);
            this.tabPageParking.Controls.Add(this.panelParkSense);
            this.tabPageParking.Font = new System.Drawing.Font("メイリオ", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabPageParking.Location = new System.Drawing.Point(4, 34);
            this.tabPageParking.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPageParking.Name = "tabPageParking";
            this.tabPageParking.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPageParking.Size = new System.Drawing.Size(527, 483);
            this.tabPageParking.TabIndex = 1;
            this.tabPageParking.Text = "PARKING";
            // 
            // labelParkRecHelp
            // 
            this.labelParkRecHelp.Font = new System.Drawing.Font("メイリオ", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelParkRecHelp.ForeColor = System.Drawing.Color.Yellow;
            this.labelParkRecHelp.Location = new System.Drawing.Point(12, 446);
            this.labelParkRecHelp.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelParkRecHelp.Name = "labelParkRecHelp";
            this.labelParkRecHelp.Size = new System.Drawing.Size(500, 21);
            this.labelParkRecHelp.TabIndex = 75;
            this.labelParkRecHelp.Text = "*The setting will be effective only for parking recording specifications";
            this.labelParkRecHelp.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // picBox_ParkRecEnd
            // 
            this.picBox_ParkRecEnd.BackColor = System.Drawing.Color.Transparent;
            this.picBox_ParkRecEnd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picBox_ParkRecEnd.Image = ((System.Drawing.Image)(resources.GetObject("picBox_ParkRecEnd.Image")));
            this.picBox_ParkRecEnd.Location = new System.Drawing.Point(205, 184);
            this.picBox_ParkRecEnd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.picBox_ParkRecEnd.Name = "picBox_ParkRecEnd";
            this.picBox_ParkRecEnd.Size = new System.Drawing.Size(30, 18);
            this.picBox_ParkRecEnd.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBox_ParkRecEnd.TabIndex = 73;
            this.picBox_ParkRecEnd.TabStop = false;
            // 
            // labelParkEnd
            // 
            this.labelParkEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))));
            this.labelParkEnd.AutoSize = true;
            this.labelParkEnd.Font = new System.Drawing.Font("メイリオ", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelParkEnd.Location = new System.Drawing.Point(35, 182);
            this.labelParkEnd.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelParkEnd.Name = "labelParkEnd";
            this.labelParkEnd.Size = new System.Drawing.Size(170, 21);
            this.labelParkEnd.TabIndex = 74;
            this.labelParkEnd.Text = "Parking Rec end timing";
            // 
            // panelParkEnd
            // 
            this.panelParkEnd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelParkEnd.Controls.Add(this.panel13);
            this.panelParkEnd.Font = new System.Drawing.Font("メイリオ", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panelParkEnd.Location = new System.Drawing.Point(17, 194);
            this.panelParkEnd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelParkEnd.Name = "panelParkEnd";
            this.panelParkEnd.Size = new System.Drawing.Size(490, 80);
            this.panelParkEnd.TabIndex = 50;
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.radio_ParkRecEnd_Off);
            this.panel13.Controls.Add(this.radio_ParkRecEnd_b1m);
            this.panel13.Controls.Add(this.radio_ParkRecEnd_b30s);
            this.panel13.Controls.Add(this.radio_ParkRecEnd_b3m);
            this.panel13.Location = new System.Drawing.Point(5, 5);
            this.panel13.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(467, 75);
            this.panel13.TabIndex = 71;
            // 
            // radio_ParkRecEnd_Off
            // 
            this.radio_ParkRecEnd_Off.AutoSize = true;
            this.radio_ParkRecEnd_Off.Location = new System.Drawing.Point(20, 9);
            this.radio_ParkRecEnd_Off.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radio_ParkRecEnd_Off.Name = "radio_ParkRecEnd_Off";
            this.radio_ParkRecEnd_Off.Size = new System.Drawing.Size(55, 25);
            this.radio_ParkRecEnd_Off.TabIndex = 1;
            this.radio_ParkRecEnd_Off.Text = "OFF";
            this.radio_ParkRecEnd_Off.UseVisualStyleBackColor = true;
            // 
            // radio_ParkRecEnd_b1m
            // 
            this.radio_ParkRecEnd_b1m.AutoSize = true;
            this.radio_ParkRecEnd_b1m.Location = new System.Drawing.Point(20, 39);
            this.radio_ParkRecEnd_b1m.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radio_ParkRecEnd_b1m.Name = "radio_ParkRecEnd_b1m";
            this.radio_ParkRecEnd_b1m.Size = new System.Drawing.Size(112, 25);
            this.radio_ParkRecEnd_b1m.TabIndex = 3;
            this.radio_ParkRecEnd_b1m.Text = "Before 1min";
            this.radio_ParkRecEnd_b1m.UseVisualStyleBackColor = true;
            // 
            // radio_ParkRecEnd_b30s
            // 
            this.radio_ParkRecEnd_b30s.AutoSize = true;
            this.radio_ParkRecEnd_b30s.Checked = true;
            this.radio_ParkRecEnd_b30s.Location = new System.Drawing.Point(230, 8);
            this.radio_ParkRecEnd_b30s.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radio_ParkRecEnd_b30s.Name = "radio_ParkRecEnd_b30s";
            this.radio_ParkRecEnd_b30s.Size = new System.Drawing.Size(122, 25);
            this.radio_ParkRecEnd_b30s.TabIndex = 2;
            this.radio_ParkRecEnd_b30s.TabStop = true;
            this.radio_ParkRecEnd_b30s.Text = "Before 30 sec";
            this.radio_ParkRecEnd_b30s.UseVisualStyleBackColor = true;
            // 
            // radio_ParkRecEnd_b3m
            // 
            this.radio_ParkRecEnd_b3m.AutoSize = true;
            this.radio_ParkRecEnd_b3m.Location = new System.Drawing.Point(230, 39);
            this.radio_ParkRecEnd_b3m.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radio_ParkRecEnd_b3m.Name = "radio_ParkRecEnd_b3m";
            this.radio_ParkRecEnd_b3m.Size = new System.Drawing.Size(117, 25);
            this.radio_ParkRecEnd_b3m.TabIndex = 4;
            this.radio_ParkRecEnd_b3m.Text = "Before 3 min";
            this.radio_ParkRecEnd_b3m.UseVisualStyleBackColor = true;
            // 
            // labelParkOverWrite
            // 
            this.labelParkOverWrite.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))));
            this.labelParkOverWrite.AutoSize = true;
            this.labelParkOverWrite.Font = new System.Drawing.Font("メイリオ", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelParkOverWrite.Location = new System.Drawing.Point(35, 282);
            this.labelParkOverWrite.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelParkOverWrite.Name = "labelParkOverWrite";
            this.labelParkOverWrite.Size = new System.Drawing.Size(78, 21);
            this.labelParkOverWrite.TabIndex = 71;
            this.labelParkOverWrite.Text = "Overwrite";
            // 
            // picBox_ParkOverWrite
            // 
            this.picBox_ParkOverWrite.BackColor = System.Drawing.Color.Transparent;
            this.picBox_ParkOverWrite.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picBox_ParkOverWrite.Image = ((System.Drawing.Image)(resources.GetObject("picBox_ParkOverWrite.Image")));
            this.picBox_ParkOverWrite.Location = new System.Drawing.Point(114, 284);
            this.picBox_ParkOverWrite.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.picBox_ParkOverWrite.Name = "picBox_ParkOverWrite";
            this.picBox_ParkOverWrite.Size = new System.Drawing.Size(30, 18);
            this.picBox_ParkOverWrite.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBox_ParkOverWrite.TabIndex = 72;
            this.picBox_ParkOverWrite.TabStop = false;
            // 
            // panelParkOverWrite
            // 
            this.panelParkOverWrite.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelParkOverWrite.Controls.Add(this.radio_ParkOverWrite_On);
            this.panelParkOverWrite.Controls.Add(this.radio_ParkOverWrite_Off);
            this.panelParkOverWrite.Font = new System.Drawing.Font("メイリオ", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panelParkOverWrite.Location = new System.Drawing.Point(17, 294);
            this.panelParkOverWrite.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelParkOverWrite.Name = "panelParkOverWrite";
            this.panelParkOverWrite.Size = new System.Drawing.Size(490, 50);
            this.panelParkOverWrite.TabIndex = 20;
            // 
            // radio_ParkOverWrite_On
            // 
            this.radio_ParkOverWrite_On.AutoSize = true;
            this.radio_ParkOverWrite_On.Checked = true;
            this.radio_ParkOverWrite_On.Location = new System.Drawing.Point(236, 14);
            this.radio_ParkOverWrite_On.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radio_ParkOverWrite_On.Name = "radio_ParkOverWrite_On";
            this.radio_ParkOverWrite_On.Size = new System.Drawing.Size(76, 25);
            this.radio_ParkOverWrite_On.TabIndex = 2;
            this.radio_ParkOverWrite_On.TabStop = true;
            this.radio_ParkOverWrite_On.Text = "Record";
            this.radio_ParkOverWrite_On.UseVisualStyleBackColor = true;
            // 
            // radio_ParkOverWrite_Off
            // 
            this.radio_ParkOverWrite_Off.AutoSize = true;
            this.radio_ParkOverWrite_Off.Location = new System.Drawing.Point(25, 14);
            this.radio_ParkOverWrite_Off.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radio_ParkOverWrite_Off.Name = "radio_ParkOverWrite_Off";
            this.radio_ParkOverWrite_Off.Size = new System.Drawing.Size(113, 25);
            this.radio_ParkOverWrite_Off.TabIndex = 1;
            this.radio_ParkOverWrite_Off.Text = "Don\'t record";
            this.radio_ParkOverWrite_Off.UseVisualStyleBackColor = true;
            // 
            // picBox_ParkRecStart
            // 
            this.picBox_ParkRecStart.BackColor = System.Drawing.Color.Transparent;
            this.picBox_ParkRecStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picBox_ParkRecStart.Image = ((System.Drawing.Image)(resources.GetObject("picBox_ParkRecStart.Image")));
            this.picBox_ParkRecStart.Location = new System.Drawing.Point(217, 84);
            this.picBox_ParkRecStart.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.picBox_ParkRecStart.Name = "picBox_ParkRecStart";
            this.picBox_ParkRecStart.Size = new System.Drawing.Size(30, 18);
            this.picBox_ParkRecStart.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBox_ParkRecStart.TabIndex = 63;
            this.picBox_ParkRecStart.TabStop = false;
            // 
            // picBox_ParkRecSense
            // 
            this.picBox_ParkRecSense.BackColor = System.Drawing.Color.Transparent;
            this.picBox_ParkRecSense.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picBox_ParkRecSense.Image = ((System.Drawing.Image)(resources.GetObject("picBox_ParkRecSense.Image")));
            this.picBox_ParkRecSense.Location = new System.Drawing.Point(116, 354);
            this.picBox_ParkRecSense.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.picBox_ParkRecSense.Name = "picBox_ParkRecSense";
            this.picBox_ParkRecSense.Size = new System.Drawing.Size(30, 18);
            this.picBox_ParkRecSense.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBox_ParkRecSense.TabIndex = 62;
            this.picBox_ParkRecSense.TabStop = false;
            // 
            // labelParkStart
            // 
            this.labelParkStart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))));
            this.labelParkStart.AutoSize = true;
            this.labelParkStart.Font = new System.Drawing.Font("メイリオ", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelParkStart.Location = new System.Drawing.Point(35, 82);
            this.labelParkStart.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelParkStart.Name = "labelParkStart";
            this.labelParkStart.Size = new System.Drawing.Size(181, 21);
            this.labelParkStart.TabIndex = 64;
            this.labelParkStart.Text = "Parking Rec Start timimg";
            // 
            // picBox_ParkRecTime
            // 
            this.picBox_ParkRecTime.BackColor = System.Drawing.Color.Transparent;
            this.picBox_ParkRecTime.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picBox_ParkRecTime.Image = global::MPlayer_FormVer.Properties.Resources.helpMark;
            this.picBox_ParkRecTime.Location = new System.Drawing.Point(149, 14);
            this.picBox_ParkRecTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.picBox_ParkRecTime.Name = "picBox_ParkRecTime";
            this.picBox_ParkRecTime.Size = new System.Drawing.Size(30, 18);
            this.picBox_ParkRecTime.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBox_ParkRecTime.TabIndex = 67;
            this.picBox_ParkRecTime.TabStop = false;
            // 
            // panelParkStart
            // 
            this.panelParkStart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelParkStart.Controls.Add(this.panel18);
            this.panelParkStart.Font = new System.Drawing.Font("メイリオ", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panelParkStart.Location = new System.Drawing.Point(17, 94);
            this.panelParkStart.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelParkStart.Name = "panelParkStart";
            this.panelParkStart.Size = new System.Drawing.Size(490, 80);
            this.panelParkStart.TabIndex = 40;
            // 
            // panel18
            // 
            this.panel18.Controls.Add(this.radio_ParkRecStart_Off);
            this.panel18.Controls.Add(this.radio_ParkRecStart_a1m);
            this.panel18.Controls.Add(this.radio_ParkRecStart_a30s);
            this.panel18.Controls.Add(this.radio_ParkRecStart_a3m);
            this.panel18.Location = new System.Drawing.Point(5, 5);
            this.panel18.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel18.Name = "panel18";
            this.panel18.Size = new System.Drawing.Size(458, 75);
            this.panel18.TabIndex = 61;
            // 
            // radio_ParkRecStart_Off
            // 
            this.radio_ParkRecStart_Off.AutoSize = true;
            this.radio_ParkRecStart_Off.Location = new System.Drawing.Point(20, 11);
            this.radio_ParkRecStart_Off.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radio_ParkRecStart_Off.Name = "radio_ParkRecStart_Off";
            this.radio_ParkRecStart_Off.Size = new System.Drawing.Size(55, 25);
            this.radio_ParkRecStart_Off.TabIndex = 1;
            this.radio_ParkRecStart_Off.Text = "OFF";
            this.radio_ParkRecStart_Off.UseVisualStyleBackColor = true;
            // 
            // radio_ParkRecStart_a1m
            // 
            this.radio_ParkRecStart_a1m.AutoSize = true;
            this.radio_ParkRecStart_a1m.Location = new System.Drawing.Point(20, 40);
            this.radio_ParkRecStart_a1m.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radio_ParkRecStart_a1m.Name = "radio_ParkRecStart_a1m";
            this.radio_ParkRecStart_a1m.Size = new System.Drawing.Size(106, 25);
            this.radio_ParkRecStart_a1m.TabIndex = 3;
            this.radio_ParkRecStart_a1m.Text = "After 1 min";
            this.radio_ParkRecStart_a1m.UseVisualStyleBackColor = true;
            // 
            // radio_ParkRecStart_a30s
            // 
            this.radio_ParkRecStart_a30s.AutoSize = true;
            this.radio_ParkRecStart_a30s.Checked = true;
            this.radio_ParkRecStart_a30s.Location = new System.Drawing.Point(230, 11);
            this.radio_ParkRecStart_a30s.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radio_ParkRecStart_a30s.Name = "radio_ParkRecStart_a30s";
            this.radio_ParkRecStart_a30s.Size = new System.Drawing.Size(111, 25);
            this.radio_ParkRecStart_a30s.TabIndex = 2;
            this.radio_ParkRecStart_a30s.TabStop = true;
            this.radio_ParkRecStart_a30s.Text = "After 30 sec";
            this.radio_ParkRecStart_a30s.UseVisualStyleBackColor = true;
            // 
            // radio_ParkRecStart_a3m
            // 
            this.radio_ParkRecStart_a3m.AutoSize = true;
            this.radio_ParkRecStart_a3m.Location = new System.Drawing.Point(230, 40);
            this.radio_ParkRecStart_a3m.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radio_ParkRecStart_a3m.Name = "radio_ParkRecStart_a3m";
            this.radio_ParkRecStart_a3m.Size = new System.Drawing.Size(106, 25);
            this.radio_ParkRecStart_a3m.TabIndex = 4;
            this.radio_ParkRecStart_a3m.Text = "After 3 min";
            this.radio_ParkRecStart_a3m.UseVisualStyleBackColor = true;
            // 
            // labelParkRecTime
            // 
            this.labelParkRecTime.AutoSize = true;
            this.labelParkRecTime.Font = new System.Drawing.Font("メイリオ", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelParkRecTime.Location = new System.Drawing.Point(35, 12);
            this.labelParkRecTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelParkRecTime.Name = "labelParkRecTime";
            this.labelParkRecTime.Size = new System.Drawing.Size(114, 21);
            this.labelParkRecTime.TabIndex = 68;
            this.labelParkRecTime.Text = "Recording time";
            // 
            // panelParkRecTime
            // 
            this.panelParkRecTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelParkRecTime.Controls.Add(this.panel10);
            this.panelParkRecTime.Font = new System.Drawing.Font("メイリオ", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panelParkRecTime.Location = new System.Drawing.Point(17, 24);
            this.panelParkRecTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelParkRecTime.Name = "panelParkRecTime";
            this.panelParkRecTime.Size = new System.Drawing.Size(490, 50);
            this.panelParkRecTime.TabIndex = 10;
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.radio_ParkRecTime_Off);
            this.panel10.Controls.Add(this.radio_ParkRecTime_15s);
            this.panel10.Controls.Add(this.radio_ParkRecTime_30s);
            this.panel10.Controls.Add(this.radio_ParkRecTime_1m);
            this.panel10.Location = new System.Drawing.Point(5, 5);
            this.panel10.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(458, 45);
            this.panel10.TabIndex = 61;
            // 
            // radio_ParkRecTime_Off
            // 
            this.radio_ParkRecTime_Off.AutoSize = true;
            this.radio_ParkRecTime_Off.Location = new System.Drawing.Point(20, 9);
            this.radio_ParkRecTime_Off.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radio_ParkRecTime_Off.Name = "radio_ParkRecTime_Off";
            this.radio_ParkRecTime_Off.Size = new System.Drawing.Size(55, 25);
            this.radio_ParkRecTime_Off.TabIndex = 1;
            this.radio_ParkRecTime_Off.Text = "OFF";
            this.radio_ParkRecTime_Off.UseVisualStyleBackColor = true;
            // 
            // radio_ParkRecTime_15s
            // 
            this.radio_ParkRecTime_15s.AutoSize = true;
            this.radio_ParkRecTime_15s.Location = new System.Drawing.Point(120, 9);
            this.radio_ParkRecTime_15s.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radio_ParkRecTime_15s.Name = "radio_ParkRecTime_15s";
            this.radio_ParkRecTime_15s.Size = new System.Drawing.Size(73, 25);
            this.radio_ParkRecTime_15s.TabIndex = 2;
            this.radio_ParkRecTime_15s.Text = "15 sec";
            this.radio_ParkRecTime_15s.UseVisualStyleBackColor = true;
            // 
            // radio_ParkRecTime_30s
            // 
            this.radio_ParkRecTime_30s.AutoSize = true;
            this.radio_ParkRecTime_30s.Checked = true;
            this.radio_ParkRecTime_30s.Location = new System.Drawing.Point(230, 9);
            this.radio_ParkRecTime_30s.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radio_ParkRecTime_30s.Name = "radio_ParkRecTime_30s";
            this.radio_ParkRecTime_30s.Size = new System.Drawing.Size(73, 25);
            this.radio_ParkRecTime_30s.TabIndex = 3;
            this.radio_ParkRecTime_30s.TabStop = true;
            this.radio_ParkRecTime_30s.Text = "30 sec";
            this.radio_ParkRecTime_30s.UseVisualStyleBackColor = true;
            // 
            // radio_ParkRecTime_1m
            // 
            this.radio_ParkRecTime_1m.AutoSize = true;
            this.radio_ParkRecTime_1m.Location = new System.Drawing.Point(344, 9);
            this.radio_ParkRecTime_1m.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radio_ParkRecTime_1m.Name = "radio_ParkRecTime_1m";
            this.radio_ParkRecTime_1m.Size = new System.Drawing.Size(68, 25);
            this.radio_ParkRecTime_1m.TabIndex = 4;
            this.radio_ParkRecTime_1m.Text = "1 min";
            this.radio_ParkRecTime_1m.UseVisualStyleBackColor = true;
            // 
            // labelParkSense
            // 
            this.labelParkSense.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))));
            this.labelParkSense.AutoSize = true;
            this.labelParkSense.Font = new System.Drawing.Font("メイリオ", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelParkSense.Location = new System.Drawing.Point(35, 352);
            this.labelParkSense.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelParkSense.Name = "labelParkSense";
            this.labelParkSense.Size = new System.Drawing.Size(81, 21);
            this.labelParkSense.TabIndex = 61;
            this.labelParkSense.Text = "Sensibility";
            // 
            // panelParkSense
            // 
            this.panelParkSense.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelParkSense.Controls.Add(this.label_ParkRecSenseValue);
            this.panelParkSense.Controls.Add(this.trackBar_ParkRecSense);
            this.panelParkSense.Controls.Add(this.label_ParkEventSens_High);
            this.panelParkSense.Controls.Add(this.label_ParkEventSens_Low);
            this.panelParkSense.Font = new System.Drawing.Font("メイリオ", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panelParkSense.Location = new System.Drawing.Point(17, 364);
            this.panelParkSense.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelParkSense.Name = "panelParkSense";
            this.panelParkSense.Size = new System.Drawing.Size(490, 70);
            this.panelParkSense.TabIndex = 30;
            // 
            // label_ParkRecSenseValue
            // 
            this.label_ParkRecSenseValue.Location = new System.Drawing.Point(214, 43);
            this.label_ParkRecSenseValue.Name = "label_ParkRecSenseValue";
            this.label_ParkRecSenseValue.Size = new System.Drawing.Size(58, 24);
            this.label_ParkRecSenseValue.TabIndex = 94;
            this.label_ParkRecSenseValue.Text = "3";
            this.label_ParkRecSenseValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // trackBar_ParkRecSense
            // 
            this.trackBar_ParkRecSense.BarColorSelected = System.Drawing.Color.FromArgb(0, 96, 160);
            this.trackBar_ParkRecSense.BarColorUnselected = System.Drawing.Color.DimGray;
            this.trackBar_ParkRecSense.Location = new System.Drawing.Point(61, 17);
            this.trackBar_ParkRecSense.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.trackBar_ParkRecSense.Maximum = 4;
            this.trackBar_ParkRecSense.Name = "trackBar_ParkRecSense";
            this.trackBar_ParkRecSense.Size = new System.Drawing.Size(362, 29);
            this.trackBar_ParkRecSense.TabIndex = 93;
            this.trackBar_ParkRecSense.TabStop = false;
            this.trackBar_ParkRecSense.Thick = 5;
            this.trackBar_ParkRecSense.ThickSelected = 0;
            this.trackBar_ParkRecSense.Thumb = global::MPlayer_FormVer.Properties.Resources.thumb;
            this.trackBar_ParkRecSense.ThumbSize = new System.Drawing.Size(19, 19);
            this.trackBar_ParkRecSense.Value = 2;
            this.trackBar_ParkRecSense.ValueChanged += new System.EventHandler(this.TrackBar_ParkRecSense_ValueChanged);
            // 
            // label_ParkEventSens_High
            // 
            this.label_ParkEventSens_High.Location = new System.Drawing.Point(425, 18);
            this.label_ParkEventSens_High.Name = "label_ParkEventSens_High";
            this.label_ParkEventSens_High.Size = new System.Drawing.Size(50, 26);
            this.label_ParkEventSens_High.TabIndex = 4;
            this.label_ParkEventSens_High.Text = "High";
            this.label_ParkEventSens_High.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_ParkEventSens_Low
            // 
            this.label_ParkEventSens_Low.Location = new System.Drawing.Point(15, 18);
            this.label_ParkEventSens_Low.Name = "label_ParkEventSens_Low";
            this.label_ParkEventSens_Low.Size = new System.Drawing.Size(50, 26);
            this.label_ParkEventSens_Low.TabIndex = 2;
            this.label_ParkEventSens_Low.Text = "Low";
            this.label_ParkEventSens_Low.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabPageVideo
            // 
            this.tabPageVideo.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.tabPageVideo.Controls.Add(this.labelOverWriteEvent);
            this.tabPageVideo.Controls.Add(this.picBox_EventRecOverWrite);
            this.tabPageVideo.Controls.Add(this.panelOverWriteEvent);
            this.tabPageVideo.Controls.Add(this.labelOverWriteManual);
            this.tabPageVideo.Controls.Add(this.picBox_ManualRecOverWrite);
            this.tabPageVideo.Controls.Add(this.panelOverWriteManual);
            this.tabPageVideo.Controls.Add(this.labelAudioRec);
            this.tabPageVideo.Controls.Add(this.picBox_RecordAudio);
            this.tabPageVideo.Controls.Add(this.panelAudioRec);
            this.tabPageVideo.Controls.Add(this.labelVideoQuality);
            this.tabPageVideo.Controls.Add(this.picBox_VideoQuality);
            this.tabPageVideo.Controls.Add(this.panelVideoQuality);
            this.tabPageVideo.Controls.Add(this.labelEventSense);
            this.tabPageVideo.Controls.Add(this.picBox_EventRecSens);
            this.tabPageVideo.Controls.Add(this.panelEventSense);
            this.tabPageVideo.Font = new System.Drawing.Font("メイリオ", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabPageVideo.ForeColor = System.Drawing.Color.White;
            this.tabPageVideo.Location = new System.Drawing.Point(4, 34);
            this.tabPageVideo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPageVideo.Name = "tabPageVideo";
            this.tabPageVideo.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPageVideo.Size = new System.Drawing.Size(527, 483);
            this.tabPageVideo.TabIndex = 0;
            this.tabPageVideo.Text = "VIDEO";
            // 
            // labelOverWriteEvent
            // 
            this.labelOverWriteEvent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))));
            this.labelOverWriteEvent.AutoSize = true;
            this.labelOverWriteEvent.Font = new System.Drawing.Font("メイリオ", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelOverWriteEvent.Location = new System.Drawing.Point(35, 277);
            this.labelOverWriteEvent.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelOverWriteEvent.Name = "labelOverWriteEvent";
            this.labelOverWriteEvent.Size = new System.Drawing.Size(122, 21);
            this.labelOverWriteEvent.TabIndex = 40;
            this.labelOverWriteEvent.Text = "Overwrite Event";
            // 
            // picBox_EventRecOverWrite
            // 
            this.picBox_EventRecOverWrite.BackColor = System.Drawing.Color.Transparent;
            this.picBox_EventRecOverWrite.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picBox_EventRecOverWrite.Image = ((System.Drawing.Image)(resources.GetObject("picBox_EventRecOverWrite.Image")));
            this.picBox_EventRecOverWrite.Location = new System.Drawing.Point(158, 279);
            this.picBox_EventRecOverWrite.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.picBox_EventRecOverWrite.Name = "picBox_EventRecOverWrite";
            this.picBox_EventRecOverWrite.Size = new System.Drawing.Size(30, 18);
            this.picBox_EventRecOverWrite.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBox_EventRecOverWrite.TabIndex = 41;
            this.picBox_EventRecOverWrite.TabStop = false;
            // 
            // panelOverWriteEvent
            // 
            this.panelOverWriteEvent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelOverWriteEvent.Controls.Add(this.radio_EventRecOverWrite_On);
            this.panelOverWriteEvent.Controls.Add(this.radio_EventRecOverWrite_Off);
            this.panelOverWriteEvent.Font = new System.Drawing.Font("メイリオ", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panelOverWriteEvent.Location = new System.Drawing.Point(17, 289);
            this.panelOverWriteEvent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelOverWriteEvent.Name = "panelOverWriteEvent";
            this.panelOverWriteEvent.Size = new System.Drawing.Size(490, 50);
            this.panelOverWriteEvent.TabIndex = 30;
            // 
            // radio_EventRecOverWrite_On
            // 
            this.radio_EventRecOverWrite_On.AutoSize = true;
            this.radio_EventRecOverWrite_On.Checked = true;
            this.radio_EventRecOverWrite_On.Location = new System.Drawing.Point(270, 14);
            this.radio_EventRecOverWrite_On.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radio_EventRecOverWrite_On.Name = "radio_EventRecOverWrite_On";
            this.radio_EventRecOverWrite_On.Size = new System.Drawing.Size(76, 25);
            this.radio_EventRecOverWrite_On.TabIndex = 2;
            this.radio_EventRecOverWrite_On.TabStop = true;
            this.radio_EventRecOverWrite_On.Text = "Record";
            this.radio_EventRecOverWrite_On.UseVisualStyleBackColor = true;
            // 
            // radio_EventRecOverWrite_Off
            // 
            this.radio_EventRecOverWrite_Off.AutoSize = true;
            this.radio_EventRecOverWrite_Off.Location = new System.Drawing.Point(25, 14);
            this.radio_EventRecOverWrite_Off.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radio_EventRecOverWrite_Off.Name = "radio_EventRecOverWrite_Off";
            this.radio_EventRecOverWrite_Off.Size = new System.Drawing.Size(113, 25);
            this.radio_EventRecOverWrite_Off.TabIndex = 1;
            this.radio_EventRecOverWrite_Off.Text = "Don\'t record";
            this.radio_EventRecOverWrite_Off.UseVisualStyleBackColor = true;
            // 
            // labelOverWriteManual
            // 
            this.labelOverWriteManual.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))));
            this.labelOverWriteManual.AutoSize = true;
            this.labelOverWriteManual.Font = new System.Drawing.Font("メイリオ", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelOverWriteManual.Location = new System.Drawing.Point(35, 197);
            this.labelOverWriteManual.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelOverWriteManual.Name = "labelOverWriteManual";
            this.labelOverWriteManual.Size = new System.Drawing.Size(133, 21);
            this.labelOverWriteManual.TabIndex = 37;
            this.labelOverWriteManual.Text = "Overwrite Manual";
            // 
            // picBox_ManualRecOverWrite
            // 
            this.picBox_ManualRecOverWrite.BackColor = System.Drawing.Color.Transparent;
            this.picBox_ManualRecOverWrite.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picBox_ManualRecOverWrite.Image = ((System.Drawing.Image)(resources.GetObject("picBox_ManualRecOverWrite.Image")));
            this.picBox_ManualRecOverWrite.Location = new System.Drawing.Point(169, 200);
            this.picBox_ManualRecOverWrite.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.picBox_ManualRecOverWrite.Name = "picBox_ManualRecOverWrite";
            this.picBox_ManualRecOverWrite.Size = new System.Drawing.Size(30, 18);
            this.picBox_ManualRecOverWrite.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBox_ManualRecOverWrite.TabIndex = 38;
            this.picBox_ManualRecOverWrite.TabStop = false;
            // 
            // panelOverWriteManual
            // 
            this.panelOverWriteManual.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelOverWriteManual.Controls.Add(this.radio_ManualRecOverWrite_On);
            this.panelOverWriteManual.Controls.Add(this.radio_ManualRecOverWrite_Off);
            this.panelOverWriteManual.Font = new System.Drawing.Font("メイリオ", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panelOverWriteManual.Location = new System.Drawing.Point(17, 209);
            this.panelOverWriteManual.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelOverWriteManual.Name = "panelOverWriteManual";
            this.panelOverWriteManual.Size = new System.Drawing.Size(490, 50);
            this.panelOverWriteManual.TabIndex = 20;
            // 
            // radio_ManualRecOverWrite_On
            // 
            this.radio_ManualRecOverWrite_On.AutoSize = true;
            this.radio_ManualRecOverWrite_On.Checked = true;
            this.radio_ManualRecOverWrite_On.Location = new System.Drawing.Point(270, 13);
            this.radio_ManualRecOverWrite_On.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radio_ManualRecOverWrite_On.Name = "radio_ManualRecOverWrite_On";
            this.radio_ManualRecOverWrite_On.Size = new System.Drawing.Size(76, 25);
            this.radio_ManualRecOverWrite_On.TabIndex = 2;
            this.radio_ManualRecOverWrite_On.TabStop = true;
            this.radio_ManualRecOverWrite_On.Text = "Record";
            this.radio_ManualRecOverWrite_On.UseVisualStyleBackColor = true;
            // 
            // radio_ManualRecOverWrite_Off
            // 
            this.radio_ManualRecOverWrite_Off.AutoSize = true;
            this.radio_ManualRecOverWrite_Off.Location = new System.Drawing.Point(25, 12);
            this.radio_ManualRecOverWrite_Off.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radio_ManualRecOverWrite_Off.Name = "radio_ManualRecOverWrite_Off";
            this.radio_ManualRecOverWrite_Off.Size = new System.Drawing.Size(113, 25);
            this.radio_ManualRecOverWrite_Off.TabIndex = 1;
            this.radio_ManualRecOverWrite_Off.Text = "Don\'t record";
            this.radio_ManualRecOverWrite_Off.UseVisualStyleBackColor = true;
            // 
            // labelAudioRec
            // 
            this.labelAudioRec.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))));
            this.labelAudioRec.AutoSize = true;
            this.labelAudioRec.Font = new System.Drawing.Font("メイリオ", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelAudioRec.Location = new System.Drawing.Point(35, 117);
            this.labelAudioRec.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAudioRec.Name = "labelAudioRec";
            this.labelAudioRec.Size = new System.Drawing.Size(119, 21);
            this.labelAudioRec.TabIndex = 34;
            this.labelAudioRec.Text = "Audio recording";
            // 
            // picBox_RecordAudio
            // 
            this.picBox_RecordAudio.BackColor = System.Drawing.Color.Transparent;
            this.picBox_RecordAudio.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picBox_RecordAudio.Image = ((System.Drawing.Image)(resources.GetObject("picBox_RecordAudio.Image")));
            this.picBox_RecordAudio.Location = new System.Drawing.Point(155, 119);
            this.picBox_RecordAudio.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.picBox_RecordAudio.Name = "picBox_RecordAudio";
            this.picBox_RecordAudio.Size = new System.Drawing.Size(30, 18);
            this.picBox_RecordAudio.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBox_RecordAudio.TabIndex = 35;
            this.picBox_RecordAudio.TabStop = false;
            // 
            // panelAudioRec
            // 
            this.panelAudioRec.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAudioRec.Controls.Add(this.radioAudioRec_On);
            this.panelAudioRec.Controls.Add(this.radioAudioRec_Off);
            this.panelAudioRec.Font = new System.Drawing.Font("メイリオ", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panelAudioRec.Location = new System.Drawing.Point(17, 129);
            this.panelAudioRec.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelAudioRec.Name = "panelAudioRec";
            this.panelAudioRec.Size = new System.Drawing.Size(490, 50);
            this.panelAudioRec.TabIndex = 10;
            // 
            // radioAudioRec_On
            // 
            this.radioAudioRec_On.AutoSize = true;
            this.radioAudioRec_On.Checked = true;
            this.radioAudioRec_On.Location = new System.Drawing.Point(270, 13);
            this.radioAudioRec_On.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioAudioRec_On.Name = "radioAudioRec_On";
            this.radioAudioRec_On.Size = new System.Drawing.Size(76, 25);
            this.radioAudioRec_On.TabIndex = 4;
            this.radioAudioRec_On.TabStop = true;
            this.radioAudioRec_On.Text = "Record";
            this.radioAudioRec_On.UseVisualStyleBackColor = true;
            // 
            // radioAudioRec_Off
            // 
            this.radioAudioRec_Off.AutoSize = true;
            this.radioAudioRec_Off.Location = new System.Drawing.Point(25, 13);
            this.radioAudioRec_Off.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioAudioRec_Off.Name = "radioAudioRec_Off";
            this.radioAudioRec_Off.Size = new System.Drawing.Size(113, 25);
            this.radioAudioRec_Off.TabIndex = 1;
            this.radioAudioRec_Off.Text = "Don\'t record";
            this.radioAudioRec_Off.UseVisualStyleBackColor = true;
            // 
            // labelVideoQuality
            // 
            this.labelVideoQuality.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))));
            this.labelVideoQuality.AutoSize = true;
            this.labelVideoQuality.Font = new System.Drawing.Font("メイリオ", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelVideoQuality.Location = new System.Drawing.Point(35, 12);
            this.labelVideoQuality.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelVideoQuality.Name = "labelVideoQuality";
            this.labelVideoQuality.Size = new System.Drawing.Size(101, 21);
            this.labelVideoQuality.TabIndex = 31;
            this.labelVideoQuality.Text = "Video quality";
            // 
            // picBox_VideoQuality
            // 
            this.picBox_VideoQuality.BackColor = System.Drawing.Color.Transparent;
            this.picBox_VideoQuality.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picBox_VideoQuality.Image = ((System.Drawing.Image)(resources.GetObject("picBox_VideoQuality.Image")));
            this.picBox_VideoQuality.Location = new System.Drawing.Point(138, 14);
            this.picBox_VideoQuality.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.picBox_VideoQuality.Name = "picBox_VideoQuality";
            this.picBox_VideoQuality.Size = new System.Drawing.Size(30, 18);
            this.picBox_VideoQuality.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBox_VideoQuality.TabIndex = 32;
            this.picBox_VideoQuality.TabStop = false;
            // 
            // panelVideoQuality
            // 
            this.panelVideoQuality.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelVideoQuality.Controls.Add(this.radio_VideoQuality_VeryHigh);
            this.panelVideoQuality.Controls.Add(this.radio_VideoQuality_Long);
            this.panelVideoQuality.Controls.Add(this.radio_VideoQuality_Standard);
            this.panelVideoQuality.Controls.Add(this.radio_VideoQuality_High);
            this.panelVideoQuality.Font = new System.Drawing.Font("メイリオ", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panelVideoQuality.Location = new System.Drawing.Point(17, 24);
            this.panelVideoQuality.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelVideoQuality.Name = "panelVideoQuality";
            this.panelVideoQuality.Size = new System.Drawing.Size(490, 80);
            this.panelVideoQuality.TabIndex = 40;
            // 
            // radio_VideoQuality_VeryHigh
            // 
            this.radio_VideoQuality_VeryHigh.AutoSize = true;
            this.radio_VideoQuality_VeryHigh.Location = new System.Drawing.Point(25, 14);
            this.radio_VideoQuality_VeryHigh.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radio_VideoQuality_VeryHigh.Name = "radio_VideoQuality_VeryHigh";
            this.radio_VideoQuality_VeryHigh.Size = new System.Drawing.Size(210, 25);
            this.radio_VideoQuality_VeryHigh.TabIndex = 41;
            this.radio_VideoQuality_VeryHigh.Text = "High Quality (1920x1080)";
            this.radio_VideoQuality_VeryHigh.UseVisualStyleBackColor = true;
            // 
            // radio_VideoQuality_Long
            // 
            this.radio_VideoQuality_Long.AutoSize = true;
            this.radio_VideoQuality_Long.Location = new System.Drawing.Point(25, 44);
            this.radio_VideoQuality_Long.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radio_VideoQuality_Long.Name = "radio_VideoQuality_Long";
            this.radio_VideoQuality_Long.Size = new System.Drawing.Size(144, 25);
            this.radio_VideoQuality_Long.TabIndex = 44;
            this.radio_VideoQuality_Long.Text = "Low (1280x720)";
            this.radio_VideoQuality_Long.UseVisualStyleBackColor = true;
            // 
            // radio_VideoQuality_Standard
            // 
            this.radio_VideoQuality_Standard.AutoSize = true;
            this.radio_VideoQuality_Standard.Checked = true;
            this.radio_VideoQuality_Standard.Location = new System.Drawing.Point(270, 14);
            this.radio_VideoQuality_Standard.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radio_VideoQuality_Standard.Name = "radio_VideoQuality_Standard";
            this.radio_VideoQuality_Standard.Size = new System.Drawing.Size(174, 25);
            this.radio_VideoQuality_Standard.TabIndex = 43;
            this.radio_VideoQuality_Standard.TabStop = true;
            this.radio_VideoQuality_Standard.Text = "Normal (1920x1080)";
            this.radio_VideoQuality_Standard.UseVisualStyleBackColor = true;
            // 
            // radio_VideoQuality_High
            // 
            this.radio_VideoQuality_High.AutoSize = true;
            this.radio_VideoQuality_High.Location = new System.Drawing.Point(25, 14);
            this.radio_VideoQuality_High.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radio_VideoQuality_High.Name = "radio_VideoQuality_High";
            this.radio_VideoQuality_High.Size = new System.Drawing.Size(156, 25);
            this.radio_VideoQuality_High.TabIndex = 42;
            this.radio_VideoQuality_High.Text = "High (1920x1080)";
            this.radio_VideoQuality_High.UseVisualStyleBackColor = true;
            // 
            // labelEventSense
            // 
            this.labelEventSense.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))));
            this.labelEventSense.AutoSize = true;
            this.labelEventSense.Font = new System.Drawing.Font("メイリオ", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelEventSense.Location = new System.Drawing.Point(35, 352);
            this.labelEventSense.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelEventSense.Name = "labelEventSense";
            this.labelEventSense.Size = new System.Drawing.Size(128, 21);
            this.labelEventSense.TabIndex = 17;
            this.labelEventSense.Text = "Sensibility settng";
            // 
            // picBox_EventRecSens
            // 
            this.picBox_EventRecSens.BackColor = System.Drawing.Color.Transparent;
            this.picBox_EventRecSens.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picBox_EventRecSens.Image = ((System.Drawing.Image)(resources.GetObject("picBox_EventRecSens.Image")));
            this.picBox_EventRecSens.Location = new System.Drawing.Point(163, 354);
            this.picBox_EventRecSens.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.picBox_EventRecSens.Name = "picBox_EventRecSens";
            this.picBox_EventRecSens.Size = new System.Drawing.Size(30, 18);
            this.picBox_EventRecSens.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBox_EventRecSens.TabIndex = 20;
            this.picBox_EventRecSens.TabStop = false;
            // 
            // panelEventSense
            // 
            this.panelEventSense.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEventSense.Controls.Add(this.label_EventRecSenseValue);
            this.panelEventSense.Controls.Add(this.trackBar_EventRecSense);
            this.panelEventSense.Controls.Add(this.label_EventRecSens_Low);
            this.panelEventSense.Controls.Add(this.label_EventRecSens_High);
            this.panelEventSense.Font = new System.Drawing.Font("メイリオ", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panelEventSense.Location = new System.Drawing.Point(17, 364);
            this.panelEventSense.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelEventSense.Name = "panelEventSense";
            this.panelEventSense.Size = new System.Drawing.Size(490, 70);
            this.panelEventSense.TabIndex = 50;
            // 
            // label_EventRecSenseValue
            // 
            this.label_EventRecSenseValue.Location = new System.Drawing.Point(214, 43);
            this.label_EventRecSenseValue.Name = "label_EventRecSenseValue";
            this.label_EventRecSenseValue.Size = new System.Drawing.Size(58, 25);
            this.label_EventRecSenseValue.TabIndex = 95;
            this.label_EventRecSenseValue.Text = "3";
            this.label_EventRecSenseValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // trackBar_EventRecSense
            // 
            this.trackBar_EventRecSense.BarColorSelected = System.Drawing.Color.FromArgb(0, 96, 160);
            this.trackBar_EventRecSense.BarColorUnselected = System.Drawing.Color.DimGray;
            this.trackBar_EventRecSense.Location = new System.Drawing.Point(61, 17);
            this.trackBar_EventRecSense.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.trackBar_EventRecSense.Maximum = 4;
            this.trackBar_EventRecSense.Name = "trackBar_EventRecSense";
            this.trackBar_EventRecSense.Size = new System.Drawing.Size(362, 29);
            this.trackBar_EventRecSense.TabIndex = 93;
            this.trackBar_EventRecSense.TabStop = false;
            this.trackBar_EventRecSense.Thick = 5;
            this.trackBar_EventRecSense.ThickSelected = 0;
            this.trackBar_EventRecSense.Thumb = global::MPlayer_FormVer.Properties.Resources.thumb;
            this.trackBar_EventRecSense.ThumbSize = new System.Drawing.Size(19, 19);
            this.trackBar_EventRecSense.Value = 2;
            this.trackBar_EventRecSense.ValueChanged += new System.EventHandler(this.TrackBar_EventRecSense_ValueChanged);
            // 
            // label_EventRecSens_Low
            // 
            this.label_EventRecSens_Low.Location = new System.Drawing.Point(15, 18);
            this.label_EventRecSens_Low.Name = "label_EventRecSens_Low";
            this.label_EventRecSens_Low.Size = new System.Drawing.Size(50, 26);
            this.label_EventRecSens_Low.TabIndex = 2;
            this.label_EventRecSens_Low.Text = "Low";
            this.label_EventRecSens_Low.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_EventRecSens_High
            // 
            this.label_EventRecSens_High.Location = new System.Drawing.Point(425, 18);
            this.label_EventRecSens_High.Name = "label_EventRecSens_High";
            this.label_EventRecSens_High.Size = new System.Drawing.Size(50, 26);
            this.label_EventRecSens_High.TabIndex = 4;
            this.label_EventRecSens_High.Text = "High";
            this.label_EventRecSens_High.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageSystem
            // 
            this.tabPageSystem.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.tabPageSystem.Controls.Add(this.labelBatteryPlus);
            this.tabPageSystem.Controls.Add(this.panelBatteryPlus);
            this.tabPageSystem.Controls.Add(this.labelChildLock);
            this.tabPageSystem.Controls.Add(this.picBox_ChildLock);
            this.tabPageSystem.Controls.Add(this.panelChildLock);
            this.tabPageSystem.Controls.Add(this.picBox_PlayVolume);
            this.tabPageSystem.Controls.Add(this.labelPlayVolume);
            this.tabPageSystem.Controls.Add(this.panelPlayVolume);
            this.tabPageSystem.Controls.Add(this.picBox_GuideVolume);
            this.tabPageSystem.Controls.Add(this.labelGuideVolume);
            this.tabPageSystem.Controls.Add(this.panelGuideVolume);
            this.tabPageSystem.Font = new System.Drawing.Font("メイリオ", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabPageSystem.Location = new System.Drawing.Point(4, 34);
            this.tabPageSystem.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabPageSystem.Name = "tabPageSystem";
            this.tabPageSystem.Size = new System.Drawing.Size(527, 483);
            this.tabPageSystem.TabIndex = 2;
            this.tabPageSystem.Text = "SYSTEM";
            // 
            // labelBatteryPlus
            // 
            this.labelBatteryPlus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))));
            this.labelBatteryPlus.AutoSize = true;
            this.labelBatteryPlus.Font = new System.Drawing.Font("メイリオ", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelBatteryPlus.Location = new System.Drawing.Point(37, 210);
            this.labelBatteryPlus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBatteryPlus.Name = "labelBatteryPlus";
            this.labelBatteryPlus.Size = new System.Drawing.Size(81, 21);
            this.labelBatteryPlus.TabIndex = 77;
            this.labelBatteryPlus.Text = "Battery Plus";
            // 
            // panelBatteryPlus
            // 
            this.panelBatteryPlus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelBatteryPlus.Controls.Add(this.radio_BatteryPlus_On);
            this.panelBatteryPlus.Controls.Add(this.radio_BatteryPlus_Off);
            this.panelBatteryPlus.Font = new System.Drawing.Font("メイリオ", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panelBatteryPlus.Location = new System.Drawing.Point(18, 222);
            this.panelBatteryPlus.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelBatteryPlus.Name = "panelBatteryPlus";
            this.panelBatteryPlus.Size = new System.Drawing.Size(490, 50);
            this.panelBatteryPlus.TabIndex = 76;
            // 
            // radio_BatteryPlus_On
            // 
            this.radio_BatteryPlus_On.AutoSize = true;
            this.radio_BatteryPlus_On.Location = new System.Drawing.Point(236, 14);
            this.radio_BatteryPlus_On.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radio_BatteryPlus_On.Name = "radio_BatteryPlus_On";
            this.radio_BatteryPlus_On.Size = new System.Drawing.Size(49, 25);
            this.radio_BatteryPlus_On.TabIndex = 2;
            this.radio_BatteryPlus_On.Text = "ON";
            this.radio_BatteryPlus_On.UseVisualStyleBackColor = true;
            // 
            // radio_BatteryPlus_Off
            // 
            this.radio_BatteryPlus_Off.AutoSize = true;
            this.radio_BatteryPlus_Off.Checked = true;
            this.radio_BatteryPlus_Off.Location = new System.Drawing.Point(25, 14);
            this.radio_BatteryPlus_Off.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radio_BatteryPlus_Off.Name = "radio_BatteryPlus_Off";
            this.radio_BatteryPlus_Off.Size = new System.Drawing.Size(55, 25);
            this.radio_BatteryPlus_Off.TabIndex = 1;
            this.radio_BatteryPlus_Off.TabStop = true;
            this.radio_BatteryPlus_Off.Text = "OFF";
            this.radio_BatteryPlus_Off.UseVisualStyleBackColor = true;
            // 
            // labelChildLock
            // 
            this.labelChildLock.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))));
            this.labelChildLock.AutoSize = true;
            this.labelChildLock.Font = new System.Drawing.Font("メイリオ", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelChildLock.Location = new System.Drawing.Point(36, 128);
            this.labelChildLock.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelChildLock.Name = "labelChildLock";
            this.labelChildLock.Size = new System.Drawing.Size(81, 21);
            this.labelChildLock.TabIndex = 74;
            this.labelChildLock.Text = "Child Lock";
            // 
            // picBox_ChildLock
            // 
            this.picBox_ChildLock.BackColor = System.Drawing.Color.Transparent;
            this.picBox_ChildLock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picBox_ChildLock.Image = ((System.Drawing.Image)(resources.GetObject("picBox_ChildLock.Image")));
            this.picBox_ChildLock.Location = new System.Drawing.Point(115, 130);
            this.picBox_ChildLock.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.picBox_ChildLock.Name = "picBox_ChildLock";
            this.picBox_ChildLock.Size = new System.Drawing.Size(30, 18);
            this.picBox_ChildLock.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBox_ChildLock.TabIndex = 75;
            this.picBox_ChildLock.TabStop = false;
            // 
            // panelChildLock
            // 
            this.panelChildLock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelChildLock.Controls.Add(this.radio_ChildLock_On);
            this.panelChildLock.Controls.Add(this.radio_ChildLock_Off);
            this.panelChildLock.Font = new System.Drawing.Font("メイリオ", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panelChildLock.Location = new System.Drawing.Point(17, 140);
            this.panelChildLock.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelChildLock.Name = "panelChildLock";
            this.panelChildLock.Size = new System.Drawing.Size(490, 50);
            this.panelChildLock.TabIndex = 73;
            // 
            // radio_ChildLock_On
            // 
            this.radio_ChildLock_On.AutoSize = true;
            this.radio_ChildLock_On.Location = new System.Drawing.Point(236, 14);
            this.radio_ChildLock_On.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radio_ChildLock_On.Name = "radio_ChildLock_On";
            this.radio_ChildLock_On.Size = new System.Drawing.Size(49, 25);
            this.radio_ChildLock_On.TabIndex = 2;
            this.radio_ChildLock_On.Text = "ON";
            this.radio_ChildLock_On.UseVisualStyleBackColor = true;
            // 
            // radio_ChildLock_Off
            // 
            this.radio_ChildLock_Off.AutoSize = true;
            this.radio_ChildLock_Off.Checked = true;
            this.radio_ChildLock_Off.Location = new System.Drawing.Point(25, 14);
            this.radio_ChildLock_Off.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radio_ChildLock_Off.Name = "radio_ChildLock_Off";
            this.radio_ChildLock_Off.Size = new System.Drawing.Size(55, 25);
            this.radio_ChildLock_Off.TabIndex = 1;
            this.radio_ChildLock_Off.TabStop = true;
            this.radio_ChildLock_Off.Text = "OFF";
            this.radio_ChildLock_Off.UseVisualStyleBackColor = true;
            // 
            // picBox_PlayVolume
            // 
            this.picBox_PlayVolume.BackColor = System.Drawing.Color.Transparent;
            this.picBox_PlayVolume.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picBox_PlayVolume.Image = ((System.Drawing.Image)(resources.GetObject("picBox_PlayVolume.Image")));
            this.picBox_PlayVolume.Location = new System.Drawing.Point(119, 290);
            this.picBox_PlayVolume.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.picBox_PlayVolume.Name = "picBox_PlayVolume";
            this.picBox_PlayVolume.Size = new System.Drawing.Size(30, 18);
            this.picBox_PlayVolume.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBox_PlayVolume.TabIndex = 32;
            this.picBox_PlayVolume.TabStop = false;
            // 
            // labelPlayVolume
            // 
            this.labelPlayVolume.AutoSize = true;
            this.labelPlayVolume.Font = new System.Drawing.Font("メイリオ", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelPlayVolume.Location = new System.Drawing.Point(35, 288);
            this.labelPlayVolume.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPlayVolume.Name = "labelPlayVolume";
            this.labelPlayVolume.Size = new System.Drawing.Size(83, 21);
            this.labelPlayVolume.TabIndex = 31;
            this.labelPlayVolume.Text = "PB Volume";
            // 
            // panelPlayVolume
            // 
            this.panelPlayVolume.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelPlayVolume.Controls.Add(this.trackBar_PlayVolume);
            this.panelPlayVolume.Controls.Add(this.panel2);
            this.panelPlayVolume.Font = new System.Drawing.Font("メイリオ", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panelPlayVolume.Location = new System.Drawing.Point(17, 300);
            this.panelPlayVolume.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelPlayVolume.Name = "panelPlayVolume";
            this.panelPlayVolume.Size = new System.Drawing.Size(490, 70);
            this.panelPlayVolume.TabIndex = 30;
            // 
            // trackBar_PlayVolume
            // 
            this.trackBar_PlayVolume.BarColorSelected = System.Drawing.Color.FromArgb(0, 96, 160);
            this.trackBar_PlayVolume.BarColorUnselected = System.Drawing.Color.DimGray;
            this.trackBar_PlayVolume.Location = new System.Drawing.Point(83, 22);
            this.trackBar_PlayVolume.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.trackBar_PlayVolume.Maximum = 5;
            this.trackBar_PlayVolume.Name = "trackBar_PlayVolume";
            this.trackBar_PlayVolume.Size = new System.Drawing.Size(362, 30);
            this.trackBar_PlayVolume.TabIndex = 27;
            this.trackBar_PlayVolume.TabStop = false;
            this.trackBar_PlayVolume.Thick = 5;
            this.trackBar_PlayVolume.ThickSelected = 0;
            this.trackBar_PlayVolume.Thumb = global::MPlayer_FormVer.Properties.Resources.thumb;
            this.trackBar_PlayVolume.ThumbSize = new System.Drawing.Size(19, 19);
            this.trackBar_PlayVolume.Value = 3;
            this.trackBar_PlayVolume.ValueChanged += new System.EventHandler(this.TrackBarPlayVolume_ValueChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label_PlaybackVolume);
            this.panel2.Location = new System.Drawing.Point(19, 8);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(446, 54);
            this.panel2.TabIndex = 12;
            // 
            // label_PlaybackVolume
            // 
            this.label_PlaybackVolume.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_PlaybackVolume.Location = new System.Drawing.Point(4, 11);
            this.label_PlaybackVolume.Name = "label_PlaybackVolume";
            this.label_PlaybackVolume.Size = new System.Drawing.Size(58, 33);
            this.label_PlaybackVolume.TabIndex = 92;
            this.label_PlaybackVolume.Text = "3";
            this.label_PlaybackVolume.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picBox_GuideVolume
            // 
            this.picBox_GuideVolume.BackColor = System.Drawing.Color.Transparent;
            this.picBox_GuideVolume.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picBox_GuideVolume.Image = ((System.Drawing.Image)(resources.GetObject("picBox_GuideVolume.Image")));
            this.picBox_GuideVolume.Location = new System.Drawing.Point(149, 14);
            this.picBox_GuideVolume.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.picBox_GuideVolume.Name = "picBox_GuideVolume";
            this.picBox_GuideVolume.Size = new System.Drawing.Size(30, 18);
            this.picBox_GuideVolume.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBox_GuideVolume.TabIndex = 26;
            this.picBox_GuideVolume.TabStop = false;
            // 
            // labelGuideVolume
            // 
            this.labelGuideVolume.AutoSize = true;
            this.labelGuideVolume.Font = new System.Drawing.Font("メイリオ", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelGuideVolume.Location = new System.Drawing.Point(36, 12);
            this.labelGuideVolume.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelGuideVolume.Name = "labelGuideVolume";
            this.labelGuideVolume.Size = new System.Drawing.Size(113, 21);
            this.labelGuideVolume.TabIndex = 22;
            this.labelGuideVolume.Text = "Voice guidance";
            // 
            // panelGuideVolume
            // 
            this.panelGuideVolume.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGuideVolume.Controls.Add(this.panel4);
            this.panelGuideVolume.Font = new System.Drawing.Font("メイリオ", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panelGuideVolume.Location = new System.Drawing.Point(17, 24);
            this.panelGuideVolume.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelGuideVolume.Name = "panelGuideVolume";
            this.panelGuideVolume.Size = new System.Drawing.Size(490, 70);
            this.panelGuideVolume.TabIndex = 10;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.trackBar_Guidance);
            this.panel4.Controls.Add(this.labelGuidanceVol);
            this.panel4.Location = new System.Drawing.Point(18, 8);
            this.panel4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(446, 54);
            this.panel4.TabIndex = 14;
            // 
            // trackBar_Guidance
            // 
            this.trackBar_Guidance.BarColorSelected = System.Drawing.Color.FromArgb(0, 96, 160);
            this.trackBar_Guidance.BarColorUnselected = System.Drawing.Color.DimGray;
            this.trackBar_Guidance.Location = new System.Drawing.Point(64, 13);
            this.trackBar_Guidance.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.trackBar_Guidance.Maximum = 5;
            this.trackBar_Guidance.Name = "trackBar_Guidance";
            this.trackBar_Guidance.Size = new System.Drawing.Size(362, 29);
            this.trackBar_Guidance.TabIndex = 92;
            this.trackBar_Guidance.TabStop = false;
            this.trackBar_Guidance.Thick = 5;
            this.trackBar_Guidance.ThickSelected = 0;
            this.trackBar_Guidance.Thumb = global::MPlayer_FormVer.Properties.Resources.thumb;
            this.trackBar_Guidance.ThumbSize = new System.Drawing.Size(19, 19);
            this.trackBar_Guidance.Value = 3;
            this.trackBar_Guidance.ValueChanged += new System.EventHandler(this.TrackBarGuidance_ValueChanged);
            // 
            // labelGuidanceVol
            // 
            this.labelGuidanceVol.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelGuidanceVol.Location = new System.Drawing.Point(4, 13);
            this.labelGuidanceVol.Name = "labelGuidanceVol";
            this.labelGuidanceVol.Size = new System.Drawing.Size(58, 32);
            this.labelGuidanceVol.TabIndex = 93;
            this.labelGuidanceVol.Text = "3";
            this.labelGuidanceVol.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SettingWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.ClientSize = new System.Drawing.Size(536, 562);
            this.Controls.Add(this.buttonDefault);
            this.Controls.Add(this.labelDrvVersion);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Recorder setting";
            this.Load += new System.EventHandler(this.SettingWindow_Load);
            this.tabControl.ResumeLayout(false);
            this.tabPageParking.ResumeLayout(false);
            this.tabPageParking.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_ParkRecEnd)).EndInit();
            this.panelParkEnd.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_ParkOverWrite)).EndInit();
            this.panelParkOverWrite.ResumeLayout(false);
            this.panelParkOverWrite.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_ParkRecStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_ParkRecSense)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_ParkRecTime)).EndInit();
            this.panelParkStart.ResumeLayout(false);
            this.panel18.ResumeLayout(false);
            this.panel18.PerformLayout();
            this.panelParkRecTime.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panelParkSense.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_ParkRecSense)).EndInit();
            this.tabPageVideo.ResumeLayout(false);
            this.tabPageVideo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_EventRecOverWrite)).EndInit();
            this.panelOverWriteEvent.ResumeLayout(false);
            this.panelOverWriteEvent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_ManualRecOverWrite)).EndInit();
            this.panelOverWriteManual.ResumeLayout(false);
            this.panelOverWriteManual.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_RecordAudio)).EndInit();
            this.panelAudioRec.ResumeLayout(false);
            this.panelAudioRec.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_VideoQuality)).EndInit();
            this.panelVideoQuality.ResumeLayout(false);
            this.panelVideoQuality.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_EventRecSens)).EndInit();
            this.panelEventSense.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_EventRecSense)).EndInit();
            this.tabPageSystem.ResumeLayout(false);
            this.tabPageSystem.PerformLayout();
            this.panelBatteryPlus.ResumeLayout(false);
            this.panelBatteryPlus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_ChildLock)).EndInit();
            this.panelChildLock.ResumeLayout(false);
            this.panelChildLock.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_PlayVolume)).EndInit();
            this.panelPlayVolume.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_PlayVolume)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBox_GuideVolume)).EndInit();
            this.panelGuideVolume.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_Guidance)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

}
