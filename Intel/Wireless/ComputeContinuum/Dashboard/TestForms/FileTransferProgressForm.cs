/*
 * Test window that shows progress events from one FileTransferService in a FileTransferProgress
 * control. SetService swaps in a service and RemoveService unsubscribes it. The event handler hops
 * to the UI thread, and a user close only hides the window so it can be shown again.
 */
using Intel.Wireless.ComputeContinuum.Dashboard.Service;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Intel.Wireless.ComputeContinuum.Dashboard.TestForms
{
    public class FileTransferProgressForm : Form
    {
        FileTransferService fileTransfer = null;
        private IContainer components;
        private FileTransferProgress fileTransferProgress;

        public FileTransferProgressForm()
        {
            InitializeComponent();
        }

        public void SetService(FileTransferService fileTransferService)
        {
            // Detaching first keeps a single subscription even when the same service is set twice.
            // The -= works with a new delegate because delegates compare equal by target and
            // method.
            RemoveService();
            fileTransferProgress.Clear();
            fileTransfer = fileTransferService;
            fileTransfer.Progress += new FileTransferService.ProgressEventHandler(fileTransfer_Progress);
        }

        public void RemoveService()
        {
            if (fileTransfer != null)
            {
                fileTransfer.Progress -= new FileTransferService.ProgressEventHandler(fileTransfer_Progress);
                fileTransfer = null;
            }
        }

        void fileTransfer_Progress(object sender, FileTransferService.ProgressEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Progress may be raised on another thread; BeginInvoke queues this handler on the
                // form's thread without making the sender wait.
                this.BeginInvoke(new FileTransferService.ProgressEventHandler(fileTransfer_Progress), new object[] { sender, e });
                return;
            }
            fileTransferProgress.Progress = e.info;
        }

        private void FileTransferProgressForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (fileTransfer != null)
            {
                fileTransfer.Progress -= new FileTransferService.ProgressEventHandler(fileTransfer_Progress);
            }
        }

        private void FileTransferProgressForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Other close reasons, such as application exit, are let through.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                this.Hide();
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
            this.fileTransferProgress = new FileTransferProgress();
            this.SuspendLayout();
            // 
            // fileTransferProgress
            // 
            this.fileTransferProgress.Location = new System.Drawing.Point(12, 12);
            this.fileTransferProgress.MaximumSize = new System.Drawing.Size(0, 277);
            this.fileTransferProgress.MinimumSize = new System.Drawing.Size(298, 277);
            this.fileTransferProgress.Name = "fileTransferProgress";
            this.fileTransferProgress.Size = new System.Drawing.Size(298, 277);
            this.fileTransferProgress.TabIndex = 0;
            this.fileTransferProgress.TabStop = false;
            // 
            // FileTransferProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(322, 300);
            this.Controls.Add(this.fileTransferProgress);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(338, 338);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(338, 338);
            this.Name = "FileTransferProgressForm";
            this.Text = "File Transfer Progress";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FileTransferProgressForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FileTransferProgressForm_FormClosed);
            this.ResumeLayout(false);

        }
    }
}
