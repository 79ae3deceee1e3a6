/*
 * Displays a static queue of messages in a small always-on-top tool window at the bottom right of
 * the primary screen's working area. The queue and the index into it are static, so whatever fills
 * messagelist and sets currentMessage decides what any instance shows the next time it becomes
 * visible. Back and Next move the index within the queue's bounds. Yes and No both remove the
 * current message, and the window hides once the queue is empty.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Management
{
	/// <summary>
	/// Shows the service's messages queued in messagelist, one at a time from currentMessage:
	/// title, text and details, with Back and Next; a question also offers Yes and No.
	/// </summary>
	public class NotificationWindow : Form
	{
		public static Form wndParent;
		public static ArrayList messagelist = new ArrayList();
		public static int currentMessage;

		private readonly Label labelTitle = new Label();
		private readonly TextBox textBoxText = new TextBox();
		private readonly Button buttonBack = new Button(), buttonNext = new Button();
		private readonly Button buttonYes = new Button(), buttonNo = new Button(), buttonClose = new Button();

		public NotificationWindow()
		{
			this.Text = "Flexcrypt";
			this.ClientSize = new Size(360, 190);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.StartPosition = FormStartPosition.Manual;
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.labelTitle.SetBounds(10, 8, 340, 20);
			this.labelTitle.Font = new Font(this.Font, FontStyle.Bold);
			this.textBoxText.SetBounds(10, 30, 340, 110);
			this.textBoxText.Multiline = true;
			this.textBoxText.ReadOnly = true;
			this.textBoxText.ScrollBars = ScrollBars.Vertical;
			Button[] buttons = { buttonBack, buttonNext, buttonYes, buttonNo, buttonClose };
			string[] texts = { "<", ">", "Yes", "No", "Close" };
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i].Text = texts[i];
				// Buttons sit 70 pixels apart in one row: Close, the fifth, starts at x 290 and
				// ends at 354, inside the 360-pixel client width.
				buttons[i].SetBounds(10 + i * 70, 152, 64, 26);
				this.Controls.Add(buttons[i]);
			}
			this.buttonBack.Click += delegate { Step(-1); };
			this.buttonNext.Click += delegate { Step(1); };
			this.buttonYes.Click += delegate { Answer(); };
			this.buttonNo.Click += delegate { Answer(); };
			this.buttonClose.Click += delegate { Hide(); };
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.textBoxText);
			this.VisibleChanged += delegate { if (Visible) ShowCurrent(); };
		}

		private void Step(int by)
		{
			// Clamps the index to the range 0 to Count - 1. With three messages, index 2 and by =
			// 1 gives Min(2, 3) = 2. With an empty queue, Min gives -1 and Max lifts it to 0.
			currentMessage = Math.Max(0, Math.Min(messagelist.Count - 1, currentMessage + by));
			ShowCurrent();
		}

		// An answered question leaves the queue.
		private void Answer()
		{
			if (currentMessage < messagelist.Count)
				messagelist.RemoveAt(currentMessage);
			// Step(0) clamps the index again after the removal, so removing the last entry moves
			// the index back onto the new last one.
			if (messagelist.Count == 0)
				Hide();
			else
				Step(0);
		}

		private void ShowCurrent()
		{
			Rectangle area = Screen.PrimaryScreen.WorkingArea;
			this.Location = new Point(area.Right - this.Width - 10, area.Bottom - this.Height - 10);
			// An index outside the queue yields null, which blanks the title and text and hides
			// Yes and No.
			ServerMessage message = currentMessage >= 0 && currentMessage < messagelist.Count ? (ServerMessage)messagelist[currentMessage] : null;
			this.labelTitle.Text = message == null ? "" : message.getMsgTitle();
			this.textBoxText.Text = message == null ? "" : message.getMsgText() + Environment.NewLine + message.getMsgDetails();
			bool question = message != null && message.typeOfMessage == ServerMessage.Type.Question;
			this.buttonYes.Visible = this.buttonNo.Visible = question;
			this.buttonBack.Enabled = currentMessage > 0;
			this.buttonNext.Enabled = currentMessage < messagelist.Count - 1;
		}
	}
}
