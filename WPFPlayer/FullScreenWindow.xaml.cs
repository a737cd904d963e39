/*
 * Shows a borderless, topmost window with no taskbar entry that maximizes on a chosen screen and
 * paints a MediaElement through a VisualBrush. The video is scaled to cover the whole window, and
 * whatever overflows the edges is cropped. The Show overloads place the window on the target
 * bounds and then block in ShowDialog until it closes. Mouse clicks on the video and key presses
 * are passed on to the VideoPlayer given to the constructor, which may be null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.Windows.Media;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Input;
using System;

namespace WPFPlayer
{
    /// <summary>
    /// FullScreenWindow.xaml の相互作用ロジック
    /// </summary>

    public partial class FullScreenWindow : Window
    {
        private readonly VideoPlayer player;

        public double VideoAspect { get; set; } = 16.0 / 9.0;
        public FullScreenWindow(VideoPlayer player_=null)
        {
            InitializeComponent();
            player = player_;
            WindowStyle = WindowStyle.None;
            ShowInTaskbar = false;
            Topmost = true;


            PlayerGrid.Background = vBrush;

            Loaded += WindowLoaded;
            Closed += WindowClosed;
            SizeChanged += WindowSizeChanged;
            // Maximizing runs only after Show has moved the window onto the target bounds, so the
            // window maximizes on that screen.
            Loaded += (s, e) => this.WindowState = System.Windows.WindowState.Maximized;

        }

        public void Show(System.Windows.Forms.Screen screen)
        {
            Show(screen.Bounds);
        }


        public void Show(System.Drawing.Rectangle bounds)
        {
            WindowStartupLocation = WindowStartupLocation.Manual;
            Left = bounds.Left;
            Top = bounds.Top;
            Width = bounds.Width;
            Height = bounds.Height;
            ShowDialog();
        }

        System.Windows.Media.VisualBrush vBrush = new VisualBrush();
        /// <summary>
        /// The brush paints the element's rendering here without making the element a child of this
        /// window.
        /// </summary>
        public void SetVisual(System.Windows.Controls.MediaElement elm)
        {
            vBrush.Visual = elm;
            // A zero NaturalVideoHeight, as before the media has opened, would give an infinite
            // or NaN aspect, so the aspect then keeps its last value (16:9 at first).
            if (elm.NaturalVideoHeight > 0)
                VideoAspect = (double)elm.NaturalVideoWidth / elm.NaturalVideoHeight;

        }

        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
            // 画面のクリックで，一時停止する⇒ Mainで定義する
            PlayerGrid.MouseLeftButtonDown += WindowMouseLeftButtonDown;

            // キーボードのキーダウン
            KeyDown += WindowKeyDown;
        }

        private void WindowSizeChanged(object sender, SizeChangedEventArgs e)
        {
            double canvasWidth = this.RenderSize.Width;
            double canvasHeight = this.RenderSize.Height;

            // This is a cover fit: each side grows until the video at VideoAspect fills both
            // dimensions, and the negative margins centre the overflow. For example, 1920x1200 at
            // 16:9 gives width max(1920, 2133.3) = 2133.3 and height max(1200, 1080) = 1200, so
            // the margins are -106.7 left and right and 0 at top and bottom.
            double width = Math.Max(canvasWidth, canvasHeight * VideoAspect);
            double height = Math.Max(canvasHeight, canvasWidth / VideoAspect);
            PlayerGrid.Margin = new Thickness((canvasWidth - width) / 2, (canvasHeight - height) / 2, (canvasWidth - width) / 2, (canvasHeight - height) / 2);
        }

        private void WindowMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Trace.WriteLine("Raise MouseClick");
            player?.MouseClick?.Invoke(this, 0);
        }



        private void WindowKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {

            Trace.WriteLine("Raise KeyDown");
            player?.FullScreenKeyDown?.Invoke(this, e);  
        }


        private void WindowClosed(object sender, EventArgs e)
        {
            Console.WriteLine("FullWindowClosed");
        }

    }
}
