using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Lanrenex.Classes
{
    /// <summary>
    /// Colour helpers for the animated tiles.
    /// </summary>
    public static class StorageBook
    {
        /// <summary>
        /// One step from current toward target in each channel, and target itself once every
        /// channel has arrived, so callers can stop on Equals(target).
        /// </summary>
        public static Color FadeColor(Color current, Color target)
        {
            if (current.ToArgb() == target.ToArgb())
                return target;

            return Color.FromArgb(FadeChannel(current.A, target.A), FadeChannel(current.R, target.R), FadeChannel(current.G, target.G), FadeChannel(current.B, target.B));
        }

        private static int FadeChannel(int current, int target)
        {
            return current + (target - current) / 8 + Math.Sign(target - current);
        }

        public static Image GradientImage(Rectangle rect, Color from, Color to)
        {
            Bitmap image = new Bitmap(Math.Max(1, rect.Width), Math.Max(1, rect.Height));
            Rectangle area = new Rectangle(0, 0, image.Width, image.Height);

            using (Graphics g = Graphics.FromImage(image))
            using (LinearGradientBrush brush = new LinearGradientBrush(area, from, to, LinearGradientMode.Horizontal))
            {
                g.FillRectangle(brush, area);
            }

            return image;
        }
    }
}
