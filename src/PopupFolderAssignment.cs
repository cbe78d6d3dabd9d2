/*
 * A fixed, centred prompt that passes one string both ways. The caller sets MyIndexAssignment to
 * prefill the box, the user edits it, and OK or Enter closes with DialogResult.OK so the caller
 * can read the new value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Favorito
{
	/// <summary>
	/// Shows a favorite's current folder index in MyIndexAssignment and returns the one typed.
	/// </summary>
	public class PopupFolderAssignment : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtIndexAssignment;
		private System.Windows.Forms.Button btnOK;
		private System.ComponentModel.Container components = null;

		public PopupFolderAssignment()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Plain text, not a number: parsing belongs to the caller, and an index with no matching
		/// folder is only reported when moves run.
		/// </summary>
		public string MyIndexAssignment
		{
			get { return this.txtIndexAssignment.Text; }
			set { this.txtIndexAssignment.Text = value; }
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
			this.txtIndexAssignment = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Folder index:";
			// 
			// txtIndexAssignment
			// 
			this.txtIndexAssignment.Location = new System.Drawing.Point(136, 14);
			this.txtIndexAssignment.Name = "txtIndexAssignment";
			this.txtIndexAssignment.Size = new System.Drawing.Size(64, 20);
			this.txtIndexAssignment.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(112, 48);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			// 
			// PopupFolderAssignment
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.OrangeRed;
			this.ClientSize = new System.Drawing.Size(216, 85);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtIndexAssignment);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "PopupFolderAssignment";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Assign Folder";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
