/*
 * A playback bar that drives a ChildWindow's current time. UpdateLimits turns the window's start,
 * end, current time and play rate into playback seconds, where one playback second covers PlayRate
 * seconds of diagram time. The slider, the buttons and a timer change currentTime in those units.
 * UpdateFromCurrentTime then converts currentTime back to a DateTime, writes it to the window and
 * refreshes the text box and the slider.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Resources;

using Sankey;

#endregion

namespace SankeyEditor
{
	public class TimeTrackBar : System.Windows.Forms.UserControl
	{
		#region member variables

		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button butStepForward;
		private System.Windows.Forms.Button butStepBack;
		private System.Windows.Forms.Button butStop;
		private System.Windows.Forms.Button butPause;
		private System.Windows.Forms.Button butPlay;
		private System.Windows.Forms.TextBox currentTimeTxt;
		private System.Windows.Forms.Label endTimeLbl;
		private System.Windows.Forms.Label startTimeLbl;
		private System.Windows.Forms.TrackBar trackBar;
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// currentTime and totalTime count playback seconds from the window's start time;
		/// ticksPerSecond converts them to DateTime ticks.
		/// </summary>
		private double currentTime = 0, totalTime = 1, ticksPerSecond = 1;
		private ChildWindow controlledWindow = null;
		DateTime lastTime;
		
		#endregion

		#region initialization

		public TimeTrackBar()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if(components != null) 
					components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TimeTrackBar));
			this.currentTimeTxt = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.endTimeLbl = new System.Windows.Forms.Label();
			this.startTimeLbl = new System.Windows.Forms.Label();
			this.butStepForward = new System.Windows.Forms.Button();
			this.butStepBack = new System.Windows.Forms.Button();
			this.butStop = new System.Windows.Forms.Button();
			this.butPause = new System.Windows.Forms.Button();
			this.butPlay = new System.Windows.Forms.Button();
			this.trackBar = new System.Windows.Forms.TrackBar();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
			this.SuspendLayout();
			// 
			// currentTimeTxt
			// 
			this.currentTimeTxt.BackColor = System.Drawing.Color.White;
			this.currentTimeTxt.Location = new System.Drawing.Point(517, 15);
			this.currentTimeTxt.Name = "currentTimeTxt";
			this.currentTimeTxt.ReadOnly = true;
			this.currentTimeTxt.Size = new System.Drawing.Size(128, 20);
			this.currentTimeTxt.TabIndex = 19;
			this.currentTimeTxt.Text = "textBox1";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(517, -1);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.TabIndex = 18;
			this.label3.Text = "Current time";
			// 
			// endTimeLbl
			// 
			this.endTimeLbl.Location = new System.Drawing.Point(416, 27);
			this.endTimeLbl.Name = "endTimeLbl";
			this.endTimeLbl.Size = new System.Drawing.Size(112, 23);
			this.endTimeLbl.TabIndex = 17;
			this.endTimeLbl.Text = "1 Jan 2004 0:00:00";
			// 
			// startTimeLbl
			// 
			this.startTimeLbl.Location = new System.Drawing.Point(216, 27);
			this.startTimeLbl.Name = "startTimeLbl";
			this.startTimeLbl.Size = new System.Drawing.Size(112, 23);
			this.startTimeLbl.TabIndex = 16;
			this.startTimeLbl.Text = "0:00:00";
			// 
			// butStepForward
			// 
			this.butStepForward.Image = ((System.Drawing.Image)(resources.GetObject("butStepForward.Image")));
			this.butStepForward.Location = new System.Drawing.Point(165, 3);
			this.butStepForward.Name = "butStepForward";
			this.butStepForward.Size = new System.Drawing.Size(34, 34);
			this.butStepForward.TabIndex = 15;
			this.butStepForward.Click += new System.EventHandler(this.butStepForward_Click);
			// 
			// butStepBack
			// 
			this.butStepBack.Image = ((System.Drawing.Image)(resources.GetObject("butStepBack.Image")));
			this.butStepBack.Location = new System.Drawing.Point(125, 3);
			this.butStepBack.Name = "butStepBack";
			this.butStepBack.Size = new System.Drawing.Size(34, 34);
			this.butStepBack.TabIndex = 14;
			this.butStepBack.Click += new System.EventHandler(this.butStepBack_Click);
			// 
			// butStop
			// 
			this.butStop.Image = ((System.Drawing.Image)(resources.GetObject("butStop.Image")));
			this.butStop.Location = new System.Drawing.Point(85, 3);
			this.butStop.Name = "butStop";
			this.butStop.Size = new System.Drawing.Size(34, 34);
			this.butStop.TabIndex = 13;
			this.butStop.Click += new System.EventHandler(this.butStop_Click);
			// 
			// butPause
			// 
			this.butPause.Image = ((System.Drawing.Image)(resources.GetObject("butPause.Image")));
			this.butPause.Location = new System.Drawing.Point(45, 3);
			this.butPause.Name = "butPause";
			this.butPause.Size = new System.Drawing.Size(34, 34);
			this.butPause.TabIndex = 12;
			this.butPause.Click += new System.EventHandler(this.butPause_Click);
			// 
			// butPlay
			// 
			this.butPlay.Image = ((System.Drawing.Image)(resources.GetObject("butPlay.Image")));
			this.butPlay.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.butPlay.Location = new System.Drawing.Point(5, 3);
			this.butPlay.Name = "butPlay";
			this.butPlay.Size = new System.Drawing.Size(34, 34);
			this.butPlay.TabIndex = 11;
			this.butPlay.Click += new System.EventHandler(this.butPlay_Click);
			// 
			// trackBar
			// 
			this.trackBar.Location = new System.Drawing.Point(221, 3);
			this.trackBar.Maximum = 1000;
			this.trackBar.Name = "trackBar";
			this.trackBar.Size = new System.Drawing.Size(256, 45);
			this.trackBar.TabIndex = 50;
			this.trackBar.TabStop = false;
			this.trackBar.TickFrequency = 5;
			this.trackBar.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBar.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged);
			this.trackBar.Scroll += new System.EventHandler(this.trackBar_Scroll);
			// 
			// timer1
			// 
			this.timer1.Interval = 1;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// TimeTrackBar
			// 
			this.Controls.Add(this.currentTimeTxt);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.endTimeLbl);
			this.Controls.Add(this.startTimeLbl);
			this.Controls.Add(this.butStepForward);
			this.Controls.Add(this.butStepBack);
			this.Controls.Add(this.butStop);
			this.Controls.Add(this.butPause);
			this.Controls.Add(this.butPlay);
			this.Controls.Add(this.trackBar);
			this.Enabled = false;
			this.Name = "TimeTrackBar";
			this.Size = new System.Drawing.Size(672, 40);
			((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
			this.ResumeLayout(false);

		}
        #endregion

		#endregion

		#region main processing
		/// <summary>
		/// Passing null stops playing and disables the whole control, along with its buttons.
		/// </summary>
		public void SetControlledWindow(ChildWindow window)
		{
			controlledWindow = window;
			UpdateLimits();
		}
		private void UpdateLimits()
		{
			if(controlledWindow == null)
			{
				timer1.Enabled = false;
				Enabled = false;
				return;
			}
			Enabled = true;

			// The window's current time is clamped into its start-to-end range and written back
			// before anything is computed from it.
			if(controlledWindow.CurrentTime < controlledWindow.StartTime)
				controlledWindow.CurrentTime = controlledWindow.StartTime;
			if(controlledWindow.CurrentTime > controlledWindow.EndTime)
				controlledWindow.CurrentTime = controlledWindow.EndTime;
			if(controlledWindow.ShowOffset)
			{
				startTimeLbl.Text = TimeToOffset(controlledWindow.StartTime).ToString("#0.###");
				endTimeLbl.Text = TimeToOffset(controlledWindow.EndTime).ToString("#0.###");
				currentTimeTxt.Text = TimeToOffset(controlledWindow.CurrentTime).ToString("#0.###");
			}
			else
			{
				startTimeLbl.Text = controlledWindow.StartTime.ToString("d MMM yy  H:mm:s");
				endTimeLbl.Text = controlledWindow.EndTime.ToString("d MMM yy  H:mm:s");
				currentTimeTxt.Text = controlledWindow.CurrentTime.ToString("d MMM yy  H:mm:s");
			}
			
			// Example: a PlayRate of 3600 gives 36,000,000,000 ticks per playback second, so a
			// two-hour range gives a totalTime of 2 and plays in two seconds.
			ticksPerSecond = controlledWindow.PlayRate * TimeSpan.TicksPerSecond;

			// A zero rate becomes 1 and an empty range becomes 0.1, so the divisions below stay
			// finite.
			if(ticksPerSecond == 0)
				ticksPerSecond = 1;

			totalTime = (controlledWindow.EndTime.Ticks - controlledWindow.StartTime.Ticks) / ticksPerSecond;

			if(totalTime == 0)
				totalTime = 0.1;

			currentTime = (controlledWindow.CurrentTime.Ticks - controlledWindow.StartTime.Ticks) / ticksPerSecond;
			// The slider runs from 0 to 1000, so its position is the fraction of the range times
			// 1000; a currentTime of 0.5 with a totalTime of 2 gives 250.
			trackBar.Value = (int)(currentTime / totalTime * 1000);
		}

		private void trackBar_Scroll(object sender, System.EventArgs e)
		{
			currentTime = (double)trackBar.Value / 1000 * totalTime;

			UpdateFromCurrentTime();
		}

		private void trackBar_ValueChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Clamps currentTime to the range 0 to totalTime, so callers can step or add past either
		/// end. The window receives the start ticks plus currentTime times ticksPerSecond.
		/// </summary>
		private void UpdateFromCurrentTime()
		{
			if(currentTime < 0)
				currentTime = 0;
			if(currentTime > totalTime)
				currentTime = totalTime;

			DateTime dt = new DateTime((long)(currentTime * ticksPerSecond) + controlledWindow.StartTime.Ticks);

			controlledWindow.CurrentTime = dt;
			if(controlledWindow.ShowOffset)
				currentTimeTxt.Text = TimeToOffset(dt).ToString("#0.###");
			else
				currentTimeTxt.Text = dt.ToString("d MMM yy  H:mm:s");

			int tbVal = (int)(currentTime / totalTime * 1000);
			if(trackBar.Value != tbVal)
				trackBar.Value = tbVal;
		}

		/// <summary>
		/// Returns the time since the window's start, counted in the window's time unit. A negative
		/// offset returns 0, and a unit not listed here leaves the value in raw ticks.
		/// </summary>
		private double TimeToOffset(DateTime time)
		{
			double dt = (time - controlledWindow.StartTime).Ticks;
			switch(controlledWindow.TimeUnit)
			{
				case TimeUnit.Second: dt = dt / TimeSpan.TicksPerSecond; break;
				case TimeUnit.Minute: dt = dt / TimeSpan.TicksPerMinute; break;
				case TimeUnit.Hour: dt = dt / TimeSpan.TicksPerHour; break;
				case TimeUnit.Day: dt = dt / TimeSpan.TicksPerDay; break;
			}
			if(dt < 0)
				return 0;
			return dt;
		}

		private void butStepBack_Click(object sender, System.EventArgs e)
		{
			currentTime--;
			UpdateFromCurrentTime();
		}

		private void butStepForward_Click(object sender, System.EventArgs e)
		{
			currentTime++;
			UpdateFromCurrentTime();
		}

		private void butPlay_Click(object sender, System.EventArgs e)
		{
			// Pressing Play at the end restarts from the start. lastTime is reset so that the
			// first tick adds only the time elapsed since this press.
			if(currentTime >= totalTime)
				currentTime = 0;
			lastTime = DateTime.Now;
			
			UpdateFromCurrentTime();
			timer1.Enabled = true;
		}
		private void butPause_Click(object sender, System.EventArgs e)
		{
			timer1.Enabled = false;
			UpdateFromCurrentTime();
		}

		private void butStop_Click(object sender, System.EventArgs e)
		{
			timer1.Enabled = false;
			currentTime = 0;
			UpdateFromCurrentTime();
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			DateTime dt = DateTime.Now;
			// Adds the wall-clock seconds elapsed since the last tick, so playback speed does not
			// depend on how often the timer fires.
			currentTime += (double)(dt - lastTime).Ticks / TimeSpan.TicksPerSecond;
			// The timer stops once the end is reached, and UpdateFromCurrentTime clamps any
			// overshoot to totalTime.
			if(currentTime >= totalTime)
				timer1.Enabled = false;
			lastTime = dt;
			UpdateFromCurrentTime();
		}
		#endregion
	}
}
