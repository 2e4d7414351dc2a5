/*
 * OnLog builds each log line and appends it to the named file on the calling thread. It then adds
 * the same line to the text box on the UI thread. A close by the user is turned into a hide, so
 * the form and its collected text remain and the window can be shown again.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Intel.Wireless.ComputeContinuum.Dashboard.TestForms
{
    /// <summary>
    /// Debug log window: each line with its time, also appended to the log file when one is named.
    /// Lines can come from any thread. Closing the window only hides it.
    /// </summary>
    public class LogForm : Form
    {
        private IContainer components;
        private TextBox textBoxLog;
        /// <summary>
        /// An empty string turns file output off.
        /// </summary>
        private string logFileName;

        public LogForm(string logFileName)
        {
            this.logFileName = logFileName;
            InitializeComponent();
        }

        /// <summary>
        /// Without parameters the text is taken as it is, so braces in it need no escaping.
        /// </summary>
        public void OnLog(string format, params object[] parameters)
        {
            // For example, the output looks like "14:03:07.250 message" followed by a newline, so
            // each call adds exactly one line to both the file and the box.
            string line = string.Format("{0:HH:mm:ss.fff} {1}{2}", DateTime.Now,
                (parameters.Length == 0) ? format : string.Format(format, parameters), Environment.NewLine);

            if (logFileName != string.Empty)
            {
                File.AppendAllText(logFileName, line);
            }
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the append and returns without waiting, so a worker thread
                // that logs is never blocked by a busy UI thread.
                this.BeginInvoke(new MethodInvoker(() => textBoxLog.AppendText(line)));
            }
            else
            {
                textBoxLog.AppendText(line);
            }
        }

        private void LogForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                this.Hide();
                // Cancelling keeps the window alive. Closes for other reasons, such as application
                // exit, go ahead and dispose it.
                e.Cancel = true;
            }
        }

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
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBoxLog
            // 
            this.textBoxLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxLog.TabIndex = 0;
            this.textBoxLog.WordWrap = false;
            // 
            // LogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.textBoxLog);
            this.Name = "LogForm";
            this.Text = "Log";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LogForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
