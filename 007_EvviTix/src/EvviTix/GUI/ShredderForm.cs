/*
 * Dialog that shreds the given paths in the background and shows progress. On Shown it subscribes
 * to the FileShredder events and calls ShredAsync; each progress event updates both bars, the file
 * name and a seconds-left value that a one-second timer counts down between events. On completion
 * it shows an error box if lastError is set and then closes, while Cancel requests cancellation
 * and closes at once.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using EvviTix;
using Languages;
using Microsoft.Win32;

namespace EvviTix.GUI
{
    public partial class ShredderForm : DevComponents.DotNetBar.Office2007Form
    {
        private string[] pathsToShred;
        private FileShredder shredder;
        LanguageManager languageManager;

        int secondsLeft;

        public ShredderForm(string[] pathsToShred, LanguageManager languageManager)
        {
            this.languageManager = languageManager;
            
            InitializeComponent();
            LocalizeComponents();

            this.pathsToShred = pathsToShred;

            // Shows the first path before any progress arrives; an empty array throws here.
            this.labelXFilename.Text = pathsToShred[0];

            shredder = new FileShredder();
        }

        private void LocalizeComponents()
        {
            this.Text = languageManager.GetLocalizedString("EvviTix.ShredderForm.Caption");
            this.progressBar.Text = languageManager.GetLocalizedString("EvviTix.ShredderForm.ProgressText");
            this.buttonXCancel.Text = languageManager.GetLocalizedString("Cancel");            
        }

        /// <summary>
        /// ShredAsync is called from the UI thread, so the posted events come back on it and the
        /// handlers can touch controls directly.
        /// </summary>
        private void ShredderForm_Shown(object sender, EventArgs e)
        {
            shredder.ShredderProgressChanged += new EventHandler<ShredderProgressChangedEventArgs>(ShredderProgressChanged);
            shredder.ShredderCompleted += new System.ComponentModel.AsyncCompletedEventHandler(ShredderCompleted);
            shredder.ShredAsync(pathsToShred);
        }

        private void ShredderCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            labelXFilename.Text = "DONE!";
            if (shredder.lastError != null)
            {
                MessageBoxEx.Show(languageManager.GetLocalizedString("EvviTix.ShredderForm.ErrorShred"),languageManager.GetLocalizedString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            this.Close();
        }

        private void ShredderProgressChanged(object sender, ShredderProgressChangedEventArgs e)
        {
            this.progressBar.Value = e.ProgressPercentage;
            this.labelXFilename.Text = e.CurrentFile;
            
            // -1 arrives before the first pass of a file and leaves the per-file bar as it was.
            if (e.PercentageCurrentFile != -1)
            {
                progressBarXCurrentFile.Value = e.PercentageCurrentFile;
                
                // single file
                if (pathsToShred.Length == 1)
                {
                    // With one path given, the overall bar mirrors the per-file percentage,
                    // because the overall value is fixed before each file's passes.
                    progressBar.Value = e.PercentageCurrentFile;
                }
            }

            // The estimate is truncated to whole seconds; the timer then counts it down until the
            // next event replaces it.
            secondsLeft = (int)e.TimeLeftSeconds;
            UpdateSecondsLeftText();
        }

        private void buttonXCancel_Click(object sender, EventArgs e)
        {
            // The form closes immediately while the worker finishes its current file.
            shredder.CancelAsync();
            this.Close();
        }

        private void timerSecondsLeftCountdown_Tick(object sender, EventArgs e)
        {
            if (secondsLeft > 0)
            {
                secondsLeft--;
                UpdateSecondsLeftText();
            }          
        }

        private void UpdateSecondsLeftText()
        {
            if (secondsLeft > 0)
            {
                this.labelXTimeLeft.Visible = true;
            }
            else
            {
                this.labelXTimeLeft.Visible = false;
            }

            if (secondsLeft > 60)
            {
                int secondsMinutesLeft = secondsLeft / 60;
                int secondsSecondsLeft = 0;
                // Seconds are rounded down to tens: 135 gives 2 minutes and (15 / 10) × 10 = 10
                // seconds.
                secondsSecondsLeft = (secondsLeft % 60) / 10 * 10;

                labelXTimeLeft.Text = secondsMinutesLeft + " minutes and " + secondsSecondsLeft + " seconds left...";
            }

            // The three ranges are disjoint, so exactly one text is set: above 60, 10 to 60, or
            // below 10.
            if (secondsLeft >= 10 && secondsLeft <= 60)
            {
                labelXTimeLeft.Text = secondsLeft + " seconds left...";
            }

            if(secondsLeft < 10)
            {
                labelXTimeLeft.Text = "Less than 10 seconds left...";
            }
        }
    }
}
