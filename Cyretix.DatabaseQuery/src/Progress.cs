/*
 * Showing the dialog starts the worker. DoWork hands the query, the shared profiles and the worker
 * to RunQueryProgress, ProgressChanged moves the bar, and RunWorkerCompleted sets Results and the
 * dialog result. Results is set only when the query succeeds, so callers should read it only after
 * OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Valsafen.DVDProfilerPlugin;

namespace Cyretix.DatabaseQuery
{
    /// <summary>
    /// Runs a long query on a background worker behind a modal dialog. The dialog closes with OK
    /// once the query has finished, and with Cancel when it was cancelled or failed.
    /// </summary>
    [ComVisible(false)]
    internal class Progress : DVDProfilerForm
    {
        #region Controls

        private ProgressBar progressBar1;
        private Button btnCancel;
        private BackgroundWorker backgroundWorker1;

        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 12);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(268, 23);
            this.progressBar1.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(205, 45);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // Progress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 80);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Progress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Running Query...";
            this.Shown += new System.EventHandler(this.Progress_Shown);
            this.ResumeLayout(false);
        }

        #endregion

        #region Members

        private Profiles profiles;
        private PredefinedQuery query;

        public QueryResults Results { get; private set; }

        #endregion

        public Progress(IDVDProfilerAPI dvdProfilerAPI, ref Profiles _profiles, PredefinedQuery _query, Font font)
            : base(dvdProfilerAPI)
        {
            this.InitializeComponent();

            this.profiles = _profiles;
            this.query = _query;
            this.Font = font;
        }

        private void Progress_Shown(object sender, EventArgs e)
        {
            backgroundWorker1.RunWorkerAsync();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // CancelAsync only sets CancellationPending, so the dialog stays open until the query
            // notices it and the worker completes.
            btnCancel.Enabled = false;
            backgroundWorker1.CancelAsync();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs on the worker thread, so the query must not touch the dialog's controls;
            // the worker and e are passed in for progress and cancellation.
            e.Result = query.RunQueryProgress(ref profiles, query, (BackgroundWorker)sender, e);
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The value must lie in the bar's default range of 0 to 100, or setting it throws.
            progressBar1.Value = e.ProgressPercentage;
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // After the message, an error falls through to Cancel with Results left unset.
                MessageBox.Show("Error running query: " + e.Error.Message, "Error running query", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (!e.Cancelled)
            {
                Results = (QueryResults)e.Result;
                DialogResult = DialogResult.OK;
                return;
            }
            DialogResult = DialogResult.Cancel;
        }
    }
}
