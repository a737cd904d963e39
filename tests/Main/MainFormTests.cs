using System.Linq;
using System.Windows.Forms;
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
    }
}
