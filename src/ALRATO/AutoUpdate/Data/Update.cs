using System;
using System.Xml.Serialization;

namespace ALRATO.AutoUpdate.Data
{
    /// <summary>
    /// Repräsentiert ein Update.
    /// </summary>
    public class Update
    {
        #region Felder

        /// <summary>
        /// die zu aktualisierende Version im String-Format
        /// </summary>
        private string _versionString;

        /// <summary>
        /// Beschreibt die Softwarelizenz.
        /// </summary>
        private string _license;

        /// <summary>
        /// Der Ablageort des Update-Setups.
        /// </summary>
        private string _updateUri;

        /// <summary>
        /// Der Ablageort der Release-Notes.
        /// </summary>
        private string _releaseNotesUri;

        #endregion

        #region Properties

        /// <summary>
        /// Softwarelizenz.
        /// </summary>
        public string License {
            get => this._license;
            set {
                this._license = value;
            }
        }

        /// <summary>
        /// die zu aktualisierende Version im String-Format
        /// </summary>
        public string VersionString {
            get => this._versionString;
            set => this._versionString = value;
        }

        /// <summary>
        /// Gibt die Version des Updates zurück.
        /// </summary>
        public Version Version =>
                new Version(this._versionString);


        /// <summary>
        /// Der Ablageort des Update-Setups.
        /// </summary>
        public string UpdateUri {
            get => this._updateUri;
            set {
                this._updateUri = value;
            }
        }

        /// <summary>
        /// Der Ablageort der Release-Notes.
        /// </summary>
        public string ReleaseNotesUri {
            get => this._releaseNotesUri;
            set {
                this._releaseNotesUri = value;
            }
        }
        #endregion
    }
}
