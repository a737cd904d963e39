/*
 * Checks the WPF player's PLAYLIST, its FileSelector helper and its MP4 box reader. PLAYLIST holds
 * three parallel lists, indexed 0, 1 and 2 for FRONT, REAR and IN. Add either fills one list or
 * appends one item to each list, and a true argument clears before adding. FileSelector turns a
 * set of paths, or the set at one playlist index, into an ordered list for a screen layout. It
 * drops missing or empty paths and falls back to another source when there is one screen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WPFPlayer;
using Xunit;
using static WPFPlayer.VideoPlayer;

namespace MPlayer.Tests.WPFPlayer
{
    public class PlaylistTests
    {
        [Theory]
        [InlineData(0, PLAYERSCREEN.FRONT)]
        [InlineData(1, PLAYERSCREEN.REAR)]
        [InlineData(2, PLAYERSCREEN.IN)]
        public void AddFillsTheTargetList(int target, PLAYERSCREEN source)
        {
            var playlist = new PLAYLIST();
            playlist.Add(target, new[] { "old.mp4" }, false);
            // true clears first, so old.mp4 is gone and the three lists together hold only the two
            // new items.
            playlist.Add(target, new[] { "a.mp4", "b.mp4" }, true);
            Assert.Equal(new[] { "a.mp4", "b.mp4" }, playlist.Items[target].Select(i => i.Path));
            Assert.All(playlist.Items[target], i => Assert.Equal(source, i.Source));
            Assert.Equal(2, playlist.Items.Sum(l => l.Count));
        }

        [Fact]
        public void AddOfOneSetKeepsTheListsAligned()
        {
            var playlist = new PLAYLIST();
            playlist.Add(new[] { "f1.mp4", "r1.mp4", "i1.mp4" }, false);
            // A one-path set pads the rear and IN lists with "" so that every list stays at length
            // 2, each padded item keeping its own list's source.
            playlist.Add(new[] { "f2.mp4" }, false);
            Assert.All(playlist.Items, l => Assert.Equal(2, l.Count));
            Assert.Equal(new[] { "f2.mp4", "", "" }, playlist.Items.Select(l => l[1].Path));
            Assert.Equal(new[] { PLAYERSCREEN.FRONT, PLAYERSCREEN.REAR, PLAYERSCREEN.IN }, playlist.Items.Select(l => l[1].Source).ToArray());
            playlist.Add(new[] { "f3.mp4" }, true);
            // true clears all lists before adding, leaving a single item in each.
            Assert.All(playlist.Items, l => Assert.Single(l));
        }

        [Fact]
        public void ItemRefusesALayout()
        {
            // FRONT_REAR is a layout, not a single list source, so ITEM throws.
            Assert.Throws<ArgumentOutOfRangeException>(() => new PLAYLIST.ITEM("a.mp4", PLAYERSCREEN.FRONT_REAR));
        }
    }

    public class FileSelectorTests
    {
        static string Missing => Path.Combine(TestVideos.Dir, "missing.mp4");

        static string[] Select(PLAYERSCREEN screen, params string[] files) =>
            Utils.FileSelector(files, screen).Select(i => i.Path).ToArray();

        [Fact]
        public void ThreeScreensFollowTheOrderAndDropMissingFiles()
        {
            string f = TestVideos.Front, r = TestVideos.Rear, i = TestVideos.Second;
            // The order follows the layout name: REAR_IN_FRONT gives r, i, f.
            Assert.Equal(new[] { r, i, f }, Select(PLAYERSCREEN.REAR_IN_FRONT, f, r, i));
            // The missing rear is dropped, and the remaining files keep the layout order.
            Assert.Equal(new[] { i, f }, Select(PLAYERSCREEN.IN_REAR_FRONT, f, Missing, i));
        }

        [Fact]
        public void TwoScreensMoveTheSecondUpWhenTheFirstIsMissing()
        {
            string f = TestVideos.Front, r = TestVideos.Rear;
            Assert.Equal(new[] { r, f }, Select(PLAYERSCREEN.REAR_FRONT, f, r, ""));
            // With the rear missing, only the front is left; the empty third path plays no part in
            // a two-screen layout.
            Assert.Equal(new[] { f }, Select(PLAYERSCREEN.REAR_FRONT, f, Missing, ""));
        }

        [Fact]
        public void OneScreenFallsBackToFrontThenRearThenIn()
        {
            string f = TestVideos.Front, r = TestVideos.Rear, i = TestVideos.Second;
            // IN with its file missing falls back to the front; FRONT with its file missing falls
            // back to the rear; REAR with both missing falls back to IN. When none exists, the
            // result is empty.
            Assert.Equal(new[] { f }, Select(PLAYERSCREEN.IN, f, r, Missing));
            Assert.Equal(new[] { r }, Select(PLAYERSCREEN.FRONT, Missing, r, i));
            Assert.Equal(new[] { i }, Select(PLAYERSCREEN.REAR, Missing, Missing, i));
            Assert.Empty(Select(PLAYERSCREEN.FRONT, Missing, "", Missing));
        }

        [Fact]
        public void SelectsFromAPlaylistIndex()
        {
            var playlist = new PLAYLIST();
            playlist.Add(new[] { Missing, Missing, Missing }, false);
            playlist.Add(new[] { TestVideos.Front, TestVideos.Rear, "" }, false);
            // Set 0 is all missing paths, so the result comes from set 1 alone, in REAR_FRONT
            // order.
            Assert.Equal(new[] { PLAYERSCREEN.REAR, PLAYERSCREEN.FRONT },
                Utils.FileSelector(playlist, 1, PLAYERSCREEN.REAR_FRONT).Select(item => item.Source).ToArray());
        }
    }

    public class WpfMp4BoxReadTests
    {
        [Fact]
        public void ReadsAMadeMp4()
        {
            var info = new MP4BoxRead(TestVideos.Rear);
            Assert.Equal(352, info.Width);
            Assert.Equal(288, info.Height);
            Assert.Equal(3, info.MediaLength, 1);
            Assert.Equal(25, info.FrameRate, 1);

            var version1 = new MP4BoxRead(TestVideos.Version1);
            Assert.Equal(new[] { 352, 288 }, new[] { version1.Width, version1.Height });

            // a media box with a 64-bit size field before moov is skipped whole
            byte[] largeMdat = Mp4Bytes.Box(1, "mdat", new byte[] { 0, 0, 0, 0, 0, 0, 0, 32 }, new byte[16]);
            var large = new MP4BoxRead(Mp4Bytes.Write("largemdat.mp4", Mp4Bytes.Ftyp, largeMdat, Mp4Bytes.Moov(TestVideos.Rear)));
            Assert.Equal(352, large.Width);
        }
    }
}
