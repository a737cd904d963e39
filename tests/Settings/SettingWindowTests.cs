/*
 * Checks the 256-byte settings file that SettingParam saves and loads, then the SettingWindow and
 * FakeTrackBar controls. Each file test saves Sample() into a fresh record folder that has a
 * SYSTEM subfolder, edits bytes of the saved file, and loads it into a new SettingParam. It then
 * checks the return code (0 or -1) and the fields. The window test keeps a MainForm open while the
 * window is built. On a folder without settings, it closes the message box from a UI timer, which
 * lets the window's constructor return.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MPlayer_FormVer;
using MPlayer_FormVer.ChildForms;
using MPlayer_FormVer.TrackBarCustom;
using Xunit;
using SettingParam = MPlayer_FormVer.ChildForms.SettingWindow.SettingParam;

namespace MPlayer.Tests.Settings
{
    public class SettingParamTests
    {
        static string NewFolder()
        {
            // A GUID-named folder per call keeps each test's saved files apart from every other
            // test's files.
            string folder = Path.Combine(TestVideos.Dir, "rec" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "SYSTEM"));
            return folder;
        }

        /// <summary>
        /// These values differ from the defaults the window shows without a file (30s, Standard,
        /// sense 3), so a load that fell back to the defaults would be visible.
        /// </summary>
        static SettingParam Sample() => new SettingParam
        {
            ParkRecTime = 1, ParkRecOverWrite = 0, ParkRecSense = 4, ParkRecStart = 3, ParkRecEnd = 2,
            RecordAudio = 0, EventRecSense = 1, ManualOverWrite = 0, EventOverWrite = 1, VideoQuality = 3,
            GuidanceVolume = 5, PlayVolume = 2, ChildLock = 1, BatteryPlus = 1,
            DrvVersion = "1.2", Diagnostic = Enumerable.Range(1, 32).Select(i => (byte)i).ToArray(),
        };

        /// <summary>
        /// The save must return 0 before the path is handed back, so any later failure comes from
        /// loading.
        /// </summary>
        static string Saved(SettingParam sp, string name = "settings.bin")
        {
            string path = Path.Combine(NewFolder(), "SYSTEM", name);
            Assert.Equal(0, sp.SaveSetting(path));
            return path;
        }

        [Fact]
        public void SaveThenLoadKeepsEveryFieldUnderAChecksum()
        {
            string path = Saved(Sample());
            byte[] bytes = File.ReadAllBytes(path);
            Assert.Equal(256, bytes.Length);
            Assert.Equal("SETD", System.Text.Encoding.ASCII.GetString(bytes, 0, 4));
            // Byte 15 must equal the XOR of bytes 16 to 255; for example, bytes 0x01 and 0x03
            // alone would give 0x02. Bytes 0 to 14 are not covered by it.
            Assert.Equal(bytes.Skip(16).Aggregate((byte)0, (x, b) => (byte)(x ^ b)), bytes[15]);

            var loaded = new SettingParam();
            Assert.Equal(0, loaded.LoadSetting(path));
            // Every public property is compared, so a newly added property must also round-trip. A
            // fresh Sample() is built for each comparison.
            foreach (var property in typeof(SettingParam).GetProperties())
            {
                Assert.Equal(property.GetValue(Sample()), property.GetValue(loaded));
            }
        }

        [Fact]
        public void AChangedByteFailsTheChecksumUnlessVerifyIsOff()
        {
            string path = Saved(Sample());
            byte[] bytes = File.ReadAllBytes(path);
            // Byte 200 lies inside the XOR range, so flipping one bit there breaks the checksum.
            bytes[200] ^= 0x40;
            File.WriteAllBytes(path, bytes);
            Assert.Equal(-1, new SettingParam().LoadSetting(path));

            bytes[14] = 255;
            File.WriteAllBytes(path, bytes);
            var loaded = new SettingParam();
            // With byte 14 set to 255, the same altered file loads, and VideoQuality still reads
            // 3.
            Assert.Equal(0, loaded.LoadSetting(path));
            Assert.Equal(3, loaded.VideoQuality);
        }

        [Fact]
        public void FieldsPastTheEndAddressKeepTheirValue()
        {
            string path = Saved(Sample());
            byte[] bytes = File.ReadAllBytes(path);
            bytes[13] = 20;   // the last field is PARKREC_END at 20
            bytes[14] = 255;
            File.WriteAllBytes(path, bytes);
            // These preset values differ from Sample's, so the values surviving the load shows
            // that fields beyond address 20 were not read, while ParkRecEnd was read.
            var loaded = new SettingParam { RecordAudio = 1, VideoQuality = 2, ChildLock = 0 };
            Assert.Equal(0, loaded.LoadSetting(path));
            Assert.Equal(2, loaded.ParkRecEnd);
            Assert.Equal(1, loaded.RecordAudio);
            Assert.Equal(2, loaded.VideoQuality);
            Assert.Equal(0, loaded.ChildLock);
            Assert.Equal(1, loaded.BatteryPlus);  // read whatever the end address says
        }

        [Theory]
        [InlineData(0, (byte)'X')]
        [InlineData(4, (byte)14)]
        public void AWrongHeaderOrModelIsRefused(int at, byte value)
        {
            string path = Saved(Sample());
            byte[] bytes = File.ReadAllBytes(path);
            bytes[at] = value;
            // Bytes 0 and 4 come before the checksummed range that starts at 16, and byte 14 is
            // 255 as in the test that loads a changed file, so the -1 comes from the header or
            // model check.
            bytes[14] = 255;
            File.WriteAllBytes(path, bytes);
            Assert.Equal(-1, new SettingParam().LoadSetting(path));
        }

        [Fact]
        public void ReadTakesTheOldFileFirst()
        {
            string folder = NewFolder();
            var sp = Sample();
            // Only settings.bin exists at this point, so Read loads it and sees VideoQuality 3.
            Assert.Equal(0, sp.SaveSetting(Path.Combine(folder, "SYSTEM", "settings.bin")));
            var read = new SettingParam();
            Assert.Equal(0, read.Read(folder));
            Assert.Equal(3, read.VideoQuality);

            sp.VideoQuality = 0;
            // Now settings.old sits beside settings.bin with VideoQuality 0, and Read returns 0,
            // so the .old file is taken when both exist.
            Assert.Equal(0, sp.SaveSetting(Path.Combine(folder, "SYSTEM", "settings.old")));
            read = new SettingParam();
            Assert.Equal(0, read.Read(folder));
            Assert.Equal(0, read.VideoQuality);

            Assert.Equal(-1, new SettingParam().Read(Path.Combine(TestVideos.Dir, "nowhere")));
        }

        [Fact]
        public void TheWindowShowsTheFileOrTheDefaults()
        {
            using (var main = new MainForm(new string[0]))
            {
                // Saved returns folder/SYSTEM/settings.bin, and two GetDirectoryName calls climb
                // back to the record folder that SettingWindow takes.
                string folder = Path.GetDirectoryName(Path.GetDirectoryName(Saved(Sample())));
                using (var window = new SettingWindow(folder))
                {
                    // Sample's ParkRecTime 1, VideoQuality 3 and ChildLock 1 show as 15s, Long and
                    // On. The trackbar holds the sense of 4, while its label reads one more, "5".
                    Assert.True(Find<RadioButton>(window, "radio_ParkRecTime_15s").Checked);
                    Assert.True(Find<RadioButton>(window, "radio_VideoQuality_Long").Checked);
                    Assert.True(Find<RadioButton>(window, "radio_ChildLock_On").Checked);
                    Assert.Equal(4, Find<FakeTrackBar>(window, "trackBar_ParkRecSense").Value);
                    Assert.Equal(5, Find<FakeTrackBar>(window, "trackBar_Guidance").Value);
                    Assert.Equal("5", Find<Label>(window, "label_ParkRecSenseValue").Text);
                }

                // no readable file: a message, then the defaults
                var closer = new Timer { Interval = 200 };
                bool closed = false;
                // This WinForms timer still ticks inside the message box's own message loop. It
                // finds the open box by its type name and closes it, which lets the window finish
                // construction.
                closer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        f.Close();
                        closed = true;
                    }
                };
                closer.Start();
                using (var window = new SettingWindow(NewFolder()))
                {
                    // Stopped at once so that it cannot close any later form.
                    closer.Stop();
                    Assert.True(closed);
                    Assert.True(Find<RadioButton>(window, "radio_ParkRecTime_30s").Checked);
                    Assert.True(Find<RadioButton>(window, "radio_VideoQuality_Standard").Checked);
                    Assert.Equal(3, Find<FakeTrackBar>(window, "trackBar_ParkRecSense").Value);
                }
            }
        }

        /// <summary>
        /// Searches every descendant; Single throws when no control, or more than one control, has
        /// the name.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();
    }

    public class FakeTrackBarTests
    {
        /// <summary>
        /// Exposes the protected mouse handlers so the test can press and drag at chosen x
        /// positions.
        /// </summary>
        class ClickableTrackBar : FakeTrackBar
        {
            public void Press(int x) => OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, 10, 0));
            public void Drag(int x, MouseButtons button) => OnMouseMove(new MouseEventArgs(button, 0, x, 10, 0));
        }

        [Fact]
        public void AClickOrDragMovesToTheNearestStep()
        {
            // A width of 119 with a 19 px thumb leaves a 100 px track starting 9 px in, split into
            // 4 steps of 25 px each.
            var bar = new ClickableTrackBar { Width = 119, ThumbSize = new System.Drawing.Size(19, 19), Maximum = 4 };
            int changes = 0;
            bar.ValueChanged += (s, e) => changes++;
            bar.Press(9 + 60);      // 60 of 100 px: nearest step 2
            Assert.Equal(2, bar.Value);
            // 90 of 100 px is 3.6 steps, which rounds to 4.
            bar.Drag(9 + 90, MouseButtons.Left);
            Assert.Equal(4, bar.Value);
            // A move with no button held leaves the value alone.
            bar.Drag(0, MouseButtons.None);
            Assert.Equal(4, bar.Value);
            // x 500 lies past the track and clamps to 4, the current value, so no ValueChanged
            // fires and only the two real changes are counted.
            bar.Press(500);
            Assert.Equal(4, bar.Value);
            Assert.Equal(2, changes);
            // 5 is above Maximum 4.
            Assert.Throws<ArgumentOutOfRangeException>(() => bar.Value = 5);
        }
    }
}
