/*
 * Shared names for the updater: its executable file name, the command-line arguments it accepts,
 * and the registry key and value names for its connection settings.
 */
namespace ALRATO.AutoUpdate.Shared
{
    public static class AutoUpdateDefines
    {
        public const string Filename = "AutoUpdate.exe";

        public static class Args
        {
            /// <summary>
            /// Filled by string.Format with license, title and version, e.g. -license=A -title="My
            /// App" -version=1.2. The quotes keep a title with spaces in one argument. ArgsHelper
            /// splits each argument at its first '='.
            /// </summary>
            public const string Template = "-license={0} -title=\"{1}\" -version={2}";
            /// <summary>
            /// Bare flags without '=', tested in FormMain with ArgsHelper.IsGiven.
            /// </summary>
            public const string NoAutoClose = "-noAutoClose";
            public const string UiAlwaysVisible = "-uiAlwaysVisible";
        }

        public static class Registry
        {
            /// <summary>
            /// Same path as the Software, ElsarixSoftware and AutoUpdate segments joined; change
            /// both together.
            /// </summary>
            public const string FullPath = @"Software\Elsarix Software\AutoUpdate";

            public const string Software = "Software";
            public const string ElsarixSoftware = "Elsarix Software";
            public const string AutoUpdate = "AutoUpdate";

            /// <summary>
            /// Value names kept under FullPath.
            /// </summary>
            public const string UseProxy = "UseProxy";
            public const string Uri = "Uri";
            public const string UseCredentials = "UseCredentials";
            public const string Username = "Username";
            public const string Password = "Password";
        }
    }
}
