using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MPlayer_FormVer;
using Xunit;
using static DsPlayer.VideoPlayer;

namespace MPlayer.Tests.Main
{
    public class SecretFeatureTests
    {
        /// <summary>Clicks an item whose handler shows a message box, and closes the box.</summary>
        static void ClickPastMessageBox(ToolStripItem item)
        {
            var closer = new Timer { Interval = 100 };
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList()) f.Close();
            };
            closer.Start();
            item.PerformClick();
            closer.Stop();
        }

        static ToolStripMenuItem Item(ToolStripDropDownItem parent, string text) =>
            parent.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == text);

        static ToolStripMenuItem Help(MainForm form) => form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "ヘルプ");

        /// <summary>Opens the item's drop-down, and those it stands in, on the shown form.</summary>
        static void Open(ToolStripMenuItem item)
        {
            if (item.OwnerItem is ToolStripMenuItem owner) Open(owner);
            item.ShowDropDown();
        }

        /// <summary>The main form with its secret menu opened by four clicks on the About item.</summary>
        static ToolStripMenuItem OpenSecret(MainForm form)
        {
            var help = Help(form);
            var about = Item(help, "バージョン情報");
            for (int i = 0; i < 3; i++)
            {
                ClickPastMessageBox(about);
                Assert.DoesNotContain(help.DropDownItems.OfType<ToolStripItem>(), item => item.Text == "Secret Feature");
            }
            ClickPastMessageBox(about);
            return Item(help, "Secret Feature");
        }

        [Fact]
        public void TheFourthAboutClickAddsTheMenuOnce()
        {
            using (var form = new MainForm(new string[0]))
            {
                var secret = OpenSecret(form);
                ClickPastMessageBox(Item(Help(form), "バージョン情報"));
                Assert.Single(Help(form).DropDownItems.OfType<ToolStripItem>(), item => item.Text == "Secret Feature");
                Assert.Equal(8, secret.DropDownItems.Count);
            }
        }

        [Fact]
        public void RendererItemsSetThePlayerAndTheSetting()
        {
            using (var form = new MainForm(new string[0]))
            {
                form.Show();
                var renderers = Item(OpenSecret(form), "ビデオレンダラの選択");
                var front = Item(renderers, "フロントカメラ");
                var rear = Item(renderers, "インカメラ");
                Item(front, "Video Renderer Legacy").PerformClick();
                Assert.Equal(3, form.Player.VRenderModeFront);
                Assert.Equal(3, form.Settings.VrenderFront);
                Item(rear, "Video Mixigin Renderer 7 (VMR7)").PerformClick();
                Assert.Equal(4, form.Player.VRenderModeRear);
                Assert.Equal(4, form.Settings.VrenderRear);

                form.Player.VRenderModeFront = 2;
                Open(front);
                Assert.Equal(new[] { "Video Renderer Default" }, front.DropDownItems.OfType<ToolStripMenuItem>().Where(i => i.Checked).Select(i => i.Text).ToArray());
                Help(form).HideDropDown();
            }
        }

        [Fact]
        public void SideBySideSwitchesTheLayoutAndTheButtons()
        {
            using (var form = new MainForm(new[] { TestVideos.Front, TestVideos.Rear }))
            {
                form.Show();
                Assert.True(Pump.Until(() => form.Player.PlayState == PLAYSTATE.PLAYING, 5));
                var secret = OpenSecret(form);
                var sideBySide = Item(secret, "動画をSide by Sideで再生する");
                var frontRear = form.Controls.Find("buttonFrontRear", true).Single();
                var pinP = form.Controls.Find("buttonPinP", true).Single();

                Open(secret);
                sideBySide.PerformClick();
                Assert.Equal(PLAYERSCREEN.SIDE_BY_SIDE, form.Player.PlayerScreen);
                Assert.Equal(1, form.Player.RearRatio);
                Assert.False(frontRear.Visible || pinP.Visible);

                Open(secret);
                Assert.True(sideBySide.Checked);
                sideBySide.PerformClick();
                Assert.Equal(PLAYERSCREEN.FRONT_REAR, form.Player.PlayerScreen);
                Assert.Equal(1d / 3d, form.Player.RearRatio);
                Assert.True(frontRear.Visible && pinP.Visible);
                Help(form).HideDropDown();
            }
        }

        [Fact]
        public void NumericItemsWriteTheSettings()
        {
            using (var form = new MainForm(new string[0]))
            {
                var secret = OpenSecret(form);
                var zoom = (NumericUpDown)((ToolStripControlHost)Item(secret, "地図最大倍率").DropDownItems[0]).Control;
                var debug = (NumericUpDown)((ToolStripControlHost)Item(secret, "デバッグ出力").DropDownItems[0]).Control;
                zoom.Value = 16;
                debug.Value = 2;
                Assert.Equal(16, form.Settings.MapMaxZoomLv);
                Assert.Equal(2, form.Settings.DebugOut);
                Assert.Throws<ArgumentOutOfRangeException>(() => zoom.Value = 19);
            }
        }

        [Fact]
        public void SettingsComeBackAfterASave()
        {
            string path = Path.Combine(TestVideos.Dir, "Settings.xml");
            var settings = new global::XmlParser.Settings
            {
                VrenderFront = 3, VrenderRear = 4, IndirectFileURL = "http://127.0.0.1/map", UpdUrl = "http://127.0.0.1/upd",
                MapMaxZoomLv = 15, DebugOut = 1, ShowZoomPosition = true,
            };
            settings.Save(path);
            var loaded = global::XmlParser.Settings.Load(path);
            foreach (var property in typeof(global::XmlParser.Settings).GetProperties())
            {
                Assert.Equal(property.GetValue(settings), property.GetValue(loaded));
            }
            Assert.Equal(18, global::XmlParser.Settings.Load(Path.Combine(TestVideos.Dir, "none.xml")).MapMaxZoomLv);
        }
    }
}
