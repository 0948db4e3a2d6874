using System;
using System.ComponentModel;
using System.IO;
using System.Net;

namespace ALRATO.AutoUpdate.Steps
{
    /// <summary>
    /// Downloads the setup of the current update into the temp folder.
    /// </summary>
    internal sealed class DownloadStep : UpdateStepBase
    {
        /// <summary>
        /// Initializes the step for the context.
        /// </summary>
        public DownloadStep(UpdateContext context) : base(context)
        {
        }

        /// <summary>
        /// Starts to download the UpdateUri of the current update.
        /// </summary>
        public override void Execute()
        {
            this.OnStatusChanged(StepType.Downloading);
            Uri updateUri = new Uri(this.Context.CurrentUpdate.UpdateUri);
            string path = Path.Combine(Path.GetTempPath(), Path.GetFileName(updateUri.LocalPath));
            this.WebClient.DownloadProgressChanged += this.OnDownloadProgressChanged;
            this.WebClient.DownloadFileCompleted += this.OnDownloadFileCompleted;
            this.WebClient.DownloadFileAsync(updateUri, path, path);
        }

        /// <summary>
        /// Reports the progress of the download.
        /// </summary>
        private void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            this.ProgressPercentage = e.ProgressPercentage;
            this.OnStatusChanged(StepType.Downloading);
        }

        /// <summary>
        /// Hands the downloaded setup to the context.
        /// </summary>
        private void OnDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.Fail(e.Error.Message);
                return;
            }
            this.Context.SetupPath = (string)e.UserState;
            this.Complete(StepType.ReadyForInstall);
        }
    }
}
