/*
 * A fixed-size dialog that asks for a name and a key. OK checks the pair with SecurityChecker;
 * only when it passes are both stored trimmed in the shared Configuration, saved, and the dialog
 * closed with DialogResult.OK. Cancel or Escape closes it with DialogResult.Cancel.
 */
using System;
using System.Windows.Forms;

using DtsDocumentor.Config;
using DtsDocumentor.Security;

namespace DtsDocumentor.Forms
{
	/// <summary>
	/// Takes the registered name and its key; a key that checks out is kept in the configuration.
	/// </summary>
	public class Registration : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblKey;
		private System.Windows.Forms.TextBox txtKey;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;

		public Registration()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblKey = new System.Windows.Forms.Label();
			this.txtKey = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(10, 14);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(60, 19);
			this.lblName.Text = "Name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(70, 10);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(250, 22);
			this.txtName.TabIndex = 0;
			// 
			// lblKey
			// 
			this.lblKey.Location = new System.Drawing.Point(10, 42);
			this.lblKey.Name = "lblKey";
			this.lblKey.Size = new System.Drawing.Size(60, 19);
			this.lblKey.Text = "Key:";
			// 
			// txtKey
			// 
			this.txtKey.Location = new System.Drawing.Point(70, 38);
			this.txtKey.Name = "txtKey";
			this.txtKey.Size = new System.Drawing.Size(250, 22);
			this.txtKey.TabIndex = 1;
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(164, 72);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 25);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(245, 72);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 25);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// Registration
			// 
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(332, 108);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblKey);
			this.Controls.Add(this.txtKey);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Registration";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Register DTS Documenter";
			this.ResumeLayout(false);
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// IsValidKey trims the name and key itself, so padded input still checks out. The
			// values stored below are trimmed the same way, so IsLicensed later checks exactly
			// what passed here.
			if(!SecurityChecker.IsValidKey(txtName.Text, txtKey.Text))
			{
				System.Windows.Forms.MessageBox.Show("The registration key is not valid for this name.");
				return;
			}
			Configuration config = ConfigManager.GetInstance();
			config.RegisteredName = txtName.Text.Trim();
			config.RegistrationKey = txtKey.Text.Trim();
			ConfigManager.Save();
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
