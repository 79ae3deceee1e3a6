/*
 * Carries one shredding progress report: the overall percentage and user state go to the base
 * ProgressChangedEventArgs, while the current file path, per-file percentage and estimated seconds
 * left are exposed through read-only properties.
 */
namespace EvviTix
{
    public class ShredderProgressChangedEventArgs : System.ComponentModel.ProgressChangedEventArgs
    {
        /// <summary>
        /// Seconds left
        /// </summary>
        public double TimeLeftSeconds
        {
            get 
            {
                return _timeLeftSeconds;
            }
        }
        /// <summary>
        /// Percentage for current file
        /// </summary>
        public int PercentageCurrentFile
        {
            get
            {
                return _percentageCurrentFile;
            }
        }
        /// <summary>
        /// Current file
        /// </summary>
        public string CurrentFile
        {
            get
            {
                return _currentFile;
            }
        }

        public ShredderProgressChangedEventArgs(int progressPercentage, int progressPercentageCurrentFile, string currentFile, double secondsPerMb, double timeLeftSeconds, object userState) : base(progressPercentage, userState)
        {
            this._currentFile = currentFile;
            // -1 means no pass has finished on this file yet; otherwise it is 14, 28 and so on to
            // 84, then 100 after the seventh pass.
            this._percentageCurrentFile = progressPercentageCurrentFile;
            this._secondsPerMb = secondsPerMb;
            // Holds the estimate from calculateTimeLeftSeconds; the form truncates it to whole
            // seconds for its countdown.
            this._timeLeftSeconds = timeLeftSeconds;
          
        }

        private string _currentFile = null;
        private int _percentageCurrentFile = 0;
        private double _secondsPerMb = 0;
        private double _timeLeftSeconds = 0;
    }
}
