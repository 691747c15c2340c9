/*
 * Displays a DevExpress splash form that fades in and out by changing its opacity, with a status
 * label along the bottom. ShowSplash shows the form and then pumps messages every 10 ms until
 * Abort sets a flag that CheckAbort turns into a thread abort. The other public methods re-invoke
 * themselves on the form's thread when called from elsewhere. FadeIn and FadeOut start a 20 ms
 * timer that steps opacity by a given speed. WaitFadeIn and WaitFadeOut instead step by 0.1 in a
 * blocking loop.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Quaroza
{
	public class SplashBox : XtraForm
	{
		/// <summary>
		/// Volatile because Abort is called from another thread while the ShowSplash loop reads the
		/// flag.
		/// </summary>
		private volatile bool abort;
		private bool Ready = false;
		/// <summary>
		/// Direction for timer1_Tick: true raises opacity, false lowers it and then closes the
		/// form.
		/// </summary>
		private bool IN = false;
		/// <summary>
		/// Opacity change applied on each 20 ms timer tick.
		/// </summary>
		private double speed = 0.0;
		private IContainer components;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label InfoLabel;
		private delegate void ChangeValue(string val);
		private delegate void FadeIN(double SPEED);
		private delegate void FadeOUT(double SPEED);
		private delegate void WaitFadeIN();
		private delegate void WaitFadeOUT();
		private delegate void WaitReady();
		private delegate void _Close();
		public void Abort()
		{
			this.abort = true;
		}
		private void CheckAbort()
		{
			bool flag = this.abort;
			if (flag)
			{
				// Aborting the current thread is the only way out of the ShowSplash loop.
				Thread.CurrentThread.Abort();
			}
		}
		public void InitNew()
		{
			this.InitializeComponent();
			this.InfoLabel.Visible = false;
		}
		/// <summary>
		/// Never returns normally; the loop below stands in for a message loop and runs until Abort
		/// is called.
		/// </summary>
		public void ShowSplash()
		{
			this.InitializeComponent();
			this.InfoLabel.Visible = false;
			base.Show();
			// Set only after Show, so callers of Wait go on only once the form is visible.
			this.Ready = true;
			for (; ; )
			{
				this.CheckAbort();
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}
		public void Wait()
		{
			bool invokeRequired = base.InvokeRequired;
			if (invokeRequired)
			{
				SplashBox.WaitReady method = new SplashBox.WaitReady(this.Wait);
				base.Invoke(method, new object[0]);
			}
			else
			{
				// Keeps handling messages while it waits, so the form does not freeze.
				while (!this.Ready)
				{
					Application.DoEvents();
				}
			}
		}
		public void PrintInfo(string val)
		{
			bool invokeRequired = base.InvokeRequired;
			if (invokeRequired)
			{
				SplashBox.ChangeValue method = new SplashBox.ChangeValue(this.PrintInfo);
				base.Invoke(method, new object[] { val });
			}
			else
			{
				this.InfoLabel.Text = val;
			}
		}
		public void FadeIn(double SPEED)
		{
			bool invokeRequired = base.InvokeRequired;
			if (invokeRequired)
			{
				SplashBox.FadeIN method = new SplashBox.FadeIN(this.FadeIn);
				base.Invoke(method, new object[] { SPEED });
			}
			else
			{
				this.speed = SPEED;
				this.IN = true;
				this.timer1.Enabled = true;
			}
		}
		public void FadeOut(double SPEED)
		{
			bool invokeRequired = base.InvokeRequired;
			if (invokeRequired)
			{
				SplashBox.FadeOUT method = new SplashBox.FadeOUT(this.FadeOut);
				base.Invoke(method, new object[] { SPEED });
			}
			else
			{
				this.speed = SPEED;
				this.IN = false;
				this.timer1.Enabled = true;
				// The label is hidden for the whole fade-out, since the form closes when it ends.
				this.InfoLabel.Visible = false;
			}
		}
		public void WaitFadeIn()
		{
			bool invokeRequired = base.InvokeRequired;
			if (invokeRequired)
			{
				SplashBox.WaitFadeIN method = new SplashBox.WaitFadeIN(this.WaitFadeIn);
				base.Invoke(method, new object[0]);
			}
			else
			{
				// Starting from 0, this takes about ten steps of 20 ms before the label appears.
				while (base.Opacity < 1.0)
				{
					base.Opacity += 0.1;
					Application.DoEvents();
					Thread.Sleep(20);
				}
				this.InfoLabel.Visible = true;
			}
		}
		public void CloseDown()
		{
			bool invokeRequired = base.InvokeRequired;
			if (invokeRequired)
			{
				SplashBox._Close method = new SplashBox._Close(this.CloseDown);
				base.Invoke(method, new object[0]);
			}
			else
			{
				this.Close();
			}
		}
		public void WaitFadeOut()
		{
			bool invokeRequired = base.InvokeRequired;
			if (invokeRequired)
			{
				SplashBox.WaitFadeOUT method = new SplashBox.WaitFadeOUT(this.WaitFadeOut);
				base.Invoke(method, new object[0]);
			}
			else
			{
				this.InfoLabel.Visible = false;
				while (base.Opacity > 0.0)
				{
					base.Opacity -= 0.1;
					Application.DoEvents();
					Thread.Sleep(20);
				}
			}
		}
		private void timer1_Tick(object sender, EventArgs e)
		{
			bool iN = this.IN;
			if (iN)
			{
				base.Opacity += this.speed;
				// WinForms clamps Opacity to the range 0 to 1, so overshooting steps still hit 1.0
				// exactly. With a speed of 0.3, opacity goes 0.3, 0.6, 0.9 and then is clamped to
				// 1.0.
				bool flag = base.Opacity == 1.0;
				if (flag)
				{
					this.timer1.Enabled = false;
					this.InfoLabel.Visible = true;
				}
			}
			else
			{
				base.Opacity -= this.speed;
				bool flag2 = base.Opacity == 0.0;
				if (flag2)
				{
					this.timer1.Enabled = false;
					// Fading out ends by closing the form, so FadeOut also shuts the splash down.
					this.Close();
				}
			}
		}
		protected override void Dispose(bool disposing)
		{
			bool flag = disposing && this.components != null;
			if (flag)
			{
				// Disposing the container also releases timer1, which was created inside it.
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SplashBox));
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.InfoLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			this.timer1.Interval = 20;
			this.timer1.Tick += new EventHandler(this.timer1_Tick);
			this.InfoLabel.Cursor = Cursors.Default;
			this.InfoLabel.Dock = DockStyle.Bottom;
			this.InfoLabel.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.InfoLabel.ForeColor = Color.Black;
			this.InfoLabel.Location = new Point(0, 289);
			this.InfoLabel.Name = "InfoLabel";
			this.InfoLabel.RightToLeft = RightToLeft.No;
			this.InfoLabel.Size = new Size(765, 16);
			this.InfoLabel.TabIndex = 0;
			this.InfoLabel.Text = "--";
			this.InfoLabel.TextAlign = ContentAlignment.MiddleCenter;
			this.Appearance.BackColor = Color.White;
			this.Appearance.Options.UseBackColor = true;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackgroundImageLayoutStore = ImageLayout.Zoom;
			this.BackgroundImageStore = global::Quaroza.Properties.Resources.LorraTix_logo16_fancy_dark;
			base.ClientSize = new Size(765, 307);
			base.ControlBox = false;
			base.Controls.Add(this.InfoLabel);
			this.DoubleBuffered = true;
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.IconOptions.Icon = (Icon)resources.GetObject("SplashBox.IconOptions.Icon");
			this.IconOptions.Image = global::Quaroza.Properties.Resources.favicon;
			base.Name = "SplashBox";
			this.Opacity = 0.0;
			base.Padding = new Padding(0, 0, 0, 2);
			base.StartPosition = FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
	}
}
