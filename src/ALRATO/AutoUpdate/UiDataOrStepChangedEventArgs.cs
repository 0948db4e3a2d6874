using ALRATO.AutoUpdate.Steps;
using System;

namespace ALRATO.AutoUpdate
{
    /// <summary>
    /// Provides data about the event <see cref="UpdateModel.UiDataOrStepChanged"/>. 
    /// </summary>
    public class UiDataOrStepChangedEventArgs : EventArgs
    {
        #region Privates

        private bool _stepChanged;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes the event data.
        /// </summary>
        public UiDataOrStepChangedEventArgs(bool stepChanged)
        {
            this.StepChanged = stepChanged;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value that specifies whether the update process has proceeded to another step. 
        /// </summary>
        public bool StepChanged { get; private set; }

        #endregion
    }
}
