using System.Windows.Forms;

namespace LanvoTor
{
    /// <summary>
    /// A ListView that holds controls: each embedded control gets an item and is shown as a
    /// column of its own, side by side below the header.
    /// </summary>
    public class ListViewEmbedded : ListView
    {
        public void AddEmbeddedControl(Control control)
        {
            Items.Add(new ListViewItem(control.Name));
            Controls.Add(control);
            ArrangeEmbeddedControls();
        }

        private void ArrangeEmbeddedControls()
        {
            int left = 0;
            int top = HeaderStyle == ColumnHeaderStyle.None ? 0 : 20;
            foreach (Control c in Controls)
            {
                c.Location = new System.Drawing.Point(left, top);
                left += c.Width;
            }
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            ArrangeEmbeddedControls();
        }
    }
}
