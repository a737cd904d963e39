/*
 * Swaps the button's foreground and background images to follow its state. Enabling or disabling
 * picks the normal or disabled pair, mouse down picks the pressed pair, and mouse up restores the
 * normal pair.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MPlayer_FormVer
{
    /// <summary>
    /// 元スキンに近い面倒なボタン。
    /// </summary>
    public class OriginalButton:Button
    {
        /// <summary>
        /// A null slot makes the matching state change leave the current Image or BackgroundImage
        /// as it is. Setting a slot does not update the display; it takes effect only at the next
        /// state change.
        /// </summary>
        public Image NormalImage { get; set; } = null;
        public Image PressedImage { get; set; } = null;
        public Image DisabledImage { get; set; } = null;

        public Image NormalBackGroundImage { get; set; } = null;
        public Image PressedBackGroundImage { get; set; } = null;
        public Image DisabledBackGroundImage { get; set; } = null;

        /// <summary>
        /// Reports the button as focused whatever the real focus is, while ShowFocusCues stops the
        /// focus rectangle from being drawn.
        /// </summary>
        public override bool Focused => true;
        protected override bool ShowFocusCues => false;

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            if (this.Enabled)
            {
                if (NormalBackGroundImage != null)
                {
                    this.BackgroundImage = NormalBackGroundImage;
                }
                if (NormalImage != null)
                {
                    this.Image = NormalImage;
                }
            }
            else
            {
                if (DisabledBackGroundImage != null)
                {
                    this.BackgroundImage = DisabledBackGroundImage;
                }
                if (DisabledImage != null)
                {
                    this.Image = DisabledImage;
                }
            }

            // Images are swapped before the base call, so EnabledChanged handlers already see
            // them.
            base.OnEnabledChanged(e);
        }

        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs mevent)
        {
            // Any mouse button, not only the left one, shows the pressed images.
            if (PressedBackGroundImage != null)
            {
                this.BackgroundImage = PressedBackGroundImage;
            }
            if (PressedImage != null)
            {
                this.Image = PressedImage;
            }
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs mevent)
        {
            if (NormalBackGroundImage != null)
            {
                this.BackgroundImage = NormalBackGroundImage;
            }
            if (NormalImage != null)
            {
                this.Image = NormalImage;
            }
            base.OnMouseUp(mevent);
        }
    }
}
