using ALRATO.AutoUpdate.Data;
using ALRATO.AutoUpdate.Steps;
using System;
using System.Collections.Generic;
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
    }
}
