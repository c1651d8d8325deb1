/*
 * Gives a flow layout panel eased mouse-wheel scrolling. Each wheel event sets or adds to a signed
 * distance, and a timer moves the vertical position by that distance per tick, shrinking it by 30%
 * until it drops below one pixel. The field scroll holds the intended position: ticks, OnScroll
 * and UpdateScroll set it, and CheckScroll puts the bar back to it before painting. An attached
 * external bar gets UpdateSize after each tick, resize, added control and layout pass.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Lanrenex.Classes
{
    public class FlowLayoutPanelEx : FlowLayoutPanel
    {
        public RoundScrollBarH ExternalBar = null;
        public Timer scrollTimer;
        public float MoveDistance = 0;
        public int scroll = 0;

        public FlowLayoutPanelEx()
        {
            scrollTimer = new Timer();
            scrollTimer.Tick += new EventHandler(OnScrollTimer);
            // The integer division gives an interval of 1 ms.
            scrollTimer.Interval = 40 / 40;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                scrollTimer.Dispose();
            base.Dispose(disposing);
        }

        int Lim(int min, int value, int max)
        {
            if (value < min) return min;
            if (value > max) return max;
            return value;
        }

        protected void OnScrollTimer(object sender, EventArgs e)
        {
            int Min = VerticalScroll.Minimum;
            int newPosition = scroll + (int)MoveDistance;
            // The top limit is Maximum minus LargeChange, where the last page of content just
            // fits; for example, Maximum 1000 and LargeChange 300 give 700.
            int Max = VerticalScroll.Maximum - VerticalScroll.LargeChange;
            scroll = Lim(Min, newPosition, Max);

            VerticalScroll.Value = scroll;

            // From 40 the per-tick steps after truncation run 40, 28, 19, 13, 9, 6, 4, 3, 2, 1, 1.
            // That is 126 pixels over 11 ticks, after which the distance of about 0.79 stops the
            // timer.
            MoveDistance *= 0.70f;

            if (System.Math.Abs(MoveDistance) < 1)
                scrollTimer.Enabled = false; //Конец

            if (ExternalBar != null)
                ExternalBar.UpdateSize(this);
        }

        public bool CheckScroll()
        {
            // The position is only compared while no animation runs. On a mismatch it returns
            // false, so OnPaint skips base painting for that pass.
            if( !scrollTimer.Enabled )
                if( VerticalScroll.Value != scroll )
                {
                    VerticalScroll.Value = scroll;
                    Console.WriteLine("**** Fix position!");
                    return false;
                }
            return true;
        }

        protected override void AdjustFormScrollbars(bool displayScrollbars)
        {
            base.AdjustFormScrollbars(displayScrollbars);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // A positive Delta (wheel up) scrolls toward the top. The size of Delta is ignored, so
            // every event moves 40.
            float delta = e.Delta > 0 ? -40 : 40;
            // A notch in the same direction adds to the remaining distance, so fast spinning
            // speeds up. A reversal or an idle start replaces it.
            if ((MoveDistance > 0 && delta > 0) || (MoveDistance < 0 && delta < 0)) MoveDistance += delta ;
            else MoveDistance = delta;

            scrollTimer.Enabled = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if( CheckScroll() )
                base.OnPaint(e);
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            Console.WriteLine("OnScroll");
            base.OnScroll(se);
            // Mono's scroll bars raise their events without an orientation, so an event counts as
            // vertical unless the panel shows a horizontal bar.
            if (se.ScrollOrientation == ScrollOrientation.VerticalScroll || !HorizontalScroll.Visible)
                scroll = se.NewValue;
        }

        public void SetExternalScrollBar(RoundScrollBarH bar)
        {
            ExternalBar = bar;
            ExternalBar.UpdateSize(this);
        }

        public void UpdateScroll(int Y)
        {
            // Setting both values keeps CheckScroll from treating the new position as drift.
            VerticalScroll.Value = scroll = Y;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);            

            if( ExternalBar != null )this.Invoke( (MethodInvoker)delegate() {
                ExternalBar.UpdateSize(this);
            } );
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);            

            if( ExternalBar != null ) this.Invoke( (MethodInvoker)delegate() {
                ExternalBar.UpdateSize(this);
            } );
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);            

            if( ExternalBar != null ) this.Invoke( (MethodInvoker)delegate() {
                ExternalBar.UpdateSize(this);
            } );
        }
    }
}
