/*
 * Renders one transfer snapshot each time Progress is assigned: the setter writes every counter
 * into the label and turns the package and current-file byte counts into values for the two bars.
 * Clear assigns a freshly constructed FileTransferProgressInfo, so the constructor's call resets
 * the view to that object's default values.
 */
using System;
using System.Windows.Forms;
using Intel.Wireless.ComputeContinuum.Dashboard.Service;

namespace Intel.Wireless.ComputeContinuum.Dashboard.TestForms
{
    /// <summary>
    /// Shows one FileTransferProgressInfo snapshot: its counters as text, and bars for the package and
    /// the current file.
    /// </summary>
    public class FileTransferProgress : UserControl
    {
        private Label labelProgress;
        private ProgressBar progressBarPackage;
        private ProgressBar progressBarFile;

        public FileTransferProgress()
        {
            InitializeComponent();
            // Clear has to come after InitializeComponent, because the Progress setter writes to
            // the label and bars that InitializeComponent creates.
            Clear();
        }

        public void Clear()
        {
            Progress = new FileTransferProgressInfo();
        }

        /// <summary>
        /// The property has no getter and the control keeps no copy of the snapshot. Each
        /// assignment overwrites all of the label text and both bar values.
        /// </summary>
        public FileTransferProgressInfo Progress
        {
            set
            {
                // The colons in the Elapsed format are escaped because a TimeSpan custom format
                // takes them as literal text only when escaped.
                labelProgress.Text = string.Format(
                    "State: {0}\r\nMachine: {1}\r\nFiles: {2} of {3}\r\nBytes: {4} of {5}\r\nFolder: {6}\r\nFile: {7}\r\n" +
                    "File bytes: {8} of {9}\r\nFile blocks: {10} of {11}\r\nElapsed: {12:hh\\:mm\\:ss}",
                    value.Current, value.MachineGuid,
                    value.IncrementalFilesInPackage, value.TotalFilesInPackage,
                    value.IncrementalBytesInPackage, value.TotalBytesInPackage,
                    value.CurrentFolder, value.CurrentFilename,
                    value.IncrementalBytesInCurrentFile, value.TotalBytesInCurrentFile,
                    value.IncrementalBlocksInCurrentFile, value.TotalBlocksInCurrentFile,
                    value.Elapsed);
                // Percent keeps each value within the ProgressBar's default range of 0 to 100.
                // Setting Value outside the bar's range throws an exception.
                progressBarPackage.Value = Percent(value.IncrementalBytesInPackage, value.TotalBytesInPackage);
                progressBarFile.Value = Percent(value.IncrementalBytesInCurrentFile, value.TotalBytesInCurrentFile);
            }
        }

        private static int Percent(ulong part, ulong total)
        {
            // The part is multiplied by 100 before dividing so integer division keeps whole
            // percents. For example, 750 of 1,000 gives 75000 / 1000 = 75, 1,200 of 1,000 gives
            // 120 and is capped to 100, and a total of 0 gives 0 instead of dividing by zero.
            return (total == 0) ? 0 : (int)Math.Min(100, part * 100 / total);
        }

        private void InitializeComponent()
        {
            this.labelProgress = new System.Windows.Forms.Label();
            this.progressBarPackage = new System.Windows.Forms.ProgressBar();
            this.progressBarFile = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // labelProgress
            // 
            this.labelProgress.Location = new System.Drawing.Point(3, 3);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(292, 200);
            this.labelProgress.TabIndex = 0;
            // 
            // progressBarPackage
            // 
            this.progressBarPackage.Location = new System.Drawing.Point(3, 212);
            this.progressBarPackage.Name = "progressBarPackage";
            this.progressBarPackage.Size = new System.Drawing.Size(292, 23);
            this.progressBarPackage.TabIndex = 1;
            // 
            // progressBarFile
            // 
            this.progressBarFile.Location = new System.Drawing.Point(3, 245);
            this.progressBarFile.Name = "progressBarFile";
            this.progressBarFile.Size = new System.Drawing.Size(292, 23);
            this.progressBarFile.TabIndex = 2;
            // 
            // FileTransferProgress
            // 
            this.Controls.Add(this.labelProgress);
            this.Controls.Add(this.progressBarPackage);
            this.Controls.Add(this.progressBarFile);
            this.Name = "FileTransferProgress";
            this.Size = new System.Drawing.Size(298, 277);
            this.ResumeLayout(false);
        }
    }
}
