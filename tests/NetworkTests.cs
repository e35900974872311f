using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Garbelio.DotNetTicTacToe.Tests
{
	/// <summary>
	/// Two forms in one process, one hosting from Network > Receive and one joining from
	/// Network > Connect, as two instances on one machine do. Run inside a network namespace
	/// with only loopback, where the host name's first address is 127.0.0.1.
	/// </summary>
	public class NetworkTests
	{
		public NetworkTests()
		{
			// The network threads must change the forms through Invoke; with this on, Mono throws
			// where one touches a control straight from its own thread.
			Control.CheckForIllegalCrossThreadCalls = true;
		}

		/// <summary>
		/// Network > Connect... on the client; returns the address the dialog was prefilled with
		/// once both sides are connected.
		/// </summary>
		private static string Join(DotNetTicTacToe host, DotNetTicTacToe client, string address = null)
		{
			string prefilled = Ui.Connect(client, address);
			Ui.WaitFor(() => Ui.Status(host) == "Connected" && Ui.Status(client) == "Connected");
			return prefilled;
		}

		[Fact]
		public void ReceiveHostsOnTheFirstAddressUntilClickedAgain()
		{
			using (DotNetTicTacToe host = Ui.Open())
			{
				MenuItem receive = Ui.Menu(host, "receive");
				receive.PerformClick();
				Assert.True(receive.Checked);
				Assert.False(Ui.Menu(host, "connect").Enabled);
				IPAddress first = Dns.GetHostAddresses(Dns.GetHostName())[0];
				using (TcpClient peer = new TcpClient())
				{
					peer.Connect(first, 4442);
					Ui.WaitFor(() => Ui.Status2(host) == "Wait for opponents move");
				}
				Ui.WaitFor(() => Ui.Status(host) == "Disconnected");
				receive.PerformClick();
				Assert.False(receive.Checked);
				Assert.True(Ui.Menu(host, "connect").Enabled);
				Assert.Throws<SocketException>(() => new TcpClient().Connect(first, 4442));
			}
		}

		[Fact]
		public void ReceiveOnATakenPortFailsAndUnchecks()
		{
			using (DotNetTicTacToe first = Ui.Open())
			using (DotNetTicTacToe second = Ui.Open())
			{
				Ui.Menu(first, "receive").PerformClick();
				string[] box = Ui.AnswerMessageBox(() => Ui.Menu(second, "receive").PerformClick());
				Assert.Equal("Could not start service.", box[1]);
				Assert.False(Ui.Menu(second, "receive").Checked);
				Assert.True(Ui.Menu(second, "connect").Enabled);
			}
		}

		[Fact]
		public void ConnectJoinsTheHostAndMovesFirst()
		{
			using (DotNetTicTacToe host = Ui.Open())
			using (DotNetTicTacToe client = Ui.Open())
			{
				Ui.Menu(host, "receive").PerformClick();
				Assert.Equal("localhost", Ui.Connect(client, null, "cancelbtn"));
				Assert.True(Ui.Menu(client, "connect").Enabled);
				Assert.Equal("Local play", Ui.Status2(client));
				Join(host, client);
				Assert.Equal("Connected", Ui.Status(client));
				Assert.Equal("Your move", Ui.Status2(client));
				Assert.Equal("Wait for opponents move", Ui.Status2(host));
				Assert.True(Ui.Menu(client, "disconnect").Enabled);
				Assert.False(Ui.Menu(client, "connect").Enabled);
				Assert.False(Ui.Menu(client, "receive").Enabled);
			}
		}

		[Fact]
		public void ConnectWhereNobodyHostsFails()
		{
			using (DotNetTicTacToe client = Ui.Open())
			{
				string[] box = Ui.AnswerMessageBox(() => Ui.Connect(client, null));
				Assert.Equal("Could not connect to address.\r\nAddress failure or not receiving.", box[1]);
				Assert.True(Ui.Menu(client, "connect").Enabled);
				Assert.False(Ui.Menu(client, "disconnect").Enabled);
			}
		}

		/// <summary>
		/// Plays moves in turn, the first side's first; each shows on the other board with its turn text.
		/// </summary>
		private static void PlayInTurn(DotNetTicTacToe first, DotNetTicTacToe second, params int[] moves)
		{
			for (int i = 0; i < moves.Length; i++)
			{
				DotNetTicTacToe mover = i % 2 == 0 ? first : second, other = i % 2 == 0 ? second : first;
				Ui.Click(mover, moves[i]);
				Assert.Equal("Wait for opponents move", Ui.Status2(mover));
				Ui.WaitFor(() => Ui.Status2(other) == "Your move");
				Assert.Equal(Ui.Board(mover), Ui.Board(other));
			}
		}

		[Fact]
		public void NetworkGameShowsMovesOnBothBoardsInTurnToTheEnd()
		{
			using (DotNetTicTacToe host = Ui.Open())
			using (DotNetTicTacToe client = Ui.Open())
			{
				Ui.Menu(host, "receive").PerformClick();
				Join(host, client);
				Ui.Click(host, 4);						// out of turn
				PlayInTurn(client, host, 0, 3);
				Ui.Click(host, 8);						// out of turn
				PlayInTurn(client, host, 1, 4);
				Assert.Equal("xx?oo????", Ui.Board(host));
				Ui.Click(client, 2);
				Assert.Equal("You win!", Ui.Status2(client));
				Ui.WaitFor(() => Ui.Status2(host) == "You lose!");
				Assert.Equal("xxxoo????", Ui.Board(host));
			}
		}

		[Fact]
		public void NewGameAfterANetworkGameClearsBothBoardsAndPlayGoesOn()
		{
			using (DotNetTicTacToe host = Ui.Open())
			using (DotNetTicTacToe client = Ui.Open())
			{
				Ui.Menu(host, "receive").PerformClick();
				Join(host, client);
				PlayInTurn(client, host, 0, 3, 1, 4);
				Ui.Click(client, 2);
				Ui.WaitFor(() => Ui.Status2(host) == "You lose!");
				Ui.Menu(host, "new_game").PerformClick();
				Ui.WaitFor(() => Ui.Board(client) == "?????????" && !Ui.Menu(client, "new_game").Enabled);
				Thread.Sleep(200);						// the client's reply restarts the host's game once more
				Application.DoEvents();
				Assert.Equal("?????????", Ui.Board(host));
				Assert.Equal("Your move", Ui.Status2(host));
				PlayInTurn(host, client, 4);			// the loser moves first, with the next mark
				Assert.Equal("????o????", Ui.Board(client));
			}
		}

		[Fact]
		public void DisconnectReturnsBothToLocalPlayAndTheHostWaitsAgain()
		{
			using (DotNetTicTacToe host = Ui.Open())
			{
				Ui.Menu(host, "receive").PerformClick();
				DotNetTicTacToe client = Ui.Open();
				Join(host, client, "127.0.0.1");
				Ui.Menu(client, "disconnect").PerformClick();
				Ui.WaitFor(() => Ui.Status(host) == "Disconnected");
				foreach (DotNetTicTacToe side in new[] { host, client })
				{
					Assert.Equal("Disconnected", Ui.Status(side));
					Assert.Equal("Local play enabled", Ui.Status2(side));
				}
				Assert.Equal("127.0.0.1", Join(host, client));
				client.Close();							// the opponent leaves
				Ui.WaitFor(() => Ui.Status(host) == "Disconnected");
				Assert.Equal("Local play enabled", Ui.Status2(host));
				Assert.True(Ui.Menu(host, "receive").Checked);
			}
		}
	}
}
