using ALRATO.AutoUpdate.Data;
using ALRATO.AutoUpdate.Properties;
using System;
using System.IO;
using System.Net;
using System.Xml.Serialization;

namespace ALRATO.AutoUpdate.Steps
{
    /// <summary>
    /// Reads the update list and screens it for the current update.
    /// </summary>
    internal sealed class SearchForUpdateStep : UpdateStepBase
    {
        /// <summary>
        /// Initializes the step for the context.
        /// </summary>
        public SearchForUpdateStep(UpdateContext context) : base(context)
        {
        }

        /// <summary>
        /// Starts to read the update list of the setting UpdateInfosUri.
        /// </summary>
        public override void Execute()
        {
            this.OnStatusChanged(StepType.SearchForUpdate);
            if (!this.UpdateContextIsValid)
            {
                this.Fail("Invalid command line.");
                return;
            }
            this.WebClient.DownloadStringCompleted += this.OnDownloadStringCompleted;
            this.WebClient.DownloadStringAsync(new Uri(Settings.Default.UpdateInfosUri));
        }

        /// <summary>
        /// Screens the read update list.
        /// </summary>
        private void OnDownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.Fail(e.Error.Message);
                return;
            }
            try
            {
                this.Context.Screen((UpdateInfos)new XmlSerializer(typeof(UpdateInfos)).Deserialize(new StringReader(e.Result)));
            }
            catch (InvalidOperationException exception)
            {
                this.Fail(exception.Message);
                return;
            }
            this.Complete(this.Context.CurrentUpdate != null ? StepType.ReadyToLoad : StepType.NoUpdatesAvailable);
        }
    }
}
