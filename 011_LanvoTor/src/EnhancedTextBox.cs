using System.Windows.Forms;

namespace LanvoTor.EnhancedTextBox
{
    /// <summary>A TextBox that also selects all its text with Ctrl+A, multiline or not.</summary>
    public class EnhancedTextBox : TextBox
    {
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.A))
            {
                SelectAll();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
