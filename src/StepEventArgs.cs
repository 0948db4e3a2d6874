using ALRATO.AutoUpdate.Steps;
using System;

/// <summary>
/// Process status
/// </summary>
internal sealed class StepEventArgs : EventArgs
{
    #region Privates

    private StepType _stepType;

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes the event data.
    /// </summary>
    public StepEventArgs(StepType stepType)
    {
        this.StepType = stepType;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets the type of the current step.
    /// </summary>
    public StepType StepType { get; private set; }

    #endregion
}
