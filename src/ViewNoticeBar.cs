/*
 * Shows short text notices one at a time across the top bar, sliding each one up from below and
 * later out of the top. Print queues a notice and starts the timer. Each timer tick moves, counts
 * down or swaps the notices, then repaints. The Notices list, TopNotice, PrevNotice and the timer
 * interval are state shared by Print, the tick handler and Paint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Lanrenex.Classes
{
	/// <summary>
	/// Bar z powiadomieniami, które nam wyskakują na górnym bar'ze
	/// </summary>
	public class ViewNoticeBar : UserControl
	{
		private List<ViewNoticeBarNotice> Notices = new List<ViewNoticeBarNotice>();
		/// <summary>
		/// TopNotice is the notice on screen; PrevNotice is the one that slides out above it while
		/// the next one comes in.
		/// </summary>
		private ViewNoticeBarNotice TopNotice;
		private ViewNoticeBarNotice PrevNotice;
		Font font = new Font("Century Gothic", 9, FontStyle.Bold);
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer aliveTimer;

		public ViewNoticeBar()
		{
			InitializeComponent();
		}

		private void DrawMessages()
		{
		}

		private void ViewNoticeBar_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			if (TopNotice == null)
				return;

			SizeF size = g.MeasureString(TopNotice.Text, font);
			// The text is centred across the width. Position is its y offset, which the timer
			// lowers from 17 to 0 to slide it up.
			g.DrawString(TopNotice.Text, font, TopNotice.ForeColor, Width / 2 - (size.Width / 2), TopNotice.Position);

			if (PrevNotice == null)
				return;

			size = g.MeasureString(PrevNotice.Text, font);
			g.DrawString(PrevNotice.Text, font, PrevNotice.ForeColor, Width / 2 - (size.Width / 2), PrevNotice.Position);
		}

		public void PrintAsync(string text, System.Drawing.Brush color, bool primary = false)
		{
			// Invoke runs Print on the control's UI thread and waits for it to finish, so other
			// threads can post notices.
			this.Invoke((MethodInvoker)delegate()
			{
				Print(text, color, primary);
			});
		}

		public void PrintAsync(string text, bool primary = false)
		{
			this.Invoke((MethodInvoker)delegate()
			{
				Print(text, primary);
			});
		}

		public void Print(string text, bool primary = false)
		{
			Print(text, Brushes.WhiteSmoke, primary);
		}

		public void Print(string text, System.Drawing.Brush color, bool primary = false)
		{
			// A primary notice drops every queued notice after the shown one and sets the shown
			// one's AliveTime to 0, so the next tick skips its countdown.
			if (primary)
			{
				int index = 0;
				if (TopNotice != null)
				{
					index = Notices.IndexOf(TopNotice) + 1;
					TopNotice.AliveTime = 0;
					aliveTimer.Stop();
					aliveTimer.Interval = 1;
					aliveTimer.Start();
				}
				Notices.RemoveRange(index, Notices.Count - index);
			}
			else
			{
				// A non-primary notice caps the shown and queued notices at 2 seconds left, so the
				// new notice appears soon.
				int index = 0;
				if (TopNotice != null)
					index = Notices.IndexOf(TopNotice);

				for (int i = index; i < Notices.Count; i++)
				{
					if (Notices[i].AliveTime_Left > 2)
						Notices[i].AliveTime_Left = 2;
				}
			}
			ViewNoticeBarNotice notice = new ViewNoticeBarNotice();
			notice.Text = text;
			notice.ForeColor = color;
			notice.AliveTime = 8;
			notice.AliveTime_Left = notice.AliveTime;
			// The notice starts 17 pixels below its resting line and stays 8 seconds once it is in
			// place.
			notice.Position = 17;

			Notices.Add(notice);

			Activate();
		}

		private void aliveTimer_Tick(object sender, EventArgs e)
		{
			if (Notices.Count <= 0)
			{
				aliveTimer.Enabled = false;
				return;
			}

			if (TopNotice == null)
				TopNotice = Notices[0];

			if (TopNotice.Position > 0)
			{
				TopNotice.Position--;
				if (PrevNotice != null)
					PrevNotice.Position--;
				Refresh();
				// The wait grows with each step to ease the slide: after truncation, 5 ms becomes
				// 6, 7, 9 and 11.
				aliveTimer.Interval = (int)(aliveTimer.Interval * 1.3f);
				return;
			}

			if (TopNotice.AliveTime_Left > 0)
			{
				if (PrevNotice != null)
				{
					Notices.Remove(PrevNotice);
					PrevNotice = null;
				}
				if (TopNotice.AliveTime != 0)
				{
					// The first tick at rest only switches to a one-second interval; the ticks
					// after it count the seconds down.
					if (aliveTimer.Interval != 1000)
					{
						aliveTimer.Interval = 1000;
						return;
					}
					TopNotice.AliveTime_Left--;
					if (TopNotice.AliveTime_Left == 0)
						aliveTimer.Interval = 5;
					Refresh();
					return;
				}
			}

			// When its time is up, the notice hands over to Notices[1] and becomes PrevNotice, so
			// both slide up together.
			if (Notices.Count > 1)
			{
				PrevNotice = TopNotice;
				TopNotice = Notices[1];
				aliveTimer.Interval = 5;
			}
			else if (TopNotice.Position > -Height)
			{
				TopNotice.Position--;
				aliveTimer.Interval = (int)(aliveTimer.Interval * 1.3f);
			}
			else
			{
				// Once the last notice is fully above the bar, it is dropped and the timer stops
				// until Activate runs again.
				Notices.Remove(TopNotice);
				TopNotice = null;
				aliveTimer.Enabled = false;
			}
			Refresh();
		}

		private void Activate()
		{
			// A notice whose time is up is leaving, so the next tick shows the new one.
			if (!aliveTimer.Enabled || (TopNotice != null && TopNotice.AliveTime_Left == 0))
			{
				aliveTimer.Interval = 5;
				aliveTimer.Enabled = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.aliveTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			this.aliveTimer.Tick += new System.EventHandler(this.aliveTimer_Tick);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.DoubleBuffered = true;
			this.Name = "ViewNoticeBar";
			this.Size = new System.Drawing.Size(795, 74);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ViewNoticeBar_Paint);
			this.ResumeLayout(false);
		}
	}

	public class ViewNoticeBarNotice
	{
		public string Text;
		public System.Drawing.Brush ForeColor;
		public int AliveTime;
		public int AliveTime_Left;
		public int Position;
	}
}
