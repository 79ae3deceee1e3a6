/*
 * Shows a borderless-control, always-on-top window about an expired license and keeps its own
 * close button disabled until a 30-second countdown ends. A one-second timer decrements a counter
 * and refreshes the countdown label; when the counter drops below one the label hides, the button
 * is enabled and the timer stops. An embedded browser loads a promotional page. If that page loads
 * successfully, a value taken from its meta tags is appended as a discount code to the shop
 * address that the upgrade button opens.
 */
namespace Management
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Nag screen
    /// </summary>
    public class NagScreenWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Counts down from 30 to 0, one step per timer tick.
        /// </summary>
        private int secondsLeft;
        /// <summary>
        /// Starts as the plain shop address and may gain a discount-code query once the promotional
        /// page finishes loading; the upgrade button always opens the value current at click time.
        /// </summary>
        private string shopUrl;
        private DevComponents.DotNetBar.ButtonX buttonXUpgrade;
        private DevComponents.DotNetBar.ButtonX buttonXClose;
        private DevComponents.DotNetBar.LabelX labelXWaitSeconds;
        private System.Windows.Forms.Timer timerWait;
        private System.Windows.Forms.PictureBox pictureBoxLogotype;
        private DevComponents.DotNetBar.LabelX labelXInformation;
        private System.Windows.Forms.WebBrowser webBrowserInformation;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes a new instance of the <see cref="NagScreenWindow"/> class.
        /// </summary>
        public NagScreenWindow()
        {
            // Required for Windows Form Designer support
            this.InitializeComponent();
            shopUrl = "http://www.vendor-shop.example/ShopRedirect.aspx";

            secondsLeft = 30;
            // The designer already enables the timer, so this start is redundant but harmless.
            // Calling UpdateWait right away replaces the placeholder "X seconds" text with 30
            // before the first tick.
            this.timerWait.Start();
            this.UpdateWait();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false. </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NagScreenWindow));
            this.buttonXUpgrade = new DevComponents.DotNetBar.ButtonX();
            this.buttonXClose = new DevComponents.DotNetBar.ButtonX();
            this.labelXWaitSeconds = new DevComponents.DotNetBar.LabelX();
            this.timerWait = new System.Windows.Forms.Timer(this.components);
            this.pictureBoxLogotype = new System.Windows.Forms.PictureBox();
            this.labelXInformation = new DevComponents.DotNetBar.LabelX();
            this.webBrowserInformation = new System.Windows.Forms.WebBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogotype)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonXUpgrade
            // 
            this.buttonXUpgrade.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXUpgrade.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.buttonXUpgrade.Location = new System.Drawing.Point(12, 529);
            this.buttonXUpgrade.Name = "buttonXUpgrade";
            this.buttonXUpgrade.Size = new System.Drawing.Size(125, 23);
            this.buttonXUpgrade.TabIndex = 0;
            this.buttonXUpgrade.Text = "Go to shop...";
            this.buttonXUpgrade.Click += new System.EventHandler(this.buttonXUpgrade_Click);
            // 
            // buttonXClose
            // 
            this.buttonXClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXClose.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.buttonXClose.Enabled = false;
            this.buttonXClose.Location = new System.Drawing.Point(653, 529);
            this.buttonXClose.Name = "buttonXClose";
            this.buttonXClose.Size = new System.Drawing.Size(125, 23);
            this.buttonXClose.TabIndex = 1;
            this.buttonXClose.Text = "Close";
            this.buttonXClose.Click += new System.EventHandler(this.buttonXClose_Click);
            // 
            // labelXWaitSeconds
            // 
            this.labelXWaitSeconds.AutoSize = true;
            this.labelXWaitSeconds.BackgroundStyle.Class = "";
            this.labelXWaitSeconds.ForeColor = System.Drawing.Color.Black;
            this.labelXWaitSeconds.Location = new System.Drawing.Point(531, 537);
            this.labelXWaitSeconds.Name = "labelXWaitSeconds";
            this.labelXWaitSeconds.Size = new System.Drawing.Size(108, 15);
            this.labelXWaitSeconds.TabIndex = 17;
            this.labelXWaitSeconds.Text = "Closing in: X seconds";
            this.labelXWaitSeconds.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // timerWait
            // 
            this.timerWait.Enabled = true;
            this.timerWait.Interval = 1000;
            this.timerWait.Tick += new System.EventHandler(this.timerWait_Tick);
            // 
            // pictureBoxLogotype
            // 
            this.pictureBoxLogotype.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLogotype.Image")));
            this.pictureBoxLogotype.Location = new System.Drawing.Point(151, 28);
            this.pictureBoxLogotype.Name = "pictureBoxLogotype";
            this.pictureBoxLogotype.Size = new System.Drawing.Size(488, 120);
            this.pictureBoxLogotype.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxLogotype.TabIndex = 18;
            this.pictureBoxLogotype.TabStop = false;
            // 
            // labelXInformation
            // 
            this.labelXInformation.AutoSize = true;
            this.labelXInformation.BackgroundStyle.Class = "";
            this.labelXInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXInformation.ForeColor = System.Drawing.Color.Black;
            this.labelXInformation.Location = new System.Drawing.Point(215, 154);
            this.labelXInformation.Name = "labelXInformation";
            this.labelXInformation.Size = new System.Drawing.Size(374, 76);
            this.labelXInformation.TabIndex = 19;
            this.labelXInformation.Text = "Your Flexcrypt license has expired.\r\n\r\nPlease go to the shop and buy a new one.\r" +
                "\n\r\n(This screen will show for 30 seconds everytime Flexcrypt starts)";
            this.labelXInformation.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // webBrowserInformation
            // 
            this.webBrowserInformation.Location = new System.Drawing.Point(12, 236);
            this.webBrowserInformation.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserInformation.Name = "webBrowserInformation";
            this.webBrowserInformation.ScrollBarsEnabled = false;
            this.webBrowserInformation.Size = new System.Drawing.Size(766, 254);
            this.webBrowserInformation.TabIndex = 20;
            this.webBrowserInformation.Url = new System.Uri("http://www.vendor-shop.example/promo.html", System.UriKind.Absolute);
            this.webBrowserInformation.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowserInformation_DocumentCompleted);
            // 
            // NagScreenWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(790, 564);
            this.ControlBox = false;
            this.Controls.Add(this.webBrowserInformation);
            this.Controls.Add(this.labelXInformation);
            this.Controls.Add(this.pictureBoxLogotype);
            this.Controls.Add(this.labelXWaitSeconds);
            this.Controls.Add(this.buttonXClose);
            this.Controls.Add(this.buttonXUpgrade);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.Name = "NagScreenWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogotype)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Handles the Click event of the buttonXClose control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonXClose_Click(object sender, EventArgs e)
        {
            // With ControlBox turned off, this button is the form's own way to close, and it stays
            // disabled until the countdown finishes.
            this.Close();
        }

        
        /// <summary>
        /// Handles the Tick event of the timerWait control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void timerWait_Tick(object sender, EventArgs e)
        {
            // With a 1000 ms interval, 30 ticks take the counter from 30 to 0, and on the 30th
            // tick UpdateWait unlocks the window.
            this.secondsLeft = this.secondsLeft - 1;
            this.UpdateWait();
        }

        
        /// <summary>
        /// Updates the wait.
        /// </summary>
        private void UpdateWait()
        {
            // Testing below one rather than equal to zero still unlocks the window if the counter
            // ever starts at or falls to zero or below. The label text is updated even after the
            // label is hidden.
            if (this.secondsLeft < 1)
            {
                this.labelXWaitSeconds.Visible = false;
                this.buttonXClose.Enabled = true;
                this.timerWait.Stop();
            }

            this.labelXWaitSeconds.Text = "Closing in: " + this.secondsLeft + " seconds";
        }

        /// <summary>
        /// Handles the Click event of the buttonXUpgrade control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonXUpgrade_Click(object sender, EventArgs e)
        {
            // Launches the address through the shell's default handler, normally the user's
            // browser, instead of the embedded control.
            System.Diagnostics.Process.Start(this.shopUrl);
        }

        /// <summary>
        /// Handles the DocumentCompleted event of the webBrowserInformation control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.WebBrowserDocumentCompletedEventArgs"/> instance containing the event data.</param>
        private void webBrowserInformation_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // A page that contains this stylesheet reference is the browser's own error page,
            // shown when the promotional page could not load; it is blanked and hidden so no error
            // appears in the window.
            if (this.webBrowserInformation.DocumentText.Contains("res://ieframe.dll/ErrorPageTemplate.css"))
            {
                this.webBrowserInformation.DocumentText = string.Empty;
                this.webBrowserInformation.Visible = false;
            }
            else
            {
                HtmlElementCollection myElement = this.webBrowserInformation.Document.GetElementsByTagName("meta");
                string myDiscountcode = null;

                int loop;

                // Any meta element whose name attribute is non-blank replaces the candidate code,
                // so when several match, the last one in the document wins.
                for (loop = 0; loop < myElement.Count; loop++)
                {
                    if (null != myElement[loop].GetAttribute("name") && myElement[loop].GetAttribute("name").Trim() != "")
                    {
                        myDiscountcode = myElement[loop].GetAttribute("value");
                    }
                }

                if (myDiscountcode != null)
                {
                    // EscapeDataString percent-encodes the code for a query string, so a value
                    // such as "A B" is sent as "A%20B".
                    this.shopUrl = "http://www.vendor-shop.example/ShopRedirect.aspx?discountcode=" + Uri.EscapeDataString(myDiscountcode);
                }
            }
        }
    }
}
