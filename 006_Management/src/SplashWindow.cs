using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Languages;
using Microsoft.Win32;

namespace Management
{
	/// <summary>
	/// Shown while the main window starts: runs its start-up steps one after another in the order
	/// their dependencies force, with a progress bar and each step's name. A step that fails is
	/// reported here and the start goes on; at the end the main window is shown (or stays in the
	/// tray when started with Windows) and the splash closes.
	/// </summary>
	public class SplashWindow : Form
	{
		public SISAfreeMain SISAfreeMainWnd;

		private readonly bool winstart;
		private readonly Label labelStep = new Label();
		private readonly Label labelEdition = new Label();
		private readonly ProgressBarX progressBar = new ProgressBarX();
		private readonly Timer timerNextStep = new Timer();
		private int step;

		public SplashWindow(RegistryKey rkeyLanvoTor, int vstat, bool performedConfigUpdate, bool winstart, LanguageManager languageManager)
		{
			this.winstart = winstart;
			this.FormBorderStyle = FormBorderStyle.None;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.ClientSize = new Size(360, 110);
			this.BackColor = Color.White;
			this.labelEdition.Font = new Font("Tahoma", 14F, FontStyle.Bold);
			this.labelEdition.Text = vstat == 2 ? "Flexcrypt Pro" : vstat == 1 ? "Flexcrypt Biz" : "Flexcrypt Free";
			this.labelEdition.SetBounds(16, 12, 330, 30);
			this.labelStep.SetBounds(16, 80, 330, 20);
			this.labelStep.Text = performedConfigUpdate ? "Configuration updated." : "";
			this.progressBar.SetBounds(16, 50, 328, 20);
			this.progressBar.Maximum = Steps.Length;
			this.Controls.Add(this.labelEdition);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.labelStep);
			this.timerNextStep.Interval = 10;
			this.timerNextStep.Tick += new EventHandler(this.timerNextStep_Tick);
			this.Shown += delegate { this.timerNextStep.Start(); };
		}

		// Basic sets the licence tier, Registry the install path, Registration the user, DB the
		// keydb; FilterConfig needs the path, GUI the tier and the database, QuickText the window.
		private static readonly string[] Steps = { "Basic", "Registry", "Registration", "DB", "FilterConfig", "GUI", "QuickText" };

		private void timerNextStep_Tick(object sender, EventArgs e)
		{
			this.timerNextStep.Stop();
			if (this.step < Steps.Length)
			{
				string name = Steps[this.step++];
				this.labelStep.Text = "Starting: " + name + "...";
				this.labelStep.Refresh();
				try
				{
					typeof(SISAfreeMain).GetMethod("StartupInitialization" + name).Invoke(this.SISAfreeMainWnd, null);
				}
				catch (Exception exception)
				{
					Exception cause = exception.InnerException ?? exception;
					Console.Error.WriteLine("Start-up step " + name + " failed: " + cause);
					this.labelStep.Text = (name == "QuickText" ? "The text hot key is not available: " : name + " failed: ") + cause.Message;
					this.labelStep.Refresh();
				}
				this.progressBar.Value = this.step;
				this.timerNextStep.Start();
				return;
			}
			if (this.winstart)
				this.SISAfreeMainWnd.Hide();
			else
				this.SISAfreeMainWnd.Show();
			this.Close();
		}
	}
}
