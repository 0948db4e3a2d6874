using System.Collections.Generic;

namespace ALRATO.AutoUpdate
{
    /// <summary>
    /// Parses a command line of -name=value pairs and bare flags.
    /// </summary>
    public class ArgsHelper
    {
        /// <summary>
        /// The parsed arguments by their name, leading dash included.
        /// </summary>
        private readonly Dictionary<string, ArgsHelperArgument> _arguments = new Dictionary<string, ArgsHelperArgument>();

        /// <summary>
        /// Parses the arguments that start with a dash.
        /// </summary>
        public ArgsHelper(string[] args)
        {
            foreach (string arg in args)
            {
                if (arg.StartsWith("-"))
                {
                    int index = arg.IndexOf('=');
                    this._arguments[index < 0 ? arg : arg.Substring(0, index)] = new ArgsHelperArgument { Value = index < 0 ? null : arg.Substring(index + 1) };
                }
            }
        }

        /// <summary>
        /// Gets the value of the named argument, or null.
        /// </summary>
        public string GetValue(string name) => this._arguments.TryGetValue(name, out ArgsHelperArgument argument) ? argument.Value : null;

        /// <summary>
        /// Indicates whether the named argument or flag is given.
        /// </summary>
        public bool IsGiven(string name) => this._arguments.ContainsKey(name);

        /// <summary>
        /// Holds one parsed argument value.
        /// </summary>
        private sealed class ArgsHelperArgument
        {
            public string Value;
        }
    }
}
