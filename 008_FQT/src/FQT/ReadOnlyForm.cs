using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace FQT
{
	/// <summary>
	/// Form shown if user tries to edit a read only textarea
	/// Displays the ciphered or deciphered text
	/// </summary>
	public partial class ReadOnlyForm : DevComponents.DotNetBar.Office2007Form
	{
		#region	Public ReadOnlyForm methods
		/// <summary>
		/// Instansiates the form
		/// </summary>
		/// <param name="encrypt">If the shown content if encrypted or not</param>
		/// <param name="data">Data to show</param>
		public ReadOnlyForm (bool encrypt, string data)
		{
			// The designer text carries the %%ACTION%% and %%ACTIONED%% placeholders, so this must
			// run after InitializeComponent and each placeholder is replaced once.
			InitializeComponent ();
			if (encrypt) {
				this.imageGroupBox1.Text = "Encrypted text";
				this.labelXInfo.Text = this.labelXInfo.Text.Replace ("%%ACTION%%", "encrypt");
				this.labelXInfo.Text = this.labelXInfo.Text.Replace ("%%ACTIONED%%", "encrypted");
			} else {
				this.imageGroupBox1.Text = "Decrypted text";
				this.labelXInfo.Text = this.labelXInfo.Text.Replace ("%%ACTION%%", "decrypt");
				this.labelXInfo.Text = this.labelXInfo.Text.Replace ("%%ACTIONED%%", "decrypted");
			}
			this.textBoxData.Text = data;
		}
		#endregion
		
		#region	Private event handlers
		/// <summary>
		/// Changes layout when the form is resized
		/// </summary>
		void ReadOnlyForm_Resize (object sender, System.EventArgs e)
		{
			// Offsets keep the button at the bottom right. At the 560x400 minimum size the button
			// sits at (463, 327), the group box is 525x290 and the text box is 445x180.
			this.buttonXClose.Location = new Point (this.Width - this.buttonXClose.Width - 22, this.Height - 10 - this.buttonXClose.Height - 40);
			this.imageGroupBox1.Width = this.Width - 35;
			this.imageGroupBox1.Height = this.Height - 110;
			this.textBoxData.Width = this.imageGroupBox1.Width - 80;
			this.textBoxData.Height = this.imageGroupBox1.Height - 110;
		}
		
		/// <summary>
		/// Closes the form
		/// </summary>
		void buttonXClose_Click (object sender, System.EventArgs e)
		{
			// Hides instead of closing, so this instance is not disposed here.
			this.Hide ();
		}		
		#endregion
	}
}
