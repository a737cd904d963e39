using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MPlayer_FormVer;
using Xunit;

namespace MPlayer.Tests.Main
{
    public class GitInfoTests
    {
        [Fact]
        public void CommitIdIsTheHeadCommit()
        {
            var git = Process.Start(new ProcessStartInfo("git", "rev-parse HEAD")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = TestPaths.RepoRoot,
            });
            string head = git.StandardOutput.ReadToEnd().Trim();
            git.WaitForExit();
            Assert.Equal(40, head.Length);
            Assert.Equal(head, GitInfo.CommitId());
        }
    }

    /// <summary>HTTP server on 127.0.0.1 serving a fixed path; anything else is 404.</summary>
    sealed class LocalServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        public string Url { get; }

        public LocalServer(string path, string body)
        {
            int port = new Random().Next(20000, 40000);
            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch { return; }
                    byte[] data = Encoding.UTF8.GetBytes(body);
                    ctx.Response.StatusCode = ctx.Request.Url.AbsolutePath == "/" + path ? 200 : 404;
                    ctx.Response.OutputStream.Write(data, 0, data.Length);
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() => listener.Close();
    }

    public class WebAccessTests
    {
        [Fact]
        public void GetsBytesAndTextAndFailsOnNotFound()
        {
            using (var server = new LocalServer("data.txt", "ドラレコ data"))
            {
                Assert.True(WebAccess.GetDataFromUrl(server.Url + "data.txt", out byte[] data));
                Assert.Equal(Encoding.UTF8.GetBytes("ドラレコ data"), data);
                Assert.True(WebAccess.GetDataFromUrl(server.Url + "data.txt", out string text));
                Assert.Equal("ドラレコ data", text);

                Assert.False(WebAccess.GetDataFromUrl(server.Url + "missing.txt", out byte[] none));
                Assert.Null(none);
            }
        }
    }

    public class UrlCheckerTests
    {
        static (bool result, UrlChecker checker) Check(string body)
        {
            using (var server = new LocalServer("url.txt", body))
            {
                var checker = new UrlChecker();
                var done = new ManualResetEvent(false);
                bool result = false;
                checker.CheckCompleted += (s, e) => { result = (bool)e.Result; done.Set(); };
                checker.CheckUrl(server.Url + "url.txt");
                Assert.True(done.WaitOne(10000));
                return (result, checker);
            }
        }

        [Fact]
        public void TakesTheKeysAtTheLineStart()
        {
            var (result, checker) = Check("# API=ignored\r\nAPI=http://api.example/\r\nTILE=http://tile.example/{z}\r\nCOPYRIGHT=(c) map\r\n");
            Assert.True(result);
            Assert.Equal("http://api.example/", checker.ApiURL);
            Assert.Equal("http://tile.example/{z}", checker.TileURL);
            Assert.Equal("(c) map", checker.CopyrightText);
        }

        [Fact]
        public void FailsWithoutTile()
        {
            var (result, checker) = Check("API=http://api.example/\r\nCOPYRIGHT=x\r\n");
            Assert.False(result);
            Assert.Null(checker.TileURL);
        }
    }

    public class OriginalButtonTests
    {
        class PressableButton : OriginalButton
        {
            public void Down() => OnMouseDown(new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
            public void Up() => OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        [Fact]
        public void SwapsImagesOnStateAndMouse()
        {
            Image normal = new Bitmap(1, 1), pressed = new Bitmap(1, 1), disabled = new Bitmap(1, 1);
            Image normalBg = new Bitmap(1, 1), disabledBg = new Bitmap(1, 1);
            var button = new PressableButton
            {
                NormalImage = normal, PressedImage = pressed, DisabledImage = disabled,
                NormalBackGroundImage = normalBg, DisabledBackGroundImage = disabledBg,
            };
            button.Enabled = false;
            Assert.Same(disabled, button.Image);
            Assert.Same(disabledBg, button.BackgroundImage);
            button.Enabled = true;
            Assert.Same(normal, button.Image);
            Assert.Same(normalBg, button.BackgroundImage);
            button.Down();
            Assert.Same(pressed, button.Image);
            // no pressed background: the normal one stays
            Assert.Same(normalBg, button.BackgroundImage);
            button.Up();
            Assert.Same(normal, button.Image);
        }
    }

    public class DesignTests
    {
        [Fact]
        public void PointsBecomePixelsAt96Dpi()
        {
            Assert.Equal(12f, Design.Point2Pixel(9f));
            Assert.Equal(14f, Design.Point2Pixel(10.5f));
        }

        [Fact]
        public void ApplyFixFontReachesNestedControls()
        {
            var inner = new Label { Font = new Font(FontFamily.GenericSansSerif, 20, FontStyle.Bold) };
            var panel = new Panel();
            panel.Controls.Add(inner);
            var top = new Panel();
            top.Controls.Add(panel);
            Design.ApplyFixFont(top, 9f);
            foreach (var c in new Control[] { top, panel, inner })
            {
                Assert.Equal(12f, c.Font.Size);
                Assert.Equal(GraphicsUnit.Pixel, c.Font.Unit);
                Assert.Equal(FontStyle.Regular, c.Font.Style);
            }
        }
    }

    public class PrivateFontTests
    {
        [Fact]
        public void LoadsAFontFileOfTheMachine()
        {
            Assert.False(PrivateFont.AddPrivateFont("/nonexistent/font.ttf"));
            string ttf = Directory.GetFiles("/usr/share/fonts", "*.ttf", SearchOption.AllDirectories).First();
            Assert.True(PrivateFont.AddPrivateFont(ttf));
            Font font = PrivateFont.GetFont(0, 12f);
            Assert.NotNull(font);
            Assert.Equal(12f, font.Size);
        }
    }

    public class VideoStillListsTests
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static System.Collections.Generic.Dictionary<string, string> RearVideosOfADroppedList()
        {
            var lists = new MPlayer_FormVer.DataClass.VideoStillLists();
            lists.RearVideos.Add("REAR0001.MP4", "R");
            return lists.RearVideos;
        }

        [Fact]
        public void ACollectionKeptByACallerOutlivesItsOwner()
        {
            var rear = RearVideosOfADroppedList();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.Single(rear);
        }
    }
}
