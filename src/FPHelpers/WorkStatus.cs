/*
 * Holds the progress of a background job read: flags for working and finished, a progress bar
 * value, the current job number and a status text. It is a plain data holder without locking, so
 * callers that share it between threads coordinate access themselves.
 */
using System;

namespace TpsViewTorvavelInterface.FPHelpers
{
    /// <summary>
    /// Progress status of a background job read.
    /// </summary>
    internal class WorkStatus
    {
        private bool _working;
        private int _progress;
        private int _jobNumber;
        private bool _finished;
        private string _progressText;

        /// <summary>
        /// Starts idle at progress 0 and job 0, with a starting message as the text.
        /// </summary>
        public WorkStatus()
        {
            _working = false;
            _progress = 0;
            _finished = false;
            _jobNumber = 0;
            _progressText = "Starting to read...";
        }
        public bool Working
        {
            get { return _working; }
            set { _working = value; }
        }
        public int ProgressBarValue
        {
            get { return _progress; }
            set { _progress = value; }
        }
        public int CurrentJobNumber
        {
            get { return _jobNumber; }
            set { _jobNumber = value; }
        }
        public bool Finished
        {
            get { return _finished; }
            set { _finished = value; }
        }
        public string Text
        {
            get { return _progressText; }
            set { _progressText = value; }
        }
    }
}
