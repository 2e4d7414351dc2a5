/*
 * Debug control window that toggles a hidden log window and a hidden file-transfer progress
 * window. It is built only when the Debug/TCF value in the default settings INI is nonzero or when
 * Create is called. A single instance lives in a static field, and every static method checks it
 * first, so when no form was built SetService and RemoveService return false and Log does nothing.
 */
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using Intel.Wireless.ComputeContinuum.Dashboard.Service;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Intel.Wireless.ComputeContinuum.Dashboard.TestForms
{
    public class TCF : Form
    {
        private IContainer components;
        private Button buttonLog;
        private Button buttonFileTransferProgress;
        
        // Static members

        private static TCF testControlForm;

        // Instance members

        FileTransferProgressForm fileTransferProgressForm;
        LogForm logForm;

        private TCF()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs before the first use of any TCF static member, so the INI setting is read once and
        /// the form appears as soon as other code first calls Log, SetService or another static
        /// member.
        /// </summary>
        static TCF()
        {
            IniFile ini = new IniFile();
            int TCFDebugMode = ini.Read("Debug", "TCF", 0);
            if (TCFDebugMode != 0)
            {
                Create();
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
            this.buttonLog = new System.Windows.Forms.Button();
            this.buttonFileTransferProgress = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonLog
            // 
            this.buttonLog.Location = new System.Drawing.Point(12, 14);
            this.buttonLog.Name = "buttonLog";
            this.buttonLog.Size = new System.Drawing.Size(147, 29);
            this.buttonLog.TabIndex = 0;
            this.buttonLog.Text = "Log";
            this.buttonLog.UseVisualStyleBackColor = true;
            this.buttonLog.Click += new System.EventHandler(this.buttonLog_Click);
            // 
            // buttonFileTransferProgress
            // 
            this.buttonFileTransferProgress.Location = new System.Drawing.Point(12, 49);
            this.buttonFileTransferProgress.Name = "buttonFileTransferProgress";
            this.buttonFileTransferProgress.Size = new System.Drawing.Size(147, 29);
            this.buttonFileTransferProgress.TabIndex = 1;
            this.buttonFileTransferProgress.Text = "File Transfer Progress";
            this.buttonFileTransferProgress.UseVisualStyleBackColor = true;
            this.buttonFileTransferProgress.Click += new System.EventHandler(this.buttonFileTransferProgress_Click);
            // 
            // TCF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(170, 90);
            this.ControlBox = false;
            this.Controls.Add(this.buttonFileTransferProgress);
            this.Controls.Add(this.buttonLog);
            this.MaximumSize = new System.Drawing.Size(186, 128);
            this.MinimumSize = new System.Drawing.Size(186, 128);
            this.Name = "TCF";
            this.Text = "TestControlForm";
            this.ResumeLayout(false);

        }

        // Misc. members

        private static TCF ThisForm
        {
            get
            {
                return testControlForm;
            }
        }

        // Static methods

        public static void Create()
        {
            // Only the first call builds anything; later calls leave the existing form alone, even
            // if it is hidden.
            if (testControlForm == null)
            {
                testControlForm = new TCF();

                // Progress dialog

                ThisForm.fileTransferProgressForm = new FileTransferProgressForm();
                // Both child windows are created hidden and then reused; the buttons only toggle
                // their visibility.
                ThisForm.fileTransferProgressForm.Hide();

                // Log dialog

                ThisForm.logForm = new LogForm(string.Empty);
                ThisForm.logForm.Hide();

                // Show the Control form

                Display(true);
            }
        }

        public static bool IsVisible()
        {
            bool isVisible = false;
            if (ThisForm != null)
            {
                isVisible = ThisForm.Visible;
            }
            return isVisible;
        }

        public static void Display(bool show)
        {
            if (ThisForm != null)
            {
                if (show)
                {
                    ThisForm.Show();
                }
                else
                {
                    ThisForm.Hide();
                }
            }
        }

        public static bool SetService(FileTransferService fileTransferService)
        {
            bool success = false;
            // Returns false when no control form exists, so callers can learn that the service was
            // not attached.
            if (ThisForm != null && ThisForm.fileTransferProgressForm != null)
            {
                ThisForm.fileTransferProgressForm.SetService(fileTransferService);
                success = true;
            }
            return success;
        }

        public static bool RemoveService()
        {
            bool success = false;
            if (ThisForm != null && ThisForm.fileTransferProgressForm != null)
            {
                ThisForm.fileTransferProgressForm.RemoveService();
                success = true;
            }
            return success;
        }

        // Instance methods

        void buttonLog_Click(object sender, EventArgs e)
        {
            // Each click flips the log window between shown and hidden.
            if (logForm.Visible)
            {
                logForm.Hide();
            }
            else
            {
                logForm.Show();
            }
        }

        public static void Log(string format, params object[] parameters)
        {
            // Messages are forwarded to LogForm.OnLog only when the control form and its log
            // window exist; otherwise they are dropped.
            if (ThisForm != null && ThisForm.logForm != null)
            {
                ThisForm.logForm.OnLog(format, parameters);
            }
        }

        private void buttonFileTransferProgress_Click(object sender, EventArgs e)
        {
            if (fileTransferProgressForm.Visible)
            {
                fileTransferProgressForm.Hide();
            }
            else
            {
                fileTransferProgressForm.Show();
            }
        }
    }
}
