/*
 * Modal password prompt that compares the typed text with a password supplied by the caller and
 * reports the result through DialogResult. The constructor positions the form, stores the shared
 * on-screen keyboard panel and disables it. Load, Paint and text box focus switch the panel back
 * on, and Closing switches it off again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.Cryptography;

namespace EasyTouch.SettingsDialogs
{
    public partial class FrmPwd : Form
    {
        private string _pwd = "";
        public FrmPwd(string pwd, Microsoft.WindowsCE.Forms.InputPanel inputPanel)
        {
            InitializeComponent();

            // The form is always centred horizontally. When the registry LCID equals 4105 (the
            // value CShared calls LCID_GERMAN, 0x1009), the form sits at the bottom of the working
            // area; otherwise it is centred vertically.
            Rectangle screenBounds = Screen.PrimaryScreen.WorkingArea;

            if (4105 == (Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\nls\overrides", "LCID", int.MinValue) as int?))
            {
                this.Location = new Point((screenBounds.Width - this.Width) / 2, screenBounds.Height - this.Height);
            }
            else
            {
                this.Location = new Point((screenBounds.Width - this.Width) / 2, ((screenBounds.Height - this.Height) / 2));
            }
            this.SetControlsTextMuL();
            _pwd = pwd;
            // inputPanel must not be null, because the next line dereferences it outside any try
            // block.
            _inputPanel = inputPanel;
            _inputPanel.Enabled = false;
            try
            {
                txtPwd.Focus();
            }
            catch { }

        }

        private void SetControlsTextMuL()
        {
            lblEnterPwd.Text = "Please enter password:";
        }

        private void FrmPwd_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _inputPanel.Enabled = false;

        }

        /// <summary>
        /// This is plain string equality, so case matters and an empty stored password accepts an
        /// empty entry. A mismatch closes the dialog with No instead of keeping it open for another
        /// try.
        /// </summary>
        private void pbxYes_Click(object sender, EventArgs e)
        {
            if (_pwd == txtPwd.Text)
            {
                DialogResult = DialogResult.Yes;
                this.Close();
            }
            else
            {
                DialogResult = DialogResult.No;
                this.Close();
            }
        }

        private void txtPwd_GotFocus(object sender, EventArgs e)
        {
            try
            {
                _inputPanel.Enabled = true;
            }
            catch { }
        }

        private void FrmPwd_Load(object sender, EventArgs e)
        {
            try
            {
                _inputPanel.Enabled = true;
                txtPwd.Focus();
            }
            catch { }
        }

        /// <summary>
        /// This runs on every repaint, so each redraw re-enables the keyboard panel and pulls focus
        /// back to the text box.
        /// </summary>
        private void FrmPwd_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                _inputPanel.Enabled = true;
                txtPwd.Focus();
            }
            catch { }
        }


    }
}
