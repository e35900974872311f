using System;
using System.Windows.Forms;

namespace Garbelio.DotNetTicTacToe
{
	/// <summary>
	/// Summary description for AboutDLG.
	/// </summary>
	public partial class AboutDLG : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.PictureBox iconBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Modal about box opened from the main form's About menu; the OK button closes it.
		/// </summary>
		public AboutDLG()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose call, not from a
			// finalizer; the base form is disposed in both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void okButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion
	}
}
