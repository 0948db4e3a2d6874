using ALRATO.AutoUpdate.Shared;
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALRATO.AutoUpdate
{
    public class FormProxy : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox checkBoxUseProxy;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelAddress;
        private System.Windows.Forms.TextBox textBoxAddress;
        private System.Windows.Forms.RadioButton radioButtonDefaultCredentials;
        private System.Windows.Forms.RadioButton radioButtonCustomCredentials;
        private System.Windows.Forms.TextBox textBoxUserName;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Label labelPassword;

        #region Constructor

        /// <summary>
        /// Creates the dialog with the proxy settings of the registry.
        /// </summary>
        public FormProxy()
        {
            this.InitializeComponent();
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(AutoUpdateDefines.Registry.FullPath))
            {
                this.checkBoxUseProxy.Checked = (int)(key?.GetValue(AutoUpdateDefines.Registry.UseProxy) ?? 0) == 1;
                this.textBoxAddress.Text = (string)key?.GetValue(AutoUpdateDefines.Registry.Uri);
                this.radioButtonCustomCredentials.Checked = (int)(key?.GetValue(AutoUpdateDefines.Registry.UseCredentials) ?? 0) == 1;
                this.radioButtonDefaultCredentials.Checked = !this.radioButtonCustomCredentials.Checked;
                this.textBoxUserName.Text = (string)key?.GetValue(AutoUpdateDefines.Registry.Username);
                this.textBoxPassword.Text = (string)key?.GetValue(AutoUpdateDefines.Registry.Password);
            }
            this.OnSettingChanged(this, EventArgs.Empty);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Enables the fields that the checked settings use.
        /// </summary>
        private void OnSettingChanged(object sender, EventArgs e)
        {
            this.textBoxAddress.Enabled = this.radioButtonDefaultCredentials.Enabled = this.radioButtonCustomCredentials.Enabled = this.checkBoxUseProxy.Checked;
            this.textBoxUserName.Enabled = this.textBoxPassword.Enabled = this.checkBoxUseProxy.Checked && this.radioButtonCustomCredentials.Checked;
        }

        /// <summary>
        /// Saves the settings in the registry.
        /// </summary>
        private void OnButtonOkClick(object sender, EventArgs e)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AutoUpdateDefines.Registry.FullPath))
            {
                key.SetValue(AutoUpdateDefines.Registry.UseProxy, this.checkBoxUseProxy.Checked ? 1 : 0, RegistryValueKind.DWord);
                key.SetValue(AutoUpdateDefines.Registry.Uri, this.textBoxAddress.Text);
                key.SetValue(AutoUpdateDefines.Registry.UseCredentials, this.radioButtonCustomCredentials.Checked ? 1 : 0, RegistryValueKind.DWord);
                key.SetValue(AutoUpdateDefines.Registry.Username, this.textBoxUserName.Text);
                key.SetValue(AutoUpdateDefines.Registry.Password, this.textBoxPassword.Text);
            }
        }

        /// <summary>
        /// Creates and lays out the controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxUseProxy = new CheckBox();
            this.labelAddress = new Label();
            this.textBoxAddress = new TextBox();
            this.radioButtonDefaultCredentials = new RadioButton();
            this.radioButtonCustomCredentials = new RadioButton();
            this.labelUserName = new Label();
            this.textBoxUserName = new TextBox();
            this.labelPassword = new Label();
            this.textBoxPassword = new TextBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.checkBoxUseProxy.AutoSize = true;
            this.checkBoxUseProxy.Location = new Point(12, 12);
            this.checkBoxUseProxy.Text = "Use a proxy server";
            this.checkBoxUseProxy.CheckedChanged += this.OnSettingChanged;
            this.labelAddress.Location = new Point(12, 43);
            this.labelAddress.Text = "Address:";
            this.textBoxAddress.Location = new Point(115, 40);
            this.textBoxAddress.Size = new Size(245, 20);
            this.radioButtonDefaultCredentials.AutoSize = true;
            this.radioButtonDefaultCredentials.Location = new Point(12, 70);
            this.radioButtonDefaultCredentials.Text = "Default credentials";
            this.radioButtonCustomCredentials.AutoSize = true;
            this.radioButtonCustomCredentials.Location = new Point(12, 94);
            this.radioButtonCustomCredentials.Text = "User name and password";
            this.radioButtonCustomCredentials.CheckedChanged += this.OnSettingChanged;
            this.labelUserName.Location = new Point(12, 125);
            this.labelUserName.Text = "User name:";
            this.textBoxUserName.Location = new Point(115, 122);
            this.textBoxUserName.Size = new Size(245, 20);
            this.labelPassword.Location = new Point(12, 153);
            this.labelPassword.Text = "Password:";
            this.textBoxPassword.Location = new Point(115, 150);
            this.textBoxPassword.Size = new Size(245, 20);
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new Point(204, 186);
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += this.OnButtonOkClick;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(285, 186);
            this.buttonCancel.Text = "Cancel";
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(372, 221);
            this.Controls.AddRange(new Control[] { this.checkBoxUseProxy, this.labelAddress, this.textBoxAddress, this.radioButtonDefaultCredentials, this.radioButtonCustomCredentials, this.labelUserName, this.textBoxUserName, this.labelPassword, this.textBoxPassword, this.buttonOk, this.buttonCancel });
            this.Text = "Proxy settings";
        }

        #endregion
    }
}
