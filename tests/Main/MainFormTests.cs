using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MPlayer.Tests.Player;
using MPlayer_FormVer;
using Xunit;
using static DsPlayer.VideoPlayer;

namespace MPlayer.Tests.Main
{
    public class MainFormTests
    {
        static void Click(Form form, string name) => ((Button)form.Controls.Find(name, true).Single()).PerformClick();

        [Fact]
        public void PlaysTheCommandLineVideosAndItsButtonsDriveThePlayer()
        {
            using (var form = new MainForm(new[] { TestVideos.Front, TestVideos.Rear, TestVideos.Dir }))
            {
                form.Show();
                var player = form.Player;
                Assert.True(Pump.Until(() => player.PlayState == PLAYSTATE.PLAYING, 5));
                Assert.Equal(TestVideos.Dir, form.RecorderFolder);
                Assert.Equal(new[] { TestVideos.Front, TestVideos.Rear }, player.FilePath);
                Assert.True(Pump.Until(() => form.Controls.Find("labelStatus", true)[0].Text.Contains("/ 00:03.0"), 2));

                Click(form, "buttonFrontRear");
                Assert.Equal(PLAYERSCREEN.REAR_FRONT, player.PlayerScreen);
                Click(form, "buttonPinP");
                Assert.Equal(PLAYERSCREEN.REAR, player.PlayerScreen);
                Click(form, "buttonFrontRear");
                Assert.Equal(PLAYERSCREEN.FRONT, player.PlayerScreen);
                Click(form, "buttonPinP");
                Assert.Equal(PLAYERSCREEN.FRONT_REAR, player.PlayerScreen);

                Click(form, "buttonPlay");
                Assert.Equal(PLAYSTATE.PAUSED, player.GetState());
                Click(form, "buttonStop");
                Assert.Equal(PLAYSTATE.STOPPED, player.GetState());
                form.Close();
            }
        }

        [Fact]
        public void ADoubleClickOnThePictureOpensFullScreenOnceAfterTheGraphIsRebuilt()
        {
            using (var form = new MainForm(new[] { TestVideos.Front, TestVideos.Rear }))
            {
                form.Show();
                var player = form.Player;
                Assert.True(Pump.Until(() => player.PlayState == PLAYSTATE.PLAYING, 5));
                Click(form, "buttonPinP");
                var front = PlayerHost.Panels(player)[0];
                Cursor.Position = front.PointToScreen(new Point(front.Width / 2, front.Height / 2));

                int opened = 0;
                var closer = new Timer { Interval = 300 };
                closer.Tick += (s, e) =>
                {
                    var full = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "FullWindow" && f.Visible);
                    if (full == null) return;
                    opened++;
                    full.Close();
                };
                closer.Start();
                // the stand-in renderer hears the double click as its owner panel's event
                var onDoubleClick = typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic);
                onDoubleClick.Invoke(front, new object[] { EventArgs.Empty });
                // with no panel under the cursor (here the menu) there is nothing to show full screen
                Cursor.Position = form.PointToScreen(Point.Empty);
                onDoubleClick.Invoke(front, new object[] { EventArgs.Empty });
                closer.Stop();

                Assert.Equal(1, opened);
                Assert.False(player.FullScreen);
                form.Close();
            }
        }
    }
}
