using System.ComponentModel;
using System.Windows.Forms;

namespace ALRATO.AutoUpdate
{
    public class FormMain : Form
    {
        /// <summary>
        /// Model whose state the form displays.
        /// </summary>
        private UpdateModel _updateModel;

        private IContainer components = null;
        private CheckBox IncludeInstaller;
        private Button installButton;
        private Label labelPercentage;
        private Label labelStatus;
        private LinkLabel linkLabelReleaseNotes;
        private ProgressBar progressBar;
        private NotifyIcon notifyIcon;
        /// <summary>
        /// Link to download all files.
        /// </summary>
        private LinkLabel linkLabelDowndloadAll;
    }
}
