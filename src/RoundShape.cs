/*
 * Paints a rounded-rectangle face with an optional gradient highlight for the hasNew and hasUpdate
 * states. Each paint first covers the area with the parent's back color. It then draws either a
 * gradient-filled outline or a plain one-pixel border, fills the inset interior with BackColor and
 * centers Text on top. Outer and inner shapes come from the same rounded-path helper and differ
 * only in how far the client rectangle is inset. Derived controls animate the fill by changing
 * BackColor, and UpdateBorderAngle rotates the highlight gradient.
 */
namespace Lanrenex.Classes
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class RoundShape : UserControl
    {
        private IContainer components;
        private bool IsHighlighted;
        private bool IsPressed;
        private bool InInit;
        public bool hasUpdate;
        public bool hasNew;

        /// <summary>
        /// Gradient direction in degrees for the highlight fill; UpdateBorderAngle adds to it.
        /// </summary>
        public float angle = 45;

        public RoundShape()
        {
            this.InitializeComponent();
            // Replaces the size set in InitializeComponent.
            base.Size = new Size(100, 40);
            this.ButtonRoundRadius = 30;
            this.BackColor2 = Color.Silver;
            this.ButtonBorderColor = Color.Black;
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Traces four corner arcs clockwise from the top-left. Because d is the arc's bounding-box
        /// size, the visible corner radius is d / 2. The caller owns and disposes the returned
        /// path.
        /// </summary>
        public static GraphicsPath GetRoundedRectangle(Rectangle rect, int d)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddArc(rect.X, rect.Y, d, d, 180f, 90f);
            path.AddArc((rect.X + rect.Width) - d, rect.Y, d, d, 270f, 90f);
            path.AddArc((rect.X + rect.Width) - d, (rect.Y + rect.Height) - d, d, d, 0f, 90f);
            path.AddArc(rect.X, (rect.Y + rect.Height) - d, d, d, 90f, 90f);
            path.CloseFigure();
            return path;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            if (Parent != null)
            {
                // Painting the parent's color one pixel past the bounds hides what lies behind the
                // rounded corners.
                using (SolidBrush backColorBrush = new SolidBrush(Parent.BackColor))
                {
                    Rectangle clientRectangle = ClientRectangle;
                    clientRectangle.Inflate(1, 1);
                    e.Graphics.FillRectangle(backColorBrush, clientRectangle);
                }
            }

            if (hasUpdate || hasNew)
            {
                Color c1, c2;
                // hasNew takes precedence over hasUpdate when both are set, giving red tones
                // instead of orange.
                if (hasNew)
                {
                    c1 = Program.LightTheme ? Color.MistyRose : Color.FromArgb(48, 38, 38);
                    c2 = Program.LightTheme ? Color.Red : Color.FromArgb(255, 25, 10);
                }
                else
                {
                    c1 = Program.LightTheme ? Color.Khaki : Color.FromArgb(55, 35, 10);
                    c2 = Program.LightTheme ? Color.FromArgb(255, 120, 20) : Color.FromArgb(255, 100, 10);
                }
                // The whole outer path is filled here; the interior fill below covers all but its
                // rim, which remains as a colored border.
                using (Brush brush = new LinearGradientBrush(ClientRectangle, c1, c2, angle))
                using (GraphicsPath path = Path)
                {
                    e.Graphics.FillPath(brush, path);
                }
            }
            else
            {
                using (Pen pen = new Pen(ButtonBorderColor, 1f))
                using (GraphicsPath path = Path)
                {
                    e.Graphics.DrawPath(pen, path);
                }
            }

            // Both gradient ends are BackColor, so this is a solid fill.
            using (LinearGradientBrush backBrush = new LinearGradientBrush(ClientRectangle, this.BackColor, this.BackColor, LinearGradientMode.Vertical))
            using (GraphicsPath pathIn = PathIn)
            {
                e.Graphics.FillPath(backBrush, pathIn);
            }

            using (SolidBrush textBrush = new SolidBrush(this.ForeColor))
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                Rectangle clientRectangle = ClientRectangle;
                clientRectangle.Inflate(-1, -1);
                e.Graphics.DrawString(Text, Font, textBrush, clientRectangle, format);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = Color.FromArgb(35, 35, 38);
            this.Name = "RoundShape";
            this.Size = new Size(0x20d, 210);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Rotates the highlight gradient by ang degrees and repaints at once through Refresh, so
        /// repeated calls animate it.
        /// </summary>
        public void UpdateBorderAngle(float ang = 1f)
        {
            this.angle += ang;
            this.Invalidate();
            this.Refresh();
        }

        /// <summary>
        /// Adds a 4 px horizontal and 2 px vertical margin around the requested size.
        /// </summary>
        protected void UpdateSize(Size size)
        {
            base.Size = new Size(size.Width + 4, size.Height + 2);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // Adds WS_EX_TRANSPARENT to the window's extended style.
                createParams.ExStyle |= 0x20;
                return createParams;
            }
        }

        public Color BackColor2 { get; set; }

        public Color ButtonBorderColor { get; set; }

        public int ButtonRoundRadius { get; set; }

        public string ButtonText
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// Outer outline, inset 1 px so the 1 px pen stays inside the bounds; each get builds a new
        /// path that the caller disposes.
        /// </summary>
        protected GraphicsPath Path
        {
            get
            {
                Rectangle clientRectangle = ClientRectangle;
                clientRectangle.Inflate(-1, -1);
                return GetRoundedRectangle(clientRectangle, ButtonRoundRadius);
            }
        }

        protected GraphicsPath PathIn
        {
            get
            {
                // When highlighted, the interior sits 1 px inside the outer path, leaving a 1 px
                // gradient rim; otherwise it matches the outer path.
                if (hasUpdate || hasNew)
                {
                    Rectangle rect = ClientRectangle;
                    rect.Inflate(-2, -2);
                    return GetRoundedRectangle(rect, ButtonRoundRadius);
                }
                else
                {
                    Rectangle rect = ClientRectangle;
                    rect.Inflate(-1, -1);
                    return GetRoundedRectangle(rect, ButtonRoundRadius);
                }
            }
        }
    }
}
