using System;
using System.Linq;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace ALRATO.AutoUpdate
{
    /// <summary>
    /// Represents the context (state) of the program.
    /// </summary>
    [SuppressMessage("Performance", "CA1822:Mark members as static")]
    public class UpdateContext
    {
        #region Private Fields

        private string _version;
        private string _license;
        private string _releaseNotes;
        private string _title;
        private string _error;
        private Data.Update _update;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes the context from the command line.
        /// </summary>
        public UpdateContext(string title, string license, string version)
        {
            this.Title = title;
            this.LicenseType = license;
            this.VersionString = this._version = version;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Contains the title of the dialog.
        /// </summary>
        [SuppressMessage("Performance", "CA1822:Mark members as static")]
        public string Title { get; set; }

        /// <summary>
        /// Gets a description of the software license of the current update.
        /// </summary>
        public string LicenseType { get; set; }

        /// <summary>
        /// Gets the version string from the current update after screening.
        /// </summary>
        public string VersionString { get; set; }

        /// <summary>
        /// Gets the version from the update after screening. 
        /// </summary>
        public Version Version => Version.TryParse(this.VersionString, out Version version) ? version : null;

        /// <summary>
        /// Indicates an error message if the update could not be performed.
        /// </summary>
        [SuppressMessage("Performance", "CA1822:Mark members as static")]
        public string Error { get; internal set; }

        /// <summary>
        /// Gets the path with which the setup can be launched after the update was successfully completed.
        /// </summary>
        [SuppressMessage("Performance", "CA1822:Mark members as static")]
        public string SetupPath { get; internal set; }

        /// <summary>
        /// Gets the update to be performed.
        /// </summary>
        internal Data.Update CurrentUpdate { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Picks the newest update of the license above the installed version.
        /// </summary>
        internal void Screen(Data.UpdateInfos updateInfos)
        {
            Version installedVersion = new Version(this._version);
            this.CurrentUpdate = (updateInfos.Updates ?? new Data.Update[0])
                .Where(update => update.License == this.LicenseType && update.Version > installedVersion)
                .OrderByDescending(update => update.Version)
                .FirstOrDefault();
            this.VersionString = this.CurrentUpdate?.VersionString ?? this._version;
        }

        #endregion
    }
}
