using ALRATO.AutoUpdate;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Base class of all classes that represent every step of the update process.
/// </summary>
internal abstract partial class UpdateStepBase : IDisposable
{
    #region Field

    /// <summary>
    /// Occurs when the step is completed.
    /// </summary>
    private EventHandler _completed;

    /// <summary>
    /// Occurs when the status has changed.
    /// </summary>
    private EventHandler<StepEventArgs> _statusChanged;

    private string _title;

    private string _info;

    private bool _isBusy;

    private int _defaultProgressPercentage; 

    private bool _customWebProxySately;

    private string _customWebProxyAddress;

    private bool _customWebProxyBypassOnLocal;

    private string _customWebProxyBypassList;

    private bool _customWebProxyDefaultCredentials;

    private bool _updateContextIsValid;

    /// <summary>
    /// backwards reference to data model
    /// </summary>
    private UpdateContext _context; 

    #endregion

    /// <summary>
    /// Executes the current step.
    /// </summary>
    public abstract void Execute();

    #region Events

    /// <summary>
    /// Occurs when the step is completed.
    /// </summary>
    public event EventHandler Completed
    {
        add => this._completed = (EventHandler)Delegate.Combine(this._completed, value);
        remove => this._completed = (EventHandler)Delegate.Remove(this._completed, value);
    }

    /// <summary>
    /// Occurs when the status has changed.
    /// </summary>
    public event EventHandler<StepEventArgs> StatusChanged
    {
        add => this._statusChanged = (EventHandler<StepEventArgs>)Delegate.Combine(this._statusChanged, value);
        remove => this._statusChanged = (EventHandler<StepEventArgs>)Delegate.Remove(this._statusChanged, value);
    }

    #endregion

    #region Properties

    /// <summary>
    /// Indicates whether the step was successful.
    /// </summary>
    public bool IsSuccessful { get; protected set; }

    #endregion
}
