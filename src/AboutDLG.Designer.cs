namespace Garbelio.DotNetTicTacToe
{
	public partial class AboutDLG
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DotNetTicTacToe));
			this.okButton = new System.Windows.Forms.Button();
			this.iconBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(128, 112);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(80, 24);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// iconBox1
			// 
			this.iconBox1.Image = ((System.Drawing.Icon)(resources.GetObject("$this.Icon"))).ToBitmap();
			this.iconBox1.Location = new System.Drawing.Point(16, 16);
			this.iconBox1.Name = "iconBox1";
			this.iconBox1.Size = new System.Drawing.Size(32, 32);
			this.iconBox1.TabIndex = 1;
			this.iconBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(64, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(256, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "DotNetTicTacToe";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(64, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(256, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Tic-Tac-Toe for two players.";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(64, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(256, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Play on one computer, or over the network:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(64, 80);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(256, 16);
			this.label4.TabIndex = 5;
			this.label4.Text = "one player receives, the other connects.";
			// 
			// AboutDLG
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(336, 147);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label4,
																		  this.label3,
																		  this.label2,
																		  this.label1,
																		  this.iconBox1,
																		  this.okButton});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutDLG";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About DotNetTicTacToe";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
