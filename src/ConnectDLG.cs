/*
 * Modal dialog that asks for the address to connect to. The Connect button closes it with
 * DialogResult.OK and Cancel with DialogResult.Cancel. The caller fills the box with setAddress
 * before ShowDialog and reads it back with getAddress afterwards. Its icon is loaded from the main
 * form's resources.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garbelio.DotNetTicTacToe
{
	/// <summary>
	/// Summary description for ConnectDLG.
	/// </summary>
	public class ConnectDLG : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button connectbtn;
		private System.Windows.Forms.Button cancelbtn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ConnectDLG()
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DotNetTicTacToe));
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.connectbtn = new System.Windows.Forms.Button();
			this.cancelbtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Connect to address:";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(120, 16);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(256, 20);
			this.textBox1.TabIndex = 1;
			this.textBox1.Text = "";
			// 
			// connectbtn
			// 
			this.connectbtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.connectbtn.Location = new System.Drawing.Point(96, 56);
			this.connectbtn.Name = "connectbtn";
			this.connectbtn.Size = new System.Drawing.Size(80, 24);
			this.connectbtn.TabIndex = 2;
			this.connectbtn.Text = "Connect";
			// 
			// cancelbtn
			// 
			this.cancelbtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelbtn.Location = new System.Drawing.Point(216, 56);
			this.cancelbtn.Name = "cancelbtn";
			this.cancelbtn.Size = new System.Drawing.Size(80, 24);
			this.cancelbtn.TabIndex = 3;
			this.cancelbtn.Text = "Cancel";
			// 
			// ConnectDLG
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 91);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cancelbtn,
																		  this.connectbtn,
																		  this.textBox1,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConnectDLG";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "DotNetTicTacToe Connect to:";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Returns the text exactly as typed; it is not checked or resolved here.
		/// </summary>
		public string getAddress()
		{
			return textBox1.Text;
		}

		public void setAddress(string addr)
		{
			textBox1.Text = addr;
			textBox1.Refresh();
		}
	}
}
