/*
 * Draws a tile control with a rounded or square border that reacts to hover, press and two status
 * flags. The mouse overrides set hover and pressed and invalidate. OnPaint then picks the fill
 * colour from the theme and hover state, calls Building to choose the side-bar width and fade
 * colour, and draws the outline, fill, inset border and either a highlight band or two side bars.
 * FadeTimer_Tick widens the band step by step. ExtendTimer_Tick moves FadeColor, the fill and
 * ButtonBorderColor toward targets through StorageBook.FadeColor. The state these methods share is
 * hover, hasUpdate, hasNew, setBorder, FadeColor and the AngleExtended pair.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Lanrenex.Classes
{
    public partial class RoundShapeInteractive : RoundShape
    {
        /// <summary>
        /// Border pen width in pixels. The setter keeps it between 0 and the tile width minus 2,
        /// and OnPaint insets the border rectangle by half of it.
        /// </summary>
        int _BorderSize = 3;
        /// <summary>
        /// Corner radius passed to GetRoundedRectangle. OnPaint takes the rounded branch only when
        /// this is above zero; otherwise it draws plain rectangles and sets a rectangular Region.
        /// </summary>
        int _BorderRound = 4;
        Color _BackColor2 = Color.FromArgb(45, 45, 48);
        Color _ButtonBorderColor = Color.Transparent;
        /// <summary>
        /// Fill colour of the surface. OnPaint overwrites it on each paint with the hover or normal
        /// colour for the theme, and SetColor writes it during the ExtendTimer fade.
        /// </summary>
        public Color BackColor2
        {
            get { return _BackColor2; }
            set
            {
                // OnPaint sets this on every paint, so repainting only on a change keeps the tile
                // from repainting itself without end.
                if (_BackColor2 == value)
                    return;
                _BackColor2 = value;
                Invalidate();
            }
        }
        public Color ButtonBorderColor
        {
            get
            {
                return _ButtonBorderColor;
            }
            set
            {
                // Repaints on every assignment, with no equality check, so each tick that calls
                // SetBorderColor causes a repaint. OnPaint uses this colour for both the border
                // pen and the side bars.
                _ButtonBorderColor = value;
                Invalidate();
            }
        }
        public int BorderSize
        {
            get { return _BorderSize; }
            set
            {
                // Negative widths become 0, and a width at or beyond the tile width becomes Width
                // - 2. On a 520-pixel tile, setting 600 stores 518 and setting -4 stores 0.
                if (value < 0)
                    value = 0;
                else if (value >= base.Width)
                    value = base.Width - 2;
                _BorderSize = value;
                Invalidate();
            }
        }
        public int BorderRound
        {
            get { return _BorderRound; }
            set
            {
                // Stored as given. Zero or a negative radius selects the square drawing branch in
                // OnPaint.
                _BorderRound = value;
                Invalidate();
            }
        }
        /// <summary>
        /// hover and pressed follow the mouse overrides below. hasUpdate and hasNew are set by the
        /// derived tile's status timer. They choose which branch Building and ExtendTimer_Tick
        /// take, and hasUpdate is checked first.
        /// </summary>
        protected bool hover = false,pressed=false,hasUpdate=false,hasNew=false;
        private void RoundShapeInteractive_Load(object sender, EventArgs e)
        {

        }
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            // Only the left button marks the tile pressed, while OnMouseUp clears the flag for any
            // button. OnPaint runs Building only while hover and pressed differ, so holding the
            // left button inside the tile pauses those updates until release.
            if (mevent.Button == MouseButtons.Left)
            {
                pressed = true;
                Invalidate();
            }
            
        }
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            pressed = false;
            Invalidate();
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Each enter or leave invalidates so that OnPaint switches between the hover and
            // normal fill colours at once.
            hover = true;
            Invalidate();
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hover = false;
            Invalidate();
        }
        /// <summary>
        /// Only the Bottom value changes drawing here: it puts an arrow end cap on the border pen
        /// of the square branch.
        /// </summary>
        ButtonBorderStyle Style = ButtonBorderStyle.Solid;

        /// <summary>
        /// FadeTimer_Tick and ExtendTimer_Tick are the Tick handlers for these timers. OnPaint
        /// reads FadeTimer.Enabled to decide whether to draw the highlight band.
        /// </summary>
        Timer FadeTimer = new Timer(),
            ExtendTimer = new Timer();
        /// <summary>
        /// Horizontal extent of the highlight band. FadeTimer_Tick uses only X and Width, growing
        /// the band outward around its start and resetting it to empty when it finishes.
        /// </summary>
        Rectangle FadeBorder = new Rectangle(0, 0, 0, 0);
        private void FadeTimer_Tick(object sender, EventArgs e)
        {
            // The band grows by 25 pixels on each side per tick while its width plus 35 is below
            // the tile width. On a 520-pixel tile the width goes 0, 50, … 500 over ten ticks, and
            // the eleventh tick (500 + 35 >= 520) stops the timer.
            if (FadeBorder.Width + 35 < base.Width)
            {
                FadeBorder.X -= 25;
                FadeBorder.Width += 50;
            }
            else
            {
                // The timer is stopped before the rectangle is cleared. The final Invalidate
                // therefore paints without the band, because OnPaint draws the band only while
                // FadeTimer is enabled.
                FadeTimer.Enabled = false;
                FadeBorder = new Rectangle(0, 0, 0, 0);
            }
            base.Invalidate();
        }
        void SetFadeColor(Color color)
        {
            FadeColor = color;
        }
        /// <summary>
        /// Steps the colours one increment per tick. In the update and new states it works in two
        /// phases. While setBorder is true, the fill fades toward the hover or normal target. Once
        /// it arrives, the border colour fades instead: toward transparent when hovered, or toward
        /// a state colour when not. With neither flag set, it only fades the fill.
        /// </summary>
        private void ExtendTimer_Tick(object sender, EventArgs e)
        {
            if(hasUpdate)
            {
                // c is the hover target and d the normal one. In the dark theme both are the
                // control's BackColor, so only the light theme has distinct targets.
                Color c = Program.LightTheme ? Color.GhostWhite : this.BackColor,
                    d = Program.LightTheme ? Color.Gainsboro : this.BackColor;
                if (setBorder)
                {
                    SetColor(FadeColor = StorageBook.FadeColor(FadeColor, hover ? c : d));
                    // Arriving at the target ends the fill phase. FadeColor is reset to the border
                    // colour with zero alpha and setBorder is cleared, so the next tick takes the
                    // border branch. Building sets setBorder again for the update state.
                    if (FadeColor.Equals(hover ? c : d))
                    {
                        FadeColor = Color.FromArgb(0, ButtonBorderColor.R, ButtonBorderColor.G, ButtonBorderColor.B);
                        setBorder = false;
                    }
                }
                else
                {
                    // When not hovered, the border moves toward a fixed update colour, with one
                    // value for the light theme and one for the dark. FadeColor then follows the
                    // border colour with alpha 0.
                    SetBorderColor(StorageBook.FadeColor(ButtonBorderColor, hover ? Color.Transparent : Color.FromArgb(Program.LightTheme ? 5 : 80, Program.LightTheme ? 185 : 80, Program.LightTheme ? 92 : 80)));
                    FadeColor = Color.FromArgb(0, ButtonBorderColor.R, ButtonBorderColor.G, ButtonBorderColor.B);
                }
            }
            else if(hasNew)
            {
                Color c = Program.LightTheme ? Color.GhostWhite : this.BackColor,
                   d = Program.LightTheme ? Color.Gainsboro : this.BackColor;
                if (setBorder)
                {
                    SetColor(FadeColor = StorageBook.FadeColor(FadeColor, hover ? c : d));
                    if (FadeColor.Equals(hover ? c : d))
                    {
                        FadeColor = Color.FromArgb(0, ButtonBorderColor.R, ButtonBorderColor.G, ButtonBorderColor.B);
                        setBorder = false;
                    }
                }
                else
                {
                    // Same two-phase scheme as the update branch, but the unhovered border target
                    // is the new-item colour.
                    SetBorderColor(StorageBook.FadeColor(ButtonBorderColor, hover? Color.Transparent : Color.FromArgb(Program.LightTheme ? 130 : 80, Program.LightTheme ? 160 : 80, Program.LightTheme ? 200 : 80)));
                    FadeColor = Color.FromArgb(0, ButtonBorderColor.R, ButtonBorderColor.G, ButtonBorderColor.B);
                }
            }
            else
            {
                Color c = Program.LightTheme? Color.GhostWhite : this.BackColor,
                    d = Program.LightTheme? Color.Gainsboro : this.BackColor;
                SetColor(StorageBook.FadeColor(FadeColor, hover ? c : d));
            }
        }
        /// <summary>
        /// OnPaint subscribes this handler to the parent's BackColorChanged. The outline drawn in
        /// the parent's colour is then repainted whenever that colour changes.
        /// </summary>
        private void Container_BackColorChanged(object sender, EventArgs e)
        {
            Invalidate();
        }
        void SetBorderColor(Color color)
        {
            ButtonBorderColor = color;
        }
        /// <summary>
        /// Writes the fill and DefaultColor together so the two stay equal.
        /// </summary>
        void SetColor(Color color)
        {
            BackColor2 = color;
            DefaultColor = color;
        }
        /// <summary>
        /// Colour of the highlight band, and the value ExtendTimer_Tick steps during the fill
        /// phase. It starts fully transparent.
        /// </summary>
        Color FadeColor = Color.FromArgb(0, 0, 0, 0);
        /// <summary>
        /// Side-bar pen width, and the bar inset while hovered. OnPaint draws the bars only when
        /// this differs from 1.0 by more than 0.1, so 1.0 means no bars.
        /// </summary>
        public float AngleExtended = 9.0f;
        public float AngleExtendedReverse = 1.0f;
        /// <summary>
        /// The reverse value is 9.5 minus the angle and serves as the bar inset when not hovered.
        /// For example, 1.0 gives 8.5, 2.5 gives 7.0 and 3.0 gives 6.5.
        /// </summary>
        public void UpdateBorderAngle(float angle)
        {
            AngleExtended = angle;
            AngleExtendedReverse = 9f - angle + 0.5f;
        }
        /// <summary>
        /// setBorder selects the fill phase of ExtendTimer_Tick. lastTime throttles the update
        /// branch of Building.
        /// </summary>
        bool setBorder = false;
        System.DateTime lastTime = DateTime.Now;
        /// <summary>
        /// Called from OnPaint while hover and pressed differ. It picks the bar width and the fade
        /// colour. The update state restarts the fill phase with width 1.0, the new state uses
        /// width 3.0 with the fill phase off, and the plain state uses 1.0. The fade colour is a
        /// fixed grey when hovered and the theme's normal fill when not.
        /// </summary>
        private void Building()
        {
            
            if(hover)
            {
                if(hasUpdate)
                {
                    // Paints closer together than 50 ms change nothing in this branch. A burst of
                    // repaints therefore restarts the fill phase at most once per 50 ms.
                    if((DateTime.Now - lastTime).TotalMilliseconds > 50)
                    {
                        setBorder = true;
                        lastTime = DateTime.Now;
                        UpdateBorderAngle(1.0f);
                        SetFadeColor(Color.FromArgb(60, 60, 64));
                    }
                }
                else if (hasNew)
                {
                    setBorder = false;
                    UpdateBorderAngle(3.0f);
                    SetFadeColor(Color.FromArgb(60, 60, 64));
                }
                else
                {
                    UpdateBorderAngle(1.0f);
                    SetFadeColor(Color.FromArgb(60, 60, 64));
                }
            }
            else
            {
                if (hasUpdate)
                {
                    if ((DateTime.Now - lastTime).TotalMilliseconds > 50)
                    {
                        setBorder = true;
                        lastTime = DateTime.Now;
                        UpdateBorderAngle(1.0f);
                        SetFadeColor(Program.LightTheme ? Color.GhostWhite : Color.FromArgb(45, 45, 48));
                    }
                }
                else if (hasNew)
                {
                    setBorder = false;
                    UpdateBorderAngle(3.0f);
                    SetFadeColor(Program.LightTheme ? Color.GhostWhite : Color.FromArgb(45, 45, 48));
                }
                else
                {
                    UpdateBorderAngle(1.0f);
                    SetFadeColor(Program.LightTheme ? Color.GhostWhite : Color.FromArgb(45, 45, 48));
                }
            }
        }
        /// <summary>
        /// Recomputes the fill from the theme and hover state on every paint, then runs Building.
        /// It draws the outline in the parent's colour, the fill and the inset border, followed by
        /// the highlight band or the side bars. The rounded branch also sets Region to the rounded
        /// path, so the corners outside it are not part of the control.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            // Under Mono a tile that "Delete item" took out of its panel still gets the paint that
            // the panel's Refresh queued; it has no parent colour to paint with.
            if (Parent == null)
                return;
            if (hover)
            {
                if (!Program.LightTheme)
                {
                    DefaultColor = Color.FromArgb(40, 40, 43);
                    BackColor2 = Color.FromArgb(40, 40, 43);
                }
                else
                {
                    DefaultColor = Color.Gainsboro;
                    BackColor2 = Color.Gainsboro;
                }
            }
            else
            {
                if (!Program.LightTheme)
                {
                    DefaultColor = Color.FromArgb(45, 45, 48);
                    BackColor2 = Color.FromArgb(45, 45, 48);
                }
                else
                {
                    DefaultColor = Color.GhostWhite;
                    BackColor2 = Color.GhostWhite;
                }
            }
            try
            {
                // Building runs only when exactly one of hover and pressed is set. Any exception
                // it throws is swallowed so that painting continues.
                if(hover != pressed)
                    Building();
            }
            catch { }
            base.OnPaint(pevent);
            Graphics graph = pevent.Graphics;
            graph.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle rectSurface = new Rectangle(new Point(0, 0), this.Size);
            // With BorderSize 3 on a 520x115 tile, the border rectangle starts at (1,1) and
            // measures 517x112. PenAlignment.Inset keeps the pen stroke inside it.
            Rectangle rectBorder = new Rectangle(new Point(BorderSize / 2, BorderSize / 2), new Size(this.Width - BorderSize, this.Height - BorderSize));
            // The outline in the parent's colour is 2 pixels wide when the border is 0, and
            // otherwise as wide as the border.
            int smoothSize = 2;
            if (BorderSize > 0)
                smoothSize = BorderSize;
            using (Pen penSurface = new Pen(this.Parent.BackColor, smoothSize))
            {
                using (Pen penBorder = new Pen(ButtonBorderColor, BorderSize))
                {
                    penBorder.Alignment = PenAlignment.Inset;
                    AdjustableArrowCap bigArrow = new AdjustableArrowCap(4f, 4.0f);
                    if(Style == ButtonBorderStyle.Bottom)
                    {
                        penBorder.CustomEndCap = bigArrow;
                    }
                    Brush backColor2Brush = new SolidBrush(BackColor2);
                    if (BorderRound > 0)
                    {
                        using (GraphicsPath pathSurface = GetRoundedRectangle(rectSurface, BorderRound))
                        using (GraphicsPath pathBorder = GetRoundedRectangle(rectBorder, BorderRound))
                        using (Pen penSurface2 = new Pen(this.Parent.BackColor, smoothSize))
                        using (Pen penBorder2 = new Pen(ButtonBorderColor, BorderSize))
                        {
                            penBorder2.Alignment = PenAlignment.Inset;
                            // Region follows the rounded surface path, so the area outside the
                            // rounded corners falls outside the control.
                            this.Region = new Region(pathSurface);
                            graph.DrawPath(penSurface2, pathSurface);
                            // With BorderSize 0 this method leaves the surface unfilled.
                            if (BorderSize >= 1)
                                graph.FillPath(backColor2Brush, pathSurface);
                            graph.DrawPath(penBorder2, pathBorder);

                            // In the rounded branch the band is skipped for tiles inside a
                            // FlowLayoutPanelEx, and the side bars are drawn only when no band is
                            // drawn. The square branch tests the two independently.
                            if(FadeTimer.Enabled && !(Parent is FlowLayoutPanelEx))
                            { 
                                // The band covers the top half of the tile; it starts one pixel
                                // left of FadeBorder.X and is drawn one pixel up.
                                Rectangle fadeBorder = new Rectangle(FadeBorder.X-1, 0, FadeBorder.Width, this.Height/2);
                                graph.DrawImage(StorageBook.GradientImage(fadeBorder, FadeColor, FadeColor), new Point(0, -1));
                            }
                            else if (System.Math.Abs(this.AngleExtended - 1.0) > 0.1)
                            {
                                // The double negation yields AngleExtended when hovered and
                                // AngleExtendedReverse otherwise. With AngleExtended 2.5, hovered
                                // bars run from y 2 to Height - 5. Unhovered, the inset is 7.0, so
                                // they run from y 7 to Height - 14. The pen width is 2.5 in both
                                // cases.
                                float angle = -(hover ? -AngleExtended : -AngleExtendedReverse);
                                using (Pen penAngle = new Pen(ButtonBorderColor, 1 * AngleExtended))
                                {
                                    // The bars sit on the rightmost and leftmost pixel columns.
                                    graph.DrawLine(penAngle, new Point(this.Width - 1, (int)(1 * angle)), new Point(this.Width - 1, this.Height - (int)(2 * angle)));
                                    graph.DrawLine(penAngle, new Point(0, (int)(1 * angle)), new Point(0, this.Height - (int)(2 * angle)));
                                }
                            }
                        }
                    }
                    else
                    {
                        this.Region = new Region(rectSurface);
                        graph.DrawRectangle(penSurface, rectSurface);
                        // Removing the handler before adding it keeps exactly one subscription,
                        // even though this runs on every paint.
                        this.Parent.BackColorChanged -= new EventHandler(Container_BackColorChanged);
                        this.Parent.BackColorChanged += new EventHandler(Container_BackColorChanged);
                        if (BorderSize >= 1)
                            graph.FillRectangle(backColor2Brush, rectSurface);
                        graph.DrawRectangle(penBorder, rectBorder);
                        if (FadeTimer.Enabled)
                        {
                            Rectangle fadeBorder = new Rectangle(FadeBorder.X - 1, 0, FadeBorder.Width, this.Height / 2);
                            graph.DrawImage(StorageBook.GradientImage(fadeBorder, FadeColor, FadeColor), new Point(0, -1));
                        }
                        if (System.Math.Abs(this.AngleExtended - 1.0) > 0.1)
                        {
                            float angle = -(hover? -AngleExtended : -AngleExtendedReverse);
                            using (Pen penAngle = new Pen(ButtonBorderColor, 1 * AngleExtended))
                            {
                                graph.DrawLine(penAngle, new Point(this.Width-1, (int)(1 * angle)), new Point(this.Width-1, this.Height - (int)(2*angle)));
                                graph.DrawLine(penAngle, new Point(0, (int)(1 * angle)), new Point(0, this.Height - (int)(2 * angle)));
                            }
                        }
                    }
                    // The brush and cap were not created in using blocks, so they are disposed
                    // here after both branches.
                    backColor2Brush.Dispose();
                    bigArrow.Dispose();
                }
            }
        }
        public enum ButtonBorderStyle
        {
            Solid,
            Dotted,
            Dashed,
            Bottom
        }
    }
}
