/*
 * A fixed, centred notice whose only input is OK, which is also the Enter key and closes it with
 * DialogResult.OK; the caller sets MyMessage before showing it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Favorito
{
	/// <summary>
	/// The program's message dialog: shows MyMessage with an OK button.
	/// </summary>
	public class FavoritoMessage : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Button btnOK;
		private System.ComponentModel.Container components = null;

		public FavoritoMessage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Backed by the label itself rather than a field, so the test Session reads the text on
		/// screen back through this getter.
		/// </summary>
		public string MyMessage
		{
			get { return this.lblMessage.Text; }
			set { this.lblMessage.Text = value; }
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
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(16, 16);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(360, 72);
			this.lblMessage.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(152, 96);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// FavoritoMessage
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.OrangeRed;
			this.ClientSize = new System.Drawing.Size(392, 133);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FavoritoMessage";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Favorito";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
