/*
 * Builds Windows Forms fonts whose size is in pixels, converting point sizes at a fixed 96 pixels
 * per 72 points. The nested classes group the size constants used by each screen. ApplyFixFont
 * walks a control tree and gives each control a font of that size.
 */
using System.Drawing;

namespace MPlayer_FormVer
{
    public class Design
    {
        public static readonly float DEFAULT_LABEL_SIZE = 10;

        /// <summary>
        /// Recurses depth-first through every child control. Each control keeps its own font name,
        /// since the name is read from that control on each call, but any bold or italic style is
        /// replaced by Regular.
        /// </summary>
        public static void ApplyFixFont(System.Windows.Forms.Control parent, float size)
        {
            parent.Font = GetFont(parent.Font.Name, size);
            foreach (System.Windows.Forms.Control c in parent.Controls)
            {
                ApplyFixFont(c, size);
            }
        }

        /// <summary>
        /// Only the name is taken from the control's current font; its size and style are
        /// discarded.
        /// </summary>
        public static Font GetFont(System.Windows.Forms.Control cnt, float point)
        {
            return new Font(cnt.Font.Name, Point2Pixel(point), FontStyle.Regular, GraphicsUnit.Pixel);
        }

        public static Font GetFont(string fontName, float point)
        {
            return new Font(fontName, Point2Pixel(point), FontStyle.Regular, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// The size is already in pixels, so Point2Pixel is skipped.
        /// </summary>
        public static Font GetFontByPixel(string fontName, float pixel)
        {
            return new Font(fontName, pixel, FontStyle.Regular, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Fixed ratio regardless of the actual screen DPI. For example, 9 points gives 9 * 96 / 72
        /// = 12 pixels, and 10.5 gives 14.
        /// </summary>
        public static float Point2Pixel(float point)
        {
            return point * 96f / 72f;
        }

        public class MainForm
        {
            public static readonly float LABEL_SIZE = 9;
            public static readonly float STATUS_LABEL_SIZE = 8.25f;
            public static readonly float MENU_FONT_SIZE = 9.5f;
            public static readonly float CHART_LABEL_SIZE = 9.5f;
            public static readonly float CHART_AXIS_LABEL_SIZE = 8.5f;
        }
        public class PLAYLIST
        {
            public static readonly float TAB_FONT_SIZE = 11;
            public static readonly float LABEL_SIZE = 10f;
        }
        public class SETTING
        {
            public static readonly float TAB_FONT_SIZE = 10.5f;
            public static readonly float LABEL_SIZE = 10.5f;
            public static readonly float BUTTON_LABEL_SIZE = 10;
        }
        public class BACKUP
        {
            public static readonly float LABEL_SIZE = 10.5f;
            public static readonly float BUTTON_LABEL_SIZE = 10;
        }
        public class MAP
        {
            public static readonly float LATLON_LABEL_SIZE = 9f;
        }
    }
}
