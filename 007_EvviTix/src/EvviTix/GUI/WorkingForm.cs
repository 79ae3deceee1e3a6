/*
 * Shows a small "Working..." window that stays on top of other windows and holds a single
 * DotNetBar progress bar. It has no close, minimize or maximize buttons. The constructor builds
 * the layout through InitializeComponent, and Dispose releases the designer component container
 * before disposing the base form.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvviTix.GUI
{
    public class WorkingForm : DevComponents.DotNetBar.Office2007Form
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null here and only the
            // base form is disposed.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        public WorkingForm()
            : base()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.SuspendLayout();
            // 
            // progressBarX1
            // 
            this.progressBarX1.Location = new System.Drawing.Point(12, 12);
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.Size = new System.Drawing.Size(268, 23);
            this.progressBarX1.TabIndex = 0;
            this.progressBarX1.Text = "progressBarX1";
            // 
            // WorkingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 90);
            this.ControlBox = false;
            this.Controls.Add(this.progressBarX1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WorkingForm";
            this.ShowIcon = false;
            this.Text = "Working...";
            this.TopMost = true;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
