using System.Drawing;
using System.Windows.Forms;

namespace Management
{
	/// <summary>
	/// Holds the tray icons (free, business and professional, offline, and the encryption
	/// animation's frames 4 to 7) and the 24-pixel edition icons. The art is blank placeholders.
	/// </summary>
	public class IconHolderForm : Form
	{
		public ImageList imageListTrayicons = new ImageList();
		public ImageList imageList24 = new ImageList();

		public IconHolderForm()
		{
			this.imageListTrayicons.ImageSize = new Size(16, 16);
			this.imageListTrayicons.ColorDepth = ColorDepth.Depth32Bit;
			foreach (string name in new[] { "trayFree.ico", "trayBiz.ico", "trayPro.ico", "trayOffline.ico",
				"trayAnim1.ico", "trayAnim2.ico", "trayAnim3.ico", "trayAnim4.ico" })
				this.imageListTrayicons.Images.Add(name, new Bitmap(16, 16));
			this.imageList24.ImageSize = new Size(24, 24);
			this.imageList24.ColorDepth = ColorDepth.Depth32Bit;
			this.imageList24.Images.Add("Biz.ico", new Bitmap(24, 24));
			this.imageList24.Images.Add("Pro.ico", new Bitmap(24, 24));
		}
	}
}
