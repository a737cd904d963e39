/*
 * Shows a dialog with three tabs that edits a recorder's settings file in the SYSTEM folder of the
 * directory passed to the constructor, and writes the file back on OK. The constructor creates the
 * controls, scales their fonts, applies localized text and built-in defaults, and then loads
 * settings.old or, if that fails, settings.bin through SettingParam.LoadSetting. LoadSetting
 * parses a fixed 256-byte layout that has a header tag, a model code and an XOR checksum. Each
 * radio group is kept in a list whose index is the byte value stored in the file, so list order,
 * defaults and file layout must change together. On OK, SaveConfig reads the checked indexes and
 * track bar values into a SettingParam, SaveSetting writes settings.bin, and settings.old is
 * deleted so that later loads read the new file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Runtime.Serialization;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;

namespace MPlayer_FormVer.ChildForms
{
    public partial class SettingWindow : Form
    {
        /// <summary>
        /// コンストラクタ
        /// ドラレコディレクトリの文字列を受け取る
        /// 受け取ったディレクトリに対して実際に設定が適応される
        /// </summary>
        /// <param name="settingDirectory_"></param>
        public SettingWindow(string settingDirectory_)
        {
            // InitializeComponent must run first, because every control field used below is null
            // until it creates them.
            InitializeComponent();

            // 各タブページのフォント変更
            List<Control> tabpages = new List<Control>();
            tabpages.Add(tabPageParking);
            tabpages.Add(tabPageVideo);
            tabpages.Add(tabPageSystem);

            // Each font is rebuilt from its current name and size multiplied by
            // MainForm.Instance.FontMulti. The Font(string, float) constructor keeps only the
            // family and size, so style and character set return to that constructor's defaults.
            // Setting Font gives a control a font of its own, and children that set no font
            // inherit the scaled one.
            foreach (var page in tabpages)
            {
                page.Font = new Font(page.Font.Name, page.Font.Size * MainForm.Instance.FontMulti);
            }

            // 下段のボタン部分のフォント変更
            List<Control> controlButtons = new List<Control>();
            // The bottom buttons and the version label sit on the form itself, outside the tab
            // pages, so they are scaled in their own pass.
            controlButtons.Add(buttonOK);
            controlButtons.Add(buttonCancel);
            controlButtons.Add(buttonDefault);
            controlButtons.Add(labelDrvVersion);

            foreach (var controlButton in controlButtons)
            {
                controlButton.Font = new Font(controlButton.Font.Name, controlButton.Font.Size * MainForm.Instance.FontMulti);
            }

            // Lists the labels and outer panels of the parking tab. The radio buttons and inner
            // panels set no font in the designer, so they inherit the scaled panel font and need
            // no entry here.
            List<Control> parkingControls = new List<Control>() {labelParkRecHelp, panelParkRecTime, labelParkSense, panelParkSense,
                labelParkOverWrite, panelParkOverWrite, labelParkStart, panelParkStart, labelParkEnd, panelParkEnd };

            foreach (var control in parkingControls)
            {
                control.Font = new Font(control.Font.Name, control.Font.Size * MainForm.Instance.FontMulti);
            }

            // Applies the same scaling to the video tab's labels and outer panels, whose radios
            // and track bar inherit from them.
            List<Control> videoControls = new List<Control>() {labelAudioRec, panelAudioRec, labelOverWriteEvent, panelOverWriteEvent,
                labelOverWriteManual, panelOverWriteManual, labelVideoQuality, panelVideoQuality, labelEventSense, panelEventSense };

            foreach (var control in videoControls)
            {
                control.Font = new Font(control.Font.Name, control.Font.Size * MainForm.Instance.FontMulti);
            }

            // labelGuidanceVol sits in panel4 inside panelGuideVolume and comes before that panel
            // in this list. It is scaled from the 10-point font it inherits at that moment, and it
            // then keeps the result as its own font.
            List<Control> systemControls = new List<Control>()
            {
                labelPlayVolume,
                labelGuideVolume,
                panelPlayVolume,
                labelGuidanceVol,
                panelGuideVolume,
                labelChildLock,
                panelChildLock,
            };
            foreach (var control in systemControls)
            {
                control.Font = new Font(control.Font.Name, control.Font.Size * MainForm.Instance.FontMulti);
            }

            // A radio's position in its list is the value written to and read from the file. Here
            // 0 is Off, 1 is 15 s, 2 is 30 s and 3 is 1 min, so the default parkRecTime of 2
            // selects 30 s. Reordering any list changes what the stored bytes mean.
            radiosParkRecTime = new List<RadioButton>()
            {
                radio_ParkRecTime_Off, radio_ParkRecTime_15s, radio_ParkRecTime_30s, radio_ParkRecTime_1m
            };
            radiosParkRecOverWrite = new List<RadioButton>()
            {
                radio_ParkOverWrite_Off, radio_ParkOverWrite_On,
            };
            // The order is Off, 30 s, 1 min, 3 min, which is not the designer's on-screen order.
            // The default parkRecStartTime of 0 selects Off and replaces the 30 s radio that the
            // designer pre-checks.
            radiosParkRecStart = new List<RadioButton>()
            {
                radio_ParkRecStart_Off, radio_ParkRecStart_a30s, radio_ParkRecStart_a1m, radio_ParkRecStart_a3m
            };
            // The order is Off, 30 s, 1 min, 3 min. The default parkRecEndTime of 0 selects Off
            // and replaces the designer's pre-checked 30 s radio.
            radiosParkRecEnd = new List<RadioButton>()
            {
                radio_ParkRecEnd_Off, radio_ParkRecEnd_b30s, radio_ParkRecEnd_b1m, radio_ParkRecEnd_b3m
            };
            radiosRecordAudio = new List<RadioButton>()
            {
                radioAudioRec_Off, radioAudioRec_On,
            };
            radiosManualOverWrite = new List<RadioButton>()
            {
                radio_ManualRecOverWrite_Off, radio_ManualRecOverWrite_On
            };
            radiosEventOverWrite = new List<RadioButton>()
            {
                radio_EventRecOverWrite_Off, radio_EventRecOverWrite_On,
            };
            // Index 0 is High, 1 is VeryHigh, 2 is Standard and 3 is Long. The default
            // videoQuality of 2 selects Standard.
            radiosVideoQuality = new List<RadioButton>()
            {
                radio_VideoQuality_High, radio_VideoQuality_VeryHigh, radio_VideoQuality_Standard, radio_VideoQuality_Long
            };
            radiosChildLock = new List<RadioButton>()
            {
                radio_ChildLock_Off,
                radio_ChildLock_On,
            };
            radiosBatteryPlus = new List<RadioButton>()
            {
                radio_BatteryPlus_Off,
                radio_BatteryPlus_On,
            };

            // 言語切り替え
            Text = Properties.Resources.STRING_TITLE_DRV_SETTING;
            // Captions set in the designer are replaced here with resource strings, so label
            // widths can change. SettingWindow_Load moves the help icons for that reason.
            tabPageParking.Text = Properties.Resources.STRING_PARKREC_SETTING;
            labelParkRecHelp.Text = Properties.Resources.STRING_PARKREC_HELP;
            labelParkRecTime.Text = Properties.Resources.STRING_PARKREC_TIME;
            radio_ParkRecTime_Off.Text = Properties.Resources.STRING_PARKREC_TIME_OFF;
            radio_ParkRecTime_15s.Text = Properties.Resources.STRING_PARKREC_TIME_15;
            radio_ParkRecTime_30s.Text = Properties.Resources.STRING_PARKREC_TIME_30;
            radio_ParkRecTime_1m.Text = Properties.Resources.STRING_PARKREC_TIME_60;
            labelParkOverWrite.Text = Properties.Resources.STRING_PARKREC_OVERWRITE;
            radio_ParkOverWrite_Off.Text = Properties.Resources.STRING_PARKREC_OVERWRITE_OFF;
            radio_ParkOverWrite_On.Text = Properties.Resources.STRING_PARKREC_OVERWRITE_ON;
            labelParkSense.Text = Properties.Resources.STRING_PARKREC_SENSIBILITY;
            label_ParkEventSens_Low.Text = Properties.Resources.STRING_SENSE_LOW;
            label_ParkEventSens_High.Text = Properties.Resources.STRING_SENSE_HIGH;
            labelParkStart.Text = Properties.Resources.STRING_PARKREC_START;
            radio_ParkRecStart_Off.Text = Properties.Resources.STRING_PARKREC_START_OFF;
            radio_ParkRecStart_a30s.Text = Properties.Resources.STRING_PARKREC_START_30;
            radio_ParkRecStart_a1m.Text = Properties.Resources.STRING_PARKREC_START_60;
            radio_ParkRecStart_a3m.Text = Properties.Resources.STRING_PARKREC_START_180;
            labelParkEnd.Text = Properties.Resources.STRING_PARKREC_END;
            radio_ParkRecEnd_Off.Text = Properties.Resources.STRING_PARKREC_END_OFF;
            radio_ParkRecEnd_b30s.Text = Properties.Resources.STRING_PARKREC_END_30;
            radio_ParkRecEnd_b1m.Text = Properties.Resources.STRING_PARKREC_END_60;
            radio_ParkRecEnd_b3m.Text = Properties.Resources.STRING_PARKREC_END_180;

            tabPageVideo.Text = Properties.Resources.STRING_VIDEOREC_SETTING;
            labelAudioRec.Text = Properties.Resources.STRING_VIDEO_AUDIOREC;
            radioAudioRec_Off.Text = Properties.Resources.STRING_VIDEO_AUDIOREC_OFF;
            radioAudioRec_On.Text = Properties.Resources.STRING_VIDEO_AUDIOREC_ON;
            labelOverWriteManual.Text = Properties.Resources.STRING_MANUALREC_OVERWRITE;
            radio_ManualRecOverWrite_Off.Text = Properties.Resources.STRING_MANUALREC_OVERWRITE_OFF;
            radio_ManualRecOverWrite_On.Text = Properties.Resources.STRING_MANUALREC_OVERWRITE_ON;
            labelOverWriteEvent.Text = Properties.Resources.STRING_EVENTREC_OVERWRITE;
            radio_EventRecOverWrite_Off.Text = Properties.Resources.STRING_EVENTREC_OVERWRITE_OFF;
            radio_EventRecOverWrite_On.Text = Properties.Resources.STRING_EVENTREC_OVERWRITE_ON;
            labelVideoQuality.Text = Properties.Resources.STRING_VIDEOQUALITY;
            radio_VideoQuality_High.Text = Properties.Resources.STRING_VIDEOQUALITY_HIGH;
            // VeryHigh is hidden but not removed, so it still holds index 1 of radiosVideoQuality
            // and the other indexes stay fixed. It also sits at the same location as the High
            // radio.
            radio_VideoQuality_VeryHigh.Visible = false;
            radio_VideoQuality_Standard.Text = Properties.Resources.STRING_VIDEOQUALITY_NORMAL;
            radio_VideoQuality_Long.Text = Properties.Resources.STRING_VIDEOQUALITY_LONG;
            labelEventSense.Text = Properties.Resources.STRING_EVENTREC_SENSE;
            label_EventRecSens_Low.Text = Properties.Resources.STRING_SENSE_LOW;
            label_EventRecSens_High.Text = Properties.Resources.STRING_SENSE_HIGH;

            tabPageSystem.Text = Properties.Resources.STRING_SYSTEM_SETTING;
            labelGuideVolume.Text = Properties.Resources.STRING_GUIDANCE_VOLUME;
            labelPlayVolume.Text = Properties.Resources.STRING_PLAYBACK_VOLUME;
            labelChildLock.Text = Properties.Resources.STRING_SYSTEM_CHILDLOCK;
            radio_ChildLock_Off.Text = Properties.Resources.STRING_SYSTEM_CHILDLOCK_OFF;
            radio_ChildLock_On.Text = Properties.Resources.STRING_SYSTEM_CHILDLOCK_ON;

            buttonCancel.Text = Properties.Resources.STRING_CANCEL;

            // Each control gets its own ToolTip, which stays visible for 10 seconds and is
            // released with the window.
            Action<Control, string> assignInfoTip = (c, text) =>
            {
                ToolTip tp = new ToolTip();
                tp.AutoPopDelay = 10000;
                tp.SetToolTip(c, text);
                Disposed += (s, e) => tp.Dispose();
            };

            // Each help icon beside a label gets its explanatory tip. The two audio radios also
            // get tips of their own.
            assignInfoTip(picBox_ParkRecTime, Properties.Resources.STRING_PARKREC_TIME_INFO);
            assignInfoTip(picBox_ParkOverWrite, Properties.Resources.STRING_PARKREC_OVERWRITE_INFO);
            assignInfoTip(picBox_ParkRecSense, Properties.Resources.STRING_PARKREC_SENSIBILITY_INFO);
            assignInfoTip(picBox_ParkRecStart, Properties.Resources.STRING_PARKREC_START_INFO);
            assignInfoTip(picBox_ParkRecEnd, Properties.Resources.STRING_PARKREC_END_INFO);
            assignInfoTip(picBox_RecordAudio, Properties.Resources.STRING_VIDEO_AUDIOREC_INFO);
            assignInfoTip(radioAudioRec_Off, Properties.Resources.STRING_VIDEO_AUDIOREC_OFF_INFO);
            assignInfoTip(radioAudioRec_On, Properties.Resources.STRING_VIDEO_AUDIOREC_ON_INFO);
            assignInfoTip(picBox_ManualRecOverWrite, Properties.Resources.STRING_MANUALREC_OVERWRITE_INFO);
            assignInfoTip(picBox_EventRecOverWrite, Properties.Resources.STRING_EVENTREC_OVERWRITE_INFO);
            assignInfoTip(picBox_VideoQuality, Properties.Resources.STRING_VIDEOQUALITY_INFO);
            assignInfoTip(picBox_EventRecSens, Properties.Resources.STRING_EVENTREC_SENSE_INFO);
            assignInfoTip(picBox_GuideVolume, Properties.Resources.STRING_GUIDANCE_VOLUME_INFO);
            assignInfoTip(picBox_ChildLock, Properties.Resources.STRING_SYSTEM_CHILDLOCK_INFO);

            // Replaces the designer's tab styling with the field values. Normal tabs lose their
            // border, and the active tab gets a border of borderActiveWidth (1) in
            // borderActiveColor.
            tabControl.NormalTabs.BackColor = tabNormalColor;
            tabControl.NormalTabs.TextColor = tabNormalText;
            tabControl.ActiveTabs.BackColor = tabSelectColor;
            tabControl.ActiveTabs.TextColor = tabSelectText;
            tabControl.BgColor = tabBgColor;
            tabControl.NormalTabs.Border.Width = 0;
            tabControl.ActiveTabs.Border.Color = borderActiveColor;
            tabControl.ActiveTabs.Border.Width = borderActiveWidth;
            // All three pages use the selected-tab colour, so each page has the same background as
            // its active tab.
            tabPageVideo.BackColor = tabPageParking.BackColor = tabPageSystem.BackColor = tabSelectColor;

            // Sets Maximum and Minimum before Value so that the starting value lies inside the new
            // range. A null control is skipped.
            Action<TrackBarCustom.FakeTrackBar, int, int, int> initialTrackbar = (ftb
                , max, min, std) =>
            {
                if (ftb != null)
                {
                    ftb.Maximum = max;
                    ftb.Minimum = min;
                    ftb.Value = std;
                }
            };

            // The sensitivity bars run from 0 to 4 and their handlers display Value + 1, so the
            // default of 3 reads as 4. The volume bars run from 0 to 5, and their handlers show 0
            // as the OFF text, so the guidance default of 0 reads as OFF.
            initialTrackbar(trackBar_ParkRecSense, 4, 0, parkRecSense);
            initialTrackbar(trackBar_EventRecSense, 4, 0, eventRecSense);
            initialTrackbar(trackBar_Guidance, 5, 0, guidanceVolume);
            initialTrackbar(trackBar_PlayVolume, 5, 0, playVolume);

            // Checking one radio unchecks its siblings in the same container, so each line leaves
            // one choice per group. These built-in defaults remain when neither settings file
            // loads.
            radiosParkRecTime[parkRecTime].Checked = true;
            radiosParkRecOverWrite[parkRecOverWrite].Checked = true;
            radiosParkRecStart[parkRecStartTime].Checked = true;
            radiosParkRecEnd[parkRecEndTime].Checked = true;
            radiosRecordAudio[recordAudio].Checked = true;
            radiosManualOverWrite[manualRecOverWrite].Checked = true;
            radiosEventOverWrite[eventRecOverWrite].Checked = true;
            radiosVideoQuality[videoQuality].Checked = true;
            radiosChildLock[childLock].Checked = true;
            radiosBatteryPlus[batteryPlus].Checked = true;

            // Path.Combine keeps the dot segment, so a directory of E:\ gives
            // E:\.\SYSTEM\settings.bin. The dot refers to the same folder and does not change the
            // location.
            fileLocation = Path.Combine(settingDirectory_, @".\SYSTEM");
            filePath = Path.Combine(fileLocation, "settings.bin");
            filePath_old = Path.Combine(fileLocation, "settings.old");
            // settings.old is tried first. Because && short-circuits, settings.bin is read only
            // when that load fails. The message appears only when neither file loads.
            if (!LoadConfig(filePath_old) && !LoadConfig(filePath))
            {
                MessageBox.Show(Properties.Resources.STRING_SET_FILE_NONREAD);
            }

            // drvVersion is set only by a successful LoadConfig. When it is null or empty, for
            // example after a zero-filled version field, four dashes are shown.
            labelDrvVersion.Text = Properties.Resources.STRING_DRV_VERSION
                + (string.IsNullOrEmpty(drvVersion) ? "----" : drvVersion);

            // These controls are hidden but still take part in loading and saving, so a
            // battery-plus or playback-volume value read from the file is written back as it was
            // loaded.
            panelPlayVolume.Visible = false; 
            labelPlayVolume.Visible = false; 
            picBox_PlayVolume.Visible = false;
            buttonDefault.Visible = false; 
            panelBatteryPlus.Visible = false;
            labelBatteryPlus.Visible = false;
        }

        /// <summary>
        /// 各 Control に対して デフォルト値を適応させる
        /// </summary>
        private void DefaultSetting()
        {
            // Fills a new SettingParam with the same constants the constructor uses, then pushes
            // each one into its control by list index or track bar value. Nothing is written to
            // disk until OK.
            SettingParam default_ = new SettingParam();
            SetDefault(ref default_);
            radiosParkRecTime[default_.ParkRecTime].Checked = true;
            radiosParkRecOverWrite[default_.ParkRecOverWrite].Checked = true;
            trackBar_ParkRecSense.Value = default_.ParkRecSense;
            radiosParkRecStart[default_.ParkRecStart].Checked = true;
            radiosParkRecEnd[default_.ParkRecEnd].Checked = true;
            radiosRecordAudio[default_.RecordAudio].Checked = true;
            trackBar_EventRecSense.Value = default_.EventRecSense;
            radiosManualOverWrite[default_.ManualOverWrite].Checked = true;
            radiosEventOverWrite[default_.EventOverWrite].Checked = true;
            radiosVideoQuality[default_.VideoQuality].Checked = true;
            trackBar_Guidance.Value = default_.GuidanceVolume;
            trackBar_PlayVolume.Value = default_.PlayVolume;
            radiosChildLock[default_.ChildLock].Checked = true;
        }

        /// <summary>
        /// Runs at Load, after the constructor has assigned the translated captions, so each
        /// AutoSize label already has the width of its text. Each help icon is then moved to start
        /// at its label's right edge.
        /// </summary>
        private void SettingWindow_Load(object sender, EventArgs e)
        {
            picBox_ParkRecTime.Left = labelParkRecTime.Right;
            picBox_ParkOverWrite.Left = labelParkOverWrite.Right;
            picBox_ParkRecSense.Left = labelParkSense.Right;
            picBox_ParkRecStart.Left = labelParkStart.Right;
            picBox_ParkRecEnd.Left = labelParkEnd.Right;
            picBox_RecordAudio.Left = labelAudioRec.Right;
            picBox_ManualRecOverWrite.Left = labelOverWriteManual.Right;
            picBox_EventRecOverWrite.Left = labelOverWriteEvent.Right;
            picBox_VideoQuality.Left = labelVideoQuality.Right;
            picBox_EventRecSens.Left = labelEventSense.Right;
            picBox_VideoQuality.Left = labelVideoQuality.Right;
            picBox_RecordAudio.Left = labelAudioRec.Right;
            picBox_GuideVolume.Left = labelGuideVolume.Right;
            picBox_PlayVolume.Left = labelPlayVolume.Right;
            picBox_ChildLock.Left = labelChildLock.Right;
        }

        /// <summary>
        /// The bar's range 0 to 4 is shown as 1 to 5. For example, a value of 2 displays 3, which
        /// matches the designer's initial text.
        /// </summary>
        private void TrackBar_ParkRecSense_ValueChanged(object sender, EventArgs e)
        {
            label_ParkRecSenseValue.Text = (trackBar_ParkRecSense.Value + 1).ToString();
        }

        /// <summary>
        /// Uses the same +1 display as the parking sensitivity bar, so values 0 to 4 read as 1 to
        /// 5.
        /// </summary>
        private void TrackBar_EventRecSense_ValueChanged(object sender, EventArgs e)
        {
            label_EventRecSenseValue.Text = (trackBar_EventRecSense.Value + 1).ToString();
        }

        /// <summary>
        /// A value of 0 shows the resource OFF text and returns early. Values 1 to 5 show the
        /// number itself, so 3 displays 3.
        /// </summary>
        private void TrackBarPlayVolume_ValueChanged(object sender, EventArgs e)
        {
            if (trackBar_PlayVolume.Value == 0)
            {
                label_PlaybackVolume.Text = Properties.Resources.STRING_PLAYBACK_VOLUME_OFF;
                return;
            }
            label_PlaybackVolume.Text = trackBar_PlayVolume.Value.ToString();
        }

        /// <summary>
        /// Uses the same rule as the playback volume label: 0 shows the guidance OFF text and any
        /// other value shows its number.
        /// </summary>
        private void TrackBarGuidance_ValueChanged(object sender, EventArgs e)
        {
            if (trackBar_Guidance.Value == 0)
            {
                labelGuidanceVol.Text = Properties.Resources.STRING_GUIDANCE_VOLUME_OFF;
                return;
            }
            labelGuidanceVol.Text = trackBar_Guidance.Value.ToString();
        }

        /// <summary>
        /// After Yes, only the on-screen controls are reset. The file changes only when OK is
        /// confirmed.
        /// </summary>
        private void ButtonDefault_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Properties.Resources.STRING_RESET_SETTING_CONFIRM, Properties.Resources.STRING_COMFIRM, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                DefaultSetting();
            }
        }
        
        /// <summary>
        /// Close runs after SaveToFile returns, whether or not the save worked, because SaveToFile
        /// reports its own outcome in a message box.
        /// </summary>
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Properties.Resources.STRING_SET_CONFIRM_SAVE, Properties.Resources.STRING_COMFIRM, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                SaveToFile();
                Close();
            }
        }

        /// <summary>
        /// fileLocation で指定したディレクトリにファイルを置く  
        /// </summary>
        private void SaveToFile()
        {
            // If the drive holding fileLocation is not ready, for example because removable media
            // is absent, the user is told and the window closes without writing.
            var drive = new DriveInfo(fileLocation);
            if (!drive.IsReady)
            {
                MessageBox.Show(Properties.Resources.STRING_SET_NONWRITE);
                Close();
                return;
            }

            try
            {
                // Creates the SYSTEM folder when it is missing. Any exception here, such as denied
                // access, is reported the same way as an unready drive.
                if (!Directory.Exists(fileLocation))
                {
                    Directory.CreateDirectory(fileLocation);
                }
            }
            catch
            {
                MessageBox.Show(Properties.Resources.STRING_SET_NONWRITE);
                Close();
                return;
            }

            // SaveConfig overwrites settings.bin in place.
            if (SaveConfig(filePath))
            {
                // After settings.bin is saved, settings.old is removed because LoadConfig reads it
                // first; if it stayed, the next open would show the older settings. A failed
                // delete is only logged, and success is still reported.
                if (File.Exists(filePath_old))
                {
                    try
                    {
                        File.Delete(filePath_old);
                    }
                    catch (Exception e)
                    {
                        MainForm.Log.Write(e.ToString());
                    }
                }
        
                MessageBox.Show(Properties.Resources.STRING_SET_SAVE);
                return;
            }

            // Reached when SaveConfig returns false. The window still closes afterwards through
            // ButtonOK_Click.
            MessageBox.Show(Properties.Resources.STRING_SET_NONWRITE);
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // Closes without writing, and any changes made in the controls are dropped with the
            // window.
            Close();
        }

        /// <summary>
        /// 設定ファイルの読み込み(プロトコルに基づいて)
        /// </summary>
        /// <returns></returns> 
        private bool LoadConfig(string filePath_)
        {
            try
            {
                // Starting from the defaults means that any setting excluded by the file's
                // data-end address keeps its built-in value instead of zero.
                SettingParam sp = new SettingParam();
                SetDefault(ref sp);
                // A return of -1 covers an unreadable or short file, a wrong header or model code,
                // and a checksum mismatch. In those cases the controls are not touched.
                if (sp.LoadSetting(filePath_) == -1)
                {
                    return false;
                }

                // Each stored byte is used directly as a list index. A value past the end of its
                // list, such as 4 for the four radios of radiosParkRecTime, throws, and the catch
                // makes the load count as failed.
                radiosParkRecTime[sp.ParkRecTime].Checked = true;
                radiosParkRecOverWrite[sp.ParkRecOverWrite].Checked = true;
                trackBar_ParkRecSense.Value = sp.ParkRecSense;
                radiosParkRecStart[sp.ParkRecStart].Checked = true;
                radiosParkRecEnd[sp.ParkRecEnd].Checked = true;
                radiosRecordAudio[sp.RecordAudio].Checked = true;
                trackBar_EventRecSense.Value = sp.EventRecSense;
                radiosManualOverWrite[sp.ManualOverWrite].Checked = true;
                radiosEventOverWrite[sp.EventOverWrite].Checked = true;
                radiosVideoQuality[sp.VideoQuality].Checked = true;
                trackBar_Guidance.Value = sp.GuidanceVolume;
                trackBar_PlayVolume.Value = sp.PlayVolume;
                radiosChildLock[sp.ChildLock].Checked = true;
                radiosBatteryPlus[sp.BatteryPlus].Checked = true;

                // The version and diagnostic bytes have no controls. They are kept here so that
                // SaveConfig can write them back unchanged.
                drvVersion = sp.DrvVersion;
                diagnostic = sp.Diagnostic;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 引数の値を デフォルトの値で 上書きする
        /// </summary>
        /// <param name="sp"></param>
        private void SetDefault(ref SettingParam sp)
        {
            // Copies the form's readonly defaults into sp. DrvVersion and Diagnostic are set to
            // null, so a save made from these values writes zeros in those blocks.
            sp.ParkRecTime = parkRecTime;
            sp.ParkRecOverWrite = parkRecOverWrite;
            sp.ParkRecSense = parkRecSense;
            sp.ParkRecStart = parkRecStartTime;
            sp.ParkRecEnd = parkRecEndTime;
            sp.RecordAudio = recordAudio;
            sp.EventRecSense = eventRecSense;
            sp.ManualOverWrite = manualRecOverWrite;
            sp.EventOverWrite = eventRecOverWrite;
            sp.VideoQuality = videoQuality;
            sp.GuidanceVolume = guidanceVolume;
            sp.PlayVolume = playVolume;
            sp.ChildLock = childLock;
            sp.BatteryPlus = batteryPlus;

            sp.DrvVersion = null;
            sp.Diagnostic = null;
        }

        /// <summary>
        /// 設定ファイルへの保存(プロトコルに基づいて)
        /// </summary>
        /// <returns></returns>
        private bool SaveConfig(string filePath_)
        {
            try
            {
                // Returns the position of the first checked radio in the list, which is the value
                // to store. If none is checked it returns -1, which SaveSetting's byte cast stores
                // as 255.
                Func<List<RadioButton>, int> GetChecked = radios =>
                  {
                      var checkedRadio = radios.Select((obj, index) => new { obj, index })
                                  .Where(dat => dat.obj.Checked)
                                  .Select(d => d.index);

                      if (checkedRadio.Count() != 0)
                      {
                          return checkedRadio.First();
                      }

                      return -1;
                  };

                // Track bar values are stored unchanged, so sensitivity is saved as 0 to 4 and
                // volume as 0 to 5, the same ranges LoadConfig assigns back.
                SettingParam sp = new SettingParam()
                {
                    ParkRecTime = GetChecked(radiosParkRecTime),
                    ParkRecOverWrite = GetChecked(radiosParkRecOverWrite),
                    ParkRecSense = trackBar_ParkRecSense.Value,
                    ParkRecStart = GetChecked(radiosParkRecStart),
                    ParkRecEnd = GetChecked(radiosParkRecEnd),
                    RecordAudio = GetChecked(radiosRecordAudio),
                    EventRecSense = trackBar_EventRecSense.Value,
                    ManualOverWrite = GetChecked(radiosManualOverWrite),
                    EventOverWrite = GetChecked(radiosEventOverWrite),
                    VideoQuality = GetChecked(radiosVideoQuality),
                    GuidanceVolume = trackBar_Guidance.Value,
                    PlayVolume = trackBar_PlayVolume.Value,
                    ChildLock = GetChecked(radiosChildLock),
                    BatteryPlus = GetChecked(radiosBatteryPlus),

                    DrvVersion = drvVersion,
                    Diagnostic = diagnostic,
                };

                // Only a return of 0 from SaveSetting counts as saved. Any exception also gives
                // false.
                return sp.SaveSetting(filePath_) == 0;
            }
            catch
            {
                return false;
            }
        }

        #region _baseDesigner

        /// <summary>
        /// Holds one set of recorder settings and converts it to and from a fixed 256-byte image.
        /// Bytes 0 to 15 hold a header: ASCII tag, model code, version, creation time, data-end
        /// address, checksum-skip flag and XOR checksum. Bytes 16 to 29 hold one byte per setting,
        /// with a 4-byte ASCII version at 128 and 32 diagnostic bytes at 160. Any address not
        /// listed in paramDatas is written as zero.
        /// </summary>
        [DataContract]
        public class SettingParam
        {
            /// <summary>
            /// This tag is written as 4 ASCII bytes at address 0, and LoadSetting rejects any file
            /// whose first 4 bytes do not decode to it.
            /// </summary>
            private readonly string headerID = "SETD";
            private readonly int fileSize = 256;
            /// <summary>
            /// Written with BitConverter, so it uses the machine's byte order; on little-endian
            /// hardware, 13 becomes 0D 00 at addresses 4 and 5. LoadSetting decodes it the same way
            /// before comparing.
            /// </summary>
            private readonly ushort modelID = 13;
            private readonly byte versionID = 0;
            /// <summary>
            /// The last address of the setting bytes; 29 is SYSTEM_BATTERYPLUS. It is stored at
            /// address 13 so that a reader can tell which trailing settings the file contains.
            /// </summary>
            private readonly byte writeDataEndAddr = 29;
            /// <summary>
            /// Maps each field to its address and byte length. SaveSetting and LoadSetting both
            /// copy exactly Length bytes, so every source array must be at least that long.
            /// </summary>
            private readonly Dictionary<PARAM_ID, PARAM> paramDatas = new Dictionary<PARAM_ID, PARAM>()
            {
                // id ,  (address, length)
                {PARAM_ID.HEADER, new PARAM(0, 4)},
                {PARAM_ID.MODEL, new PARAM(4, 2)},
                {PARAM_ID.VERSION, new PARAM(6, 1)},
                {PARAM_ID.CREATION_DATE, new PARAM(7, 6)},
                {PARAM_ID.DATA_END_ADDR, new PARAM(13, 1)},
                {PARAM_ID.NO_VERIFY_CHECKSUM, new PARAM(14, 1)},
                {PARAM_ID.CHECKSUM, new PARAM(15, 1)},
                {PARAM_ID.PARKREC_TIME, new PARAM(16, 1)},
                {PARAM_ID.PARKREC_OVERWRITE, new PARAM(17, 1)},
                {PARAM_ID.PARKREC_SENSIBILITY, new PARAM(18, 1)},
                {PARAM_ID.PARKREC_START, new PARAM(19, 1)},
                {PARAM_ID.PARKREC_END, new PARAM(20, 1)},
                {PARAM_ID.AUDIO_RECORD, new PARAM(21 ,1)},
                {PARAM_ID.EVENTREC_SENSIBILITY, new PARAM(22, 1)},
                {PARAM_ID.MANUAL_OVERWRITE, new PARAM(23, 1)},
                {PARAM_ID.EVENT_OVERWRITE, new PARAM(24, 1)},
                {PARAM_ID.VIDEO_QUALITY, new PARAM(25, 1)},
                {PARAM_ID.GUIDANCE_VOLUME, new PARAM(26, 1)},
                {PARAM_ID.PLAYBACK_VOLUME, new PARAM(27, 1)},
                {PARAM_ID.SYSTEM_CHILDLOCK, new PARAM(28, 1)},
                {PARAM_ID.SYSTEM_BATTERYPLUS, new PARAM(29, 1)},
                {PARAM_ID.RECORDER_VERSION, new PARAM(128, 4)},
                {PARAM_ID.RECORDER_DIAGNOSTIC, new PARAM(160, 32)},
            };

            /// <summary>
            /// Holds the address and byte count of one field within the 256-byte image.
            /// </summary>
            private class PARAM
            {
                public PARAM(int addr_, int length_)
                {
                    Addr = addr_;
                    Length = length_;
                }

                public int Addr { get; set; }
                public int Length { get; set; }
            }

            /// <summary>
            /// These are the keys of paramDatas. The member order does not set any address; only
            /// the table does.
            /// </summary>
            private enum PARAM_ID
            {
                HEADER,                         // ヘッダコード      (4byte)
                MODEL,                          // 機種コード        (2byte)
                VERSION,                        // バージョン        (1byte)
                CREATION_DATE,                  // データ製作日      (6byte)
                DATA_END_ADDR,                  // データ有効終了位置(1byte)
                NO_VERIFY_CHECKSUM,             // ベリファイデータ   (1byte)
                CHECKSUM,                       // チェックサム      (1byte)
                PARKREC_TIME,                   // 駐車録画最大時間   (1byte)
                PARKREC_OVERWRITE,              // 駐車録画上書き    (1byte)
                PARKREC_SENSIBILITY,            // 駐車録画感度      (1byte)
                PARKREC_START,                  // 駐車録画開始時点   (1byte)
                PARKREC_END,                    // 駐車録画終了時点   (1byte)
                AUDIO_RECORD,                   // 音声録音          (1byte)
                EVENTREC_SENSIBILITY,           // 衝撃録画感度       (1byte)
                MANUAL_OVERWRITE,               // 手動録画優先      (1byte)
                EVENT_OVERWRITE,                // 衝撃録画優先      (1byte)
                VIDEO_QUALITY,                  // 映像画質          (1byte)
                GUIDANCE_VOLUME,                // ガイダンス音音量   (1byte)
                PLAYBACK_VOLUME,                // 再生音音量         (1byte)
                SYSTEM_CHILDLOCK,               // チャイルドロック   (1byte)
                SYSTEM_BATTERYPLUS,             // バッテリープラス   (1byte)
                RECORDER_VERSION,               // 機器バージョン     (4byte)
                RECORDER_DIAGNOSTIC,            // 診断結果           (32byte)
                PARAMEND,
            }


            /// <summary>
            /// Each setting is held as an int but stored as one byte, so only the low 8 bits
            /// survive a save.
            /// </summary>
            [DataMember] public int ParkRecTime { get; set; }
            [DataMember] public int ParkRecOverWrite { get; set; }
            [DataMember] public int ParkRecSense { get; set; }
            [DataMember] public int ParkRecStart { get; set; }
            [DataMember] public int ParkRecEnd { get; set; }
            [DataMember] public int RecordAudio { get; set; }
            [DataMember] public int EventRecSense { get; set; }
            [DataMember] public int ManualOverWrite { get; set; }
            [DataMember] public int EventOverWrite { get; set; }
            [DataMember] public int VideoQuality { get; set; }
            [DataMember] public int GuidanceVolume { get; set; }
            [DataMember] public int PlayVolume { get; set; }
            [DataMember] public int ChildLock { get; set; }
            [DataMember] public int BatteryPlus { get; set; }

            /// <summary>
            /// The version field holds up to 4 ASCII characters; longer text makes the copy throw,
            /// and SaveSetting then returns -1.
            /// </summary>
            [DataMember] public string DrvVersion { get; set; }
            /// <summary>
            /// Holds up to 32 bytes, and a shorter array is zero-padded. A longer one makes the
            /// copy throw, and SaveSetting then returns -1.
            /// </summary>
            [DataMember] public byte[] Diagnostic { get; set; }


            /// <summary>
            /// Builds the whole 256-byte image in memory, fills in the checksum last, then writes
            /// the image in one call. It returns 0 on success and -1 on any exception.
            /// </summary>
            public int SaveSetting(string filePath_)
            {
                try
                {
                    // The file is created with an access rule that grants the Everyone group full
                    // control.
                    FileSystemAccessRule _fileAccess = new FileSystemAccessRule(
                            new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                            FileSystemRights.FullControl,
                            AccessControlType.Allow);
                    FileSecurity _fileSecurity = new FileSecurity();
                    _fileSecurity.AddAccessRule(_fileAccess);

                    // FileMode.Create replaces any existing file, and FileShare.None keeps other
                    // handles from opening it while it is written.
                    using (FileStream fs = new FileStream(filePath_, FileMode.Create, FileSystemRights.Write, FileShare.None, 16318, FileOptions.None, _fileSecurity))
                    {
                        try
                        {
                            // writebyte をつくる
                            using (BinaryWriter bw = new BinaryWriter(fs))
                            {
                                byte[] dataBytes = new byte[fileSize];  // fileSize = 256

                                // Copies the table length for the given id from the start of bs
                                // into the image at that field's address.
                                Action<byte[], PARAM_ID> StoreByBytes = (bs, id) =>
                                {
                                    int addr = paramDatas[id].Addr;
                                    int length = paramDatas[id].Length;

                                    Array.Copy(bs, 0, dataBytes, addr, length);
                                };

                                // byte[] => 各項目のプロパティからもらった長さに置き換える(他はデフォルトで埋める) 
                                StoreByBytes(Encoding.ASCII.GetBytes(headerID), PARAM_ID.HEADER);
                                StoreByBytes(BitConverter.GetBytes(modelID), PARAM_ID.MODEL);
                                StoreByBytes(new byte[] { versionID }, PARAM_ID.VERSION);
                                StoreByBytes(new byte[] { writeDataEndAddr }, PARAM_ID.DATA_END_ADDR);

                                // The creation time uses local time, one byte each for year minus
                                // 2000, month, day, hour, minute and second.
                                DateTime time = DateTime.Now;
                                StoreByBytes(new byte[] { (byte)(time.Year - 2000), (byte)time.Month, (byte)time.Day, (byte)time.Hour, (byte)time.Minute, (byte)time.Second }, PARAM_ID.CREATION_DATE);

                                // The byte casts keep only the low 8 bits, so -1 becomes 255 and
                                // 256 becomes 0.
                                StoreByBytes(new byte[] { (byte)ParkRecTime }, PARAM_ID.PARKREC_TIME);
                                StoreByBytes(new byte[] { (byte)ParkRecOverWrite }, PARAM_ID.PARKREC_OVERWRITE);
                                StoreByBytes(new byte[] { (byte)ParkRecSense }, PARAM_ID.PARKREC_SENSIBILITY);
                                StoreByBytes(new byte[] { (byte)ParkRecStart }, PARAM_ID.PARKREC_START);
                                StoreByBytes(new byte[] { (byte)ParkRecEnd }, PARAM_ID.PARKREC_END);
                                StoreByBytes(new byte[] { (byte)RecordAudio }, PARAM_ID.AUDIO_RECORD);
                                StoreByBytes(new byte[] { (byte)EventRecSense }, PARAM_ID.EVENTREC_SENSIBILITY);
                                StoreByBytes(new byte[] { (byte)ManualOverWrite }, PARAM_ID.MANUAL_OVERWRITE);
                                StoreByBytes(new byte[] { (byte)EventOverWrite }, PARAM_ID.EVENT_OVERWRITE);
                                StoreByBytes(new byte[] { (byte)VideoQuality }, PARAM_ID.VIDEO_QUALITY);
                                StoreByBytes(new byte[] { (byte)GuidanceVolume }, PARAM_ID.GUIDANCE_VOLUME);
                                StoreByBytes(new byte[] { (byte)PlayVolume }, PARAM_ID.PLAYBACK_VOLUME);
                                StoreByBytes(new byte[] { (byte)ChildLock }, PARAM_ID.SYSTEM_CHILDLOCK);
                                StoreByBytes(new byte[] { (byte)BatteryPlus }, PARAM_ID.SYSTEM_BATTERYPLUS);

                                // Uses a zero-filled 4-byte buffer with the ASCII version copied
                                // to its start. A shorter string leaves trailing NULs, which
                                // LoadSetting strips.
                                byte[] drvVersionBytes = Enumerable.Repeat<byte>(0, paramDatas[PARAM_ID.RECORDER_VERSION].Length).ToArray();
                                if (!string.IsNullOrEmpty(DrvVersion))
                                {
                                    byte[] asciiVersion = Encoding.ASCII.GetBytes(DrvVersion);
                                    Array.Copy(asciiVersion, drvVersionBytes, asciiVersion.Length);
                                }
                                StoreByBytes(drvVersionBytes, PARAM_ID.RECORDER_VERSION);

                                // The 32 diagnostic bytes are handled the same way, and a null
                                // Diagnostic writes all zeros.
                                byte[] recorderDiagnostic = Enumerable.Repeat<byte>(0, paramDatas[PARAM_ID.RECORDER_DIAGNOSTIC].Length).ToArray();
                                if (Diagnostic != null)
                                {
                                    Array.Copy(Diagnostic, 0, recorderDiagnostic, 0, Diagnostic.Length);
                                }
                                StoreByBytes(recorderDiagnostic, PARAM_ID.RECORDER_DIAGNOSTIC);

                                // XORs every byte from 16 to 255. The checksum byte at 15 is
                                // outside that range, so storing it does not change the sum. For
                                // example, bytes 2,1,3,0,0,1,3,1,1,2,0,4,0,0 at 16 to 29, with all
                                // later bytes zero, give 4. Any field stored after this step would
                                // make the checksum stale.
                                byte checkSum = 0;
                                int checkSumStartAddr = paramDatas[PARAM_ID.CHECKSUM].Addr + 1;
                                for (int i = checkSumStartAddr; i < fileSize; i++)
                                {
                                    checkSum ^= dataBytes[i];
                                }
                                StoreByBytes(new byte[] { checkSum }, PARAM_ID.CHECKSUM);

                                // Writes all 256 bytes. NO_VERIFY_CHECKSUM at address 14 stays 0,
                                // so readers will check the checksum.
                                bw.Write(dataBytes);        // amount of binaryWriter dataBytes.Length
                            }

                        }
                        catch
                        {
                            // Returning here still disposes the writer and the stream through
                            // their using blocks.
                            return -1;
                        }
                    }
                }
                catch
                {
                    return -1;
                }

                return 0;
            }

            /// <summary>
            /// The last setting address that LoadSetting accepts. It starts at 29 and is replaced
            /// by the file's own value when that value is 16 or more. It persists on this instance
            /// from one call to the next.
            /// </summary>
            private byte readDataEndAddr = 29;
            /// <summary>
            /// Reads the whole file and rejects it on a wrong header, model code or checksum. It
            /// then fills only the settings whose bytes lie at or before the data-end address; the
            /// other properties keep their previous values, which LoadConfig sets to defaults.
            /// Returns 0 on success and -1 on any failure or exception.
            /// </summary>
            public int LoadSetting(string filePath_)
            {
                try
                {
                    using (FileStream fs = File.OpenRead(filePath_))
                    {
                        // The buffer is as long as the file. A file that ends before some field's
                        // last byte makes fieldBytes throw, which leads to -1.
                        byte[] dataBytes = new byte[fs.Length];
                        fs.Read(dataBytes, 0, dataBytes.Length);


                        // Copies one field out of the image by its table address and length.
                        Func<PARAM_ID, byte[]> fieldBytes = id =>
                        {
                            int addr = paramDatas[id].Addr;
                            int length = paramDatas[id].Length;

                            var buff = new byte[length];
                            Array.Copy(dataBytes, addr, buff, 0, length);
                            return buff;
                        };

                        // 各 読み込んだ値のアドレスを参照し 
                        // addr + len - 1 が readDataEndAddr 以下なら格納する
                        Func<PARAM_ID, bool> IsInDataRange = param_id =>
                        {
                            // For example, with readDataEndAddr at 20, PARKREC_END at address 20
                            // is read, but AUDIO_RECORD at 21 is not and keeps its previous value.
                            return ((paramDatas[param_id].Addr + paramDatas[param_id].Length - 1) <= readDataEndAddr);
                        };

                        // The first 4 bytes must decode as ASCII to exactly the header tag.
                        if (Encoding.ASCII.GetString(fieldBytes(PARAM_ID.HEADER)) != headerID)
                        {
                            return -1;
                        }

                        if (BitConverter.ToUInt16(fieldBytes(PARAM_ID.MODEL), 0) != modelID)
                        {
                            return -1;
                        }

                        // An end address below 16 would cover none of the settings, so such a
                        // value is ignored and the previous limit stays.
                        byte end_addr = fieldBytes(PARAM_ID.DATA_END_ADDR)[0];
                        if (end_addr >= 16)
                        {
                            readDataEndAddr = end_addr;
                        }

                        // A flag value of 255 at address 14 skips verification. Any other value
                        // requires the XOR of bytes 16 to the end of the file to equal byte 15.
                        // The sum runs to the file's length, so any bytes past 255 are included.
                        if (fieldBytes(PARAM_ID.NO_VERIFY_CHECKSUM)[0] != 255)
                        {
                            byte checkSum = fieldBytes(PARAM_ID.CHECKSUM)[0];

                            byte recheckSum = 0;    // チェックサムをいれなおす

                            int checkSumStartAddr = paramDatas[PARAM_ID.CHECKSUM].Addr + 1;
                            for (int i = checkSumStartAddr; i < dataBytes.Length; i++)
                            {
                                recheckSum ^= dataBytes[i];
                            }

                            if (recheckSum != checkSum)
                            {
                                return -1;
                            }
                        }

                        if (IsInDataRange(PARAM_ID.PARKREC_TIME))
                        {
                            ParkRecTime = fieldBytes(PARAM_ID.PARKREC_TIME)[0];
                        }
       
                        if (IsInDataRange(PARAM_ID.PARKREC_OVERWRITE))
                        {
                            ParkRecOverWrite = fieldBytes(PARAM_ID.PARKREC_OVERWRITE)[0];
                        }
                       
                        if (IsInDataRange(PARAM_ID.PARKREC_SENSIBILITY))
                        {
                            ParkRecSense = fieldBytes(PARAM_ID.PARKREC_SENSIBILITY)[0];
                        }
              
                        if (IsInDataRange(PARAM_ID.PARKREC_START))
                        {
                            ParkRecStart = fieldBytes(PARAM_ID.PARKREC_START)[0];
                        }
                 
                        if (IsInDataRange(PARAM_ID.PARKREC_END))
                        {
                            ParkRecEnd = fieldBytes(PARAM_ID.PARKREC_END)[0];
                        }
                     
                        if (IsInDataRange(PARAM_ID.AUDIO_RECORD))
                        {
                            RecordAudio = fieldBytes(PARAM_ID.AUDIO_RECORD)[0];
                        }
                     
                        if (IsInDataRange(PARAM_ID.EVENTREC_SENSIBILITY))
                        {
                            EventRecSense = fieldBytes(PARAM_ID.EVENTREC_SENSIBILITY)[0];
                        }
                     
                        if (IsInDataRange(PARAM_ID.MANUAL_OVERWRITE))
                        {
                            ManualOverWrite = fieldBytes(PARAM_ID.MANUAL_OVERWRITE)[0];
                        }
                     
                        if (IsInDataRange(PARAM_ID.EVENT_OVERWRITE))
                        {
                            EventOverWrite = fieldBytes(PARAM_ID.EVENT_OVERWRITE)[0];
                        }
                     
                        if (IsInDataRange(PARAM_ID.VIDEO_QUALITY))
                        {
                            VideoQuality = fieldBytes(PARAM_ID.VIDEO_QUALITY)[0];
                        }
                     
                        if (IsInDataRange(PARAM_ID.GUIDANCE_VOLUME))
                        {
                            GuidanceVolume = fieldBytes(PARAM_ID.GUIDANCE_VOLUME)[0];
                        }
                     
                        if (IsInDataRange(PARAM_ID.PLAYBACK_VOLUME))
                        {
                            PlayVolume = fieldBytes(PARAM_ID.PLAYBACK_VOLUME)[0];
                        }
                 
                        if (IsInDataRange(PARAM_ID.SYSTEM_CHILDLOCK))
                        {
                            ChildLock = fieldBytes(PARAM_ID.SYSTEM_CHILDLOCK)[0];
                        }

                        // Battery plus has no range check, so its byte at address 29 is taken even
                        // when the file's data-end address is lower.
                        BatteryPlus = fieldBytes(PARAM_ID.SYSTEM_BATTERYPLUS)[0];

                        // readDataEndAddr 適応外
                        Diagnostic = fieldBytes(PARAM_ID.RECORDER_DIAGNOSTIC);
                        // The 4 version bytes are decoded as ASCII with NUL padding removed, so a
                        // zero-filled field gives an empty string.
                        DrvVersion = Encoding.ASCII.GetString(fieldBytes(PARAM_ID.RECORDER_VERSION)).Replace("\0", string.Empty); 
                    }
                }
                catch
                {
                    return -1;
                }

                return 0;
            }

            // 自分から適当に探してくれってやつ
            public int Read(string baseDirectory_)
            {
                // Uses the same locations and order as the form: settings.old first, then
                // settings.bin.
                string fileLocation = Path.Combine(baseDirectory_, @".\SYSTEM");
                string filePath = Path.Combine(fileLocation, "settings.bin");
                string filePath_old = Path.Combine(fileLocation, "settings.old");

                int result;
                // If settings.old loads, result is 0 and settings.bin is not read; otherwise
                // result holds the outcome for settings.bin, 0 or -1. Both attempts load into this
                // same instance, so a readDataEndAddr set during the first attempt carries into
                // the second.
                if ((result = LoadSetting(filePath_old)) == 0 || (result = LoadSetting(filePath)) == 0)
                {
                    return result;
                }
                return result;
            }
        }
        #endregion
    }
}
