/*
 * Runs the updater window: it reads the command line, builds an UpdateModel from the title,
 * license and version, starts the search, and from then on reacts only to the model's
 * UiDataOrStepChanged event. The window stays hidden, with just the tray icon, until a step needs
 * the user or the -uiAlwaysVisible flag is given. When no update is found the updater exits unless
 * -noAutoClose is given. The one button changes its role with the step: it downloads, installs, or
 * opens FormProxy and searches again after an error.
 */
using ALRATO.AutoUpdate.Shared;
using ALRATO.AutoUpdate.Steps;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace ALRATO.AutoUpdate
{
    public class FormMain : Form
    {
        #region Fields

        /// <summary>
        /// Indicates whether the updater stays open without an update.
        /// </summary>
        private readonly bool _noAutoClose;

        /// <summary>
        /// Indicates whether the window may be shown.
        /// </summary>
        private bool _uiVisible;

        /// <summary>
        /// Drives the search, download and install; its StepType, ProgressPercentage and Context
        /// are read again after every change event.
        /// </summary>
        private UpdateModel _updateModel;

        /// <summary>
        /// Owns the NotifyIcon created in InitializeComponent, so disposing it in Dispose releases
        /// the tray icon as well.
        /// </summary>
        private IContainer components = null;
        private CheckBox IncludeInstaller;
        private Button installButton;
        private Label labelPercentage;
        private Label labelStatus;
        private LinkLabel linkLabelReleaseNotes;
        private ProgressBar progressBar;
        private NotifyIcon notifyIcon;
        private LinkLabel linkLabelDowndloadAll;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the window and starts the search.
        /// </summary>
        public FormMain()
        {
            // GetCommandLineArgs puts the program path first; ArgsHelper drops it unless it starts
            // with a dash.
            ArgsHelper args = new ArgsHelper(Environment.GetCommandLineArgs());
            this.InitializeComponent();
            // Must come after InitializeComponent because notifyIcon is created there; the same
            // title is handed to UpdateContext below.
            this.Text = this.notifyIcon.Text = args.GetValue("-title");
            this._noAutoClose = args.IsGiven(AutoUpdateDefines.Args.NoAutoClose);
            this._uiVisible = args.IsGiven(AutoUpdateDefines.Args.UiAlwaysVisible);
            this._updateModel = new UpdateModel(new UpdateContext(this.Text, args.GetValue("-license"), args.GetValue("-version")));
            // Subscribing before Search means no step change raised by the search is missed.
            this._updateModel.UiDataOrStepChanged += this.OnUiDataOrStepChanged;
            this._updateModel.Search();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Keeps the window hidden until there is something for the user.
        /// </summary>
        protected override void SetVisibleCore(bool value) => base.SetVisibleCore(value && this._uiVisible);

        /// <summary>
        /// Shows the window.
        /// </summary>
        private void ShowUi()
        {
            // The flag has to be set before Show, or the SetVisibleCore override would keep the
            // window hidden.
            this._uiVisible = true;
            this.Show();
        }

        /// <summary>
        /// Starts the setup and exits the updater.
        /// </summary>
        private void Install()
        {
            this._updateModel.Install();
            // The updater closes as soon as the model's Install returns.
            Application.Exit();
        }

        /// <summary>
        /// Shows the state of the model.
        /// </summary>
        private void OnUiDataOrStepChanged(object sender, UiDataOrStepChangedEventArgs e)
        {
            StepType stepType = this._updateModel.StepType;
            Data.Update update = this._updateModel.Context.CurrentUpdate;
            // Runs on every change, even when the step stays the same, so download progress
            // reaches the bar; a value of 42 shows as "42 %".
            this.progressBar.Value = this._updateModel.ProgressPercentage;
            this.labelPercentage.Text = this.progressBar.Value + " %";
            this.linkLabelReleaseNotes.Visible = update?.ReleaseNotesUri != null;
            this.linkLabelDowndloadAll.Visible = update != null;
            // Enabled in exactly the three steps that OnInstallButtonClick acts on.
            this.installButton.Enabled = stepType == StepType.ReadyToLoad || stepType == StepType.ReadyForInstall || stepType == StepType.ErrorOccured;
            // Changes that only report progress stop here; the status text and showing the window
            // depend on a new step.
            if (!e.StepChanged)
            {
                return;
            }
            switch (stepType)
            {
                case StepType.SearchForUpdate:
                    this.labelStatus.Text = "Searching for updates...";
                    // Returns instead of breaking, so a search alone never brings up the hidden
                    // window.
                    return;
                case StepType.ReadyToLoad:
                    this.labelStatus.Text = "Version " + this._updateModel.Context.VersionString + " is available.";
                    this.installButton.Text = "Download";
                    break;
                case StepType.NoUpdatesAvailable:
                    this.labelStatus.Text = "No update is available.";
                    // Without -noAutoClose the updater quits and the window is never shown, unless
                    // -uiAlwaysVisible was given.
                    if (!this._noAutoClose)
                    {
                        // Mono ends the message loop through the handle of the main form.
                        this.CreateHandle();
                        Application.Exit();
                        return;
                    }
                    break;
                case StepType.Downloading:
                    this.labelStatus.Text = "Downloading...";
                    break;
                case StepType.ReadyForInstall:
                    this.labelStatus.Text = "Ready to install.";
                    this.installButton.Text = "Install";
                    // With the box ticked, a finished download goes straight to Install, which
                    // exits the application.
                    if (this.IncludeInstaller.Checked)
                    {
                        this.Install();
                    }
                    break;
                case StepType.ErrorOccured:
                    // The model's error text becomes the status, and the button then offers the
                    // proxy settings.
                    this.labelStatus.Text = this._updateModel.Context.Error;
                    this.installButton.Text = "Proxy...";
                    break;
            }
            // Every step that gets here makes the window visible, even one reached while it was
            // hidden.
            this.ShowUi();
        }

        /// <summary>
        /// Downloads, installs, or opens the proxy settings.
        /// </summary>
        private void OnInstallButtonClick(object sender, EventArgs e)
        {
            // Reads the step at click time instead of relying on the button text.
            switch (this._updateModel.StepType)
            {
                case StepType.ReadyToLoad:
                    this._updateModel.Download();
                    break;
                case StepType.ReadyForInstall:
                    this.Install();
                    break;
                case StepType.ErrorOccured:
                    using (FormProxy formProxy = new FormProxy())
                    {
                        // Only a confirmed dialog starts a new search; cancelling leaves the error
                        // step as it is.
                        if (formProxy.ShowDialog(this) == DialogResult.OK)
                        {
                            this._updateModel.Search();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Creates and lays out the controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.labelStatus = new Label();
            this.linkLabelReleaseNotes = new LinkLabel();
            this.linkLabelDowndloadAll = new LinkLabel();
            this.progressBar = new ProgressBar();
            this.labelPercentage = new Label();
            this.IncludeInstaller = new CheckBox();
            this.installButton = new Button();
            this.notifyIcon = new NotifyIcon(this.components);
            this.labelStatus.Location = new Point(12, 12);
            this.labelStatus.Size = new Size(360, 36);
            this.labelStatus.Text = "Searching for updates...";
            this.linkLabelReleaseNotes.Location = new Point(12, 52);
            this.linkLabelReleaseNotes.Text = "release notes";
            this.linkLabelReleaseNotes.LinkClicked += (sender, e) => Process.Start(this._updateModel.Context.CurrentUpdate.ReleaseNotesUri);
            this.linkLabelDowndloadAll.AutoSize = true;
            this.linkLabelDowndloadAll.Location = new Point(160, 52);
            this.linkLabelDowndloadAll.Text = "download all files";
            this.linkLabelDowndloadAll.LinkClicked += (sender, e) => Process.Start(this._updateModel.Context.CurrentUpdate.UpdateUri);
            this.progressBar.Location = new Point(12, 78);
            this.progressBar.Size = new Size(300, 20);
            this.labelPercentage.Location = new Point(320, 81);
            this.IncludeInstaller.AutoSize = true;
            this.IncludeInstaller.Location = new Point(12, 114);
            this.IncludeInstaller.Text = "Install after download";
            this.installButton.Location = new Point(272, 110);
            this.installButton.Size = new Size(100, 25);
            this.installButton.Text = "Download";
            this.installButton.Click += this.OnInstallButtonClick;
            this.notifyIcon.Icon = this.Icon;
            this.notifyIcon.Visible = true;
            this.notifyIcon.Click += (sender, e) => this.ShowUi();
            this.ClientSize = new Size(384, 147);
            this.Controls.AddRange(new Control[] { this.labelStatus, this.linkLabelReleaseNotes, this.linkLabelDowndloadAll, this.progressBar, this.labelPercentage, this.IncludeInstaller, this.installButton });
        }

        /// <summary>
        /// Releases the controls, the tray icon and the model.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components owns the NotifyIcon; the model created in the constructor is disposed
                // here as well.
                this.components?.Dispose();
                this._updateModel?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
