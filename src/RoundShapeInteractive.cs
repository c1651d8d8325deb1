/*
 * Adds an animated hover tint to RoundShape by scaling a base color and writing the result to
 * BackColor, which the base paint uses for the inner fill. Setting DefaultColor records that base
 * color. FadeIn starts a timer that moves the scale factor toward a theme-specific target, and
 * FadeOut starts another that eases it back to 1.0. Each Fade method enables one timer and
 * disables the other, so a reversal continues from the current intensity.
 */
namespace Lanrenex.Classes
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class RoundShapeInteractive : RoundShape
    {
        private IContainer components;
        private Timer changeColorEnter;
        private Timer changeColorLeave;
        private Color _DefaultColor = Color.FromArgb(40, 40, 43);
        public OnChangeFadeIn ChangeFadeIn;
        /// <summary>
        /// Multiplier applied to RealColor on every tick; 1.0 shows DefaultColor unchanged.
        /// </summary>
        protected double ColorIntensity = 1.0;
        protected TColor RealColor;

        public RoundShapeInteractive()
        {
            this.DoubleBuffered = true;
            this.InitializeComponent();
        }

        private void changeColorEnter_Tick(object sender, EventArgs e)
        {
            // The dark theme brightens toward 1.5 and the light theme darkens toward 0.95; sv is
            // both the minimum step and the snap tolerance.
            double ci = Program.LightTheme ? .95 : 1.5;
            double sv = Program.LightTheme ? .00000001 : .01;
            // Moves 30% of the remaining distance, at least sv. In the dark theme from 1.0 it goes
            // +0.15 to 1.15, then +0.105 to 1.255, until it is within 0.01, when it snaps to 1.5
            // and stops.
            ColorIntensity += MaxSigned(sv, (ci - ColorIntensity) * 0.3);
            if (Math.Abs(ci - ColorIntensity) < sv)
            {
                ColorIntensity = ci;
                changeColorEnter.Enabled = false;
            }

            if (Program.LightTheme){
                // Channels are clamped to 255 because intensity can exceed 1; while fading in, the
                // light theme also scales blue by 0.8.
                this.BackColor = Color.FromArgb(Math.Min(255, (int)(this.RealColor.R * this.ColorIntensity)), Math.Min(255, (int)(this.RealColor.G * this.ColorIntensity)), Math.Min(255, (int)(this.RealColor.B * this.ColorIntensity * .8)));
            }
            else
            {
                this.BackColor = Color.FromArgb(Math.Min(255, (int)(this.RealColor.R * this.ColorIntensity)), Math.Min(255, (int)(this.RealColor.G * this.ColorIntensity)), Math.Min(255, (int)(this.RealColor.B * this.ColorIntensity)));
            }
        }

        private void changeColorLeave_Tick(object sender, EventArgs e)
        {
            double ci = 1.0;
            double sv = Program.LightTheme ? .00000001 : .01;
            // Eases back at 5% of the remaining distance per tick, slower than the 30% used on
            // enter.
            ColorIntensity += MaxSigned(sv, (ci - ColorIntensity) *.05);
            if (Math.Abs(ci - ColorIntensity) < sv)
            {
                ColorIntensity = ci;
                changeColorLeave.Enabled = false;
            }

            if (Program.LightTheme){
                this.BackColor = Color.FromArgb(Math.Min(255, (int)(this.RealColor.R * this.ColorIntensity)), Math.Min(255, (int)(this.RealColor.G * this.ColorIntensity)), Math.Min(255, (int)(this.RealColor.B * this.ColorIntensity)));
            }
            else
            {
                this.BackColor = Color.FromArgb(Math.Min(255, (int)(this.RealColor.R * this.ColorIntensity)), Math.Min(255, (int)(this.RealColor.G * this.ColorIntensity)), Math.Min(255, (int)(this.RealColor.B * this.ColorIntensity)));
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

        /// <summary>
        /// Keeps the sign of value but raises its magnitude to at least sv: with sv 0.01, 0.003
        /// becomes 0.01, -0.003 becomes -0.01 and 0.2 stays 0.2.
        /// </summary>
        protected double MaxSigned(double sv, double value)
        {
            if (value < 0.0)
            {
                sv *= -1.0;
                return Math.Min(sv, value);
            }
            return Math.Max(sv, value);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.changeColorEnter = new Timer(this.components);
            this.changeColorLeave = new Timer(this.components);
            base.SuspendLayout();
            this.changeColorEnter.Interval = 1;
            this.changeColorEnter.Tick += new EventHandler(this.changeColorEnter_Tick);
            this.changeColorLeave.Interval = 10;
            this.changeColorLeave.Tick += new EventHandler(this.changeColorLeave_Tick);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Name = "RoundShapeInteractive";
            base.ResumeLayout(false);
        }

        public void FadeIn(double intensity)
        {
            // The light theme starts at 1 / intensity and the dark theme at intensity / 2, so
            // intensity 2 gives 0.5 or 1.0.
            double startIntensity = Program.LightTheme ? 1 / intensity: 1 * (intensity * .5);
            if(ChangeFadeIn != null){
                ChangeFadeIn(this, new System.EventArgs());
            }
            this.ColorIntensity = startIntensity;
            this.changeColorEnter.Enabled = true;
            this.changeColorLeave.Enabled = false;
        }

        /// <summary>
        /// Continues from the current intensity, so an interrupted fade-out reverses smoothly.
        /// </summary>
        public void FadeIn()
        {
            this.changeColorEnter.Enabled = true;
            this.changeColorLeave.Enabled = false;
        }

        public void FadeOut(double intensity)
        {
            this.ColorIntensity = Program.LightTheme ? 1 / intensity: 1 * (intensity * .5);
            this.changeColorEnter.Enabled = false;
            this.changeColorLeave.Enabled = true;
        }

        public void FadeOut()
        {
            this.changeColorEnter.Enabled = false;
            this.changeColorLeave.Enabled = true;
        }

        public Color DefaultColor
        {
            get
            {
                return this._DefaultColor;
            }
            // Also resets BackColor and copies the RGB channels, without alpha, into RealColor,
            // which both tick handlers scale.
            set
            {
                this._DefaultColor = value;
                base.BackColor = value;
                this.RealColor.R = this._DefaultColor.R;
                this.RealColor.G = this._DefaultColor.G;
                this.RealColor.B = this._DefaultColor.B;
            }
        }

        public delegate void OnChangeFadeIn(object sender, System.EventArgs e);

        protected struct TColor
        {
            public double R;
            public double G;
            public double B;
        }
    }
}
