/*
 * A fixed, centred dialog that asks for one folder name. Enter presses OK and Esc presses Cancel,
 * both through preset DialogResult values with no click handlers, and the caller reads the typed
 * text afterwards through MyNewFolder.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Favorito
{
	/// <summary>
	/// Asks for the name of the folder that Create Folder makes; MyNewFolder is the name typed.
	/// </summary>
	public class CreateNewFolder : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtNewFolder;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public CreateNewFolder()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returns the box's text unchecked, so an empty or blank name reaches the caller as typed;
		/// JobTests expects an empty name to create no folder.
		/// </summary>
		public string MyNewFolder
		{
			get { return this.txtNewFolder.Text; }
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
			this.txtNewFolder = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "New folder name:";
			// 
			// txtNewFolder
			// 
			this.txtNewFolder.Location = new System.Drawing.Point(136, 14);
			this.txtNewFolder.Name = "txtNewFolder";
			this.txtNewFolder.Size = new System.Drawing.Size(224, 20);
			this.txtNewFolder.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(176, 48);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(272, 48);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// CreateNewFolder
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.OrangeRed;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(376, 85);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtNewFolder);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "CreateNewFolder";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Create Folder";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
