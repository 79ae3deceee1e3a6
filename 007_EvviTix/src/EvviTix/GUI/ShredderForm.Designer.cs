namespace EvviTix.GUI
{
    partial class ShredderForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.ButtonX buttonXCancel;
        private DevComponents.DotNetBar.LabelX labelXFilename;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBar;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarXCurrentFile;
        private DevComponents.DotNetBar.LabelX labelXTimeLeft;
        private System.Windows.Forms.Timer timerSecondsLeftCountdown;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonXCancel = new DevComponents.DotNetBar.ButtonX();
            this.labelXFilename = new DevComponents.DotNetBar.LabelX();
            this.progressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.progressBarXCurrentFile = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.labelXTimeLeft = new DevComponents.DotNetBar.LabelX();
            this.timerSecondsLeftCountdown = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // buttonXCancel
            // 
            this.buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXCancel.Location = new System.Drawing.Point(200, 141);
            this.buttonXCancel.Name = "buttonXCancel";
            this.buttonXCancel.Size = new System.Drawing.Size(132, 23);
            this.buttonXCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXCancel.TabIndex = 0;
            this.buttonXCancel.Text = "Cancel";
            this.buttonXCancel.Click += new System.EventHandler(this.buttonXCancel_Click);
            // 
            // labelXFilename
            // 
            this.labelXFilename.AutoSize = true;
            this.labelXFilename.BackgroundStyle.Class = "";
            this.labelXFilename.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXFilename.Location = new System.Drawing.Point(12, 41);
            this.labelXFilename.Name = "labelXFilename";
            this.labelXFilename.Size = new System.Drawing.Size(82, 14);
            this.labelXFilename.TabIndex = 2;
            this.labelXFilename.Text = "a:\\bapp.exe";
            // 
            // progressBar
            // 
            this.progressBar.BackgroundStyle.Class = "";
            this.progressBar.Location = new System.Drawing.Point(12, 87);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(502, 23);
            this.progressBar.TabIndex = 4;
            this.progressBar.Text = "Overall progress";
            this.progressBar.TextVisible = true;
            // 
            // progressBarXCurrentFile
            // 
            this.progressBarXCurrentFile.BackgroundStyle.Class = "";
            this.progressBarXCurrentFile.Location = new System.Drawing.Point(12, 12);
            this.progressBarXCurrentFile.Name = "progressBarXCurrentFile";
            this.progressBarXCurrentFile.Size = new System.Drawing.Size(502, 23);
            this.progressBarXCurrentFile.TabIndex = 5;
            this.progressBarXCurrentFile.TextVisible = true;
            // 
            // labelXTimeLeft
            // 
            this.labelXTimeLeft.AutoSize = true;
            this.labelXTimeLeft.BackgroundStyle.Class = "";
            this.labelXTimeLeft.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXTimeLeft.Location = new System.Drawing.Point(12, 116);
            this.labelXTimeLeft.Name = "labelXTimeLeft";
            this.labelXTimeLeft.Size = new System.Drawing.Size(68, 14);
            this.labelXTimeLeft.TabIndex = 6;
            this.labelXTimeLeft.Text = "0 seconds";
            this.labelXTimeLeft.Visible = false;
            // 
            // timerSecondsLeftCountdown
            // 
            this.timerSecondsLeftCountdown.Enabled = true;
            this.timerSecondsLeftCountdown.Interval = 1000;
            this.timerSecondsLeftCountdown.Tick += new System.EventHandler(this.timerSecondsLeftCountdown_Tick);
            // 
            // ShredderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(526, 176);
            this.ControlBox = false;
            this.Controls.Add(this.labelXTimeLeft);
            this.Controls.Add(this.progressBarXCurrentFile);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelXFilename);
            this.Controls.Add(this.buttonXCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShredderForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Secure delete";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.ShredderForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
