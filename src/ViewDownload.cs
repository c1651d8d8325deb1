/*
 * A user control that shows a title and a description above a thin horizontal progress bar that it
 * paints itself. Min, Max and Value sit behind a shared mutex so other threads can set them. The
 * Min and Max setters repaint through RefreshAsync, which marshals onto the UI thread. The Value
 * setter only stores the number, so the bar moves on the next repaint. Mouse events on either
 * label are passed on to the control's own handlers, so a parent sees one surface.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace Lanrenex.Classes
{
    public partial class ViewDownload : UserControl
    {
        /// <summary>
        /// These fields hold the bar's range and position; the paint handler reads them directly,
        /// while the public properties go through the mutex.
        /// </summary>
        private int _Min = 0;
        private int _Max = 100;
        private int _Value = 0;
        private Color _StatusColor = Color.DodgerBlue;

        private Mutex PropertyProtection = new Mutex();

        /// <summary>
        /// Repaints from any thread: Invoke runs Refresh on the thread that owns the control and
        /// blocks until it returns. Nothing happens while the control has no parent or no parent
        /// form.
        /// </summary>
        public void RefreshAsync()
        {
            if (this.ParentForm != null && this.Parent != null)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.Refresh();
                });
            }
        }

        public string Title
        {
            get { return TitleLabel.Text; }
            set { TitleLabel.Text = value; }
        }

        public int Min
        {
            get
            {
                // Min, Max and Value share one mutex. The Min and Max setters also repaint, after
                // they release it.
                PropertyProtection.WaitOne();
                int r = _Min;
                PropertyProtection.ReleaseMutex();
                return r;
            }
            set
            {
                PropertyProtection.WaitOne();
                _Min = value;
                PropertyProtection.ReleaseMutex();
                this.RefreshAsync();
            }
        }

        public int Max
        {
            get
            {
                PropertyProtection.WaitOne();
                int r = _Max;
                PropertyProtection.ReleaseMutex();
                return r;
            }
            set
            {
                PropertyProtection.WaitOne();
                _Max = value;
                PropertyProtection.ReleaseMutex();
                this.RefreshAsync();
            }
        }

        public int Value
        {
            get
            {
                PropertyProtection.WaitOne();
                int r = _Value;
                PropertyProtection.ReleaseMutex();
                return r;
            }
            // Stores the new value without repainting, so callers that want the bar to move must
            // call RefreshAsync or Refresh afterwards.
            set
            {
                PropertyProtection.WaitOne();
                _Value = value;
                PropertyProtection.ReleaseMutex();
            }
        }

        public Color StatusColor
        {
            get
            {
                return this._StatusColor;
            }

            // Unlike Min and Max, this setter calls Refresh directly, so it has to be called on
            // the UI thread.
            set
            {
                this._StatusColor = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Clamps v into [l, r], testing the lower bound first; with l=0 and r=150, v=225 gives 150
        /// and v=-10 gives 0.
        /// </summary>
        private int MathBounds(int l, int v, int r)
        {
            if (v < l)
                v = l;
            if (v > r)
                v = r;
            return v;
        }

        public ViewDownload()
        {
            InitializeComponent();

            // Double buffering keeps the full repaints of the bar from flickering.
            this.DoubleBuffered = true;
        }

        private void ViewDownload_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // The 150-pixel track is centred horizontally and drawn 20 pixels below the middle: at
            // the designer size 446x87, x=223 and y=43, so it runs from (148, 63) to (298, 63).
            int x = this.Width / 2;
            int y = this.Height / 2;
            int s = 150; // Size straight
            int w = 6; // Width
            int yline = y + 20;
            int xline = x - s / 2;

            // The track colour is a gray built from the background's red channel scaled by 0.9;
            // for example, R=240 gives 216 in all three channels.
            Color LineColor = Color.FromArgb((int)(BackColor.R * 0.9), (int)(BackColor.R * 0.9), (int)(BackColor.R * 0.9));

            Pen linePen = new Pen(LineColor);
            Pen progressPen = new Pen(_StatusColor);

            linePen.Width = w;
            progressPen.Width = w;

            g.DrawLine(linePen, xline, yline, xline + s, yline);

            // The covered fraction of the range is scaled to the track length and then clamped:
            // Min 0, Max 100 and Value 50 give 0.5 and a 75-pixel fill, while Value 150 gives 225,
            // which is clamped to 150.
            double ratio = (double)(_Value - _Min) / (_Max - _Min);
            int prog = MathBounds(0, (int)(s * ratio), s);
            g.DrawLine(progressPen, xline, yline, xline + prog, yline);
            // Both pens are created on each paint and disposed here, after both lines are drawn.
            linePen.Dispose();
            progressPen.Dispose();
        }

        /// <summary>
        /// Releases the caller's mouse capture, then passes a message addressed to this control's
        /// handle through its own WndProc.
        /// </summary>
        private void MoveForm(Control caller)
        {
            caller.Capture = false;

            Message m = Message.Create(this.Handle, 0xA1, new IntPtr(0x2), IntPtr.Zero);
            this.WndProc(ref m);
        }

        private void topBar_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// TitleLabel and Description share these handlers, which raise each event again on the
        /// control itself, so subscribers to the control get events from both labels.
        /// </summary>
        private void TitleLabel_MouseDown(object sender, MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }

        private void TitleLabel_MouseEnter(object sender, EventArgs e)
        {
            this.OnMouseEnter(e);
        }

        private void TitleLabel_MouseLeave(object sender, EventArgs e)
        {
            this.OnMouseLeave(e);
        }

        private void TitleLabel_Click(object sender, EventArgs e)
        {
            this.OnMouseClick((MouseEventArgs)e);
        }

        private void TitleLabel_DoubleClick(object sender, EventArgs e)
        {
            this.OnMouseDoubleClick((MouseEventArgs)e);
        }

        public System.Windows.Forms.Label TitleLabel;
        public System.Windows.Forms.Label Description;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The mutex is disposed only on explicit disposal, after the designer components.
            if (disposing)
                PropertyProtection.Dispose();
            base.Dispose(disposing);
        }
    }
}
