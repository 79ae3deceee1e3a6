using System.ComponentModel;
using System.Windows.Forms;

// ReSharper disable once CheckNamespace
namespace LanvoTor
{	
        /// <summary>
	/// A filter displayed in a column, with buttons for three states: yes/no/unknown
	/// </summary>
	public class FilterColumn : UserControl 
	{
	    public enum EncryptStatus{ALWAYS=0,NEVER=1,ASK=2}
	    public enum InfoStatus { ALWAYS = 0, NEVER = 1 }

	    public EncryptStatus encryptStatusUnknown = EncryptStatus.ASK;
	    public EncryptStatus encryptStatusKnown = EncryptStatus.ASK;

        public InfoStatus infoStatusUnknown = InfoStatus.ALWAYS;
        public InfoStatus infoStatusKnown = InfoStatus.ALWAYS;
        public object filterSettings;
	    public string fileName="";
	    public bool dirty = false;

	    /// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;
		private PictureBox FilterIcon;
		private Label label2;
		private Panel panelBottom;
		private Panel panel2;
		private Panel panel1;
		private Label label1;
		private Panel panel3;
		private Panel panelTop;
		public CheckBox checkBoxByPass;
        private Label Protocol;
        private Panel panel4;
        public Label FilterName;
        public PictureBox pictureBoxUnknownUnset;
        public PictureBox pictureBoxKnownInfoYes;
        public PictureBox pictureBoxUnknownNo;
        public PictureBox pictureBoxUnknownYes;
        public PictureBox pictureBoxKnownInfoNo;
        public PictureBox pictureBoxUnknownInfoNo;
        public PictureBox pictureBoxUnknownInfoYes;
        public PictureBox pictureBoxKnownUnset;
        public PictureBox pictureBoxKnownNo;
        public PictureBox pictureBoxKnownYes;
        public Label FilterVersion;

	    /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public FilterColumn()
		{
			InitializeComponent();
		}

		private void pictureBoxKnownYes_Click(object sender, System.EventArgs e)
		{
		    clearEncryptKnownRow();
		    pictureBoxKnownYes.Image = Properties.Resources.signYesTrans;
		    encryptStatusKnown = EncryptStatus.ALWAYS;
			dirty = true;
		}

		private void clearEncryptKnownRow()
		{
            pictureBoxKnownYes.Image = Properties.Resources.signNoneTrans;
            pictureBoxKnownNo.Image = Properties.Resources.signNoneTrans;
            pictureBoxKnownUnset.Image = Properties.Resources.signNoneTrans;
            dirty = true;
		}

		private void clearEncryptUnknownRow()
		{
            pictureBoxUnknownYes.Image = Properties.Resources.signNoneTrans;
            pictureBoxUnknownNo.Image = Properties.Resources.signNoneTrans;
            pictureBoxUnknownUnset.Image = Properties.Resources.signNoneTrans;
            dirty = true;
		}

        private void pictureBoxKnownNo_Click(object sender, System.EventArgs e)
        {
            clearEncryptKnownRow();
            pictureBoxKnownNo.Image = Properties.Resources.signNoTrans;
            encryptStatusKnown = EncryptStatus.NEVER;
			dirty = true;
		}

        private void pictureBoxKnownUnset_Click(object sender, System.EventArgs e)
        {
            clearEncryptKnownRow();
            pictureBoxKnownUnset.Image = Properties.Resources.signQuestionTrans;
            encryptStatusKnown = EncryptStatus.ASK;
			dirty = true;
		}

        private void pictureBoxUnknownYes_Click(object sender, System.EventArgs e)
        {
            clearEncryptUnknownRow();
            pictureBoxUnknownYes.Image = Properties.Resources.signYesTrans;
            encryptStatusUnknown = EncryptStatus.ALWAYS;
			dirty = true;
		}

        private void pictureBoxUnknownNo_Click(object sender, System.EventArgs e)
        {
            clearEncryptUnknownRow();
            pictureBoxUnknownNo.Image = Properties.Resources.signNoTrans;
            encryptStatusUnknown = EncryptStatus.NEVER;
			dirty = true;
		}

        private void pictureBoxUnknownUnset_Click(object sender, System.EventArgs e)
        {
            clearEncryptUnknownRow();
            pictureBoxUnknownUnset.Image = Properties.Resources.signQuestionTrans;
            encryptStatusUnknown = EncryptStatus.ASK;
			dirty = true;
		}

        private void pictureBoxKnownInfoYes_Click(object sender, System.EventArgs e)
        {
            pictureBoxKnownInfoNo.Image = Properties.Resources.signNoneTrans;
            this.pictureBoxKnownInfoYes.Image = Properties.Resources.signYesTrans;
            infoStatusKnown = InfoStatus.ALWAYS;
			dirty = true;
		}

        private void pictureBoxKnownInfoNo_Click(object sender, System.EventArgs e)
        {
            pictureBoxKnownInfoYes.Image = Properties.Resources.signNoneTrans;
            pictureBoxKnownInfoNo.Image = Properties.Resources.signNoTrans;
            infoStatusKnown = InfoStatus.NEVER;
			dirty = true;
		}

        private void pictureBoxUnknownInfoYes_Click(object sender, System.EventArgs e)
        {
            pictureBoxUnknownInfoNo.Image = Properties.Resources.signNoneTrans;
            pictureBoxUnknownInfoYes.Image = Properties.Resources.signYesTrans;
            infoStatusUnknown = InfoStatus.ALWAYS;
			dirty = true;
		}

        private void pictureBoxUnknownInfoNo_Click(object sender, System.EventArgs e)
        {
            pictureBoxUnknownInfoYes.Image = Properties.Resources.signNoneTrans;
            pictureBoxUnknownInfoNo.Image = Properties.Resources.signNoTrans;
            infoStatusUnknown = InfoStatus.NEVER;
			dirty = true;
		}

		private void panel3_MouseClick(object sender, MouseEventArgs e)
		{
		    // empty
		}

		private void checkBoxByPass_CheckedChanged(object sender, System.EventArgs e)
		{
			dirty = true;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterColumn));
            this.FilterVersion = new System.Windows.Forms.Label();
            this.FilterName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.pictureBoxUnknownUnset = new System.Windows.Forms.PictureBox();
            this.pictureBoxUnknownNo = new System.Windows.Forms.PictureBox();
            this.pictureBoxUnknownYes = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBoxKnownInfoNo = new System.Windows.Forms.PictureBox();
            this.pictureBoxKnownInfoYes = new System.Windows.Forms.PictureBox();
            this.checkBoxByPass = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBoxUnknownInfoNo = new System.Windows.Forms.PictureBox();
            this.pictureBoxUnknownInfoYes = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panelTop = new System.Windows.Forms.Panel();
            this.pictureBoxKnownUnset = new System.Windows.Forms.PictureBox();
            this.pictureBoxKnownNo = new System.Windows.Forms.PictureBox();
            this.pictureBoxKnownYes = new System.Windows.Forms.PictureBox();
            this.Protocol = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.FilterIcon = new System.Windows.Forms.PictureBox();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUnknownUnset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUnknownNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUnknownYes)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxKnownInfoNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxKnownInfoYes)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUnknownInfoNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUnknownInfoYes)).BeginInit();
            this.panel3.SuspendLayout();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxKnownUnset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxKnownNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxKnownYes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FilterIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // FilterVersion
            // 
            this.FilterVersion.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.FilterVersion.AutoSize = true;
            this.FilterVersion.Location = new System.Drawing.Point(200, 48);
            this.FilterVersion.Name = "FilterVersion";
            this.FilterVersion.Size = new System.Drawing.Size(42, 13);
            this.FilterVersion.TabIndex = 23;
            this.FilterVersion.Text = "Version";
            this.FilterVersion.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // FilterName
            // 
            this.FilterName.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.FilterName.AutoSize = true;
            this.FilterName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FilterName.Location = new System.Drawing.Point(67, 9);
            this.FilterName.Name = "FilterName";
            this.FilterName.Size = new System.Drawing.Size(107, 17);
            this.FilterName.TabIndex = 24;
            this.FilterName.Text = "<Filter name>";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Uknown";
            // 
            // panelBottom
            // 
            this.panelBottom.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(234)))), ((int)(((byte)(183)))));
            this.panelBottom.Controls.Add(this.pictureBoxUnknownUnset);
            this.panelBottom.Controls.Add(this.label2);
            this.panelBottom.Controls.Add(this.pictureBoxUnknownNo);
            this.panelBottom.Controls.Add(this.pictureBoxUnknownYes);
            this.panelBottom.Location = new System.Drawing.Point(349, 31);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(234, 32);
            this.panelBottom.TabIndex = 31;
            // 
            // pictureBoxUnknownUnset
            // 
            this.pictureBoxUnknownUnset.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxUnknownUnset.BackgroundImage = Properties.Resources.signNoneTrans;
            this.pictureBoxUnknownUnset.Location = new System.Drawing.Point(181, 0);
            this.pictureBoxUnknownUnset.Name = "pictureBoxUnknownUnset";
            this.pictureBoxUnknownUnset.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxUnknownUnset.TabIndex = 6;
            this.pictureBoxUnknownUnset.TabStop = false;
            this.pictureBoxUnknownUnset.Click += new System.EventHandler(this.pictureBoxUnknownUnset_Click);
            // 
            // pictureBoxUnknownNo
            // 
            this.pictureBoxUnknownNo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxUnknownNo.BackgroundImage = Properties.Resources.signNoneTrans;
            this.pictureBoxUnknownNo.Location = new System.Drawing.Point(143, 0);
            this.pictureBoxUnknownNo.Name = "pictureBoxUnknownNo";
            this.pictureBoxUnknownNo.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxUnknownNo.TabIndex = 5;
            this.pictureBoxUnknownNo.TabStop = false;
            this.pictureBoxUnknownNo.Click += new System.EventHandler(this.pictureBoxUnknownNo_Click);
            // 
            // pictureBoxUnknownYes
            // 
            this.pictureBoxUnknownYes.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxUnknownYes.BackgroundImage = Properties.Resources.signNoneTrans;
            this.pictureBoxUnknownYes.Location = new System.Drawing.Point(105, 0);
            this.pictureBoxUnknownYes.Name = "pictureBoxUnknownYes";
            this.pictureBoxUnknownYes.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxUnknownYes.TabIndex = 4;
            this.pictureBoxUnknownYes.TabStop = false;
            this.pictureBoxUnknownYes.Click += new System.EventHandler(this.pictureBoxUnknownYes_Click);
            // 
            // panel2
            // 
            this.panel2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(255)))), ((int)(((byte)(204)))));
            this.panel2.Controls.Add(this.pictureBoxKnownInfoNo);
            this.panel2.Controls.Add(this.pictureBoxKnownInfoYes);
            this.panel2.Location = new System.Drawing.Point(583, -1);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(82, 32);
            this.panel2.TabIndex = 33;
            // 
            // pictureBoxKnownInfoNo
            // 
            this.pictureBoxKnownInfoNo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxKnownInfoNo.BackgroundImage = Properties.Resources.signNoneTrans;
            this.pictureBoxKnownInfoNo.Location = new System.Drawing.Point(38, 0);
            this.pictureBoxKnownInfoNo.Name = "pictureBoxKnownInfoNo";
            this.pictureBoxKnownInfoNo.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxKnownInfoNo.TabIndex = 4;
            this.pictureBoxKnownInfoNo.TabStop = false;
            this.pictureBoxKnownInfoNo.Click += new System.EventHandler(this.pictureBoxKnownInfoNo_Click);
            // 
            // pictureBoxKnownInfoYes
            // 
            this.pictureBoxKnownInfoYes.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxKnownInfoYes.BackgroundImage = Properties.Resources.signNoneTrans;
            this.pictureBoxKnownInfoYes.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxKnownInfoYes.Name = "pictureBoxKnownInfoYes";
            this.pictureBoxKnownInfoYes.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxKnownInfoYes.TabIndex = 3;
            this.pictureBoxKnownInfoYes.TabStop = false;
            this.pictureBoxKnownInfoYes.Click += new System.EventHandler(this.pictureBoxKnownInfoYes_Click);
            // 
            // checkBoxByPass
            // 
            this.checkBoxByPass.AutoSize = true;
            this.checkBoxByPass.Location = new System.Drawing.Point(25, 25);
            this.checkBoxByPass.Name = "checkBoxByPass";
            this.checkBoxByPass.Size = new System.Drawing.Size(15, 14);
            this.checkBoxByPass.TabIndex = 0;
            this.checkBoxByPass.UseVisualStyleBackColor = true;
            this.checkBoxByPass.CheckedChanged += new System.EventHandler(this.checkBoxByPass_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(234)))), ((int)(((byte)(183)))));
            this.panel1.Controls.Add(this.pictureBoxUnknownInfoNo);
            this.panel1.Controls.Add(this.pictureBoxUnknownInfoYes);
            this.panel1.Location = new System.Drawing.Point(583, 31);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(82, 32);
            this.panel1.TabIndex = 34;
            // 
            // pictureBoxUnknownInfoNo
            // 
            this.pictureBoxUnknownInfoNo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxUnknownInfoNo.BackgroundImage = Properties.Resources.signNoneTrans;
            this.pictureBoxUnknownInfoNo.Location = new System.Drawing.Point(38, 0);
            this.pictureBoxUnknownInfoNo.Name = "pictureBoxUnknownInfoNo";
            this.pictureBoxUnknownInfoNo.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxUnknownInfoNo.TabIndex = 6;
            this.pictureBoxUnknownInfoNo.TabStop = false;
            this.pictureBoxUnknownInfoNo.Click += new System.EventHandler(this.pictureBoxUnknownInfoNo_Click);
            // 
            // pictureBoxUnknownInfoYes
            // 
            this.pictureBoxUnknownInfoYes.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxUnknownInfoYes.BackgroundImage = Properties.Resources.signNoneTrans;
            this.pictureBoxUnknownInfoYes.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxUnknownInfoYes.Name = "pictureBoxUnknownInfoYes";
            this.pictureBoxUnknownInfoYes.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxUnknownInfoYes.TabIndex = 5;
            this.pictureBoxUnknownInfoYes.TabStop = false;
            this.pictureBoxUnknownInfoYes.Click += new System.EventHandler(this.pictureBoxUnknownInfoYes_Click);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Known";
            // 
            // panel3
            // 
            this.panel3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel3.BackColor = System.Drawing.Color.Beige;
            this.panel3.Controls.Add(this.checkBoxByPass);
            this.panel3.Location = new System.Drawing.Point(664, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(64, 64);
            this.panel3.TabIndex = 32;
            this.panel3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel3_MouseClick);
            // 
            // panelTop
            // 
            this.panelTop.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(255)))), ((int)(((byte)(204)))));
            this.panelTop.Controls.Add(this.pictureBoxKnownUnset);
            this.panelTop.Controls.Add(this.pictureBoxKnownNo);
            this.panelTop.Controls.Add(this.pictureBoxKnownYes);
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Location = new System.Drawing.Point(349, -1);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(234, 32);
            this.panelTop.TabIndex = 30;
            // 
            // pictureBoxKnownUnset
            // 
            this.pictureBoxKnownUnset.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxKnownUnset.BackgroundImage = Properties.Resources.signNoneTrans;
            this.pictureBoxKnownUnset.Location = new System.Drawing.Point(181, 0);
            this.pictureBoxKnownUnset.Name = "pictureBoxKnownUnset";
            this.pictureBoxKnownUnset.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxKnownUnset.TabIndex = 3;
            this.pictureBoxKnownUnset.TabStop = false;
            this.pictureBoxKnownUnset.Click += new System.EventHandler(this.pictureBoxKnownUnset_Click);
            // 
            // pictureBoxKnownNo
            // 
            this.pictureBoxKnownNo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxKnownNo.BackgroundImage = Properties.Resources.signNoneTrans;
            this.pictureBoxKnownNo.Location = new System.Drawing.Point(143, 0);
            this.pictureBoxKnownNo.Name = "pictureBoxKnownNo";
            this.pictureBoxKnownNo.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxKnownNo.TabIndex = 2;
            this.pictureBoxKnownNo.TabStop = false;
            this.pictureBoxKnownNo.Click += new System.EventHandler(this.pictureBoxKnownNo_Click);
            // 
            // pictureBoxKnownYes
            // 
            this.pictureBoxKnownYes.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxKnownYes.ErrorImage = Properties.Resources.signNoneTrans;
            this.pictureBoxKnownYes.Image = Properties.Resources.signNoneTrans;
            this.pictureBoxKnownYes.InitialImage = null;
            this.pictureBoxKnownYes.Location = new System.Drawing.Point(105, 0);
            this.pictureBoxKnownYes.Name = "pictureBoxKnownYes";
            this.pictureBoxKnownYes.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxKnownYes.TabIndex = 1;
            this.pictureBoxKnownYes.TabStop = false;
            this.pictureBoxKnownYes.Click += new System.EventHandler(this.pictureBoxKnownYes_Click);
            // 
            // Protocol
            // 
            this.Protocol.AutoSize = true;
            this.Protocol.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.Protocol.Location = new System.Drawing.Point(258, 45);
            this.Protocol.Name = "Protocol";
            this.Protocol.Size = new System.Drawing.Size(86, 17);
            this.Protocol.TabIndex = 35;
            this.Protocol.Text = "<Protocol>";
            this.Protocol.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Location = new System.Drawing.Point(253, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1, 64);
            this.panel4.TabIndex = 36;
            // 
            // FilterIcon
            // 
            this.FilterIcon.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.FilterIcon.Image = ((System.Drawing.Image)(resources.GetObject("FilterIcon.Image")));
            this.FilterIcon.InitialImage = ((System.Drawing.Image)(resources.GetObject("FilterIcon.InitialImage")));
            this.FilterIcon.Location = new System.Drawing.Point(-1, 1);
            this.FilterIcon.Name = "FilterIcon";
            this.FilterIcon.Size = new System.Drawing.Size(62, 60);
            this.FilterIcon.TabIndex = 11;
            this.FilterIcon.TabStop = false;
            // 
            // FilterColumn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.Protocol);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.FilterVersion);
            this.Controls.Add(this.FilterName);
            this.Controls.Add(this.FilterIcon);
            this.DoubleBuffered = true;
            this.Name = "FilterColumn";
            this.Size = new System.Drawing.Size(728, 62);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUnknownUnset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUnknownNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUnknownYes)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxKnownInfoNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxKnownInfoYes)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUnknownInfoNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUnknownInfoYes)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxKnownUnset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxKnownNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxKnownYes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FilterIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion

	}	// class FilterColumn
}	// namespace LanvoTor
