/*
 * Steps of an update run; FormMain picks its status text and button role from each.
 */
namespace ALRATO.AutoUpdate.Steps
{
    public enum StepType
    {
        SearchForUpdate,
        ReadyToLoad,
        NoUpdatesAvailable,
        Downloading,
        ReadyForInstall,
        ErrorOccured
    }
}
