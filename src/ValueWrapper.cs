/// <summary>
/// Holds one string set at construction; changes made through Value are seen by every holder of the
/// instance.
/// </summary>
internal sealed class ValueWrapper
{
    private string _value;

    public string Value
    {
        get
        {
            return _value;
        }
        set
        {
            _value = value;
        }
    }

    public ValueWrapper(string value)
    {
        _value = value;
    }
}
