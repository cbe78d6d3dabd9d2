/*
 * A fixed, centred form with two text boxes and two buttons and no click handlers, so how it
 * closes depends only on each button's preset DialogResult, and the only typed input readable from
 * outside is the owner name, through OwnerName.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Favorito
{
	/// <summary>
	/// The licence dialog, with owner name and licence key boxes. The project holds no key check,
	/// so OK refuses every key (No), Cancel answers Cancel, and it never answers Yes.
	/// </summary>
	public class License : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtOwnerName;
		private System.Windows.Forms.TextBox txtLicenseKey;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public License()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returns the raw owner-name text; the licence key box has no matching property.
		/// </summary>
		public string OwnerName
		{
			get { return this.txtOwnerName.Text; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtOwnerName = new System.Windows.Forms.TextBox();
			this.txtLicenseKey = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Owner name:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "License key:";
			// 
			// txtOwnerName
			// 
			this.txtOwnerName.Location = new System.Drawing.Point(112, 14);
			this.txtOwnerName.Name = "txtOwnerName";
			this.txtOwnerName.Size = new System.Drawing.Size(248, 20);
			this.txtOwnerName.TabIndex = 1;
			// 
			// txtLicenseKey
			// 
			this.txtLicenseKey.Location = new System.Drawing.Point(112, 46);
			this.txtLicenseKey.Name = "txtLicenseKey";
			this.txtLicenseKey.Size = new System.Drawing.Size(248, 20);
			this.txtLicenseKey.TabIndex = 3;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnOK.Location = new System.Drawing.Point(176, 80);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(272, 80);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			// 
			// License
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.OrangeRed;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(376, 117);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtLicenseKey);
			this.Controls.Add(this.txtOwnerName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "License";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Favorito License";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
