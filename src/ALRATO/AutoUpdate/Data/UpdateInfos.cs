using System.Xml.Serialization;

namespace ALRATO.AutoUpdate.Data
{
    /// <summary>
    /// Ist das in XML serialisierbare Hauptelement, das die relevanten Daten für das Update enthält.
    /// </summary>
    public class UpdateInfos
    {
        #region Felder

        /// <summary>
        /// Wird zur XML-Serialisierung und für die Steuerung des Updatevorgangs benutzt.
        /// </summary>
        private Update[] _updates;

        #endregion

        #region Properties

        /// <summary>
        /// Wird zur XML-Serialisierung und für die Steuerung des Updatevorgangs benutzt.
        /// </summary>
        public Update[] Updates {
            get => this._updates ;
            set => this._updates = value;
        }

        #endregion
    }
}
