/*
 * Draws a custom-painted button. Each paint renders into an off-screen bitmap the size of the
 * client area, clipped to a cached rounded region when a radius is set. It then draws the gradient
 * fill, an optional color-keyed image, the text and the selected border edges, and copies the
 * result to the screen in one step. A pressed flag, set on mouse down and cleared on mouse up,
 * works with Enabled to choose between the normal, pressed and disabled color sets. Plain property
 * setters do not repaint; only enabled, text and press changes call Invalidate.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace TORDERIA
{
    class Button : Control
    {
        /// <summary>
        /// Rounded clip region for the current size and radius; null means it must be rebuilt on
        /// next use.
        /// </summary>
        Region regCache;

        /// <summary>
        /// True between a mouse down and the following mouse up, and only set while PressedAllowed
        /// is true.
        /// </summary>
        bool bPressed;

        int iRoundingRadius;

        public Button()
        {
            // Set default properties
            SuspendLayout();
            // Default size is 72 by 20; ResumeLayout(false) restores layout without forcing an
            // immediate layout pass.
            Size = new Size(72, 20);
            ResumeLayout(false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rectangle = ClientRectangle;
            // Everything is drawn to this off-screen bitmap first and copied once at the end, so
            // the screen receives one finished image instead of each drawing step.
            Bitmap bitmap = new Bitmap(rectangle.Width, ClientRectangle.Height);
            Graphics graphics = Graphics.FromImage(bitmap);
            graphics.Clear(BackColor);

            // A radius of 0 skips clipping, so square buttons never build the region.
            if (RoundingRadius != 0)
                graphics.Clip = RoundedRegion;

            // Disabled colors take priority; while enabled, the pressed colors are used as long as
            // the button is held. BottomToTop, which is also the enum's default value, maps to a
            // vertical fill, and any other value maps to horizontal.
            if (DualFill)
                GradientFill.DualFill(graphics, rectangle, Enabled ? (bPressed && PressedAllowed ? PressedBackColor1 : BackColor1) : DisabledBackColor1, Enabled ? (bPressed ? PressedBackColor2 : BackColor2) : DisabledBackColor2, (FillDirection == GradientFillDirection.BottomToTop ? GradientFill.FillDirection.Vertical : GradientFill.FillDirection.Horizontal));
            else
                GradientFill.Fill(graphics, rectangle, Enabled ? (bPressed && PressedAllowed ? PressedBackColor1 : BackColor1) : DisabledBackColor1, Enabled ? (bPressed ? PressedBackColor2 : BackColor2) : DisabledBackColor2, (FillDirection == GradientFillDirection.BottomToTop ? GradientFill.FillDirection.Vertical : GradientFill.FillDirection.Horizontal));

            // Draw image (if available)
            if (Image != null)
            {
                ImageAttributes attributes = new ImageAttributes();
                // Pixels exactly matching ImageTransparentColor are left undrawn, so the fill
                // shows through them.
                attributes.SetColorKey(ImageTransparentColor, ImageTransparentColor);
                // Left places the image 4 pixels in, Right places it 4 pixels from the right edge,
                // and anything else centers it; it is always centered vertically. With Width 72,
                // Height 20 and a 16 by 16 image, x is 4, 52 or 28, and y is 2.
                graphics.DrawImage(this.Image, new Rectangle(ImageAlignment == HorizontalAlignment.Left ? 4 : ImageAlignment == HorizontalAlignment.Right ? Width - Image.Width - 4 : (Width - Image.Width) / 2, (Height - Image.Height) / 2, Image.Width, Image.Height), 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel, attributes);
                attributes.Dispose();
            }

            // Calculate text horizontal start x
            int iTextStartX = 4;
            // Left- and right-aligned text is pushed past the image, so a 16-pixel-wide image
            // raises the offset from 4 to 24.
            if (Image != null) iTextStartX += Image.Width + 4;
            // Measure text size
            SizeF textSize = graphics.MeasureString(Text, Font);
            // Draw text
            SolidBrush brush = new SolidBrush(Enabled ? (bPressed && PressedAllowed ? PressedForeColor : ForeColor) : DisabledForeColor);
            // Centered text ignores the image offset. With Width 72, text 30 wide and no image,
            // centered text starts at x 21, left-aligned at 4 and right-aligned at 38.
            graphics.DrawString(Text, Font, brush, TextAlignment == HorizontalAlignment.Center ? (Width - textSize.Width) / 2f : TextAlignment == HorizontalAlignment.Left ? iTextStartX : (Width - textSize.Width) - iTextStartX, (Height - textSize.Height) / 2f);
            brush.Dispose();

            // Draw border
            if (Borders != AnchorStyles.None && BorderThickness > 0)
            {
                // A transparent border color skips drawing entirely. BorderThickness only decides
                // whether borders are drawn; the pen is one pixel wide.
                if (BorderColor != Color.Transparent)
                {
                    Pen pen = new Pen(BorderColor);
                    // Each edge is drawn only if its flag is set in Borders, so any combination of
                    // sides can be shown.
                    if (((int)Borders & (int)AnchorStyles.Top) == (int)AnchorStyles.Top)
                        graphics.DrawLine(pen, 0, 0, ClientRectangle.Right, 0);
                    if (((int)Borders & (int)AnchorStyles.Bottom) == (int)AnchorStyles.Bottom)
                        graphics.DrawLine(pen, 0, ClientRectangle.Bottom - 1, ClientRectangle.Right, ClientRectangle.Bottom - 1);
                    if (((int)Borders & (int)AnchorStyles.Left) == (int)AnchorStyles.Left)
                        graphics.DrawLine(pen, 0, 0, 0, ClientRectangle.Bottom);
                    // Right and Bottom are one past the last column and row, so those lines are
                    // pulled in by 1 to stay visible.
                    if (((int)Borders & (int)AnchorStyles.Right) == (int)AnchorStyles.Right)
                        graphics.DrawLine(pen, ClientRectangle.Right - 1, 0, ClientRectangle.Right - 1, ClientRectangle.Bottom);
                    pen.Dispose();
                }
            }

            // Draw image
            e.Graphics.DrawImage(bitmap, 0, 0, this.ClientRectangle, GraphicsUnit.Pixel);

            graphics.Dispose();
            bitmap.Dispose();
        }

        #region "Properties"
        /// <summary>
        /// The same Region instance is returned on every paint until OnResize or the RoundingRadius
        /// setter clears it.
        /// </summary>
        public Region RoundedRegion
        {
            get
            {
                // Built lazily from the current size and radius, and cleared when either changes.
                if (regCache == null) regCache = Global.CreateRoundedRegion(ClientRectangle, RoundingRadius);
                return regCache;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            // The size changed, so the cached region no longer matches ClientRectangle.
            regCache = null;
            base.OnResize(e);
        }

        public GradientFillDirection FillDirection { get; set; }

        /// <summary>
        /// With a single member, the property defaults to BottomToTop, which paints a vertical
        /// fill.
        /// </summary>
        public enum GradientFillDirection { BottomToTop }

        public bool DualFill { get; set; }

        public Color BackColor1 { get; set; }

        public Color BackColor2 { get; set; }

        public Color DisabledBackColor1 { get; set; }

        public Color DisabledBackColor2 { get; set; }

        public Color DisabledForeColor { get; set; }

        public bool PressedAllowed { get; set; }

        public Color PressedBackColor1 { get; set; }

        public Color PressedBackColor2 { get; set; }

        public Color PressedForeColor { get; set; }

        /// <summary>
        /// Changing the radius drops the cached region but does not repaint by itself.
        /// </summary>
        public int RoundingRadius { get { return iRoundingRadius; } set { iRoundingRadius = value; regCache = null; } }

        public HorizontalAlignment TextAlignment { get; set; }

        [System.ComponentModel.DefaultValue((string)null)]
        public Image Image { get; set; }

        public HorizontalAlignment ImageAlignment { get; set; }

        public Color ImageTransparentColor { get; set; }

        public AnchorStyles Borders { get; set; }

        public Color BorderColor { get; set; }

        public int BorderThickness { get; set; }
        #endregion

        #region "Events"
        /// <summary>
        /// Left empty because OnPaint clears and fills the whole client area itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e) { }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Repaint so the disabled or normal color set takes effect.
            Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Repaint so the new text is drawn.
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Pressing does nothing unless PressedAllowed is set.
            base.OnMouseDown(e);
            if (PressedAllowed)
            {
                bPressed = true;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Releasing the mouse restores the normal colors when pressing is enabled.
            if (PressedAllowed)
            {
                bPressed = false;
                Invalidate();
            }
        }
        #endregion
    }

}
