/*
 * Draws a vertical scroll thumb that both follows and drives the vertical scroll position of a
 * ScrollableControl. UpdateSize must run first: it binds the target control, sizes the thumb by
 * the visible share of the content and places it from the control's current value. Dragging then
 * moves the thumb under the cursor, clamps it inside the bar and maps its position back to a
 * scroll value on the bound control. Hover fades come from the thumb itself, and the light palette
 * is applied once when the control loads.
 */
namespace Lanrenex.Classes
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class RoundScrollBarH : UserControl
    {
        private IContainer components;
        public Color buttonNormalColor = Color.FromArgb(40, 40, 43);
        public Color buttonSelectedColor = Color.FromArgb(60, 60, 64);
        /// <summary>
        /// Bound target; it stays null until UpdateSize runs, and UpdateClientRect does nothing
        /// while it is null.
        /// </summary>
        private ScrollableControl lastControl;
        private int scrollValue;
        public RoundShapeInteractive scroller;
        private int nextScroll;
        /// <summary>
        /// Cursor offset inside the thumb at press time, so the same grab point stays under the
        /// mouse while dragging.
        /// </summary>
        private Point hookPoint;

        public RoundScrollBarH()
        {
            this.InitializeComponent();
        }

        public void CheckScrollPosition()
        {
        }

        /// <summary>
        /// Only switches to the light palette; the dark colors are already the field and designer
        /// defaults.
        /// </summary>
        public void CheckStyle()
        {
            if (Program.LightTheme)
            {
                this.SetWhiteStyle();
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
            this.scroller = new RoundShapeInteractive();
            this.SuspendLayout();
            this.scroller.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.scroller.BackColor = Color.FromArgb(40, 40, 43);
            this.scroller.BackColor2 = Color.Silver;
            this.scroller.ButtonBorderColor = Color.FromArgb(10, 10, 10);
            this.scroller.ButtonRoundRadius = 13;
            this.scroller.ButtonText = "";
            this.scroller.DefaultColor = Color.FromArgb(40, 40, 43);
            this.scroller.Location = new Point(0, 0x5d);
            this.scroller.Name = "scroller";
            this.scroller.Size = new Size(15, 0x141);
            this.scroller.TabIndex = 0;
            this.scroller.MouseDown += new MouseEventHandler(this.scroller_MouseDown);
            this.scroller.MouseEnter += new EventHandler(this.scroller_MouseEnter);
            this.scroller.MouseLeave += new EventHandler(this.scroller_MouseLeave);
            this.scroller.MouseMove += new MouseEventHandler(this.scroller_MouseMove);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.scroller);
            base.Name = "RoundScrollBarH";
            base.Size = new Size(0x10, 0x1ff);
            base.Load += new EventHandler(this.RoundScrollBarH_Load);
            this.ResumeLayout(false);
        }

        private void scroller_MouseEnter(object sender, EventArgs e)
        {
            this.scroller.FadeIn();
        }

        private void scroller_MouseLeave(object sender, EventArgs e)
        {
            this.scroller.FadeOut();
        }

        private void RoundScrollBarH_Load(object sender, EventArgs e)
        {
            this.CheckStyle();
        }

        private void scroller_MouseDown(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Left) && (sender == this.scroller))
            {
                this.hookPoint = this.scroller.PointToClient(Control.MousePosition);
            }
        }

        private void scroller_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Left) && (sender == this.scroller))
            {
                Point p = this.PointToClient(Control.MousePosition);
                // Mouse position in bar coordinates minus the grab offset gives the thumb's new
                // top edge.
                this.SetScrollerPosition(p.Y - this.hookPoint.Y);
                this.UpdateClientRect();
            }
        }

        /// <summary>
        /// Clamps Top to 0..Height - thumb height; with a 511 bar and a 255 thumb, Y = 300 would
        /// overhang, so Top becomes 256.
        /// </summary>
        private void SetScrollerPosition(int Y)
        {
            if (Y < 0)
            {
                this.scroller.Top = 0;
            }
            else if ((Y + this.scroller.Height) > base.Height)
            {
                this.scroller.Top = base.Height - this.scroller.Height;
            }
            else
            {
                this.scroller.Top = Y;
            }
        }

        public void SetBlackStyle()
        {
            this.BackColor = Color.FromArgb(40, 40, 43);
            this.buttonSelectedColor = Color.FromArgb(60, 60, 64);
            this.buttonNormalColor = Color.FromArgb(40, 40, 43);
        }

        public void SetWhiteStyle()
        {
            this.BackColor = Color.WhiteSmoke;
            this.buttonSelectedColor = Color.Gainsboro;
            this.buttonNormalColor = Color.WhiteSmoke;
            this.scroller.BackColor = Color.Gainsboro;
            this.scroller.BackColor2 = Color.Gainsboro;
            this.scroller.DefaultColor = Color.Gainsboro;
            this.scroller.ButtonBorderColor = Color.DimGray;
        }

        public void UpdateClientRect()
        {
            if (this.lastControl != null)
            {
                // Thumb travel is Height minus thumb height, so the ratio runs from 0 at the top
                // to 1 at the bottom. With a 511 bar, a 255 thumb and Top 128, it is 0.5, and
                // Maximum 1022 gives (1022 - 511) * 0.5 = 255.
                float positionRatio = ((float)this.scroller.Top) / ((float)(base.Height - this.scroller.Height));
                this.nextScroll = (int)((this.lastControl.VerticalScroll.Maximum - base.Height) * positionRatio);
                // FlowLayoutPanelEx scrolls through its own UpdateScroll; any other control has
                // VerticalScroll.Value set directly.
                if (this.lastControl is FlowLayoutPanelEx)
                {
                    ((FlowLayoutPanelEx)this.lastControl).UpdateScroll(this.nextScroll);
                }
                else
                {
                    this.lastControl.VerticalScroll.Value = this.nextScroll;
                }
            }
        }

        public void UpdateScrollPosition()
        {
        }

        public void UpdateSize(ScrollableControl control)
        {
            if (this.lastControl != control)
            {
                this.lastControl = control;
            }
            this.scroller.Visible = control.VerticalScroll.Visible;
            if (this.scroller.Visible)
            {
                // Thumb height is bar height times Height / Maximum, floored at 20 px; a 511 bar
                // with Maximum 1022 gives 255.
                int height = (int)(base.Height * (((float)base.Height) / ((float)control.VerticalScroll.Maximum)));
                height = Math.Max(20, height);
                this.scroller.Height = height;
                // Value 300 of 1022 on a 511 bar puts Top at 150.
                float valueRatio = ((float)control.VerticalScroll.Value) / ((float)control.VerticalScroll.Maximum);
                this.scrollValue = (int)(base.Height * valueRatio);
                this.scroller.Top = this.scrollValue;
            }
        }

        public void UpdateValue()
        {
        }
    }
}
