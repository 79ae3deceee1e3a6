/*
 * A WinForms dialog that packs the paths passed in args into a password-protected archive using
 * the Chilkat Zip component. It writes either a self-extracting .exe or an .emcf file inside
 * currentDir. The Ok click checks the two password boxes, builds the archive with entries stored
 * relative to currentDir, and then disposes the form. While the dialog is open, a remote banner
 * list fetched on Load rotates in webBrowserBanner under timerBannerChange, with
 * webBrowserLocalBanner as the local fallback. Both browsers route clicks to Document_Click.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Microsoft.Win32;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using Chilkat;

using LanvoTor;

using Languages;

using EvviTix.Graphics;

namespace EvviTix.GUI
{
	public class EncryptForm : DevComponents.DotNetBar.Office2007Form
	{
		public string[] args;
		public string systemPath;
		public string currentDir;
		public Icon iconLock48;

		/// <summary>
		/// Banner entries from WebbConn.GetBannerData. The field stays null if that fetch throws in
		/// Load, and webBrowserBanner_DocumentCompleted checks for that null.
		/// </summary>
		ArrayList arrayListBannerData;
		/// <summary>
		/// Position in arrayListBannerData of the banner on screen; timerBannerChange_Tick wraps it
		/// back to 0 after the last entry.
		/// </summary>
		int nIndexBannerData;
		/// <summary>
		/// Set by the first click on the current banner so that banner opens its link once;
		/// timerBannerChange_Tick clears it for each new banner.
		/// </summary>
		bool bDocumentClicked = false;

		LanguageManager languageManager;
		private System.ComponentModel.IContainer components;
		private DevComponents.DotNetBar.ButtonX buttonXOk;
		private DevComponents.DotNetBar.ButtonX buttonX2;
		private System.Windows.Forms.WebBrowser webBrowserBanner;
		private System.Windows.Forms.Timer timerWebPageFinished;
		public System.Windows.Forms.PictureBox pictureBox1;
		private ImageGroupBox imageGroupBox1;
		public TextBoxX textBoxXArchiveName;
		private LabelX labelX3;
		public TextBoxX textBoxXRetype;
		public TextBoxX textBoxXPassword;
		private LabelX labelX2;
		private LabelX labelX1;
		public CheckBoxX checkBoxXSelfExtract;
		private System.Windows.Forms.WebBrowser webBrowserLocalBanner;
		private ButtonX buttonXHelp;
		private System.Windows.Forms.Timer timerBannerChange;

		/// <summary>
		/// Stores the paths the Ok handler needs and registers the firewall exception. It does not
		/// fill the archive name box; SetCorrectArchiveName does that from the same args.
		/// </summary>
		public EncryptForm(string[] args, string currentDir, string systemPath, LanguageManager languageManager)
		{
			//
			// Required for Windows Form Designer support
			//
			this.languageManager = languageManager;
			InitializeComponent();
			LocalizeComponents();
			string retrievedArchiveFileName = String.Empty;
			if (args.Length > 0)
			{
				string name = Path.GetFileName(args[0]);
				if (retrievedArchiveFileName == String.Empty)
				{
					retrievedArchiveFileName = Path.GetDirectoryName(args[0]);
				}
			}
			else
			{
				retrievedArchiveFileName = "EncryptedFolder";
			}
			if (retrievedArchiveFileName.Contains("."))
			{
				int lastIndOfDot = retrievedArchiveFileName.LastIndexOf('.');
				retrievedArchiveFileName = retrievedArchiveFileName.Substring(0, lastIndOfDot + 1);
			}

			this.args = args;
			this.systemPath = systemPath;

			// Must run after systemPath is assigned, because the registered path is built from it.
			this.addApplicationToXPFirewall();

			try
			{
				// Assigned before the Document accesses, so currentDir is still set if one of them
				// throws.
				this.currentDir = currentDir;
				this.webBrowserBanner.Document.BackColor = this.BackColor;
				this.webBrowserLocalBanner.Document.BackColor = BackColor;
			}
			catch(Exception)
			{}
		}

		/// <summary>
		/// Default archive name from args[0]: the file name with everything from its last dot
		/// removed, e.g. "C:\Data\report.v2.docx" gives "report.v2". A path with a trailing
		/// separator has no file name, so the directory part is used, e.g. "C:\Data\Photos\" gives
		/// "C:\Data\Photos". This needs args to be set, so it only works after the constructor that
		/// takes args.
		/// </summary>
		public void SetCorrectArchiveName()
		{
			string retrievedArchiveFileName = String.Empty;
			if (args.Length > 0)
			{
				retrievedArchiveFileName = Path.GetFileName(args[0]);
				if (retrievedArchiveFileName == String.Empty)
				{
					retrievedArchiveFileName = Path.GetDirectoryName(args[0]);
				}
			}
			else
			{
				retrievedArchiveFileName = "EncryptedFolder";
			}
			if (retrievedArchiveFileName.Contains("."))
			{
				int lastIndOfDot = retrievedArchiveFileName.LastIndexOf('.');
				retrievedArchiveFileName = retrievedArchiveFileName.Substring(0, lastIndOfDot);
			}
			this.textBoxXArchiveName.Text = retrievedArchiveFileName;
		}

		/// <summary>
		/// Leaves args and currentDir unset, so SetCorrectArchiveName and the Ok handler cannot run
		/// on a form built this way.
		/// </summary>
		public EncryptForm(LanguageManager languageManager)
		{
			//
			// Required for Windows Form Designer support
			//
			this.languageManager = languageManager;
			InitializeComponent();
			LocalizeComponents();
			try
			{
				// Reads the install folder from HKLM\SOFTWARE\LanvoTor, value "path". On any
				// failure systemPath stays unset, and the local banner path below is built from it
				// anyway.
				RegistryKey rk = Registry.LocalMachine;
				RegistryKey sk = rk.OpenSubKey("SOFTWARE\\LanvoTor");
				this.systemPath = (string) sk.GetValue("path");
				Icon iconLock48 = new Icon(typeof(Dummy), "lock_48.ico");
				this.pictureBox1.Image = (Image) ((Icon)iconLock48.Clone()).ToBitmap();
			}
			catch (Exception)
			{
				
			}
			this.webBrowserLocalBanner.Url = new System.Uri("file://" + systemPath + "\\Graphics\\banner.htm");		
		}

		private void imageGroupBox1_Enter(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Cancel skips archiving and disposes the form directly.
		/// </summary>
		private void buttonX2_Click(object sender, System.EventArgs e)
		{
			this.Dispose();
		}

		/// <summary>
		/// Shows the first fetched banner and starts rotation only when the list has entries;
		/// otherwise the local banner stays on screen. The remote browser is then hidden until
		/// timerWebPageFinished sees it fully loaded.
		/// </summary>
		private void EncryptForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				arrayListBannerData = WebbConn.GetBannerData();
				if (arrayListBannerData.Count > 0)
				{
					nIndexBannerData = 0;
					webBrowserBanner.Navigate(((BannerData) arrayListBannerData[nIndexBannerData]).bannerImageUrl);
					// displayTime is in seconds and the timer wants milliseconds: displayTime 5
					// gives Interval 5000.
					this.timerBannerChange.Interval = ((BannerData) arrayListBannerData[nIndexBannerData]).displayTime * 1000;
					this.timerBannerChange.Start();
				}
			}
			catch (Exception)
			{
			}
			try
			{
				timerWebPageFinished.Start();
				webBrowserBanner.Visible = false;
				if (webBrowserBanner.ReadyState == WebBrowserReadyState.Complete) 
				{				
					webBrowserBanner.Visible = true;
				}				
			}
			catch (Exception)
			{
			}


		}

		/// <summary>
		/// Cuts the last path component but keeps the backslash: "C:\Data\Docs" gives "C:\Data\". A
		/// root such as "C:\" has no parent and is returned unchanged.
		/// </summary>
		private string GetParentDirectory(string directory)
		{
			string strBack = null;
			DirectoryInfo dirInfo = new DirectoryInfo(directory);
			if (dirInfo.Parent == null)
			{
				strBack = directory;
			}
			else
			{
				int posLastDelim = directory.LastIndexOf(@"\");
				strBack = directory.Substring(0, posLastDelim + 1);
			}

			return strBack;
		}

		/// <summary>
		/// Any exception in here ends the click silently with the form still open, because the
		/// catch is empty and Dispose is skipped.
		/// </summary>
		private void buttonXOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				// On a mismatch only the retype box is cleared and the dialog stays open for
				// another try.
				if (this.textBoxXPassword.Text != this.textBoxXRetype.Text)
				{
					System.Windows.Forms.MessageBox.Show(languageManager.GetLocalizedString("EvviTix.EncryptForm.MSG.Retype"));
					this.textBoxXRetype.Text = "";
					return;
				}

				// With the designer defaults (checked and hidden), this self-extracting branch is
				// the one that runs.
				if (checkBoxXSelfExtract.Checked) 
				{
					// An existing .exe is never overwritten here, unlike the .emcf branch, which
					// offers to delete the old file.
					if (File.Exists(currentDir + "\\" + textBoxXArchiveName.Text + ".exe"))
					{
						System.Windows.Forms.MessageBox.Show(languageManager.GetLocalizedString("EvviTix.EncryptForm.MSG.Exists"), languageManager.GetLocalizedString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}

					Zip zip = new Zip();
					zip.UnlockComponent("ZIP_UNLOCK_CODE");
					zip.ExeIconFile = systemPath + "\\graphics\\flexlock_48.ico";
					// Code page 65001 is UTF-8, so entry names keep non-ASCII characters.
					zip.OemCodePage = 65001;
					zip.SetExeConfigParam("MainCaption", "Evvitix");
					zip.SetExeConfigParam("FinTitle", "TFinished");
					zip.SetExeConfigParam("FinCaption", "Done!");
					zip.SetExeConfigParam("PwTitle", "Password");
					zip.SetExeConfigParam("PwCaption", "Enter password:");
					zip.SetExeConfigParam("ProgressTitle", "Progress");
					zip.SetExeConfigParam("ProgressCaption", "Progress...");
					zip.NewZip(textBoxXArchiveName.Text + ".exe");
					zip.Encryption = 4;
					zip.EncryptKeyLength = 256;
					zip.SetPassword(textBoxXPassword.Text);
					zip.AutoTemp = false;
					// AutoTemp is off, so the user's documents folder is used as the working
					// folder.
					zip.TempDir = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
					zip.ExeNoInterface = true;
					zip.ExeUnzipDir = ".";
					zip.ExeSilentProgress = true;
					zip.SetCompressionLevel(0);

					// Entries are stored relative to currentDir, so every arg must start with
					// currentDir plus a separator.
					zip.AppendFromDir = currentDir;

					string relDir;
					for (int i = 0; i < this.args.Length; i++)
					{
						relDir = null;

						if (Directory.Exists(this.args[i]))
						{
							// Strips currentDir and its separator: with currentDir "C:\Data", the
							// arg "C:\Data\Docs" gives "Docs". Args that are neither a directory
							// nor a file are skipped.
							relDir = args[i].Substring(currentDir.Length + 1);
							zip.AppendFiles(relDir + "\\*", true);
						}
						else if (File.Exists(this.args[i]))
						{
							relDir = args[i].Substring(currentDir.Length + 1);
							zip.AppendOneFileOrDir(relDir, true);
						}
					}

					
					// The final path is given here; the bare name passed to NewZip does not decide
					// where the file lands.
					bool success = zip.WriteExe(currentDir + "\\" + textBoxXArchiveName.Text + ".exe");
					if (!success)
					{
						MessageBox.Show("Error!");
						// The failure details go to zipErrors.txt in currentDir, and the form is
						// still disposed afterwards.
						zip.SaveLastError(currentDir + "\\zipErrors.txt");
					}
					zip.CloseZip();
					this.Cursor = Cursors.Default;
				}
				else
				{
					if (File.Exists(currentDir + "\\" + textBoxXArchiveName.Text + ".emcf"))
					{
						if (MessageBox.Show(languageManager.GetLocalizedString("EvviTix.EncryptForm.MSG.OverWrite"), languageManager.GetLocalizedString("Warning"), MessageBoxButtons.YesNo) == DialogResult.Yes)
						{
							// The old archive is deleted only after the user answers Yes; No keeps
							// it and leaves the dialog open.
							File.Delete(currentDir + "\\" + textBoxXArchiveName.Text + ".emcf");
						}
						else
						{
							System.Windows.Forms.MessageBox.Show(languageManager.GetLocalizedString("EvviTix.EncryptForm.MSG.Exists"));
							return;
						}
					}
					// The wait cursor is set only in this branch and is reset after writing.
					this.Cursor = Cursors.WaitCursor;
					Zip zip = new Zip();
					zip.UnlockComponent("ZIP_UNLOCK_CODE");
					zip.NewZip(currentDir + "\\" + textBoxXArchiveName.Text + ".emcf");
					zip.SetCompressionLevel(0);
					zip.Encryption = 4;
					zip.EncryptKeyLength = 256;
					zip.SetPassword(textBoxXPassword.Text);


					bool recurse = true;
					for (int i = 0; i < this.args.Length; i++)
					{
						zip.AppendFromDir = currentDir;

						// Computed before the existence check, so any non-directory arg, including
						// a missing path, goes to AppendFiles non-recursively.
						string relDir = args[i].Substring(currentDir.Length + 1);
						if (Directory.Exists(this.args[i])) 
						{
							zip.AppendFiles(relDir + "\\*", recurse);
						}
						else 
						{
							zip.AppendFiles(relDir, false);
						}

		
					}

					
					bool success = zip.WriteZipAndClose();
					if (!success)
					{
						MessageBox.Show("Error!");
						zip.SaveLastError(currentDir + "\\zipErrors.txt");
					}
					this.Cursor = Cursors.Default;
				}
				// Reached after either branch whether or not the write succeeded, so a failed
				// write still closes the dialog.
				this.Dispose();
			}
			catch (Exception)
			{
			}
		}

		private void EncryptForm_DoubleClick(object sender, System.EventArgs e)
		{
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			
		}

		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// The designer enables this timer at construction. It polls at the default interval until
		/// the remote banner finishes loading, then shows it and stops itself.
		/// </summary>
		private void timerWebPageFinished_Tick(object sender, System.EventArgs e)
		{
			try
			{			
				if (webBrowserBanner.ReadyState == WebBrowserReadyState.Complete) 
				{
					webBrowserBanner.Visible = true;
					timerWebPageFinished.Stop();
				}				
			}
			catch (Exception)
			{}
		}

		private void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			
		}

		/// <summary>
		/// Runs after every load of the local page, so the click handler is attached to each new
		/// document.
		/// </summary>
		private void webBrowserLocalBanner_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
		{
			this.webBrowserLocalBanner.Document.Click += new HtmlElementEventHandler(this.Document_Click);
			this.webBrowserLocalBanner.Document.BackColor = this.BackColor;
		}

		/// <summary>
		/// With banners, the first click on the current banner opens its link, but only when it is
		/// an absolute http or https URI. Without banners the flag is never set, so every click
		/// opens the fixed site. An exception, such as a null banner list, is swallowed.
		/// </summary>
		public void Document_Click(System.Object sender, System.Windows.Forms.HtmlElementEventArgs e)
		{
			try
			{
				if (arrayListBannerData.Count > 0)
				{
					if (!bDocumentClicked)
					{
						bDocumentClicked = true;
						Uri linkUri;
						if (Uri.TryCreate(((BannerData) arrayListBannerData[nIndexBannerData]).link, UriKind.Absolute, out linkUri)
							&& (linkUri.Scheme == Uri.UriSchemeHttp || linkUri.Scheme == Uri.UriSchemeHttps))
						{
							System.Diagnostics.Process.Start(linkUri.AbsoluteUri);
						}
					}
				}
				else
				{
					if (!bDocumentClicked)
					{
						System.Diagnostics.Process.Start("http://www.galtatec.example");
					}
				}
			}
			catch (Exception)
			{}
		}

		/// <summary>
		/// A completion that arrives before Load has fetched the list finds it null, so the local
		/// banner stays visible.
		/// </summary>
		private void webBrowserBanner_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
		{
			this.webBrowserBanner.Document.Click += new HtmlElementEventHandler(this.Document_Click);
			this.webBrowserBanner.Document.BackColor = this.BackColor;
			if (arrayListBannerData != null)
			{
				this.webBrowserLocalBanner.Visible = false;
			}
		}

		private void buttonXHelp_Click(object sender, System.EventArgs e)
		{
			string address = "http://www.galtatec.example/galtatecmanual.html#_Toc209320869";
			System.Diagnostics.Process.Start(address);
		}

		/// <summary>
		/// Clicking the form background runs the firewall registration again.
		/// </summary>
		private void EncryptForm_Click(object sender, System.EventArgs e)
		{
			this.addApplicationToXPFirewall();
		}

		/// <summary>
		/// Stops the timer before changing the interval, so the next display time counts from the
		/// restart. With 3 banners the index goes 0, 1, 2, 0.
		/// </summary>
		private void timerBannerChange_Tick(object sender, System.EventArgs e)
		{
			this.timerBannerChange.Stop();
			if (nIndexBannerData < (arrayListBannerData.Count - 1))
			{
				nIndexBannerData++;
			}
			else
			{
				nIndexBannerData = 0;
			}

			webBrowserBanner.Navigate(((BannerData) arrayListBannerData[nIndexBannerData]).bannerImageUrl);
			this.timerBannerChange.Interval = ((BannerData) arrayListBannerData[nIndexBannerData]).displayTime * 1000;
			this.bDocumentClicked = false;
			this.timerBannerChange.Start();
		}

		/// <summary>
		/// If any step of the first attempt throws, a new XPFirewall tries AuthorizeApplication
		/// with the same path. A failure there is ignored, so the dialog opens either way.
		/// </summary>
		private void addApplicationToXPFirewall()
		{
			try
			{
				XPFirewall xpFirewall = new XPFirewall();
				xpFirewall.Initialize();
				xpFirewall.SetExceptionNotAllowed(false);
				xpFirewall.AddApplication(systemPath + "\\EvviTix.dll", "EvviTix");
			}
			catch(Exception)
			{
				try
				{
					XPFirewall xpFirewall = new XPFirewall();
					xpFirewall.AuthorizeApplication("EvviTix", systemPath + "\\EvviTix.dll");
				}
				catch (Exception)
				{
				}
			}
		}
		
		private void LocalizeComponents()
		{
			this.buttonXOk.Text = this.languageManager.GetLocalizedString("Ok");
			this.buttonX2.Text = this.languageManager.GetLocalizedString("Cancel");
			// The leading spaces push the localized caption to the right inside the group box.
			this.imageGroupBox1.Text = "            " + this.languageManager.GetLocalizedString("EvviTix.EncryptForm.GroupBoxSettings");
			this.labelX3.Text = this.languageManager.GetLocalizedString("EvviTix.EncryptForm.LabelFileName");
			this.labelX2.Text = this.languageManager.GetLocalizedString("EvviTix.EncryptForm.LabelRetype");
			this.labelX1.Text = this.languageManager.GetLocalizedString("EvviTix.EncryptForm.LabelPassword");
			this.buttonXHelp.Text = this.languageManager.GetLocalizedString("EvviTix.EncryptForm.ButtonHelp");
			this.Text = this.languageManager.GetLocalizedString("EvviTix.EncryptForm.Caption");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.buttonXOk = new DevComponents.DotNetBar.ButtonX();
			this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
			this.webBrowserBanner = new System.Windows.Forms.WebBrowser();
			this.timerWebPageFinished = new System.Windows.Forms.Timer(this.components);
			this.imageGroupBox1 = new LanvoTor.ImageGroupBox();
			this.textBoxXArchiveName = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.labelX3 = new DevComponents.DotNetBar.LabelX();
			this.textBoxXRetype = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.textBoxXPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.labelX2 = new DevComponents.DotNetBar.LabelX();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.checkBoxXSelfExtract = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.webBrowserLocalBanner = new System.Windows.Forms.WebBrowser();
			this.buttonXHelp = new DevComponents.DotNetBar.ButtonX();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.timerBannerChange = new System.Windows.Forms.Timer(this.components);
			this.imageGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonXOk
			// 
			this.buttonXOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXOk.Location = new System.Drawing.Point(158, 181);
			this.buttonXOk.Name = "buttonXOk";
			this.buttonXOk.Size = new System.Drawing.Size(75, 23);
			this.buttonXOk.TabIndex = 3;
			this.buttonXOk.Text = "Ok";
			this.buttonXOk.Click += new System.EventHandler(this.buttonXOk_Click);
			// 
			// buttonX2
			// 
			this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonX2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonX2.Location = new System.Drawing.Point(239, 181);
			this.buttonX2.Name = "buttonX2";
			this.buttonX2.Size = new System.Drawing.Size(75, 23);
			this.buttonX2.TabIndex = 4;
			this.buttonX2.Text = "Cancel";
			this.buttonX2.Click += new System.EventHandler(this.buttonX2_Click);
			// 
			// webBrowserBanner
			// 
			this.webBrowserBanner.AllowWebBrowserDrop = false;
			this.webBrowserBanner.IsWebBrowserContextMenuEnabled = false;
			this.webBrowserBanner.Location = new System.Drawing.Point(350, 166);
			this.webBrowserBanner.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowserBanner.Name = "webBrowserBanner";
			this.webBrowserBanner.ScrollBarsEnabled = false;
			this.webBrowserBanner.Size = new System.Drawing.Size(300, 95);
			this.webBrowserBanner.TabIndex = 5;
			this.webBrowserBanner.Url = new System.Uri("http://http:", System.UriKind.Absolute);
			this.webBrowserBanner.WebBrowserShortcutsEnabled = false;
			this.webBrowserBanner.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowserBanner_DocumentCompleted);
			// 
			// timerWebPageFinished
			// 
			this.timerWebPageFinished.Enabled = true;
			this.timerWebPageFinished.Tick += new System.EventHandler(this.timerWebPageFinished_Tick);
			// 
			// imageGroupBox1
			// 
			this.imageGroupBox1.Controls.Add(this.textBoxXArchiveName);
			this.imageGroupBox1.Controls.Add(this.labelX3);
			this.imageGroupBox1.Controls.Add(this.textBoxXRetype);
			this.imageGroupBox1.Controls.Add(this.textBoxXPassword);
			this.imageGroupBox1.Controls.Add(this.labelX2);
			this.imageGroupBox1.Controls.Add(this.labelX1);
			this.imageGroupBox1.Controls.Add(this.checkBoxXSelfExtract);
			this.imageGroupBox1.Icon = null;
			this.imageGroupBox1.Location = new System.Drawing.Point(10, 32);
			this.imageGroupBox1.Name = "imageGroupBox1";
			this.imageGroupBox1.Size = new System.Drawing.Size(304, 128);
			this.imageGroupBox1.TabIndex = 3;
			this.imageGroupBox1.TabStop = false;
			this.imageGroupBox1.Text = "EvviTix.EncryptForm.GroupBoxSettings";
			this.imageGroupBox1.Enter += new System.EventHandler(this.imageGroupBox1_Enter);
			// 
			// textBoxXArchiveName
			// 
			this.textBoxXArchiveName.Border.Class = "TextBoxBorder";
			this.textBoxXArchiveName.Location = new System.Drawing.Point(89, 35);
			this.textBoxXArchiveName.Name = "textBoxXArchiveName";
			this.textBoxXArchiveName.Size = new System.Drawing.Size(190, 20);
			this.textBoxXArchiveName.TabIndex = 0;
			// 
			// labelX3
			// 
			this.labelX3.BackColor = System.Drawing.Color.Transparent;
			this.labelX3.Location = new System.Drawing.Point(8, 35);
			this.labelX3.Name = "labelX3";
			this.labelX3.Size = new System.Drawing.Size(75, 23);
			this.labelX3.TabIndex = 12;
			this.labelX3.Text = "EvviTix.EncryptForm.LabelFileName";
			// 
			// textBoxXRetype
			// 
			this.textBoxXRetype.Border.Class = "TextBoxBorder";
			this.textBoxXRetype.Location = new System.Drawing.Point(89, 90);
			this.textBoxXRetype.Name = "textBoxXRetype";
			this.textBoxXRetype.PasswordChar = '*';
			this.textBoxXRetype.Size = new System.Drawing.Size(190, 20);
			this.textBoxXRetype.TabIndex = 2;
			// 
			// textBoxXPassword
			// 
			this.textBoxXPassword.Border.Class = "TextBoxBorder";
			this.textBoxXPassword.Location = new System.Drawing.Point(89, 64);
			this.textBoxXPassword.Name = "textBoxXPassword";
			this.textBoxXPassword.PasswordChar = '*';
			this.textBoxXPassword.Size = new System.Drawing.Size(190, 20);
			this.textBoxXPassword.TabIndex = 1;
			// 
			// labelX2
			// 
			this.labelX2.BackColor = System.Drawing.Color.Transparent;
			this.labelX2.Location = new System.Drawing.Point(8, 90);
			this.labelX2.Name = "labelX2";
			this.labelX2.Size = new System.Drawing.Size(75, 23);
			this.labelX2.TabIndex = 10;
			this.labelX2.Text = "EvviTix.EncryptForm.LabelRetype";
			// 
			// labelX1
			// 
			this.labelX1.BackColor = System.Drawing.Color.Transparent;
			this.labelX1.Location = new System.Drawing.Point(8, 64);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new System.Drawing.Size(75, 23);
			this.labelX1.TabIndex = 9;
			this.labelX1.Text = "EvviTix.EncryptForm.LabelPassword";
			// 
			// checkBoxXSelfExtract
			// 
			this.checkBoxXSelfExtract.Checked = true;
			this.checkBoxXSelfExtract.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxXSelfExtract.CheckValue = "Y";
			this.checkBoxXSelfExtract.Location = new System.Drawing.Point(6, 116);
			this.checkBoxXSelfExtract.Name = "checkBoxXSelfExtract";
			this.checkBoxXSelfExtract.Size = new System.Drawing.Size(169, 23);
			this.checkBoxXSelfExtract.TabIndex = 7;
			this.checkBoxXSelfExtract.Text = "Create self extracting archive";
			this.checkBoxXSelfExtract.Visible = false;
			// 
			// webBrowserLocalBanner
			// 
			this.webBrowserLocalBanner.AllowNavigation = false;
			this.webBrowserLocalBanner.AllowWebBrowserDrop = false;
			this.webBrowserLocalBanner.IsWebBrowserContextMenuEnabled = false;
			this.webBrowserLocalBanner.Location = new System.Drawing.Point(350, 166);
			this.webBrowserLocalBanner.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowserLocalBanner.Name = "webBrowserLocalBanner";
			this.webBrowserLocalBanner.ScrollBarsEnabled = false;
			this.webBrowserLocalBanner.Size = new System.Drawing.Size(300, 95);
			this.webBrowserLocalBanner.TabIndex = 6;
			this.webBrowserLocalBanner.WebBrowserShortcutsEnabled = false;
			this.webBrowserLocalBanner.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowserLocalBanner_DocumentCompleted);
			// 
			// buttonXHelp
			// 
			this.buttonXHelp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonXHelp.Location = new System.Drawing.Point(10, 181);
			this.buttonXHelp.Name = "buttonXHelp";
			this.buttonXHelp.Size = new System.Drawing.Size(75, 23);
			this.buttonXHelp.TabIndex = 7;
			this.buttonXHelp.Text = "EvviTix.EncryptForm.ButtonHelp";
			this.buttonXHelp.Click += new System.EventHandler(this.buttonXHelp_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Location = new System.Drawing.Point(16, 13);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(48, 48);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			// 
			// timerBannerChange
			// 
			this.timerBannerChange.Tick += new System.EventHandler(this.timerBannerChange_Tick);
			// 
			// EncryptForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(194)), ((System.Byte)(217)), ((System.Byte)(247)));
			this.ClientSize = new System.Drawing.Size(324, 216);
			this.Controls.Add(this.buttonXHelp);
			this.Controls.Add(this.webBrowserLocalBanner);
			this.Controls.Add(this.webBrowserBanner);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.imageGroupBox1);
			this.Controls.Add(this.buttonX2);
			this.Controls.Add(this.buttonXOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EncryptForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "EvviTix.EncryptForm.Caption";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.EncryptForm_Load);
			this.DoubleClick += new System.EventHandler(this.EncryptForm_DoubleClick);
			this.Click += new System.EventHandler(this.EncryptForm_Click);
			this.imageGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
