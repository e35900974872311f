/*
 * Plays tic-tac-toe on one form, either locally with both marks placed by clicks or against a
 * second copy over TCP port 4442. The nine-cell array zet holds the board, and sendPos is where
 * every move lands: it writes the mark chosen by kruis, sends a local move to the peer and checks
 * for a win or draw. Receive starts a listening thread (server) and Connect dials out and starts
 * client; both read one byte at a time and hand each move to sendPos on the form's thread through
 * Invoke. Bytes '0' to '8' are moves and '9' asks for a new game.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Threading;


namespace Garbelio.DotNetTicTacToe
{
	/// <summary>
	/// Summary description for DotNetTicTacToe.
	/// </summary>
	public class DotNetTicTacToe : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MenuItem file;
		private System.Windows.Forms.MenuItem network;
		private System.Windows.Forms.MenuItem disconnect;
		private System.Windows.Forms.MenuItem connect;
		private System.Windows.Forms.MenuItem new_game;
		private System.Windows.Forms.MenuItem about;
		private System.Windows.Forms.MenuItem receive;
		private System.Windows.Forms.MenuItem separator2;
		private System.Windows.Forms.MenuItem separator3;
		private System.Windows.Forms.MenuItem separator;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem exit_menu;
		private System.Windows.Forms.MenuItem address_info;
		private System.Windows.Forms.Label status;
		private System.Windows.Forms.Label status2;
		private System.Windows.Forms.Panel wit;
		private System.Drawing.Image x,o;
		private System.Windows.Forms.PictureBox imageX;
		private System.Windows.Forms.PictureBox imageO;
		/// <summary>
		/// Board cells in row-major order: '?' is empty, 'x' or 'o' is taken, and index 4 is the
		/// centre.
		/// </summary>
		private char[] zet = new char[9];
		private Point[] pos = new Point[9];
		/// <summary>
		/// True once a win or draw is reached; board clicks then only start a new game (right
		/// button).
		/// </summary>
		private bool gameEnd = false;
		/// <summary>
		/// Mark for the next move: true places 'x', false 'o'; sendPos flips it after each move.
		/// </summary>
		private bool kruis = true;
		private bool connected = false;
		/// <summary>
		/// The listener and the outgoing connection both use this port, so both copies must agree
		/// on it.
		/// </summary>
		private static int port = 4442;
		/// <summary>
		/// Keeps the server thread accepting opponents; StopListening clears it.
		/// </summary>
		private bool luister = false;
		private System.Net.Sockets.Socket oor;
		private System.Net.Sockets.Socket soc;
		private System.Threading.Thread t;
		/// <summary>
		/// In network play, true while this side made the last move and must wait; sendPos toggles
		/// it on each move.
		/// </summary>
		private bool laatstgezet;
		/// <summary>
		/// InitGame sets this from the Receive check mark, so the receiving side plays O and the
		/// connecting side X.
		/// </summary>
		private bool iamx = true;
		private string address = "localhost";
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The main form: the board, the status lines and the File, Network and About menus. It
		/// starts in local play with an empty board.
		/// </summary>
		public DotNetTicTacToe()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The marks come from hidden picture boxes and are drawn by wit_OnPaint at their own
			// 44 by 44 size.
			x = imageX.Image;
			o = imageO.Image;
			// Top-left corner of each 44 by 44 mark, row-major, inside its cell between the grid
			// lines that wit_OnPaint draws.
			int[] col = {2, 52, 102};
			int[] row = {1, 47, 94};
			for (int i=0; i<9; i++)
				pos[i] = new Point(col[i%3], row[i/3]);
			startNewGame();
		}

		private void startNewGame()
		{
			/*	
			* Start a new Tic-Tac-Toe game.
			*/
			new_game.Enabled = false;			
			InitGame();
			wit.Refresh();			
			if (connected == false)
			{
				status2.Text = "Local play";
				status2.Update();
			}
			else
			{
				// Sends the new-game byte only while gameEnd is still true, which is why gameEnd
				// is cleared after this call. If the peer's game has also ended it echoes '9'
				// once; that echo finds gameEnd false here and is not sent back, so the exchange
				// stops.
				sendPos(9);
			}
			gameEnd = false;
		}

		private void InitGame()
		{
			// Clear the game.
			for (int i=0; i<9; i++)
				zet[i] = '?';
			if(receive.Checked == true)
				iamx = false;
			else
				iamx = true;
		}

		private void AboutHandler(object sender, System.EventArgs e)
		{
			AboutDLG d1 = new AboutDLG();
			d1.ShowDialog();
		}

		private void CloseHandler(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void DisconnectMe()
		{
			connected = false;
			try
			{
				if(soc != null)
				{
					soc.Close();
					soc=null;
				}
			}
			catch
			{
				MessageBox.Show(this, "Error disconnecting","Error",MessageBoxButtons.OK);
			}
			gameEnd = false;
			// With connected already false this empties the board and takes the local-play path;
			// the status lines are then overwritten below.
			this.startNewGame();
			this.receive.Enabled = true;		// give user the option to receive a new game on the next port.
			if(receive.Checked == false)
				connect.Enabled = true;
			disconnect.Enabled = false;		// disable invalid option.
			status.Text = "Disconnected";
			status2.Text = "Local play enabled";
		}

		private void StopListening()
		{
			try
			{
				// Clearing luister first keeps the server loop from calling Accept again after the
				// closed socket makes the current Accept throw.
				luister = false;	
				if(oor != null)
				{
					oor.Close();
					oor = null;
				}
				// The server or client thread ends by itself once its socket is closed (Thread.Abort
				// crashes Mono here now and then).
				t=null;
				DisconnectMe();
			}
			catch
			{
				MessageBox.Show(this,"Error disconnecting","Error",MessageBoxButtons.OK);
			}
		}

		private void StartListening()
		{
			try
			{
				oor = new Socket(AddressFamily.InterNetwork,SocketType.Stream,ProtocolType.Tcp);
				// Binds to the first address the host name resolves to, the same one Address info
				// shows.
				IPHostEntry localhost = Dns.Resolve(Dns.GetHostName());
				IPAddress add = localhost.AddressList[0];
				IPEndPoint endpoint = new IPEndPoint(add, port);
				oor.Bind(endpoint);
				// Backlog of one: a single opponent is waited for.
				oor.Listen(1);
				t = new Thread(new ThreadStart(server));
				t.Start();	
			}
			catch(System.Security.SecurityException)
			{
				MessageBox.Show(this, "A SecurityException was thrown.\r\nPlease check if you started this program from a network share.\r\n" + 
					"When executed from a network share, the DotNet framework\r\ndoesn't allow the program to access the network.","Error",MessageBoxButtons.OK);
				// Both failure paths undo what ReceiveHandler set: the check mark, the listening
				// flag and the disabled Connect item.
				receive.Checked = false;
				luister = false;
				connect.Enabled = true;
				DisconnectMe();
			}
			catch(Exception)
			{
				MessageBox.Show(this, "Could not start service.","Error",MessageBoxButtons.OK);
				receive.Checked = false;
				luister = false;
				connect.Enabled = true;
				DisconnectMe();
			}
		}

		private void ReceiveHandler(object sender, System.EventArgs e)
		{
			/*	
			* start server
			*/
			if (luister == true)
			{
				luister = false;
				connect.Enabled = true;
				receive.Checked = false;
				StopListening();
			}
			else
			{
				luister = true;
				connect.Enabled = false;
				receive.Checked = true;
				StartListening();
			}
		}

		protected override void Dispose( bool disposing )
		{
			// Closing the sockets first makes the network thread's blocking Accept or Receive
			// fail, so that thread ends.
			this.StopListening();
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
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.file = new System.Windows.Forms.MenuItem();
			this.new_game = new System.Windows.Forms.MenuItem();
			this.separator = new System.Windows.Forms.MenuItem();
			this.exit_menu = new System.Windows.Forms.MenuItem();
			this.network = new System.Windows.Forms.MenuItem();
			this.connect = new System.Windows.Forms.MenuItem();
			this.disconnect = new System.Windows.Forms.MenuItem();
			this.separator2 = new System.Windows.Forms.MenuItem();
			this.receive = new System.Windows.Forms.MenuItem();
			this.separator3 = new System.Windows.Forms.MenuItem();
			this.address_info = new System.Windows.Forms.MenuItem();
			this.about = new System.Windows.Forms.MenuItem();
			this.wit = new System.Windows.Forms.Panel();
			this.status = new System.Windows.Forms.Label();
			this.status2 = new System.Windows.Forms.Label();
			this.imageX = new System.Windows.Forms.PictureBox();
			this.imageO = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.file,
																					  this.network,
																					  this.about});
			// 
			// file
			// 
			this.file.Index = 0;
			this.file.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				 this.new_game,
																				 this.separator,
																				 this.exit_menu});
			this.file.Text = "File";
			// 
			// new_game
			// 
			this.new_game.Enabled = false;
			this.new_game.Index = 0;
			this.new_game.Text = "New game";
			this.new_game.Click += new System.EventHandler(this.new_game_Click);
			// 
			// separator
			// 
			this.separator.Index = 1;
			this.separator.Text = "-";
			// 
			// exit_menu
			// 
			this.exit_menu.Index = 2;
			this.exit_menu.Text = "Exit";
			this.exit_menu.Click += new System.EventHandler(this.CloseHandler);
			// 
			// network
			// 
			this.network.Index = 1;
			this.network.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.connect,
																					this.disconnect,
																					this.separator2,
																					this.receive,
																					this.separator3,
																					this.address_info});
			this.network.Text = "Network";
			// 
			// connect
			// 
			this.connect.Index = 0;
			this.connect.Text = "Connect...";
			this.connect.Click += new System.EventHandler(this.connect_Click);
			// 
			// disconnect
			// 
			this.disconnect.Enabled = false;
			this.disconnect.Index = 1;
			this.disconnect.Text = "Disconnect";
			this.disconnect.Click += new System.EventHandler(this.disconnect_Click);
			// 
			// separator2
			// 
			this.separator2.Index = 2;
			this.separator2.Text = "-";
			// 
			// receive
			// 
			this.receive.Index = 3;
			this.receive.Text = "Receive";
			this.receive.Click += new System.EventHandler(this.ReceiveHandler);
			// 
			// separator3
			// 
			this.separator3.Index = 4;
			this.separator3.Text = "-";
			// 
			// address_info
			// 
			this.address_info.Index = 5;
			this.address_info.Text = "Address info";
			this.address_info.Click += new System.EventHandler(this.address_info_Click);
			// 
			// about
			// 
			this.about.Index = 2;
			this.about.Text = "About";
			this.about.Click += new System.EventHandler(this.AboutHandler);
			// 
			// wit
			// 
			this.wit.BackColor = System.Drawing.Color.White;
			this.wit.Location = new System.Drawing.Point(16, 16);
			this.wit.Name = "wit";
			this.wit.Size = new System.Drawing.Size(152, 144);
			this.wit.TabIndex = 0;
			this.wit.Paint += new System.Windows.Forms.PaintEventHandler(this.wit_OnPaint);
			this.wit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.wit_OnClick);
			// 
			// status
			// 
			this.status.Location = new System.Drawing.Point(16, 168);
			this.status.Name = "status";
			this.status.Size = new System.Drawing.Size(152, 16);
			this.status.TabIndex = 1;
			// 
			// status2
			// 
			this.status2.Location = new System.Drawing.Point(16, 184);
			this.status2.Name = "status2";
			this.status2.Size = new System.Drawing.Size(152, 16);
			this.status2.TabIndex = 2;
			// 
			// imageX
			// 
			this.imageX.Image = ((System.Drawing.Image)(resources.GetObject("imageX.Image")));
			this.imageX.Location = new System.Drawing.Point(176, 16);
			this.imageX.Name = "imageX";
			this.imageX.Size = new System.Drawing.Size(44, 44);
			this.imageX.TabIndex = 3;
			this.imageX.TabStop = false;
			this.imageX.Visible = false;
			// 
			// imageO
			// 
			this.imageO.Image = ((System.Drawing.Image)(resources.GetObject("imageO.Image")));
			this.imageO.Location = new System.Drawing.Point(176, 64);
			this.imageO.Name = "imageO";
			this.imageO.Size = new System.Drawing.Size(44, 44);
			this.imageO.TabIndex = 4;
			this.imageO.TabStop = false;
			this.imageO.Visible = false;
			// 
			// DotNetTicTacToe
			// 
			this.ClientSize = new System.Drawing.Size(184, 209);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.imageO,
																		  this.imageX,
																		  this.status2,
																		  this.status,
																		  this.wit});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "DotNetTicTacToe";
			this.Text = "DotNetTicTacToe";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.this_OnClick);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new DotNetTicTacToe());
		}
		#endregion

		protected void wit_OnPaint(Object obj, System.Windows.Forms.PaintEventArgs e)
		{
			/*	
			* Draw the Tic-Tak-Toe game
			*/		
			Graphics g = e.Graphics;
			// The lines split the 152 by 144 panel into columns at x 49 and 98 and rows at y 46
			// and 92.
			Pen p = new Pen(Color.Black, 1);
			g.DrawLine(p, 0, 46, 152, 46);
			g.DrawLine(p, 0, 92, 152, 92);
			g.DrawLine(p, 49, 0, 49, 144);
			g.DrawLine(p, 98, 0, 98, 144);
			p.Dispose();
			for(int i=0; i<9; i++)
			{
				if(zet[i] == 'x')
					g.DrawImageUnscaled(x,pos[i]);
				else if(zet[i] == 'o')
					g.DrawImageUnscaled(o,pos[i]);
			}
		}

		/// <summary>
		/// True if wie fills any of the eight lines: three rows, three columns and two diagonals.
		/// </summary>
		private bool checkWin(char wie)
		{
			if(zet[0] == wie && zet[1] == wie && zet[2] == wie)//hor
				return true;
			else if(zet[0] == wie && zet[3] == wie && zet[6] == wie) //vert
				return true;
			else if(zet[0] == wie && zet[4] == wie && zet[8] == wie) 
				return true;
			else if(zet[1] == wie && zet[4] == wie && zet[7] == wie)	
				return true;
			else if(zet[2] == wie && zet[4] == wie && zet[6] == wie)
				return true;
			else if(zet[2] == wie && zet[5] == wie && zet[8] == wie)
				return true;
			else if(zet[3] == wie && zet[4] == wie && zet[5] == wie)
				return true;
			else if(zet[6] == wie && zet[7] == wie && zet[8] == wie)
				return true;
			
			return false;
		}

		private void sendPos(int i)
		{
			// Values 0 to 8 place a mark; 9 is the new-game request handled below and places
			// nothing.
			if(i >= 0 && i < 9)
			{	
				if(kruis == true)
				{
					zet[i] ='x';
					kruis = false;
				}
				else
				{
					zet[i] ='o';
					kruis = true;
				}
				// A local click arrives with laatstgezet false, is sent, and this side then waits;
				// a move received from the peer arrives with laatstgezet true and hands the turn
				// back. Example: i = 4 gives Char.Parse("4"), the character '4', sent as byte 52;
				// the peer subtracts 48 and gets 4.
				if(connected == true && laatstgezet == false)
				{
					byte[] data = new byte[1];
					data[0]=(byte)(Char.Parse("" + i));
					soc.Send(data);
					status2.Text = "Wait for opponents move";
					laatstgezet = true;
				}
				else if(connected == true && laatstgezet == true)
				{
					status2.Text = "Your move";
					laatstgezet = false;
				}
			}
			
			if(i == 9 && connected == true && gameEnd == true)
			{
				/*
				* Player has clicked on new_game 
				* if the two players agree with a new game, the game can be restarted.
				*/
				if(laatstgezet == true)
				{
					status2.Text = "Wait for opponents move";
					laatstgezet = true;
				}
				else
				{
					status2.Text = "Your move";
					laatstgezet = false;
				}
				//Order new game from the remote player
				byte[] data = new byte[1];
				// 57 is the character '9', which the peer's reader maps to 9 and answers with
				// startNewGame.
				data[0]=57;
				soc.Send(data);
			}

			// Runs on every call, including i = 9 on a freshly emptied board, where neither win
			// check nor the draw test fires.
			if(checkWin('x'))
			{
				// In local play both marks belong to one user, so the text names the mark instead
				// of a winner.
				if(connected == true)
				{
					if(iamx)
						status2.Text = "You win!";
					else
						status2.Text = "You lose!";
				}
				else
					status2.Text = "X wins";
				new_game.Enabled = true;
				status2.Update();
				gameEnd = true;
			}
			else if(checkWin('o'))
			{
				if(connected == true)
				{
					if(!iamx)
						status2.Text = "You win!";
					else
						status2.Text = "You lose!";
				}
				else
					status2.Text = "O wins";
				new_game.Enabled = true;
				status2.Update();
				gameEnd = true;
			}
			else
			{
				// emptyCell becomes true once an empty cell is found, so false after the loop means
				// all nine cells are taken without a winner: a draw.
				bool emptyCell = false;
				for(int j=0; j<9 && emptyCell == false; j++)
				{
					if(zet[j] == '?')
						emptyCell = true;
				}
				if(emptyCell == false)
				{
					new_game.Enabled = true;
					status2.Text = "No winner this time!";
					status2.Update();
					gameEnd = true;
				}
			}
			wit.Refresh();
		}

		private void wit_OnClick(Object obj, System.Windows.Forms.MouseEventArgs a)
		{
			/*
			* Receive mousebutton click and send to corresponding function
			*/
			if(gameEnd == false && ((connected == false || laatstgezet == false) && 
				(a.Button == MouseButtons.Left || a.Button == MouseButtons.Right)))
			{
				// Hit test against each mark's 44 by 44 square with inclusive edges; the squares
				// (columns 2-46, 52-96, 102-146) do not overlap, so at most one cell matches, and
				// clicks between squares or on taken cells do nothing.
				for(int i=0; i<9; i++)
				{
					if(zet[i] == '?')
					{
						if(pos[i].X <= a.X && pos[i].Y <= a.Y && 
							(pos[i].X+44) >= a.X && (pos[i].Y+44) >= a.Y)
						{
							sendPos(i);
						}
					}
				}
				return;
			}
			else if(gameEnd == true && a.Button == MouseButtons.Right)
			{
				// A right click after a finished game starts a new one, as this_OnClick does for
				// the rest of the form.
				this.startNewGame();
			}
		}

		private void this_OnClick(Object obj, System.Windows.Forms.MouseEventArgs a)
		{
			/*
			* receive mousebutton click
			*/
			if(gameEnd == true && a.Button == MouseButtons.Right)
			{
				this.startNewGame();
			}
		}

		private void new_game_Click(object sender, System.EventArgs e)
		{
			startNewGame();
		}

		private void address_info_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The first resolved address is the one StartListening binds to, so it is what the
				// opponent should enter.
				IPHostEntry localhost = Dns.Resolve(Dns.GetHostName());
				String adres = "Your address is: " + Dns.GetHostName() +
					"\r\nYour IP number is: " + localhost.AddressList[0].ToString();
				MessageBox.Show(this, adres, "Network address info", MessageBoxButtons.OK);
				localhost  = null;
			}
			catch(Exception)
			{
				MessageBox.Show(this, "Error resolving hostname", "Error", MessageBoxButtons.OK);
			}
		}

		private void connect_Click(object sender, System.EventArgs e)
		{
			ConnectDLG r2 = new ConnectDLG();
			// Pre-filled with the last address used, localhost the first time.
			r2.setAddress(address);
			if(r2.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					address = r2.getAddress();
					soc = new Socket(AddressFamily.InterNetwork,SocketType.Stream,ProtocolType.Tcp);		
					// Connect blocks the form until it succeeds or fails.
					IPHostEntry remote = Dns.Resolve(address);
					IPAddress add = remote.AddressList[0];
					IPEndPoint endpoint = new IPEndPoint(add,port);
					soc.Connect(endpoint);
					t = new Thread(new ThreadStart(client));		
					t.Start();
					receive.Enabled = false;	//users only option: play against the client he is connected to.
					connect.Enabled = false;
					disconnect.Enabled = true;
				}
				catch(System.Security.SecurityException)
				{
					MessageBox.Show(this, "A SecurityException was thrown.\r\nPlease check if you started this program from a network share.\r\n" + 
						"When executed from a network share, the DotNet framework\r\ndoesn't allow the program to access the network.","Error",MessageBoxButtons.OK);
				}
				catch(Exception)
				{
					// The socket of a failed attempt is closed, not left open.
					if(soc != null)
						soc.Close();
					MessageBox.Show(this, "Could not connect to address.\r\nAddress failure or not receiving.","Error",MessageBoxButtons.OK);
				}
			}
			// Disposed whether the dialog ended with OK or Cancel.
			r2.Dispose();
		}

		private void server()
		{
			/*
			* Accept a connection and receive data from it.
			*/
			while(luister == true)
			{
				try
				{
					// Blocks until an opponent connects; closing oor from StopListening makes this
					// throw, and StopListening then calls DisconnectMe itself.
					this.soc = oor.Accept();
					// The form is changed only on its own thread, which Invoke waits for.
					this.Invoke(new MethodInvoker(delegate
					{
						status.Text = "Connected";
						status2.Text = "Wait for opponents move";
						receive.Enabled = false;
						kruis = true;
						laatstgezet = true;		//the first player to have his turn is the one with the crosses.
						this.connected = true;
						disconnect.Enabled = true;
						startNewGame();
					}));
					// Lasts as long as this opponent; once DisconnectMe clears connected, the
					// outer loop accepts the next opponent if luister is still set.
					while(connected == true)
					{
						byte[] data = new byte[1];
						// Receive returns 0 when the peer has closed the connection.
						int received = soc.Receive(data);
						// This local zet is the received byte, not the board; bytes outside '0' to
						// '9' are ignored.
						int zet = data[0];
						if(received == 0)
						{
							this.Invoke(new MethodInvoker(DisconnectMe));
						}
						else if((zet-48) >= 0 && (zet-48) < 9)
						{
							this.Invoke(new Action<int>(sendPos), zet-48);
							Thread.Sleep(50);
						}
						else if((zet-48)==9)
						{
							this.Invoke(new MethodInvoker(startNewGame));
						}
					}
				}
				catch(Exception)
				{
					// A disconnect of the form's own has cleared connected before it closed the socket.
					if(connected == true)
						this.Invoke(new MethodInvoker(DisconnectMe));
				}
			}
		}

		/// <summary>
		/// Runs once per connection; unlike server it waits for no new opponent after its loop
		/// ends.
		/// </summary>
		private void client()
		{
			/*
			* Setting up connection and sending data.
			*/
			try
			{
				this.Invoke(new MethodInvoker(delegate
				{
					this.kruis = true;
					this.connected = true;
					laatstgezet = false;	//the player connected to the server has the Xs, to that end, you are the player with the O's.
					status.Text = "Connected";
					status2.Text = "Your move";
					startNewGame();
				}));
				while(connected == true)
				{
					byte[] data = new byte[1];
					int received = soc.Receive(data);
					int zet = data[0];
					if(received == 0)
					{
						this.Invoke(new MethodInvoker(DisconnectMe));
					}
					else if((zet-48) >= 0 && (zet-48) < 9)
					{
						this.Invoke(new Action<int>(sendPos), zet-48);
						Thread.Sleep(50);
					}
					else if((zet-48)==9)
					{
						this.Invoke(new MethodInvoker(startNewGame));
					}
				}
			}
			catch(Exception)
			{
				// A disconnect of the form's own has cleared connected before it closed the socket.
				if(connected == true)
					this.Invoke(new MethodInvoker(DisconnectMe));
			}
		}

		private void disconnect_Click(object sender, System.EventArgs e)
		{
			this.DisconnectMe();
		}

	}
}
