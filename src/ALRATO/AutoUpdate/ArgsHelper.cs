namespace ALRATO.AutoUpdate
{
    public class ArgsHelper
    {
        /// <summary>
        /// Holds one parsed argument value.
        /// </summary>
        private sealed class ArgsHelperArgument
        {
            public string Value;
        }
    }
}
