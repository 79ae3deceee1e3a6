/*
 * Shows a small always-on-top window with a looping progress bar while a background job runs. The
 * job passes each per-user configuration path, paired with its machine-wide counterpart, to update
 * routines and then to a native key-database merge. The constructor starts the progress timer, the
 * Load handler starts the worker, and the completion handler closes the window or first reports
 * the error. timeElapsed is advanced by the progress timer, which lets completion keep the window
 * visible for at least one second.
 */
using System;
using System.Windows.Forms;

namespace Management
{
    public class UpdateConfigForm : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Approximate milliseconds shown, counted as one timer interval per tick, so late ticks
        /// make it undercount.
        /// </summary>
        private int timeElapsed;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBar;
        private DevComponents.DotNetBar.LabelX labelXInformation;
        private System.Windows.Forms.Timer timerProgressbar;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.Timer timerClose;
        private System.ComponentModel.IContainer components;

        public UpdateConfigForm()
        {
            // Stays true until setup succeeds, so if InitializeComponent or the label update
            // throws, the finally releases the form before the exception propagates.
            bool disposeForm = true;

            try
            {
                InitializeComponent();
                timeElapsed = 0;
                // Puts the current Windows user name in place of the placeholder in the designer
                // text.
                labelXInformation.Text = labelXInformation.Text.Replace("%%USER%%", 
                    SystemInformation.UserName);
                timerProgressbar.Start();
                disposeForm = false;
            }
            finally
            {
                if (disposeForm)
                    base.Dispose(true);
            }
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container owns both timers, and the try/finally makes sure base.Dispose still
            // runs if disposing them throws.
            if (disposing)
            {
                try
                {
                    if (components != null)
                        components.Dispose();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
                base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.progressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.labelXInformation = new DevComponents.DotNetBar.LabelX();
            this.timerProgressbar = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 47);
            this.progressBar.MarqueeAnimationSpeed = 10;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(319, 23);
            this.progressBar.TabIndex = 0;
            this.progressBar.Text = "progressBarX1";
            // 
            // labelXInformation
            // 
            this.labelXInformation.Location = new System.Drawing.Point(13, 13);
            this.labelXInformation.Name = "labelXInformation";
            this.labelXInformation.Size = new System.Drawing.Size(267, 23);
            this.labelXInformation.TabIndex = 1;
            this.labelXInformation.Text = "Configuring Flexcrypt for user  %%USER%%";
            // 
            // timerProgressbar
            // 
            this.timerProgressbar.Interval = 10;
            this.timerProgressbar.Tick += new System.EventHandler(this.timerProgressbar_Tick);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // timerClose
            // 
            this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
            // 
            // UpdateConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(343, 82);
            this.ControlBox = false;
            this.Controls.Add(this.labelXInformation);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateConfigForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Flexcrypt 2009";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.UpdateConfigForm_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private void timerProgressbar_Tick(object sender, System.EventArgs e)
        {
            // Wraps the bar to Minimum once it is full, so it loops as an activity indicator
            // rather than reporting real progress.
            if (progressBar.Value >= progressBar.Maximum)
            {
                progressBar.Value = progressBar.Minimum;
            }
            progressBar.Increment(1);
            // With Interval 10, each tick adds 10, so 100 ticks count as one second.
            timeElapsed += timerProgressbar.Interval;
        }

        /// <summary>
        /// Runs on a worker thread, and any exception here reaches RunWorkerCompleted as e.Error;
        /// unsafe is required for the char pointers given to the native merge.
        /// </summary>
        private unsafe void backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            string localPath2;
            // The all-users folder and the per-user roaming folder share the same subfolder, so
            // each file name pairs local with common.
            string commonPath2 =
                Environment.GetFolderPath(
                Environment.SpecialFolder.CommonApplicationData);
            commonPath2 += "\\LanvoTor\\Flexcrypt";

            localPath2 = Environment.GetFolderPath(
                Environment.SpecialFolder.ApplicationData);
            localPath2 += "\\LanvoTor\\Flexcrypt";


            // update system configuration
            SystemSettings.update(localPath2 + "\\system.config",
                commonPath2 + "\\system.config");


            // update filter configuration
            FilterSettings.update(localPath2 + "\\filters\\FltICQ.config",
                commonPath2 + "\\filters\\FltICQ.config");

            FilterSettings.update(localPath2 + "\\filters\\FltIMAP.config",
                commonPath2 + "\\filters\\FltIMAP.config");

            FilterSettings.update(localPath2 + "\\filters\\FltMSN.config",
                commonPath2 + "\\filters\\FltMSN.config");

            FilterSettings.update(localPath2 + "\\filters\\FltPOP3.config",
                commonPath2 + "\\filters\\FltPOP3.config");

            FilterSettings.update(localPath2 + "\\filters\\FltSMTP.config",
                commonPath2 + "\\filters\\FltSMTP.config");


            // merge key database

            System.IntPtr pointerPathLocal;
            System.IntPtr pointerPathCommon;

            // Copies the paths into unmanaged memory as null-terminated UTF-16 strings, so the
            // native call receives fixed pointers that must later be released with FreeHGlobal.
            pointerPathLocal = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(
                localPath2 + "\\keydb.db3");

            pointerPathCommon = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(
                commonPath2 + "\\keydb.db3");

            Module1.MergeKeyDb(
                (char*)pointerPathLocal.ToPointer(), 
                (char*)pointerPathCommon.ToPointer());

            // Frees both copies once the merge has returned.
            System.Runtime.InteropServices.Marshal.FreeHGlobal(pointerPathLocal);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(pointerPathCommon);
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Snapshot of the time shown so far; the progress timer keeps running until the form
            // closes.
            int elapsed = timeElapsed;

            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }

            // Example: if the work finished after 300 counted milliseconds, the close timer fires
            // 700 ms later.
            if (elapsed < 1000)
            {
                // stay open for at least 1 sec - backgroundworker finished too fast
                timerClose.Interval = 1000 - elapsed;
                timerClose.Start();
            }
            else
                Close();
        }

        private void UpdateConfigForm_Load(object sender, EventArgs e)
        {
            // Starting here rather than in the constructor means the window exists and is being
            // shown before completion can call Close.
            backgroundWorker.RunWorkerAsync();
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            // Stops first so the close timer acts only once.
            timerClose.Stop();
            Close();
        }

    }
}
