/*
 * Progress screen for long operations, with a label, a progress bar and an optional Stop button.
 * Callers set the bar range through ProgressBar, push positions through ProgressBarValue and poll
 * BreakTimerProcess. That flag becomes true when Stop is pressed, CloseForm is called or the form
 * is disposed. The form itself only raises the flag and leaves stopping the work to the caller.
 */
using System;
using ABB.Robotics.Tps.Windows.Forms;
using System.Windows.Forms;

namespace TpsViewTorvavelInterface
{
    public class TimerProcessForm : ABB.Robotics.Tps.Windows.Forms.TpsForm
    {
        private TpsLabel l_Info;
        private System.Windows.Forms.ProgressBar pb_ProgressBar;
        private CommandBar cb_TimerProcessCommandBar;
        private System.ComponentModel.IContainer components;
        private ABB.Robotics.Tps.Windows.Forms.MenuItem m_StopReading;
        private bool _BreakTimerProcess;

        /// <summary>
        /// The item is disabled after the first press, so the stop request is raised once and the
        /// label keeps its stopping text.
        /// </summary>
        private void m_StopReading_Click(object sender, System.EventArgs e)
        {
            _BreakTimerProcess = true;
            this.l_Info.Text = "...stopping, Please Wait";
            this.m_StopReading.Enabled = false;
        }

        public TimerProcessForm(String Header, bool stopButtonEnabled)
        {

            // A null header throws before InitializeComponent, so no controls exist for such an
            // instance.
            if (Header != null)
            {
                InitializeComponent();
                this.m_StopReading.Click += new System.EventHandler(m_StopReading_Click);
                this.Text = Header;
                // The designer leaves the bar at 50, so it is reset to 0 for a fresh start.
                pb_ProgressBar.Value = 0;
                _BreakTimerProcess = false;

                m_StopReading.Enabled = stopButtonEnabled;
                this.l_Info.Text = "Starting to read...";
            }
            else
            {
                throw new System.Exception(string.Format("The argument Header == null"));
            }
           
        }


        public bool BreakTimerProcess
        {
            get { return _BreakTimerProcess; }
        }
        
        public int ProgressBarValue
        {
            // Out-of-range values are clamped rather than rejected: with Minimum 1 and Maximum
            // 200, setting 250 fails the direct assignment and ends at 200.
            set 
            {
                try
                {
                    pb_ProgressBar.Value = value;
                }
                catch
                {
                    if (value > pb_ProgressBar.Maximum)
                    {
                        pb_ProgressBar.Value = pb_ProgressBar.Maximum;
                    }

                    if (value < pb_ProgressBar.Minimum)
                    {
                        pb_ProgressBar.Value = pb_ProgressBar.Minimum;
                    }
                }
            }
        }

        public TpsLabel Info { get { return l_Info; } }

        public System.Windows.Forms.ProgressBar ProgressBar { get { return pb_ProgressBar; } }

        /// <summary>
        /// Only sets the break flag; the form stays open until the owner closes it.
        /// </summary>
        public void CloseForm()
        {
            _BreakTimerProcess = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (!this.IsDisposed)
            {
                try
                {
                    // Raising the flag here tells any loop still polling BreakTimerProcess to stop
                    // once the screen is gone.
                    _BreakTimerProcess = true;

                    if (disposing)
                    {
                        if (pb_ProgressBar != null) { pb_ProgressBar.Dispose(); }
                        if (this.components != null) { this.components.Dispose(); }
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        private void InitializeComponent()
        {
            this.l_Info = new ABB.Robotics.Tps.Windows.Forms.TpsLabel();
            this.pb_ProgressBar = new System.Windows.Forms.ProgressBar();
            this.cb_TimerProcessCommandBar = new ABB.Robotics.Tps.Windows.Forms.CommandBar();
            this.m_StopReading = new ABB.Robotics.Tps.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // l_Info
            // 
            this.l_Info.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.l_Info.Location = new System.Drawing.Point(117, 74);
            this.l_Info.Size = new System.Drawing.Size(397, 24);
            this.l_Info.TabIndex = 2;
            this.l_Info.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.l_Info.Title = "Starting to read...";
            // 
            // pb_ProgressBar
            // 
            this.pb_ProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pb_ProgressBar.Location = new System.Drawing.Point(117, 164);
            this.pb_ProgressBar.Name = "pb_ProgressBar";
            this.pb_ProgressBar.Size = new System.Drawing.Size(390, 20);
            this.pb_ProgressBar.Value = 50;
            // 
            // cb_TimerProcessCommandBar
            // 
            this.cb_TimerProcessCommandBar.Font = ABB.Robotics.Tps.Windows.Forms.TpsFont.Font12b;
            this.cb_TimerProcessCommandBar.Location = new System.Drawing.Point(0, 347);
            this.cb_TimerProcessCommandBar.MenuItems.Add(this.m_StopReading);
            this.cb_TimerProcessCommandBar.Size = new System.Drawing.Size(640, 43);
            this.cb_TimerProcessCommandBar.TabIndex = 4;
            // 
            // m_StopReading
            // 
            this.m_StopReading.Checked = false;
            this.m_StopReading.DockToRight = false;
            this.m_StopReading.Enabled = true;
            this.m_StopReading.Image = null;
            this.m_StopReading.ImageSelected = null;
            this.m_StopReading.Index = 0;
            this.m_StopReading.Pressed = false;
            this.m_StopReading.Text = "Stop";
            this.m_StopReading.Width = 128;
            // 
            // TimerProcessForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.cb_TimerProcessCommandBar);
            this.Controls.Add(this.pb_ProgressBar);
            this.Controls.Add(this.l_Info);
            this.Size = new System.Drawing.Size(640, 390);
            this.Text = "";
            this.Controls.SetChildIndex(this.l_Info, 0);
            this.Controls.SetChildIndex(this.pb_ProgressBar, 0);
            this.Controls.SetChildIndex(this.cb_TimerProcessCommandBar, 0);
            this.ResumeLayout(false);
        }
    }
}
