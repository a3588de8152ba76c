using System;
using System.Drawing;
using System.Windows.Forms;

namespace TileDesigner
{
	/// <summary>
	/// About box.
	/// </summary>
	public class frmAbout : System.Windows.Forms.Form
	{
		private Label _lblApplicationName;
		private Button _btnOk;

		/// <summary>
		/// Class constructor.
		/// </summary>
		public frmAbout()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Name of the application shown in the box.
		/// </summary>
		public string ApplicationName
		{
			get { return _lblApplicationName.Text; }
			set { _lblApplicationName.Text = value; }
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this._lblApplicationName = new System.Windows.Forms.Label();
			this._btnOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _lblApplicationName
			// 
			this._lblApplicationName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this._lblApplicationName.Location = new System.Drawing.Point(8, 16);
			this._lblApplicationName.Name = "_lblApplicationName";
			this._lblApplicationName.Size = new System.Drawing.Size(264, 24);
			this._lblApplicationName.TabIndex = 0;
			this._lblApplicationName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// _btnOk
			// 
			this._btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._btnOk.Location = new System.Drawing.Point(104, 56);
			this._btnOk.Name = "_btnOk";
			this._btnOk.Size = new System.Drawing.Size(72, 24);
			this._btnOk.TabIndex = 1;
			this._btnOk.Text = "&OK";
			// 
			// frmAbout
			// 
			this.AcceptButton = this._btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(280, 92);
			this.Controls.Add(this._btnOk);
			this.Controls.Add(this._lblApplicationName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
