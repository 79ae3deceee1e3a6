namespace LanvoTor.LoadingCircle {
    partial class LoadingCircleForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadingCircleForm));
            this.timerAnimationSpeed = new System.Windows.Forms.Timer(this.components);
            this.pictureBoxFrame1 = new System.Windows.Forms.PictureBox();
            this.pictureBoxFrame2 = new System.Windows.Forms.PictureBox();
            this.pictureBoxFrame3 = new System.Windows.Forms.PictureBox();
            this.pictureBoxFrame4 = new System.Windows.Forms.PictureBox();
            this.pictureBoxFrame5 = new System.Windows.Forms.PictureBox();
            this.pictureBoxFrame6 = new System.Windows.Forms.PictureBox();
            this.pictureBoxFrame7 = new System.Windows.Forms.PictureBox();
            this.pictureBoxFrame8 = new System.Windows.Forms.PictureBox();
            this.pictureBoxFrame9 = new System.Windows.Forms.PictureBox();
            this.pictureBoxFrame10 = new System.Windows.Forms.PictureBox();
            this.pictureBoxFrame11 = new System.Windows.Forms.PictureBox();
            this.pictureBoxFrame12 = new System.Windows.Forms.PictureBox();
            this.pictureBoxFrame13 = new System.Windows.Forms.PictureBox();
            this.pictureBoxFrame14 = new System.Windows.Forms.PictureBox();
            this.pictureBoxFrame15 = new System.Windows.Forms.PictureBox();
            this.pictureBoxFrame16 = new System.Windows.Forms.PictureBox();
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame16)).BeginInit();
            this.SuspendLayout();
            // 
            // timerAnimationSpeed
            // 
            this.timerAnimationSpeed.Enabled = true;
            this.timerAnimationSpeed.Tick += new System.EventHandler(this.timerAnimationSpeed_Tick);
            // 
            // pictureBoxFrame1
            // 
            this.pictureBoxFrame1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFrame1.Image")));
            this.pictureBoxFrame1.Location = new System.Drawing.Point(1, 0);
            this.pictureBoxFrame1.Name = "pictureBoxFrame1";
            this.pictureBoxFrame1.Size = new System.Drawing.Size(40, 35);
            this.pictureBoxFrame1.TabIndex = 0;
            this.pictureBoxFrame1.TabStop = false;
            this.pictureBoxFrame1.Visible = false;
            // 
            // pictureBoxFrame2
            // 
            this.pictureBoxFrame2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFrame2.Image")));
            this.pictureBoxFrame2.Location = new System.Drawing.Point(46, 0);
            this.pictureBoxFrame2.Name = "pictureBoxFrame2";
            this.pictureBoxFrame2.Size = new System.Drawing.Size(38, 35);
            this.pictureBoxFrame2.TabIndex = 1;
            this.pictureBoxFrame2.TabStop = false;
            this.pictureBoxFrame2.Visible = false;
            // 
            // pictureBoxFrame3
            // 
            this.pictureBoxFrame3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFrame3.Image")));
            this.pictureBoxFrame3.Location = new System.Drawing.Point(90, 0);
            this.pictureBoxFrame3.Name = "pictureBoxFrame3";
            this.pictureBoxFrame3.Size = new System.Drawing.Size(38, 35);
            this.pictureBoxFrame3.TabIndex = 2;
            this.pictureBoxFrame3.TabStop = false;
            this.pictureBoxFrame3.Visible = false;
            // 
            // pictureBoxFrame4
            // 
            this.pictureBoxFrame4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFrame4.Image")));
            this.pictureBoxFrame4.Location = new System.Drawing.Point(134, 0);
            this.pictureBoxFrame4.Name = "pictureBoxFrame4";
            this.pictureBoxFrame4.Size = new System.Drawing.Size(38, 35);
            this.pictureBoxFrame4.TabIndex = 3;
            this.pictureBoxFrame4.TabStop = false;
            this.pictureBoxFrame4.Visible = false;
            // 
            // pictureBoxFrame5
            // 
            this.pictureBoxFrame5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFrame5.Image")));
            this.pictureBoxFrame5.Location = new System.Drawing.Point(2, 41);
            this.pictureBoxFrame5.Name = "pictureBoxFrame5";
            this.pictureBoxFrame5.Size = new System.Drawing.Size(38, 35);
            this.pictureBoxFrame5.TabIndex = 4;
            this.pictureBoxFrame5.TabStop = false;
            this.pictureBoxFrame5.Visible = false;
            // 
            // pictureBoxFrame6
            // 
            this.pictureBoxFrame6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFrame6.Image")));
            this.pictureBoxFrame6.Location = new System.Drawing.Point(46, 41);
            this.pictureBoxFrame6.Name = "pictureBoxFrame6";
            this.pictureBoxFrame6.Size = new System.Drawing.Size(38, 35);
            this.pictureBoxFrame6.TabIndex = 5;
            this.pictureBoxFrame6.TabStop = false;
            this.pictureBoxFrame6.Visible = false;
            // 
            // pictureBoxFrame7
            // 
            this.pictureBoxFrame7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFrame7.Image")));
            this.pictureBoxFrame7.Location = new System.Drawing.Point(90, 41);
            this.pictureBoxFrame7.Name = "pictureBoxFrame7";
            this.pictureBoxFrame7.Size = new System.Drawing.Size(38, 35);
            this.pictureBoxFrame7.TabIndex = 6;
            this.pictureBoxFrame7.TabStop = false;
            this.pictureBoxFrame7.Visible = false;
            // 
            // pictureBoxFrame8
            // 
            this.pictureBoxFrame8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFrame8.Image")));
            this.pictureBoxFrame8.Location = new System.Drawing.Point(134, 41);
            this.pictureBoxFrame8.Name = "pictureBoxFrame8";
            this.pictureBoxFrame8.Size = new System.Drawing.Size(38, 35);
            this.pictureBoxFrame8.TabIndex = 7;
            this.pictureBoxFrame8.TabStop = false;
            this.pictureBoxFrame8.Visible = false;
            // 
            // pictureBoxFrame9
            // 
            this.pictureBoxFrame9.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFrame9.Image")));
            this.pictureBoxFrame9.Location = new System.Drawing.Point(2, 82);
            this.pictureBoxFrame9.Name = "pictureBoxFrame9";
            this.pictureBoxFrame9.Size = new System.Drawing.Size(38, 35);
            this.pictureBoxFrame9.TabIndex = 8;
            this.pictureBoxFrame9.TabStop = false;
            this.pictureBoxFrame9.Visible = false;
            // 
            // pictureBoxFrame10
            // 
            this.pictureBoxFrame10.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFrame10.Image")));
            this.pictureBoxFrame10.Location = new System.Drawing.Point(46, 82);
            this.pictureBoxFrame10.Name = "pictureBoxFrame10";
            this.pictureBoxFrame10.Size = new System.Drawing.Size(38, 35);
            this.pictureBoxFrame10.TabIndex = 9;
            this.pictureBoxFrame10.TabStop = false;
            this.pictureBoxFrame10.Visible = false;
            // 
            // pictureBoxFrame11
            // 
            this.pictureBoxFrame11.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFrame11.Image")));
            this.pictureBoxFrame11.Location = new System.Drawing.Point(90, 82);
            this.pictureBoxFrame11.Name = "pictureBoxFrame11";
            this.pictureBoxFrame11.Size = new System.Drawing.Size(38, 35);
            this.pictureBoxFrame11.TabIndex = 10;
            this.pictureBoxFrame11.TabStop = false;
            this.pictureBoxFrame11.Visible = false;
            // 
            // pictureBoxFrame12
            // 
            this.pictureBoxFrame12.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFrame12.Image")));
            this.pictureBoxFrame12.Location = new System.Drawing.Point(134, 82);
            this.pictureBoxFrame12.Name = "pictureBoxFrame12";
            this.pictureBoxFrame12.Size = new System.Drawing.Size(38, 35);
            this.pictureBoxFrame12.TabIndex = 11;
            this.pictureBoxFrame12.TabStop = false;
            this.pictureBoxFrame12.Visible = false;
            // 
            // pictureBoxFrame13
            // 
            this.pictureBoxFrame13.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFrame13.Image")));
            this.pictureBoxFrame13.Location = new System.Drawing.Point(2, 123);
            this.pictureBoxFrame13.Name = "pictureBoxFrame13";
            this.pictureBoxFrame13.Size = new System.Drawing.Size(38, 35);
            this.pictureBoxFrame13.TabIndex = 12;
            this.pictureBoxFrame13.TabStop = false;
            this.pictureBoxFrame13.Visible = false;
            // 
            // pictureBoxFrame14
            // 
            this.pictureBoxFrame14.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFrame14.Image")));
            this.pictureBoxFrame14.Location = new System.Drawing.Point(46, 123);
            this.pictureBoxFrame14.Name = "pictureBoxFrame14";
            this.pictureBoxFrame14.Size = new System.Drawing.Size(38, 35);
            this.pictureBoxFrame14.TabIndex = 13;
            this.pictureBoxFrame14.TabStop = false;
            this.pictureBoxFrame14.Visible = false;
            // 
            // pictureBoxFrame15
            // 
            this.pictureBoxFrame15.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFrame15.Image")));
            this.pictureBoxFrame15.Location = new System.Drawing.Point(90, 123);
            this.pictureBoxFrame15.Name = "pictureBoxFrame15";
            this.pictureBoxFrame15.Size = new System.Drawing.Size(38, 35);
            this.pictureBoxFrame15.TabIndex = 14;
            this.pictureBoxFrame15.TabStop = false;
            this.pictureBoxFrame15.Visible = false;
            // 
            // pictureBoxFrame16
            // 
            this.pictureBoxFrame16.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFrame16.Image")));
            this.pictureBoxFrame16.Location = new System.Drawing.Point(134, 123);
            this.pictureBoxFrame16.Name = "pictureBoxFrame16";
            this.pictureBoxFrame16.Size = new System.Drawing.Size(38, 35);
            this.pictureBoxFrame16.TabIndex = 15;
            this.pictureBoxFrame16.TabStop = false;
            this.pictureBoxFrame16.Visible = false;
            // 
            // timerClose
            // 
            this.timerClose.Enabled = true;
            this.timerClose.Interval = 2000;
            this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
            // 
            // LoadingCircleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 272);
            this.Controls.Add(this.pictureBoxFrame16);
            this.Controls.Add(this.pictureBoxFrame15);
            this.Controls.Add(this.pictureBoxFrame14);
            this.Controls.Add(this.pictureBoxFrame13);
            this.Controls.Add(this.pictureBoxFrame12);
            this.Controls.Add(this.pictureBoxFrame11);
            this.Controls.Add(this.pictureBoxFrame10);
            this.Controls.Add(this.pictureBoxFrame9);
            this.Controls.Add(this.pictureBoxFrame8);
            this.Controls.Add(this.pictureBoxFrame7);
            this.Controls.Add(this.pictureBoxFrame6);
            this.Controls.Add(this.pictureBoxFrame5);
            this.Controls.Add(this.pictureBoxFrame4);
            this.Controls.Add(this.pictureBoxFrame3);
            this.Controls.Add(this.pictureBoxFrame2);
            this.Controls.Add(this.pictureBoxFrame1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "LoadingCircleForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AlphaBlendAnimForm";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.LoadingCircleForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrame16)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Timer timerAnimationSpeed;
        private System.Windows.Forms.Timer timerClose;
        private System.Windows.Forms.PictureBox pictureBoxFrame1;
        private System.Windows.Forms.PictureBox pictureBoxFrame2;
        private System.Windows.Forms.PictureBox pictureBoxFrame3;
        private System.Windows.Forms.PictureBox pictureBoxFrame4;
        private System.Windows.Forms.PictureBox pictureBoxFrame5;
        private System.Windows.Forms.PictureBox pictureBoxFrame6;
        private System.Windows.Forms.PictureBox pictureBoxFrame7;
        private System.Windows.Forms.PictureBox pictureBoxFrame8;
        private System.Windows.Forms.PictureBox pictureBoxFrame9;
        private System.Windows.Forms.PictureBox pictureBoxFrame10;
        private System.Windows.Forms.PictureBox pictureBoxFrame11;
        private System.Windows.Forms.PictureBox pictureBoxFrame12;
        private System.Windows.Forms.PictureBox pictureBoxFrame13;
        private System.Windows.Forms.PictureBox pictureBoxFrame14;
        private System.Windows.Forms.PictureBox pictureBoxFrame15;
        private System.Windows.Forms.PictureBox pictureBoxFrame16;
    }
}
