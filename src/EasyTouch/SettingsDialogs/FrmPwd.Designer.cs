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
        private System.ComponentModel.IContainer components;
        private global::System.Windows.Forms.TextBox txtPwd;
        public global::System.Windows.Forms.Label lblEnterPwd;
        private global::System.Windows.Forms.Panel panel1;
        public global::System.Windows.Forms.PictureBox _picHeader;
        public global::System.Windows.Forms.Label _lblHeader;
        public global::System.Windows.Forms.Button pbxYes;
        private global::Microsoft.WindowsCE.Forms.InputPanel _inputPanel;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FrmPwd));
            this.txtPwd = new global::System.Windows.Forms.TextBox();
            this.lblEnterPwd = new global::System.Windows.Forms.Label();
            this.panel1 = new global::System.Windows.Forms.Panel();
            this.pbxYes = new global::System.Windows.Forms.Button();
            this._picHeader = new global::System.Windows.Forms.PictureBox();
            this._lblHeader = new global::System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtPwd
            // 
            this.txtPwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.txtPwd.Location = new System.Drawing.Point(10, 49);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new global::System.Drawing.Size(238, 28);
            this.txtPwd.TabIndex = 0;
            this.txtPwd.GotFocus += new global::System.EventHandler(this.txtPwd_GotFocus);
            // 
            // lblEnterPwd
            // 
            this.lblEnterPwd.Font = new global::System.Drawing.Font("Arial", 12F, global::System.Drawing.FontStyle.Bold);
            this.lblEnterPwd.Location = new global::System.Drawing.Point(10, 9);
            this.lblEnterPwd.Name = "lblEnterPwd";
            this.lblEnterPwd.Size = new global::System.Drawing.Size(238, 37);
            this.lblEnterPwd.Text = "Please enter password:";
            // 
            // panel1
            // 
            this.panel1.BackColor = global::System.Drawing.Color.FromArgb(244, 245, 250);
            this.panel1.Controls.Add(this.pbxYes);
            this.panel1.Controls.Add(this.txtPwd);
            this.panel1.Controls.Add(this.lblEnterPwd);
            this.panel1.Location = new global::System.Drawing.Point(1, 90);
            this.panel1.Name = "panel1";
            this.panel1.Size = new global::System.Drawing.Size(259, 181);
            // 
            // pbxYes
            // 
            this.pbxYes.BackColor = global::System.Drawing.Color.FromArgb(244, 246, 255);
            this.pbxYes.Font = new global::System.Drawing.Font("Arial", 18F, global::System.Drawing.FontStyle.Bold);
            this.pbxYes.Location = new global::System.Drawing.Point(78, 108);
            this.pbxYes.Name = "pbxYes";
            this.pbxYes.Size = new global::System.Drawing.Size(103, 70);
            this.pbxYes.TabIndex = 2;
            this.pbxYes.Text = "Ok";
            this.pbxYes.Click += new global::System.EventHandler(this.pbxYes_Click);
            // 
            // _picHeader
            // 
            this._picHeader.BackColor = global::System.Drawing.Color.FromArgb(211, 214, 234);
            this._picHeader.Image = ((global::System.Drawing.Image)(resources.GetObject("_picHeader.Image")));
            this._picHeader.Location = new global::System.Drawing.Point(8, 4);
            this._picHeader.Name = "_picHeader";
            this._picHeader.Size = new global::System.Drawing.Size(82, 82);
            this._picHeader.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // _lblHeader
            // 
            this._lblHeader.BackColor = global::System.Drawing.Color.FromArgb(211, 214, 234);
            this._lblHeader.Location = new global::System.Drawing.Point(1, 1);
            this._lblHeader.Name = "_lblHeader";
            this._lblHeader.Size = new global::System.Drawing.Size(259, 88);
            // 
            // FrmPwd
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = global::System.Drawing.Color.FromArgb(48, 62, 153);
            this.ClientSize = new global::System.Drawing.Size(259, 247);
            this.ControlBox = false;
            this.Controls.Add(this._picHeader);
            this.Controls.Add(this._lblHeader);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "FrmPwd";
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FrmPwd";
            this.Load += new global::System.EventHandler(this.FrmPwd_Load);
            this.Paint += new global::System.Windows.Forms.PaintEventHandler(this.FrmPwd_Paint);
            this.Closing += new global::System.ComponentModel.CancelEventHandler(this.FrmPwd_Closing);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
