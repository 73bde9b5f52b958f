/*
 * Custom-paints a panel frame with a header text that sits across the top border line, aligned
 * left, centred or right.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DRANOVIA
{
    /// <summary>
    /// Keretes panel, a bal felső (HeaderPosition szerinti) sarkában a HeaderText fejléccel.
    /// </summary>
    public class GroupBoxControl : Panel
    {
        public enum HeaderPositioning { Left, Center, Right }

        public Color BorderColor { get; set; } = Color.Gray;
        public Color GradientStartColor { get; set; }
        public Color GradientEndColor { get; set; }
        public bool HeaderBoxFill { get; set; }
        public Color HeaderColor { get; set; } = Color.LightCoral;
        public Font HeaderFont { get; set; }
        public Size HeaderMargin { get; set; }
        public HeaderPositioning HeaderPosition { get; set; }
        public string HeaderText { get; set; } = "";
        public Image Image { get; set; }
        public Point ImageLocation { get; set; }
        public bool IsInfoBox { get; set; }
        public bool ModernStyle { get; set; }

        public GroupBoxControl()
        {
            DoubleBuffered = true;
            // Full repaint on resize is needed because both the header position and the frame
            // depend on Width and Height.
            ResizeRedraw = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Font betu = HeaderFont ?? Font;
            Size meret = TextRenderer.MeasureText(HeaderText, betu);
            // Example: with Width 200 and a 60-pixel-wide text, x is 6 for Left, 70 for Center and
            // 134 for Right; HeaderMargin then shifts the box.
            int x = HeaderPosition == HeaderPositioning.Left ? 6 : HeaderPosition == HeaderPositioning.Center ? (Width - meret.Width) / 2 : Width - meret.Width - 6;
            Rectangle fejlec = new Rectangle(x + HeaderMargin.Width, HeaderMargin.Height, meret.Width, meret.Height);
            using (Pen toll = new Pen(BorderColor))
            {
                // The frame starts half a text height down, so its top edge runs through the
                // middle of the header.
                e.Graphics.DrawRectangle(toll, 0, meret.Height / 2, Width - 1, Height - meret.Height / 2 - 1);
            }
            using (Brush hatter = new SolidBrush(HeaderBoxFill ? HeaderColor : BackColor))
            {
                // Filling the header box, with BackColor unless HeaderBoxFill is set, blanks out
                // the frame line behind the text.
                e.Graphics.FillRectangle(hatter, fejlec);
            }
            if (Image != null)
            {
                // The image is drawn after the fill and before the text, so text overlaps an image
                // placed under it.
                e.Graphics.DrawImage(Image, ImageLocation);
            }
            TextRenderer.DrawText(e.Graphics, HeaderText, betu, fejlec, ForeColor);
        }
    }
}
