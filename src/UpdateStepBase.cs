using ALRATO.AutoUpdate;
using ALRATO.AutoUpdate.Shared;
using ALRATO.AutoUpdate.Steps;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Net;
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

    private int _progressPercentage; 

    private bool _customWebProxyEnabled;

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

    #region Constructor

    /// <summary>
    /// Initializes the step with the proxy settings of the registry.
    /// </summary>
    protected UpdateStepBase(UpdateContext context)
    {
        this._context = context;
        this._updateContextIsValid = !string.IsNullOrEmpty(context.LicenseType) && context.Version != null;
        this.WebClient = new WebClient();
        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(AutoUpdateDefines.Registry.FullPath))
        {
            this._customWebProxyEnabled = (int)(key?.GetValue(AutoUpdateDefines.Registry.UseProxy) ?? 0) == 1;
            if (this._customWebProxyEnabled)
            {
                this._customWebProxyAddress = (string)key.GetValue(AutoUpdateDefines.Registry.Uri);
                this._customWebProxyDefaultCredentials = (int)key.GetValue(AutoUpdateDefines.Registry.UseCredentials, 0) == 0;
                this.WebClient.Proxy = new WebProxy(this._customWebProxyAddress, this._customWebProxyBypassOnLocal)
                {
                    Credentials = this._customWebProxyDefaultCredentials
                        ? CredentialCache.DefaultCredentials
                        : new NetworkCredential((string)key.GetValue(AutoUpdateDefines.Registry.Username), (string)key.GetValue(AutoUpdateDefines.Registry.Password))
                };
            }
        }
    }

    #endregion

    /// <summary>
    /// Executes the current step.
    /// </summary>
    public abstract void Execute();

    /// <summary>
    /// Raises StatusChanged with the type of the current step.
    /// </summary>
    protected void OnStatusChanged(StepType stepType) => this._statusChanged?.Invoke(this, new StepEventArgs(stepType));

    /// <summary>
    /// Ends the step with the given step type and raises Completed.
    /// </summary>
    protected void Complete(StepType stepType)
    {
        this.OnStatusChanged(stepType);
        this._completed?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Ends the step in ErrorOccured with the given error message.
    /// </summary>
    protected void Fail(string error)
    {
        this._context.Error = error;
        this.Complete(StepType.ErrorOccured);
    }

    /// <summary>
    /// Releases the web client of the step.
    /// </summary>
    public void Dispose() => this.WebClient.Dispose();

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

    /// <summary>
    /// Gets the progress of the step in percent.
    /// </summary>
    public int ProgressPercentage
    {
        get => this._progressPercentage;
        protected set => this._progressPercentage = value;
    }

    /// <summary>
    /// Indicates whether the command line gave a license and a readable version.
    /// </summary>
    protected bool UpdateContextIsValid => this._updateContextIsValid;

    /// <summary>
    /// backwards reference to data model
    /// </summary>
    protected UpdateContext Context => this._context;

    /// <summary>
    /// Fetches the files of the step.
    /// </summary>
    protected WebClient WebClient { get; }

    #endregion
}
