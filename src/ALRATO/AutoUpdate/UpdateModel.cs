using ALRATO.AutoUpdate.Data;
using ALRATO.AutoUpdate.Steps;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;

namespace ALRATO.AutoUpdate
{
    /// <summary>
    /// The class that manages the update process. Can be inherited.
    /// </summary>
    public partial class UpdateModel : IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Occurs when the data of the user interface must be updated. 
        /// </summary>
        private EventHandler<UiDataOrStepChangedEventArgs> _uiDataOrStepChanged;

        /// <summary>
        /// status information
        /// </summary>
        private UpdateContext _context;

        /// <summary>
        /// Current Step 
        /// </summary>
        private UpdateStepBase _currentStep = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes the model with the context (state) of the program.
        /// </summary>
        public UpdateModel(UpdateContext context)
        {
            this._context = context;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the context (state) of the program.
        /// </summary>
        public UpdateContext Context => this._context;

        /// <summary>
        /// Gets the type of the current step.
        /// </summary>
        public StepType StepType { get; private set; }

        /// <summary>
        /// Gets the progress of the current step in percent.
        /// </summary>
        public int ProgressPercentage => this._currentStep?.ProgressPercentage ?? 0;

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the data of the user interface must be updated.
        /// </summary>
        public event EventHandler<UiDataOrStepChangedEventArgs> UiDataOrStepChanged
        {
            add => this._uiDataOrStepChanged = (EventHandler<UiDataOrStepChangedEventArgs>)Delegate.Combine(this._uiDataOrStepChanged, value);
            remove => this._uiDataOrStepChanged = (EventHandler<UiDataOrStepChangedEventArgs>)Delegate.Remove(this._uiDataOrStepChanged, value);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Searches for the current update.
        /// </summary>
        public void Search() => this.Execute(new SearchForUpdateStep(this._context));

        /// <summary>
        /// Downloads the setup of the current update.
        /// </summary>
        public void Download() => this.Execute(new DownloadStep(this._context));

        /// <summary>
        /// Starts the downloaded setup.
        /// </summary>
        public void Install() => Process.Start(this._context.SetupPath);

        /// <summary>
        /// Releases the current step.
        /// </summary>
        public void Dispose() => this._currentStep?.Dispose();

        /// <summary>
        /// Makes the step the current step and executes it.
        /// </summary>
        private void Execute(UpdateStepBase step)
        {
            this._currentStep?.Dispose();
            this._currentStep = step;
            step.StatusChanged += this.OnStatusChanged;
            step.Execute();
        }

        /// <summary>
        /// Raises UiDataOrStepChanged.
        /// </summary>
        private void OnStatusChanged(object sender, StepEventArgs e)
        {
            bool stepChanged = e.StepType != this.StepType;
            this.StepType = e.StepType;
            this._uiDataOrStepChanged?.Invoke(this, new UiDataOrStepChangedEventArgs(stepChanged));
        }

        #endregion
    }
}
