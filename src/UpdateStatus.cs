/// <summary>
/// Carries a reason string that holders can read and replace.
/// </summary>
internal sealed class UpdateStatus
{
    private bool _succeeded;
    private string _message;
    private bool _handled;
    private string _details;
    private string _reason;

    public string Reason { get; set; }
}
