/*
 * Shows a borderless, topmost popup that a 10 ms timer drives through a small state machine. Show
 * puts the popup just below the working area and sets it Appearing. Each tick raises it by
 * stepPixels until its bottom meets the working area, then it waits in Visible until stayUntil.
 * Disappearing then lowers it by the same step until it is out of sight, when the timer stops and
 * the form hides. TitleRectangle and ContentRectangle must be set by the caller, both for painting
 * and for hit-testing clicks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanvoTor
{
    /// <summary>
    /// A small popup that slides up in the screen's lower right corner with a title and a text,
    /// stays a while and slides away. Clicks on the title, the text or the close box raise
    /// TitleClick, ContentClick and CloseClick.
    /// </summary>
    public class TaskbarNotifier : Form
    {
        /// <summary>
        /// A Windows Forms timer, so OnTimer runs on the UI thread and can move the form directly.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 10 };
        private string titleText = "", contentText = "";
        private int stayMs, stepPixels;
        private DateTime stayUntil;
        private enum State { Hidden, Appearing, Visible, Disappearing }
        private State state = State.Hidden;

        public Rectangle TitleRectangle { get; set; }
        public Rectangle ContentRectangle { get; set; }

        public event EventHandler TitleClick;
        public event EventHandler ContentClick;
        public event EventHandler CloseClick;

        public TaskbarNotifier()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(370, 100);
            BackColor = Color.WhiteSmoke;
            timer.Tick += OnTimer;
        }

        /// <summary>
        /// Derived from Width so the box follows the right edge: 14 pixels wide, ending 6 pixels in
        /// from it.
        /// </summary>
        private Rectangle CloseRectangle { get { return new Rectangle(Width - 20, 6, 14, 14); } }

        /// <summary>Slides in over showMs, stays stayMs, slides out over hideMs.</summary>
        public void Show(string title, string content, int showMs, int stayMs, int hideMs)
        {
            titleText = title;
            contentText = content;
            this.stayMs = stayMs;
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // Pixels moved per tick. Example: Height 100, Interval 10, showMs 500 gives 100 * 10 /
            // 500 = 2, about 50 ticks to rise. A showMs of zero or less counts as 1. A long showMs
            // such as 2000 rounds down to 0, which is raised to 1 so the slide still ends.
            stepPixels = Math.Max(1, Height * timer.Interval / Math.Max(1, showMs));
            // The top starts at the working area's bottom, so the popup starts wholly hidden, 10
            // pixels in from the right.
            SetBounds(area.Right - Width - 10, area.Bottom, Width, Height);
            state = State.Appearing;
            base.Show();
            Invalidate();
            timer.Start();
        }

        private void OnTimer(object sender, EventArgs e)
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            switch (state)
            {
                case State.Appearing:
                    // Math.Max clamps the last step onto the resting position. Without it, an
                    // overshooting step would never satisfy the equality test below and the popup
                    // would keep rising.
                    Top = Math.Max(area.Bottom - Height, Top - stepPixels);
                    if (Top == area.Bottom - Height)
                    {
                        state = State.Visible;
                        // The stay period counts from when the popup is fully up, not from the
                        // Show call.
                        stayUntil = DateTime.Now.AddMilliseconds(stayMs);
                    }
                    break;
                case State.Visible:
                    if (DateTime.Now >= stayUntil)
                        state = State.Disappearing;
                    break;
                case State.Disappearing:
                    Top += stepPixels;
                    // Reached once the whole popup is below the working area.
                    if (Top >= area.Bottom)
                    {
                        timer.Stop();
                        state = State.Hidden;
                        Hide();
                    }
                    break;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, Width - 1, Height - 1);
            using (Font bold = new Font(Font, FontStyle.Bold))
                TextRenderer.DrawText(e.Graphics, titleText, bold, TitleRectangle, Color.Black, TextFormatFlags.Left);
            TextRenderer.DrawText(e.Graphics, contentText, Font, ContentRectangle, Color.DarkBlue, TextFormatFlags.Left | TextFormatFlags.WordBreak);
            Rectangle close = CloseRectangle;
            e.Graphics.DrawLine(Pens.Black, close.Left, close.Top, close.Right, close.Bottom);
            e.Graphics.DrawLine(Pens.Black, close.Left, close.Bottom, close.Right, close.Top);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // The close box is tested first, so it wins over a TitleRectangle that overlaps it.
            // Stopping the timer keeps the next tick from moving the hidden form.
            if (CloseRectangle.Contains(e.Location))
            {
                timer.Stop();
                state = State.Hidden;
                Hide();
                CloseClick?.Invoke(this, EventArgs.Empty);
            }
            else if (TitleRectangle.Contains(e.Location))
                TitleClick?.Invoke(this, EventArgs.Empty);
            else if (ContentRectangle.Contains(e.Location))
                ContentClick?.Invoke(this, EventArgs.Empty);
        }
    }
}
