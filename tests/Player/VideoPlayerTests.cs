/*
 * Runs VideoPlayer end to end on generated clips inside a real, shown form, checking playback
 * state, moving through a playlist, what happens at the end of a file under each repeat mode,
 * seeking, volume, screen layout and picture capture. PlayerHost builds the form, panel and
 * player. It loads paths into slot 0 (front) and slot 1 (rear), and it frees the player before it
 * disposes the form. Each test makes its own host, so no player state carries from one test to the
 * next. Waits go through Pump, which keeps the form's message loop running while a condition is
 * polled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DsPlayer;
using Xunit;
using static DsPlayer.VideoPlayer;

namespace MPlayer.Tests.Player
{
    /// <summary>The player in a host panel on a shown form, as MainForm creates it.</summary>
    sealed class PlayerHost : IDisposable
    {
        /// <summary>
        /// The 1000x720 client area, filled by Panel, is the size the layout test's expected bounds
        /// are computed from, so changing either size changes those numbers.
        /// </summary>
        public readonly Form Form = new Form { ClientSize = new Size(1000, 720) };
        public readonly Panel Panel = new Panel { Dock = DockStyle.Fill };
        public readonly VideoPlayer Player;
        /// <summary>
        /// Copied once from the player's list right after construction, so Screen indexes only the
        /// panels that existed at that moment.
        /// </summary>
        readonly Panel[] screens;

        public PlayerHost()
        {
            Form.Controls.Add(Panel);
            Form.Show();
            Player = new VideoPlayer(Panel, LogWriter.OUTPUT_DEST.NONE, TestVideos.Dir);
            // Reads the private "panels" field through reflection, so renaming that field or
            // changing its type from List<Panel> breaks every host.
            screens = Panels(Player).ToArray();
        }

        /// <summary>The panels a player lays out: front (0) and rear (1).</summary>
        public static List<Panel> Panels(VideoPlayer player) =>
            (List<Panel>)typeof(VideoPlayer).GetField("panels", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(player);

        /// <summary>The front (0) and rear (1) panels the player lays out.</summary>
        public Panel Screen(int index) => screens[index];

        /// <summary>
        /// The first path goes to slot 0 with true as the second argument, and an optional second
        /// path goes to slot 1 with false; any further paths are ignored.
        /// </summary>
        public void Load(params string[] frontThenRear)
        {
            Player.AddPlaylist(frontThenRear[0], true, 0);
            if (frontThenRear.Length > 1) Player.AddPlaylist(frontThenRear[1], false, 1);
        }

        public void Dispose()
        {
            // The player is freed while its host form still exists, and the form is disposed last.
            Player.Free();
            Form.Dispose();
        }
    }

    public class VideoPlayerTests
    {
        [Fact]
        public void PlaysFrontAndRearAndPauses()
        {
            using (var host = new PlayerHost())
            {
                var player = host.Player;
                host.Load(TestVideos.Front, TestVideos.Rear);
                player.Play(0);
                Assert.Equal(PLAYSTATE.PLAYING, player.PlayState);
                // The precision argument rounds both values to one decimal place, so a clip
                // reported at 2.96 s still passes as 3.
                Assert.Equal(3, player.MediaLength, 1);
                // FilePath lists the paths in slot order, front then rear.
                Assert.Equal(new List<string> { TestVideos.Front, TestVideos.Rear }, player.FilePath);
                Assert.True(Pump.Until(() => player.PlayPosition > 0.3, 3));
                // The reported size is the front clip's 320x240, not the rear's 352x288.
                Assert.Equal(new Size(320, 240), player.VideoSize());

                player.Pause();
                Assert.Equal(PLAYSTATE.PAUSED, player.GetState());
                double paused = player.PlayPosition;
                Pump.For(0.3);
                // After 0.3 s of pumping, the position must match the paused value to two
                // decimals, which shows the pause holds.
                Assert.Equal(paused, player.PlayPosition, 2);
                player.Play();
                // Play with no index must resume from the paused point rather than reopen the
                // list, so the position has to pass paused + 0.1.
                Assert.True(Pump.Until(() => player.PlayPosition > paused + 0.1, 3));
                player.Stop();
                Assert.Equal(PLAYSTATE.STOPPED, player.PlayState);
            }
        }

        [Fact]
        public void NextAndPrevMoveThroughTheList()
        {
            using (var host = new PlayerHost())
            {
                var player = host.Player;
                player.AddPlaylist(new List<string> { TestVideos.Front, TestVideos.Second }, true, 0);
                player.Play(0);
                player.Next();
                Assert.Equal(1, player.CurrentIndex);
                // A second Next at the last of two items leaves the index at 1 instead of wrapping
                // to 0.
                player.Next();
                Assert.Equal(1, player.CurrentIndex);
                // after the first second Prev restarts the file, within it goes back one
                player.PlayPosition = 2;
                player.Prev();
                Assert.Equal(1, player.CurrentIndex);
                // The first Prev only rewound the file to its start, so this Prev moves to index
                // 0, and playback carries on.
                player.Prev();
                Assert.Equal(0, player.CurrentIndex);
                Assert.Equal(PLAYSTATE.PLAYING, player.PlayState);
            }
        }

        /// <summary>
        /// Each row gives the repeat mode, the starting index, and the state and index expected
        /// once the 3 s clip ends. With two items, ALL stops on the last one and advances from the
        /// first; ALL_REPEAT wraps from 1 to 0; ONE_REPEAT replays index 1; ONE pauses on index 0.
        /// </summary>
        [Theory]
        [InlineData(REPEATMODE.ALL, 1, PLAYSTATE.STOPPED, 1)]
        [InlineData(REPEATMODE.ALL_REPEAT, 1, PLAYSTATE.PLAYING, 0)]
        [InlineData(REPEATMODE.ONE_REPEAT, 1, PLAYSTATE.PLAYING, 1)]
        [InlineData(REPEATMODE.ONE, 0, PLAYSTATE.PAUSED, 0)]
        [InlineData(REPEATMODE.ALL, 0, PLAYSTATE.PLAYING, 1)]
        public void EndOfFileFollowsTheRepeatMode(REPEATMODE mode, int start, PLAYSTATE state, int index)
        {
            using (var host = new PlayerHost())
            {
                var player = host.Player;
                player.AddPlaylist(new List<string> { TestVideos.Front, TestVideos.Second }, true, 0);
                player.Repeat = mode;
                // Starting 2.7 s into a 3 s clip leaves 0.3 s before the end.
                player.Play(start, 2.7);
                // Any sign that the end was handled ends the wait: playback no longer PLAYING, a
                // new index, or the position restarting below 2 s in the same file.
                Assert.True(Pump.Until(() => player.PlayState != PLAYSTATE.PLAYING || player.CurrentIndex != start || player.PlayPosition < 2), "the end was not reached");
                // A further 0.2 s lets the end handling finish before the state and index are
                // read.
                Pump.For(0.2);
                Assert.Equal(state, player.PlayState);
                Assert.Equal(index, player.CurrentIndex);
                // A position under 2 s shows that the next or repeated clip began from its start,
                // not from 2.7 s.
                if (state == PLAYSTATE.PLAYING) Assert.True(player.PlayPosition < 2);
            }
        }

        [Fact]
        public void SeekStaysInsideTheFileAndStepsByAFrame()
        {
            using (var host = new PlayerHost())
            {
                var player = host.Player;
                host.Load(TestVideos.Front);
                // pauseStart_ opens the clip paused at 1.0 s, so playback cannot move the
                // positions checked below.
                player.Play(0, 1.0, pauseStart_: true);
                Assert.Equal(PLAYSTATE.PAUSED, player.PlayState);
                player.PlayPosition = 10;
                // Asking for 10 s on a 3 s clip clamps to 3 - 0.05 = 2.95 s, compared to two
                // decimals.
                Assert.Equal(3 - 0.05, player.PlayPosition, 2);
                player.PlayPosition = -1;
                Assert.Equal(0, player.PlayPosition, 3);

                player.PlayPosition = 1.0;
                // One frame at 25 fps is 1/25 = 0.04 s, so Fwd moves from 1.00 to 1.04.
                player.Fwd();
                Assert.Equal(1.04, player.PlayPosition, 3);
                player.Fwd();
                // Two Fwd steps reach 1.08, and Bwd steps one frame back to 1.04.
                player.Bwd();
                Assert.Equal(1.04, player.PlayPosition, 3);
            }
        }

        [Fact]
        public void VolumeIsPercentOverDecibels()
        {
            using (var host = new PlayerHost())
            {
                var player = host.Player;
                // -6 dB at the start
                Assert.Equal(100 * Math.Pow(10, -6 / 20d), player.Volume, 6);
                player.Volume = 25;
                Assert.Equal(25, player.Volume, 6);
                player.Volume = 150;
                // 150 is above 100, so the setter ignores it and the volume stays at 25.
                Assert.Equal(25, player.Volume, 6);
                player.Volume = 0;
                Assert.Equal(0, player.Volume);
            }
        }

        [Fact]
        public void LaysOutTheInsetAndSideBySide()
        {
            using (var host = new PlayerHost())
            {
                var player = host.Player;
                host.Load(TestVideos.Front, TestVideos.Rear);
                player.Play(0);
                player.PlayerScreen = PLAYERSCREEN.FRONT_REAR;
                // In FRONT_REAR the front screen fills the whole 1000x720 panel.
                Assert.Equal(new Rectangle(0, 0, 1000, 720), host.Screen(0).Bounds);
                // a 1/3 inset at the top right of the 16:9 box (1000x562), 3 px in and down
                Assert.Equal(new Rectangle(664, 82, 333, 187), host.Screen(1).Bounds);
                Assert.True(host.Screen(1).Visible);

                player.PlayerScreen = PLAYERSCREEN.SIDE_BY_SIDE;
                // With RearRatio 1, the 1000 px width splits evenly into two 500 px screens, each
                // of full height.
                player.RearRatio = 1;
                Assert.Equal(new Rectangle(0, 0, 500, 720), host.Screen(0).Bounds);
                Assert.Equal(new Rectangle(500, 0, 500, 720), host.Screen(1).Bounds);
            }
        }

        [Fact]
        public void RearTakesSlotZeroWhenTheFrontIsMissing()
        {
            using (var host = new PlayerHost())
            {
                var player = host.Player;
                // The front path does not exist, so the rear moves into slot 0: it plays, the size
                // is its 352x288, screen 0 shows and screen 1 is hidden.
                host.Load(Path.Combine(TestVideos.Dir, "missing.mp4"), TestVideos.Rear);
                player.Play(0);
                Assert.Equal(PLAYSTATE.PLAYING, player.PlayState);
                Assert.Equal(new Size(352, 288), player.VideoSize());
                Assert.True(host.Screen(0).Visible);
                Assert.False(host.Screen(1).Visible);
            }
        }

        [Fact]
        public void AFileThatIsNotVideoDoesNotPlay()
        {
            using (var host = new PlayerHost())
            {
                var player = host.Player;
                host.Load(TestVideos.NotVideo);
                player.Play(0);
                // A text file with an .mp4 name must not reach PLAYING, and it reports a length of
                // 0.
                Assert.NotEqual(PLAYSTATE.PLAYING, player.PlayState);
                Assert.Equal(0, player.MediaLength);
            }
        }

        [Fact]
        public void GetPictureCropsAndMirrors()
        {
            using (var host = new PlayerHost())
            {
                var player = host.Player;
                host.Load(TestVideos.RedBlue);
                player.Play(0, 1.0, pauseStart_: true);
                player.Reversed = REVERSESCREEN.FRONT;
                // With the front mirrored and Multi at 2, the 320x240 clip is expected back at
                // half size, 160x120.
                player.Multi = 2;
                using (var picture = (Bitmap)player.GetPicture())
                {
                    Assert.Equal(new Size(160, 120), picture.Size);
                    // mirrored: blue on the left, red on the right
                    Color left = picture.GetPixel(20, 60), right = picture.GetPixel(140, 60);
                    // Points at x 20 and 140 sit well inside each half of the 160 px picture, away
                    // from the colour edge, and the loose thresholds allow for colour shift from
                    // encoding.
                    Assert.True(left.B > 200 && left.R < 60, "left " + left);
                    Assert.True(right.R > 200 && right.B < 60, "right " + right);
                }
            }
        }
    }
}
